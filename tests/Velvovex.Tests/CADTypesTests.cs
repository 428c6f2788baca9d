/*
 * Tests the managed geometry types: coordinate and vector arithmetic, tolerant coordinate
 * equality, reading native vec3_d and vec2_d through pointers, and the short-named XML form of
 * CameraView.
 */
using System.IO;
using System.Xml.Serialization;
using VelvovexCAD;
using Xunit;
using static Velvovex.CADTypes;

namespace Velvovex.Tests
{
    public unsafe class CADTypesTests
    {
        [Fact]
        public void CoordinateAndVectorRules()
        {
            Coordinate3D a = new Coordinate3D(1, 2, 3);
            Coordinate3D b = new Coordinate3D(4, 6, 3);

            // The two points differ by (3, 4, 0), so the distance is sqrt(9 + 16) = 5.
            Assert.Equal(5, a.Distance(b));
            Assert.True(a + b == new Coordinate3D(5, 8, 6));
            Assert.True(b - a == new Coordinate3D(3, 4, 0));
            // A coordinate times a vector is the dot product: 2 + 0 - 3 = -1.
            Assert.Equal(1 * 2 + 2 * 0 + 3 * -1, a * new Vector3D(2, 0, -1));
            // 4 + 10 + 18 = 32.
            Assert.Equal(32, new Vector3D(1, 2, 3) * new Vector3D(4, 5, 6));

            // x cross y gives +z. Swapping the operands in the static form below gives -z, so
            // order matters.
            Vector3D cross = new Vector3D(1, 0, 0).Cross(new Vector3D(0, 1, 0));
            Assert.Equal((0.0, 0.0, 1.0), (cross.DirectionX, cross.DirectionY, cross.DirectionZ));
            cross = Vector3D.Cross(new Vector3D(0, 1, 0), new Vector3D(1, 0, 0));
            Assert.Equal((0.0, 0.0, -1.0), (cross.DirectionX, cross.DirectionY, cross.DirectionZ));

            Vector3D v = new Vector3D(3, 0, 4);
            // Normalise changes v in place. Its length is 5, so (3, 0, 4) becomes (0.6, 0, 0.8).
            v.Normalise();
            Assert.Equal((0.6, 0.0, 0.8), (v.DirectionX, v.DirectionY, v.DirectionZ));

            // Equality must accept a z difference of 9e-7 but reject 2e-6, so its tolerance lies
            // between the two. != must always give the opposite answer.
            Assert.True(a == new Coordinate3D(1, 2, 3.0000009));
            Assert.False(a != new Coordinate3D(1, 2, 3.0000009));
            Assert.False(a == new Coordinate3D(1, 2, 3.000002));
            Assert.True(a != new Coordinate3D(1, 2, 3.000002));
        }

        [Fact]
        public void ReadsNativeVectors()
        {
            vec3_d native3 = new vec3_d { x = 1.5, y = -2.5, z = 3.5 };
            vec2_d native2 = new vec2_d { x = 4.5, y = -5.5 };

            // The constructors copy the fields read through the native pointers.
            Coordinate3D c3 = new Coordinate3D(&native3);
            Coordinate2D c2 = new Coordinate2D(&native2);

            Assert.Equal((1.5, -2.5, 3.5), (c3.X, c3.Y, c3.Z));
            Assert.Equal((4.5, -5.5), (c2.X, c2.Y));
        }

        [Fact]
        public void CameraViewRoundTripsThroughXmlUnderShortNames()
        {
            CameraView view = new CameraView
            {
                Valid = true, Position_X = 1.5f, Position_Y = -2, Position_Z = 3,
                Orientation_q0 = 0.5f, Orientation_q1 = 0.25f, Orientation_q2 = 0.125f, Orientation_q3 = 0.75f,
                Height = 120, DisplayMode = DisplayMode.DM_Wireframe, Transparency = 0.3f,
                zSer_ImageData = new byte[] { 1, 2, 3 },
            };
            // XmlSerializer needs a public parameterless constructor and public read-write members
            // on CameraView for this round trip.
            XmlSerializer serializer = new XmlSerializer(typeof(CameraView));
            StringWriter writer = new StringWriter();

            serializer.Serialize(writer, view);
            string xml = writer.ToString();
            CameraView read = (CameraView)serializer.Deserialize(new StringReader(xml));

            // Each property is written as an attribute under its short name, with the display mode
            // as its enum name.
            Assert.Contains(" v=\"true\" X=\"1.5\" Y=\"-2\" Z=\"3\" q0=\"0.5\" q1=\"0.25\" q2=\"0.125\" q3=\"0.75\" h=\"120\" d=\"DM_Wireframe\" t=\"0.3\"", xml);
            // The image bytes 1, 2, 3 are written as base64 "AQID" inside an img element.
            Assert.Contains("<img>AQID</img>", xml);
            // After reading back, every member must match the original.
            Assert.Equivalent(view, read);
        }
    }
}
