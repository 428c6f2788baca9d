/*
 * Assembly-level attribute that may be applied repeatedly; its constructor ignores the string
 * argument.
 */
using System;

namespace vc.cppcli.attributes.v
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
