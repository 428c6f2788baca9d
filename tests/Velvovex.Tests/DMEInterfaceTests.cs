/*
 * Tests the managed DME packet wrappers. Each is built from a pointer to its native stub struct,
 * reports its own packet type and copies every native field into managed properties. IsValid
 * accepts a packet only for InterfaceId and only while it keeps the signature it got at
 * construction.
 */
using System;
using System.Text;
using Velvovex;
using Xunit;
using static Velvovex.DMEInterface;

namespace Velvovex.Tests
{
    public unsafe class DMEInterfaceTests
    {
        [Fact]
        public void EveryPacketCopiesItsNativeFields()
        {
            // Open and Close carry no fields, so only their packet type is checked.
            VelvovexCAD.DMEPacket_Open nativeOpen = default;
            VelvovexCAD.DMEPacket_Close nativeClose = default;
            Assert.Equal(DMEPacketType.DMEPKT_Open, new DMEPacket_Open(&nativeOpen).PacketType);
            Assert.Equal(DMEPacketType.DMEPKT_Close, new DMEPacket_Close(&nativeClose).PacketType);

            VelvovexCAD.DMEPacket_Update nativeUpdate = default;
            // The fixed buffers are filled through the helper below, which writes three doubles
            // through a pointer.
            Fill(nativeUpdate.Position, 1, 2, 3);
            Fill(nativeUpdate.ApproachVector, 0, 0, -1);
            // The native struct holds buttons as an int, and the wrapper must turn it back into
            // the enum.
            nativeUpdate.Buttons = (int)ButtonStates.BUTTONSTATE_TakePoint;
            nativeUpdate.MaxCurvature = 0.25;
            Fill(nativeUpdate.MaxCurvDir, 0, 1, 0);
            DMEPacket_Update update = new DMEPacket_Update(&nativeUpdate);
            Assert.Equal(DMEPacketType.DMEPKT_Update, update.PacketType);
            Assert.Equal(new double[] { 1, 2, 3 }, update.Position);
            Assert.Equal(new double[] { 0, 0, -1 }, update.ApproachVector);
            Assert.Equal(ButtonStates.BUTTONSTATE_TakePoint, update.Buttons);
            Assert.Equal(0.25, update.MaxCurvature);
            Assert.Equal(new double[] { 0, 1, 0 }, update.MaxCurvDir);

            VelvovexCAD.DMEPacket_AppCommand nativeCommand = default;
            // The buffers start zeroed, so each text is followed by zero bytes. The exact-string
            // asserts below fail if the wrapper keeps any byte past the first zero.
            Encoding.ASCII.GetBytes("MeasurePlane", new Span<byte>(nativeCommand.Command, 256));
            Encoding.ASCII.GetBytes("points=4", new Span<byte>(nativeCommand.Args, 256));
            DMEPacket_AppCommand command = new DMEPacket_AppCommand(&nativeCommand);
            Assert.Equal(DMEPacketType.DMEPKT_AppCmd, command.PacketType);
            Assert.Equal("MeasurePlane", command.Command);
            Assert.Equal("points=4", command.Args);

            VelvovexCAD.DMEPacket_XYAlignment nativeAlignment = default;
            nativeAlignment.Command = (int)XYAlignmentCommand.XYAlignment_New;
            // Origin, X point and Y point all differ, so a mixed-up copy between the three arrays
            // would fail.
            Fill(nativeAlignment.Origin, 1, 1, 0);
            Fill(nativeAlignment.XCoordinate, 5, 1, 0);
            Fill(nativeAlignment.YCoordinate, 1, 5, 0);
            DMEPacket_XYAlignment alignment = new DMEPacket_XYAlignment(&nativeAlignment);
            Assert.Equal(DMEPacketType.DMEPKT_XYAlignment, alignment.PacketType);
            Assert.Equal(XYAlignmentCommand.XYAlignment_New, alignment.Command);
            Assert.Equal(new double[] { 1, 1, 0 }, alignment.Origin);
            Assert.Equal(new double[] { 5, 1, 0 }, alignment.XCoordinate);
            Assert.Equal(new double[] { 1, 5, 0 }, alignment.YCoordinate);

            VelvovexCAD.DMEPacket_MoveProbe nativeMove = new VelvovexCAD.DMEPacket_MoveProbe { X = 10, Y = 20, Z = 30 };
            DMEPacket_MoveProbe move = new DMEPacket_MoveProbe(&nativeMove);
            Assert.Equal(DMEPacketType.DMEPKT_MoveProbe, move.PacketType);
            Assert.Equal((10.0, 20.0, 30.0), (move.X, move.Y, move.Z));

            // The native i, j and k must become TipOffsetX, Y and Z.
            VelvovexCAD.DMEPacket_SetStylusProperties nativeStylus = new VelvovexCAD.DMEPacket_SetStylusProperties { Diameter = 2, Length = 50, i = 0.1, j = 0.2, k = 0.3 };
            DMEPacket_SetStylusProperties stylus = new DMEPacket_SetStylusProperties(&nativeStylus);
            Assert.Equal(DMEPacketType.DMEPKT_SetStylusProperties, stylus.PacketType);
            Assert.Equal((2.0, 50.0), (stylus.Diameter, stylus.Length));
            Assert.Equal((0.1, 0.2, 0.3), (stylus.TipOffsetX, stylus.TipOffsetY, stylus.TipOffsetZ));
        }

        [Fact]
        public void IsValidNeedsTheInterfaceIdAndSignature()
        {
            // A zeroed native packet is enough here, since only the id and signature matter to
            // IsValid.
            VelvovexCAD.DMEPacket_MoveProbe native = default;
            DMEPacket_MoveProbe packet = new DMEPacket_MoveProbe(&native);

            Assert.True(packet.IsValid(InterfaceId));
            // Any id other than InterfaceId, here one more, must be refused.
            Assert.False(packet.IsValid(InterfaceId + 1));

            // Signature is settable. A fresh Guid replaces the one from construction, so even the
            // right id must now fail.
            packet.Signature = Guid.NewGuid();
            Assert.False(packet.IsValid(InterfaceId));
        }

        /// <summary>
        /// Writes indexes 0 to 2, so values must point to at least three doubles.
        /// </summary>
        private static void Fill(double* values, double x, double y, double z)
        {
            values[0] = x;
            values[1] = y;
            values[2] = z;
        }
    }
}
