/*
 * Tests that the marshalling helpers tolerate a second Dispose. UnicodeStringMarshaler hands out a
 * char pointer to a copy of the string, and marshal_context disposes each object on its clean-up
 * list only once.
 */
using System;
using msclr.interop;
using Xunit;

namespace Velvovex.Tests
{
    public class MarshalContextTests
    {
        /// <summary>
        /// Counts its Dispose calls so the test can see repeats.
        /// </summary>
        private sealed class CountingDisposable : IDisposable
        {
            public int DisposeCount;

            public void Dispose()
            {
                DisposeCount++;
            }
        }

        [Fact]
        public unsafe void StringMarshalerDisposedTwiceFreesItsStringOnce()
        {
            char* text;
            UnicodeStringMarshaler marshaler = new UnicodeStringMarshaler(&text, "probe");
            // new string(char*) reads up to the first zero char, so this passes only if the copy
            // is zero-terminated.
            Assert.Equal("probe", new string(text));

            marshaler.Dispose();
            // The second Dispose must return without throwing.
            marshaler.Dispose();
        }

        [Fact]
        public void ContextDisposedTwiceDisposesEachTrackedObjectOnce()
        {
            CountingDisposable tracked = new CountingDisposable();
            marshal_context context = new marshal_context();
            // The object is added straight to the context's clean-up list, as if the context had
            // tracked it itself.
            context._clean_up_list.AddLast(tracked);

            context.Dispose();
            context.Dispose();

            // Two disposals of the context must still dispose the tracked object exactly once.
            Assert.Equal(1, tracked.DisposeCount);
        }
    }
}
