/*
 * Copies a native shape-details record into managed fields by reading fixed byte offsets rather
 * than native struct members. The record holds two 4-byte ints, then doubles from offset 8. Each
 * three-component value takes 24 bytes and is copied into a new managed array, so no field refers
 * back to native memory. For example, Normal spans bytes 24–47 and Origin starts at 48.
 */
using System;

namespace Velvovex
{
    /// <summary>
    /// Managed copy of the details of a shape picked in the CAD model
    /// </summary>
    public class CADShapeDetails
    {
        public ShapeType Type;
        public int FaceId;
        public double Radius;
        public double Length;
        public double[] Normal;
        public double[] Origin;
        public double[] Direction;
        public double[] Apex;
        public double Angle;
        public double MaxCurv;
        public double[] CurvDir;
        public double[] PickedPoint;

        /// <summary>
        /// native must point to at least 184 readable bytes, since PickedPoint starts at 160 and is
        /// 24 bytes long.
        /// </summary>
        public unsafe CADShapeDetails(VelvovexCAD.ShapeDetails* native)
        {
            byte* data = (byte*)native;

            // The int is cast without a range check, so a value outside ShapeType keeps its raw
            // number.
            Type = (ShapeType)(*(int*)data);
            FaceId = *(int*)(data + 4);
            Radius = *(double*)(data + 8);
            Length = *(double*)(data + 16);
            Normal = ReadTriple(data + 24);
            Origin = ReadTriple(data + 48);
            Direction = ReadTriple(data + 72);
            Apex = ReadTriple(data + 96);
            Angle = *(double*)(data + 120);
            MaxCurv = *(double*)(data + 128);
            CurvDir = ReadTriple(data + 136);
            PickedPoint = ReadTriple(data + 160);
        }

        /// <summary>
        /// Reads three consecutive doubles starting at source.
        /// </summary>
        private static unsafe double[] ReadTriple(byte* source)
        {
            double* values = (double*)source;
            return new double[] { values[0], values[1], values[2] };
        }

        /// <summary>
        /// Shape_Unknown is -1 and Shape_Undefined is 0. The rest count up from 1, so Shape_Plane
        /// is 1 and Shape_OffsetSurface is 18.
        /// </summary>
        public enum ShapeType
        {
            Shape_Unknown = -1,
            Shape_Undefined = 0,
            Shape_Plane,
            Shape_Line,
            Shape_Circle,
            Shape_Cylinder,
            Shape_Sphere,
            Shape_Cone,
            Shape_Curve,
            Shape_Surface,
            Shape_SurfaceOfExtrusion,
            Shape_SurfaceOfRevolution,
            Shape_BsplineSurface,
            Shape_BezierSurface,
            Shape_Torus,
            Shape_Compound,
            Shape_Solid,
            Shape_CompSolid,
            Shape_Shell,
            Shape_OffsetSurface
        }
    }
}
