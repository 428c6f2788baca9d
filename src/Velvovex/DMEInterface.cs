/*
 * Defines the managed side of a DME packet protocol: a packet type enum, button flags, alignment
 * commands and a set of packet classes. Every packet class derives from a base that carries the
 * type, a signature GUID and a size. Each derived constructor takes a pointer to the matching
 * native packet and copies its fields into managed members, arrays and strings. IsValid lets a
 * receiver check an interface id and the signature before using the contents.
 */
using System;
using System.Runtime.InteropServices;
using VelvovexCAD;
using static Velvovex.CADTypes;

namespace Velvovex
{
	public partial class DMEInterface
	{
		public static readonly uint InterfaceId = 8210;
		public const string InterfaceSignatureString = "{9df3ac20-c894-4466-aeea-8f8347034645}";

		/// <summary>
		/// Values run from 0 to 7 in declaration order, and each derived packet passes its own
		/// member to the base constructor.
		/// </summary>
		public enum DMEPacketType : int {
			DMEPKT_Base = 0,
			DMEPKT_Update,
			DMEPKT_Open,
			DMEPKT_Close,
			DMEPKT_AppCmd,
			DMEPKT_MoveProbe,
			DMEPKT_XYAlignment,
			DMEPKT_SetStylusProperties
		};

		/// <summary>
		/// Marked as flags so several buttons can be combined bitwise; TakePoint is bit 0, value 1.
		/// </summary>
		[Flags]
		public enum ButtonStates : int {
			BUTTONSTATE_None = 0,

			// buttons
			BUTTONSTATE_TakePoint = ( 1 << 0 ),
		};

		public enum XYAlignmentCommand : int
		{
			XYAlignment_Begin,
			XYAlignment_New,
			XYAlignment_Abort
		}

		[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet=CharSet.Auto)]
		public partial class DMEPacket_Base
		{
			public DMEPacketType PacketType;
			public Guid Signature;
			public uint PacketSize;

			public DMEPacket_Base(DMEPacketType packetType)
			{
				PacketType = packetType;
				// Every packet is stamped with the fixed interface signature parsed from
				// InterfaceSignatureString.
				Signature = new Guid(InterfaceSignatureString);
			}

			public bool IsValid(uint id)
			{
				if (id != InterfaceId)
					return false;

				// The "B" format gives the braced, hyphenated form that matches the constant's
				// layout, and the comparison ignores case. Both the id and the signature must
				// match, so id 8210 with a different GUID still returns false.
				return ( String.Compare(Signature.ToString("B"), InterfaceSignatureString, true) == 0 );
			}
		};

		[StructLayout(LayoutKind.Sequential, Size=1, Pack = 4, CharSet=CharSet.Auto)]
		public class DMEPacket_Open : DMEPacket_Base
		{
			unsafe public DMEPacket_Open(VelvovexCAD.DMEPacket_Open * native) : base(DMEPacketType.DMEPKT_Open)
			{
			}
		};

		[StructLayout(LayoutKind.Sequential, Size = 1, Pack = 4, CharSet=CharSet.Auto)]
		public class DMEPacket_Close : DMEPacket_Base
		{
			unsafe public DMEPacket_Close(VelvovexCAD.DMEPacket_Close * native) : base(DMEPacketType.DMEPKT_Close)
			{
			}
		};

		[StructLayout( LayoutKind.Sequential, Pack = 4, CharSet=CharSet.Auto )]
		public class DMEPacket_Update : DMEPacket_Base
		{
			public double[] Position;
			public double[] ApproachVector;
			public ButtonStates Buttons;
			public double MaxCurvature;
			public double[] MaxCurvDir;

			unsafe public DMEPacket_Update(VelvovexCAD.DMEPacket_Update * native) : base(DMEPacketType.DMEPKT_Update)
			{
				// The three components are copied into a new array, so later changes to the native
				// packet are not seen here.
				Position = new double[3] { native->Position[0], native->Position[1], native->Position[2] };
				ApproachVector = new double[3] { native->ApproachVector[0], native->ApproachVector[1], native->ApproachVector[2] };
				Buttons = (ButtonStates)native->Buttons;
				MaxCurvature = native->MaxCurvature;
				MaxCurvDir = new double[3] { native->MaxCurvDir[0], native->MaxCurvDir[1], native->MaxCurvDir[2] };
			}
		};

		[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet=CharSet.Auto)]
		public class DMEPacket_AppCommand : DMEPacket_Base
		{
			public string Command;

			public string Args;

			unsafe public DMEPacket_AppCommand(VelvovexCAD.DMEPacket_AppCommand * native) : base(DMEPacketType.DMEPKT_AppCmd)
			{
				// Each string is read from the native buffer up to its first zero byte.
				Command = new string((sbyte*)native->Command);
				Args = new string((sbyte*)native->Args);
			}
		};

		[StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Auto)]
		public class DMEPacket_XYAlignment : DMEPacket_Base
		{
			public XYAlignmentCommand Command;
			public double[] Origin;
			public double[] XCoordinate;
			public double[] YCoordinate;

			unsafe public DMEPacket_XYAlignment(VelvovexCAD.DMEPacket_XYAlignment *native ) : base(DMEPacketType.DMEPKT_XYAlignment)
			{
				Command = (XYAlignmentCommand)native->Command;
				Origin = new double[3] { native->Origin[0], native->Origin[1], native->Origin[2] };
				XCoordinate = new double[3] { native->XCoordinate[0], native->XCoordinate[1], native->XCoordinate[2] };
				YCoordinate = new double[3] { native->YCoordinate[0], native->YCoordinate[1], native->YCoordinate[2] };
			}
		};

		[StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Auto)]
		public class DMEPacket_MoveProbe : DMEPacket_Base
		{
			public double X;
			public double Y;
			public double Z;

			unsafe public DMEPacket_MoveProbe(VelvovexCAD.DMEPacket_MoveProbe *native) : base(DMEPacketType.DMEPKT_MoveProbe)
			{
				this.X = native->X;
				this.Y = native->Y;
				this.Z = native->Z;
			}
		};
		
		[StructLayout(LayoutKind.Sequential, Pack=4, CharSet=CharSet.Auto)]
		public class DMEPacket_SetStylusProperties : DMEPacket_Base
		{
			public double Diameter;
			public double Length;
			public double TipOffsetX;
			public double TipOffsetY;
			public double TipOffsetZ;
			
			unsafe public DMEPacket_SetStylusProperties(VelvovexCAD.DMEPacket_SetStylusProperties *native)
				: base(DMEPacketType.DMEPKT_SetStylusProperties)
			{
				this.Diameter = native->Diameter;
				this.Length = native->Length;
				// The native i, j and k components become the tip offset along X, Y and Z.
				this.TipOffsetX = native->i;
				this.TipOffsetY = native->j;
				this.TipOffsetZ = native->k;
			}
		};
	};
}
