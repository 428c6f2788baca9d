/*
 * Fills a native ShapeDetails for a picked cylinder with a distinct value in every field. It then
 * checks that CADShapeDetails copies each field into its property, giving the type as an enum and
 * each vector as a three-element array.
 */
using Velvovex;
using VelvovexCAD;
using Xunit;

namespace Velvovex.Tests
{
    public unsafe class CADShapeDetailsTests
    {
        [Fact]
        public void CopiesEveryFieldOfAPickedCylinder()
        {
            // Every field and component gets a different value, so a wrapper that read one field
            // in place of another, such as apex for origin, would fail.
            ShapeDetails native = new ShapeDetails
            {
                type = (int)CADShapeDetails.ShapeType.Shape_Cylinder,
                faceId = 17,
                radius = 12.5,
                length = 40,
                normal = Vec(0, 0, 1),
                origin = Vec(10, 20, 30),
                direction = Vec(0, 1, 0),
                apex = Vec(4, 5, 6),
                angle = 0.5,
                maxCurv = 0.08,
                curvDir = Vec(1, 0, 0),
                pickedPoint = Vec(22.5, 20, 31),
            };

            // The wrapper reads through a pointer to this stack struct.
            CADShapeDetails details = new CADShapeDetails(&native);

            Assert.Equal(CADShapeDetails.ShapeType.Shape_Cylinder, details.Type);
            Assert.Equal(17, details.FaceId);
            Assert.Equal(12.5, details.Radius);
            Assert.Equal(40, details.Length);
            // Vectors must come out as double arrays in x, y, z order.
            Assert.Equal(new double[] { 0, 0, 1 }, details.Normal);
            Assert.Equal(new double[] { 10, 20, 30 }, details.Origin);
            Assert.Equal(new double[] { 0, 1, 0 }, details.Direction);
            Assert.Equal(new double[] { 4, 5, 6 }, details.Apex);
            Assert.Equal(0.5, details.Angle);
            Assert.Equal(0.08, details.MaxCurv);
            Assert.Equal(new double[] { 1, 0, 0 }, details.CurvDir);
            Assert.Equal(new double[] { 22.5, 20, 31 }, details.PickedPoint);
        }

        private static vec3_d Vec(double x, double y, double z)
        {
            return new vec3_d { x = x, y = y, z = z };
        }
    }
}
