// Stand-in for the native Velvovex CAD engine: the plain data it hands to the wrappers.
namespace VelvovexCAD
{
    public struct vec3_d
    {
        public double x;
        public double y;
        public double z;
    }

    public struct vec2_d
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// 184 bytes: two ints, then doubles from offset 8.
    /// </summary>
    public struct ShapeDetails
    {
        public int type;
        public int faceId;
        public double radius;
        public double length;
        public vec3_d normal;
        public vec3_d origin;
        public vec3_d direction;
        public vec3_d apex;
        public double angle;
        public double maxCurv;
        public vec3_d curvDir;
        public vec3_d pickedPoint;
    }

    public struct DMEPacket_Open
    {
    }

    public struct DMEPacket_Close
    {
    }

    public unsafe struct DMEPacket_Update
    {
        public fixed double Position[3];
        public fixed double ApproachVector[3];
        public int Buttons;
        public double MaxCurvature;
        public fixed double MaxCurvDir[3];
    }

    public unsafe struct DMEPacket_AppCommand
    {
        public fixed byte Command[256];
        public fixed byte Args[256];
    }

    public unsafe struct DMEPacket_XYAlignment
    {
        public int Command;
        public fixed double Origin[3];
        public fixed double XCoordinate[3];
        public fixed double YCoordinate[3];
    }

    public struct DMEPacket_MoveProbe
    {
        public double X;
        public double Y;
        public double Z;
    }

    public struct DMEPacket_SetStylusProperties
    {
        public double Diameter;
        public double Length;
        public double i;
        public double j;
        public double k;
    }
}
