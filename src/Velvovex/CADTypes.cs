using System;
using VelvovexCAD;

namespace Velvovex
{
    /// <summary>
    /// Shared value types and enums passed between the inspection application and the native CAD
    /// engine; none of them hold native resources.
    /// </summary>
    public class CADTypes
    {
        /// <summary>
        /// Result codes for engine calls; CADERROR_OK is 0 so any non-zero value means the call did
        /// not succeed.
        /// </summary>
        public enum CADError
        {
            CADERROR_OK = 0,
            CADERROR_Error,
            CADERROR_NotFound,
            CADERROR_ComputationError,
            CADERROR_InvalidVector,
            CADERROR_Timeout,
            CADERROR_UserAborted,
            CADERROR_NoPointsToFit,
            CADERROR_InvalidPointsFitMode,
            CADERROR_PointsFitDataNotAvailable
        }

        public enum MarkupPosition
        {
            MP_None = 0,
            MP_Start,
            MP_End,
            MP_Mid
        }

        /// <summary>
        /// MM_NUM_MODES counts the modes before it, so new modes must be added above it to keep the
        /// count right.
        /// </summary>
        public enum MouseMode
        {
            MM_NONE = 0,
            MM_ROTATE,
            MM_PAN,
            MM_ZOOM,

            MM_NUM_MODES
        }

        /// <summary>
        /// Several members share a value, such as KEY_RETURN and KEY_ENTER, KEY_PAD_ENTER and
        /// KEY_PAD_SPACE, or KEY_PAD_0 and KEY_PAD_INSERT, so a switch on this enum cannot list
        /// both names of a pair.
        /// </summary>
        public enum KeyValue
        {
            KEY_ANY = 0,
            KEY_UNDEFINED = 1,
            KEY_LEFT_SHIFT = 65505, // KEY_Shift_L
            /// <summary>
            /// Follows KEY_LEFT_SHIFT, giving 65506.
            /// </summary>
            KEY_RIGHT_SHIFT = KEY_LEFT_SHIFT + 1,
            KEY_LEFT_CONTROL = 65507, // KEY_Control_L
            KEY_RIGHT_CONTROL,
            KEY_LEFT_ALT = 65513, // Mod1
            KEY_RIGHT_ALT,
            /// <summary>
            /// Digits take their character codes, so KEY_NUMBER_0 is 48 and KEY_NUMBER_9 is 57.
            /// </summary>
            KEY_NUMBER_0 = 48,
            KEY_NUMBER_1,
            KEY_NUMBER_2,
            KEY_NUMBER_3,
            KEY_NUMBER_4,
            KEY_NUMBER_5,
            KEY_NUMBER_6,
            KEY_NUMBER_7,
            KEY_NUMBER_8,
            KEY_NUMBER_9,

            /// <summary>
            /// Letters take lower-case character codes, 97 for KEY_A up to 122 for KEY_Z.
            /// </summary>
            KEY_A = 97,
            KEY_B,
            KEY_C,
            KEY_D,
            KEY_E,
            KEY_F,
            KEY_G,
            KEY_H,
            KEY_I,
            KEY_J,
            KEY_K,
            KEY_L,
            KEY_M,
            KEY_N,
            KEY_O,
            KEY_P,
            KEY_Q,
            KEY_R,
            KEY_S,
            KEY_T,
            KEY_U,
            KEY_V,
            KEY_W,
            KEY_X,
            KEY_Y,
            KEY_Z,

            // Cursor control & motion
            KEY_HOME = 65360,
            /// <summary>
            /// Each member counts up from KEY_HOME, so KEY_LEFT_ARROW is 65361 and KEY_END is
            /// 65367.
            /// </summary>
            KEY_LEFT_ARROW,
            KEY_UP_ARROW,
            KEY_RIGHT_ARROW,
            KEY_DOWN_ARROW,
            KEY_PAGE_UP,
            KEY_PAGE_DOWN,
            KEY_END,
            /// <summary>
            /// Aliases of the page keys, holding the same numbers.
            /// </summary>
            KEY_PRIOR = KEY_PAGE_UP,
            KEY_NEXT = KEY_PAGE_DOWN,

            // Keypad Functions, keypad numbers, fancy names
            KEY_PAD_ENTER = 65421,
            KEY_PAD_F1 = 65425,
            KEY_PAD_F2,
            KEY_PAD_F3,
            KEY_PAD_F4,
            /// <summary>
            /// The keypad digits are not in order, so they cannot be worked out by adding an offset
            /// to KEY_PAD_0.
            /// </summary>
            KEY_PAD_0 = 65438,
            KEY_PAD_1 = 65436,
            KEY_PAD_2 = 65433,
            KEY_PAD_3 = 65435,
            KEY_PAD_4 = 65430,
            KEY_PAD_5 = 65437,
            KEY_PAD_6 = 65432,
            KEY_PAD_7 = 65429,
            KEY_PAD_8 = 65431,
            KEY_PAD_9 = 65434,
            KEY_PAD_ADD = 65451,
            KEY_PAD_SUBTRACT = 65453,
            KEY_PAD_MULTIPLY = 65450,
            KEY_PAD_DIVIDE = 65455,
            KEY_PAD_SPACE = 65421, // KEY_PAD_SPACE
            KEY_PAD_TAB = 65417, // KEY_PAD_TAB
            KEY_PAD_INSERT = 65438,
            KEY_PAD_DELETE = 65439,
            KEY_PAD_PERIOD = 65439, // KEY_PAD_DELETE

            // Auxiliary Functions
            KEY_F1 = 65470,
            KEY_F2,
            KEY_F3,
            KEY_F4,
            KEY_F5,
            KEY_F6,
            KEY_F7,
            KEY_F8,
            KEY_F9,
            KEY_F10,
            KEY_F11,
            KEY_F12,

            KEY_BACKSPACE = 65288, // KEY_BackSpace
            /// <summary>
            /// Takes the next value after KEY_BACKSPACE, which is 65289.
            /// </summary>
            KEY_TAB, // KEY_Tab
            KEY_RETURN = 65293, // KEY_Return
            KEY_ENTER = 65293,// KEY_Return
            KEY_PAUSE = 65299, // KEY_Pause
            KEY_SCROLL_LOCK = 65300, // KEY_Scroll_Lock
            KEY_ESCAPE = 65307, // KEY_Esc
            KEY_DELETE = 65535, // KEY_Delete
            KEY_PRINT = 65377, // KEY_Print
            KEY_INSERT = 65379, // KEY_Insert
            KEY_NUM_LOCK = 65407, // KEY_Num_Lock
            KEY_CAPS_LOCK = 65509, // KEY_Caps_Lock
            KEY_SHIFT_LOCK = 65510, // KEY_Shift_Lock

            //	Special chars that need to be escaped
            KEY_SPACE = 32, // KEY_Space
            KEY_APOSTROPHE = 39, // KEY_Apostrophe
            KEY_COMMA = 44, // KEY_Comma
            KEY_MINUS = 45, // KEY_Minus
            KEY_PERIOD = 46, // KEY_Period
            KEY_SLASH = 47, // KEY_Sy_Slash
            KEY_SEMICOLON = 59, // KEY_Semicolon
            KEY_EQUAL = 61, // KEY_Equal
            KEY_BRACKETLEFT = 91, // KEY_Bracketleft
            KEY_BACKSLASH = 92, // KEY_Backslash
            KEY_BRACKETRIGHT = 93, // KEY_Bracketright
            KEY_GRAVE = 96 // KEY_Grave
        }

        /*
        * Modifier key values - should correspond to the GLUT values
        * so they can be passed through without conversion
        */
        public enum KeyState
        {
            KEYSTATE_None = 0,
            /// <summary>
            /// These are bit flags, so more than one can be set at once; for example Shift with Ctl
            /// gives 0x0003.
            /// </summary>
            KEYSTATE_Shift = 0x0001,
            KEYSTATE_Ctl = 0x0002,
            KEYSTATE_Alt = 0x0004
        }

        public enum MouseButtonValue
        {
            MOUSEBUTTON_Any = 0,
            MOUSEBUTTON_1,
            MOUSEBUTTON_2,
            MOUSEBUTTON_3,
            MOUSEBUTTON_4,
            MOUSEBUTTON_5
        }

        /// <summary>
        /// VC_Size is 3, the same as VC_Scale combined with VC_Position, so a test against it
        /// matches only when both bits are set.
        /// </summary>
        public enum ViewChanges
        {
            VC_None = 0,
            VC_Scale = 1 << 0,
            VC_Position = 1 << 1,
            VC_Size = 3
        }

        public enum ViewChangeState
        {
            VCS_Started = 0,
            VCS_Completed,
            VCS_InProgress
        }
        
        /// <summary>
        /// Flags enum, so an entity filter can combine types; Face with Edge gives 3.
        /// </summary>
        [Flags]
        public enum EntityType
        {
            ENTITY_None = 0,
            ENTITY_Face = 1,
            ENTITY_Edge = 2,
            ENTITY_Vertex = 4
        }

        public enum ClickObject
        {
            CO_BACKGROUND,
            CO_MODEL,
            CO_NAVCUBE
        }

        public struct Coordinate3D
        {
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// Adds the same offset to all three axes; an offset of 1 turns (0, 2, 5) into (1, 3,
            /// 6).
            /// </summary>
            public Coordinate3D(double xval, double yval, double zval, double offset)
            {
                this.X = xval + offset;
                this.Y = yval + offset;
                this.Z = zval + offset;
            }

            public Coordinate3D(double xval, double yval, double zval)
            {
                this.X = xval;
                this.Y = yval;
                this.Z = zval;
            }

            /// <summary>
            /// M * A for 3-by-1 matrix
            /// </summary>
            /// <param name="lhs">3-by-3 matrix, left-hand side of the operation</param>
            /// <param name="rhs">A 3-by-1 matrix, right-hand side of the operation</param>
            public Coordinate3D(double[,] lhs, Coordinate3D rhs)
            {
                this.X = lhs[0, 0] * rhs.X + lhs[0, 1] * rhs.Y + lhs[0, 2] * rhs.Z;
                this.Y = lhs[1, 0] * rhs.X + lhs[1, 1] * rhs.Y + lhs[1, 2] * rhs.Z;
                this.Z = lhs[2, 0] * rhs.X + lhs[2, 1] * rhs.Y + lhs[2, 2] * rhs.Z;
            }

            public unsafe Coordinate3D(vec3_d* other)
            {
                X = other->x;
                Y = other->y;
                Z = other->z;
            }

            public Coordinate3D(Coordinate3D other, double offset)
            {
                X = other.X + offset;
                Y = other.Y + offset;
                Z = other.Z + offset;
            }

            /// <summary>
            /// Reads coords[index] to coords[index + 2], so the array needs index + 3 elements or
            /// an IndexOutOfRangeException is thrown.
            /// </summary>
            public Coordinate3D(double[] coords, int index)
            {
                X = coords[index];
                Y = coords[index + 1];
                Z = coords[index + 2];
            }
            public Coordinate3D(double[] coords)
            {
                X = coords[0];
                Y = coords[1];
                Z = coords[2];
            }

            /// <summary>
            /// Euclidean distance; for (0,0,0) and (3,4,0) it returns 5.
            /// </summary>
            public double Distance(Coordinate3D fromCoordinate)
            {
                return Math.Sqrt(Math.Pow(Y - fromCoordinate.Y, 2) + Math.Pow(X - fromCoordinate.X, 2) + Math.Pow(Z - fromCoordinate.Z, 2));
            }

            public static Coordinate3D operator +(Coordinate3D lhs, Coordinate3D rhs)
            {
                Coordinate3D sum;

                sum.X = lhs.X + rhs.X;
                sum.Y = lhs.Y + rhs.Y;
                sum.Z = lhs.Z + rhs.Z;

                return sum;
            }

            public static Coordinate3D operator -(Coordinate3D lhs, Coordinate3D rhs)
            {
                Coordinate3D difference;

                difference.X = lhs.X - rhs.X;
                difference.Y = lhs.Y - rhs.Y;
                difference.Z = lhs.Z - rhs.Z;

                return difference;
            }

            /// <summary>
            /// Dot product of a position with a direction, for example the distance along a unit
            /// vector.
            /// </summary>
            public static double operator *(Coordinate3D lhs, Vector3D rhs)
            {
                return (lhs.X * rhs.DirectionX) + (lhs.Y * rhs.DirectionY) + (lhs.Z * rhs.DirectionZ);
            }

            /// <summary>
            /// Equal when every axis differs by less than 1e-6, so this test is not transitive and
            /// the struct does not override Equals or GetHashCode to match it.
            /// </summary>
            public static bool operator ==(Coordinate3D lhs, Coordinate3D rhs)
            {
                return (Math.Abs(lhs.X - rhs.X) < 0.000001) && (Math.Abs(lhs.Y - rhs.Y) < 0.000001) && (Math.Abs(lhs.Z - rhs.Z) < 0.000001);
            }

            /// <summary>
            /// Kept as the exact opposite of ==, using the same 1e-6 tolerance.
            /// </summary>
            public static bool operator !=(Coordinate3D lhs, Coordinate3D rhs)
            {
                return (Math.Abs(lhs.X - rhs.X) >= 0.000001) || (Math.Abs(lhs.Y - rhs.Y) >= 0.000001) || (Math.Abs(lhs.Z - rhs.Z) >= 0.000001);
            }
        }

        public struct Vector3D
        {
            public double DirectionX;
            public double DirectionY;
            public double DirectionZ;

            /// <summary>
            /// Gives the direction from c1 to c2; it is not normalised.
            /// </summary>
            public Vector3D(Coordinate3D c1, Coordinate3D c2)
            {
                DirectionX = c2.X - c1.X;
                DirectionY = c2.Y - c1.Y;
                DirectionZ = c2.Z - c1.Z;
            }

            public Vector3D(double[] coords, int index)
            {
                DirectionX = coords[index];
                DirectionY = coords[index + 1];
                DirectionZ = coords[index + 2];
            }

            public Vector3D(double[] coords)
            {
                DirectionX = coords[0];
                DirectionY = coords[1];
                DirectionZ = coords[2];
            }

            public Vector3D(double ival, double jval, double kval)
            {
                DirectionX = ival;
                DirectionY = jval;
                DirectionZ = kval;
            }

            /// <summary>
            /// Only an all-zero vector is invalid; a very small non-zero vector still passes.
            /// </summary>
            public bool Valid()
            {
                return DirectionX != 0 || DirectionY != 0 || DirectionZ != 0;
            }

            /// <summary>
            /// A zero-length vector divides by zero and leaves NaN in every component, so check
            /// Valid() first.
            /// </summary>
            public void Normalise()
            {
                double length = Math.Sqrt(DirectionX * DirectionX + DirectionY * DirectionY + DirectionZ * DirectionZ);
                DirectionX = DirectionX / length;
                DirectionY = DirectionY / length;
                DirectionZ = DirectionZ / length;
            }

            /// <summary>
            /// Cross product of the current vector and v2.
            /// </summary>
            /// <param name="v2">The vector to cross with the current one.</param>
            public Vector3D Cross(Vector3D v2)
            {
                Vector3D v3 = new Vector3D();
                v3.DirectionX = v2.DirectionZ * DirectionY - v2.DirectionY * DirectionZ;
                v3.DirectionY = v2.DirectionX * DirectionZ - DirectionX * v2.DirectionZ;
                v3.DirectionZ = DirectionX * v2.DirectionY - v2.DirectionX * DirectionY;
                return v3;
            }

            /// <summary>
            /// Cross product of v1 and v2.
            /// </summary>
            /// <param name="v1">The LHS of the cross operation.</param>
            /// <param name="v2">The RHS of the cross operation.</param>
            public static Vector3D Cross(Vector3D v1, Vector3D v2)
            {
                Vector3D v3 = new Vector3D();
                v3.DirectionX = v2.DirectionZ * v1.DirectionY - v2.DirectionY * v1.DirectionZ;
                v3.DirectionY = v2.DirectionX * v1.DirectionZ - v1.DirectionX * v2.DirectionZ;
                v3.DirectionZ = v1.DirectionX * v2.DirectionY - v2.DirectionX * v1.DirectionY;
                return v3;
            }

            /// <summary>
            /// Dot product of two vectors, v1 and v2.
            /// </summary>
            public static double Dot(Vector3D v1, Vector3D v2)
            {
                // Calls the Vector3D * Vector3D operator.
                return v1 * v2;
            }

            /// <summary>
            /// Dot product, the current vector with v2.
            /// </summary>
            public double Dot(Vector3D v2)
            {
                return this * v2;
            }

            public static double operator *(Vector3D lhs, Vector3D rhs)
            {
                return lhs.DirectionY * rhs.DirectionY + lhs.DirectionX * rhs.DirectionX + lhs.DirectionZ * rhs.DirectionZ;
            }

            /// <summary>
            /// Scales the direction into a Coordinate3D, so point + vector * distance gives a point
            /// along the vector.
            /// </summary>
            public static Coordinate3D operator *(Vector3D lhs, double val)
            {
                Coordinate3D result;

                result.X = lhs.DirectionX * val;
                result.Y = lhs.DirectionY * val;
                result.Z = lhs.DirectionZ * val;

                return result;
            }

            public Vector3D Negative()
            {
                Vector3D result;

                result.DirectionX = -DirectionX;
                result.DirectionY = -DirectionY;
                result.DirectionZ = -DirectionZ;

                return result;
            }
        }

        public struct Coordinate2D
        {
            public double X;
            public double Y;

            public unsafe Coordinate2D(vec2_d* other)
            {
                X = other->x;
                Y = other->y;
            }

            public Coordinate2D(double xval, double yval)
            {
                this.X = xval;
                this.Y = yval;
            }
        }

        public enum FileLoadState
        {
            /// <summary>
            /// No file is loaded
            /// </summary>
            FLS_Idle = 0,
            /// <summary>
            /// The CAD file is being read
            /// </summary>
            FLS_ReadingFile,
            /// <summary>
            /// The GeometryEngine and CADViewer are being initialised with the model
            /// </summary>
            FLS_CreatingModel,
            /// <summary>
            /// The model is being prepared for display
            /// </summary>
            FLS_Meshing,
            /// <summary>
            /// The CAD file has been read successfully and the model is ready for rendering
            /// </summary>
            FLS_ImportDone,
            /// <summary>
            /// The model is being rendered
            /// </summary>
            FLS_RenderingModel,
            /// <summary>
            /// The model has completely loaded
            /// </summary>
            FLS_RenderingDone,
            /// <summary>
            /// An error has occured, call clearCADFile to remove the model and return the interface to an idle state
            /// </summary>
            FLS_Error,
            /// <summary>
            /// The load was aborted by the user, call clearCADFile to return the interface to an idle state
            /// </summary>
            FLS_UserAborted
        }

        public enum SceneType
        {
            /// <summary>
            /// Show all contents of scene
            /// </summary>
            SCNTYPE_ALL = 0,
            /// <summary>
            /// Show the base CAD file
            /// </summary>
            SCNTYPE_CADFILE,
            /// <summary>
            /// Show the CAD Output (i.e. points/lines/circles etc)
            /// </summary>
            SCNTYPE_CADOUTPUT
        }

        /// <summary>
        /// VM_All is -3 and VM_None is -1, so do not treat the values as array indices;
        /// VM_NUM_MODES works out to 2 and counts only the non-negative modes.
        /// </summary>
        public enum VisualisationMode
        {
            /// <summary>
            /// Show all
            /// </summary>
            VM_All = -3,
            /// <summary>
            /// Show none
            /// </summary>
            VM_None = -1,
            /// <summary>
            /// Show the loaded CAD file
            /// </summary>
            VM_CADFile = 0,
            /// <summary>
            /// Show the CAD Output model
            /// </summary>
            VM_CADOutput = 1,

            VM_NUM_MODES
        }

        /// <summary>
        /// DM_NUM_MODES is 4 and counts only the modes from DM_Shaded onwards, not DM_Undefined.
        /// </summary>
        public enum DisplayMode
        {
            DM_Undefined = -1,
            DM_Shaded = 0,
            DM_Flatlines,
            DM_Wireframe,
            DM_Points,
            DM_NUM_MODES
        }

        public struct DisplayColours
        {
            /// <summary>
            /// The colour of the loaded CAD file model
            /// </summary>
            public System.Drawing.Color Model;
            /// <summary>
            /// The colour of the wires on the loaded CAD file model
            /// </summary>
            public System.Drawing.Color ModelWires;
            /// <summary>
            /// The background colour
            /// </summary>
            public System.Drawing.Color Background;
            /// <summary>
            /// The colour of the CAD Output model
            /// </summary>
            public System.Drawing.Color CADOutput;
            /// <summary>
            /// The colour of the original model (whilst the model is showing the CADOutputs for the original model)
            /// </summary>
            public System.Drawing.Color BackgroundModel;
            /// <summary>
            /// The colour of the text in markup layers
            /// </summary>
            public System.Drawing.Color MarkupText;
            /// <summary>
            /// The background colour of the text in markup layers
            /// </summary>
            public System.Drawing.Color MarkupTextBackground;
            /// <summary>
            /// The colour of a selected point/feature
            /// </summary>
            public System.Drawing.Color Selection;
            /// <summary>
            /// The colour of a feature that the probe is heading for
            /// </summary>
            public System.Drawing.Color PreSelection;
            /// <summary>
            /// The colour of the probe
            /// </summary>
            public System.Drawing.Color Probe;
            /// <summary>
            /// The colour of the probe when it's triggered
            /// </summary>
            public System.Drawing.Color ProbeTriggered;
            /// <summary>
            /// The colour of the stylus
            /// </summary>
            public System.Drawing.Color Stylus;
            /// <summary>
            /// The colour of the line between the probe tip and the centre of the probe
            /// </summary>
            public System.Drawing.Color ApproachLine;
        }

        public struct MMaterialColours
        {
            /// <summary>
            /// The colour of the ambient light component when ambient lighting is being used
            /// </summary>
            public System.Drawing.Color AmbientColour;
            /// <summary>
            /// The colour of the directional light component when ambient lighting is being used
            /// </summary>
            public System.Drawing.Color DiffuseColour;
            /// <summary>
            /// The colour of the specular light component when ambient lighting is being used
            /// </summary>
            public System.Drawing.Color SpecularColour;
            /// <summary>
            /// When ambient lighting is in use, the colour of the light emanating from the object (irrespective of lighting from outside sources)
            /// </summary>
            public System.Drawing.Color EmissiveColour;
            /// <summary>
            /// When ambient lighting is in use, the relative size of the specular reflection highlight (between 0 and 128, can be higher)
            /// </summary>
            public float Shininess;
            /// <summary>
            /// The colour of the wires
            /// </summary>
            public System.Drawing.Color WireColour;
        }

        public struct DebugOptions
        {
            /// <summary>
            /// Options controlling points fit debug info
            /// </summary>
            public PointsFitDebugOptions PointsFit;
            /// <summary>
            /// Options controlling DME interface debug info
            /// </summary>
            public DMEInterfaceDebugOptions DMEinterface;
            /// <summary>
            /// Options controlling probe marker debug info
            /// </summary>
            public ProbeMarkerDebugOptions ProbeMarker;
        }

        /// <summary>
        /// Debug options to control point display
        /// </summary>
        public struct PointsFitDebugOptions
        {
            /// <summary>
            /// Size of points display
            /// </summary>
            public double PointSize;
            /// <summary>
            /// Whether to show points before transformation via matrix
            /// </summary>
            public bool ShowPointsBefore;
            /// <summary>
            /// Whether to show points after transformation via matrix
            /// </summary>
            public bool ShowPointsAfter;
            /// <summary>
            /// Whether to draw a line between the position of the points before and after transformation via matrix
            /// </summary>
            public bool DrawLineBetweenPointsBeforeAndAfter;
            /// <summary>
            /// Whether to show bounding boxes
            /// </summary>
            public bool ShowBoundingBoxes;
            /// <summary>
            /// Options for displaying points
            /// </summary>
            public PointDisplayOptions PointDisplay;
        }

        public enum PointDisplayOptions
        {
            /// <summary>
            /// Just show the closest point
            /// </summary>
            PDO_ClosestPoint = 0,
            /// <summary>
            /// Just show actual simulated point
            /// </summary>
            PDO_ActualPoint = 1,
            /// <summary>
            /// Show both actual simulated point and closest point
            /// </summary>
            PDO_ActualAndClosestPoints = 2
        }

        /// <summary>
        /// Debug options to control DME interface info
        /// </summary>
        public struct DMEInterfaceDebugOptions
        {
            /// <summary>
            /// Translation offset to apply to machine pose translation
            /// </summary>
            public Coordinate3D TranslationOffset;
            /// <summary>
            /// Rotation offset to be apply to machine pose rotation
            /// </summary>
            public Coordinate3D RotationOffset;
            /// <summary>
            /// Point error
            /// </summary>
            public Coordinate3D PointError;
            /// <summary>
            /// Randomise the point error?
            /// </summary>
            public bool RandomisePointError;
        }

        /// <summary>
        /// Debug options to control probe marker display
        /// </summary>
        public struct ProbeMarkerDebugOptions
        {
            /// <summary>
            /// Unused
            /// </summary>
            public bool Unused;
        }

        public struct BoundingBox
        {
            public double Xmin;
            public double Ymin;
            public double Zmin;
            public double Xmax;
            public double Ymax;
            public double Zmax;
        }

        /// <summary>
        /// A measured point together with its direction
        /// </summary>
        public struct DataPoint
        {
            public Coordinate3D Coordinate;
            public Vector3D Vector;
        }

        public struct DisplayOptions
        {
            public AxisCrossOptions AxisCrossOptions;
            public bool ShowProbeApproach;
            public float MeshDeviation;
            public float PointSize;
            public float ProbeTransparency;
        }

        public struct AxisCrossOptions
        {
            /// <summary>
            /// Whether to show axis cross in 3D graphics display
            /// </summary>
            public bool ShowAxisCross;
            /// <summary>
            /// The origin of the axis cross. For example, AC_BOTTOM_RIGHT puts the axis cross in the bottom-right corner.
            /// The axis cross will automatically move as the scene and zoom changes such that the axis cross never overlaps
            /// any of the displayed geometry.
            /// </summary>
            public AxisCrossPosition Origin;
            /// <summary>
            /// The size of the axis cross in pixels.
            /// </summary>
            public float AxisCrossSize;
            /// <summary>
            /// If the axis cross would otherwise be smaller than this number of pixels, it is automatically increased to this
            /// size.
            /// </summary>
            public int MinSizePixels;
            /// <summary>
            /// The number of pixels between the outer extreme of the axis cross and the edge of the 3D graphics display.
            /// </summary>
            public int MarginPixels;
            /// <summary>
            /// Whether to show a graphical representation of the rotation of the scene. Only valid if <b>ShowAxisCross</b> is <b>true</b>.
            /// </summary>
            public bool ShowRotationCube;
            /// <summary>
            /// The diameter of a cube representing the rotation of the scene - bigger means it's easier to see.
            /// </summary>
            public float RotationCubeSize;
        }

        public struct ViewerOptions
        {
            /// <summary>
            /// Time in seconds before a view change is considered a new view change (recommended ~5 seconds).
            /// </summary>
            public double ViewChangeDelayTime;
            /// <summary>
            /// Time in seconds after a view change is considered in progress (recommended ~1 second).
            /// </summary>
            public double ViewChangeInProgressTime;

        }

        public enum VolumeLimit
        {
            VOLLIM_None = 0,
            VOLLIM_MinMax,
            VOLLIM_Radius
        }

        /// <summary>
        /// Options in order to locate the part
        /// </summary>
        public struct PartLocationOptions
        {
            /// <summary>
            /// limits put on DME->CAD transformation matrix.
            /// </summary>
            public bool AllowFreeMovement;
            /// <summary>
            /// the method used to locate the part
            /// </summary>
            public bool AutoLocatePart;
            /// <summary>
            /// the width of the first upright of the square.
            /// </summary>
            public float CornerVerticalWidth;
            /// <summary>
            /// the height of the first upright of the square.
            /// </summary>
            public float CornerVerticalHeight;
            /// <summary>
            /// the height of the horizontal support.
            /// </summary>
            public float CornerHorizontalHeight;
            /// <summary>
            /// the width of the horizontal support.
            /// </summary>
            public float CornerHorizontalWidth;
            /// <summary>
            /// the thickness of the square uprights.
            /// </summary>
            public float CornerThickness;
            /// <summary>
            /// origin point of square on yz-plane.
            /// </summary>
            public Coordinate3D CornerOrigin;
            /// <summary>
            /// the volume limits
            /// </summary>
            public VolumeLimits VolumeLimits;
        }

        /// <summary>
        /// Volume limits for the INSPECT GUI
        /// </summary>
        public struct VolumeLimits
        {
            /// <summary>
            /// the volume limit type
            /// </summary>
            public VolumeLimit Type;
            /// <summary>
            /// the radius of the machine.
            /// </summary>
            public float Radius;
            /// <summary>
            /// the x coord of the centre of the machine
            /// </summary>
            public float CentreX;
            /// <summary>
            /// the y coord of the centre of the machine
            /// </summary>
            public float CentreY;
            /// <summary>
            /// the z coord of the centre of the machine
            /// </summary>
            public float CentreZ;
            /// <summary>
            /// the bounding  x coordinate of the xy-plane.
            /// </summary>
            public float Xmin;
            /// <summary>
            /// the bounding  y coordinate of the xy-plane.
            /// </summary>
            public float Ymin;
            /// <summary>
            /// the bounding  z coordinate of the xy-plane.
            /// </summary>
            public float Zmin;
            /// <summary>
            /// the bounding  x coordinate of the xy-plane.
            /// </summary>
            public float Xmax;
            /// <summary>
            /// the bounding  y coordinate of the xy-plane.
            /// </summary>
            public float Ymax;
            /// <summary>
            /// the bounding  z coordinate of the xy-plane.
            /// </summary>
            public float Zmax;

            /// <summary>
            /// Constructor to set min/max according to the supplied parameters.
            /// </summary>
            /// <param name="min">The minimum X, Y and Z</param>
            /// <param name="max">The maximum X, Y and Z</param>
            public VolumeLimits(Coordinate3D min, Coordinate3D max)
            {
                // The radius and centre fields are set to zero because a struct constructor must
                // assign every field.
                Type = VolumeLimit.VOLLIM_MinMax;
                Radius = 0.0f;
                CentreZ = 0.0f;
                CentreY = 0.0f;
                CentreX = 0.0f;
                Xmin = (float)min.X;
                Ymin = (float)min.Y;
                Zmin = (float)min.Z;
                Xmax = (float)max.X;
                Ymax = (float)max.Y;
                Zmax = (float)max.Z;
            }

            /// <summary>
            /// In radius mode only Z is limited by min and max; the X and Y bounds are set to zero
            /// and stay unused.
            /// </summary>
            public VolumeLimits(float rad, Coordinate3D centre, float minZ, float maxZ)
            {
                Type = VolumeLimit.VOLLIM_Radius;
                Radius = rad;
                CentreX = (float)centre.X;
                CentreY = (float)centre.Y;
                CentreZ = (float)centre.Z;
                Zmin = minZ;
                Zmax = maxZ;
                Ymax = 0;
                Xmax = 0;
                Ymin = 0;
                Xmin = 0;
            }

            public VolumeLimits(float rad, float centreX, float centreY, float centreZ, float minZ, float maxZ)
            {
                Type = VolumeLimit.VOLLIM_Radius;
                Radius = rad;
                CentreX = centreX;
                CentreY = centreY;
                CentreZ = centreZ;
                Zmin = minZ;
                Zmax = maxZ;
                Ymax = 0;
                Xmax = 0;
                Ymin = 0;
                Xmin = 0;
            }

            /// <summary>
            /// Sets only the type and leaves every limit at zero.
            /// </summary>
            public VolumeLimits(VolumeLimit limitType)
            {
                Type = limitType;
                Radius = 0.0f;
                CentreZ = 0.0f;
                CentreY = 0.0f;
                CentreX = 0.0f;
                Zmax = 0.0f;
                Ymax = 0.0f;
                Xmax = 0.0f;
                Zmin = 0.0f;
                Ymin = 0.0f;
                Xmin = 0.0f;
            }
        }

        public enum DMEInterfaceState
        {
            /// <summary>
            /// DME interface is not running
            /// </summary>
            DIF_Off = 0,
            /// <summary>
            /// DME interface is running and probe marker is enabled
            /// </summary>
            DIF_OnWithProbeEnabled,
            /// <summary>
            /// DME interface is running but probe marker is disabled
            /// </summary>
            DIF_OnWithProbeDisabled
        } 

        public enum ImageBackgroundType
        {
            /// <summary>
            /// Use the same background colour as is currently being rendered
            /// </summary>
            IB_Current = 0,
            /// <summary>
            /// Use white background regardless
            /// </summary>
            IB_White,
            /// <summary>
            /// Use black background regardless
            /// </summary>
            IB_Black,
            /// <summary>
            /// Use transparent background, where possible
            /// </summary>
            IB_Transparent
        }

        public enum WritePointsMode
        {
            WPM_NotJoined = 0,
            WPM_JoinedOpen,
            WPM_JoinedClosed
        }

        public enum SurfacesType
        {
            SURFACE_Plane = 0,
            SURFACE_Cylinder,
            SURFACE_Cone,
            SURFACE_Sphere,
            SURFACE_Torus,
            SURFACE_BezierSurface,
            SURFACE_BSplineSurface,
            SURFACE_SurfaceOfRevolution,
            SURFACE_SurfaceOfExtrusion,
            SURFACE_OffsetSurface,
            SURFACE_OtherSurface
        }

        /// <summary>
        /// A class rather than a struct so that XmlSerializer can fill it in; the short attribute
        /// names are part of the saved format, so renaming them breaks files already saved.
        /// </summary>
        public class CameraView
        {
            /// <summary>
            /// Whether the orientation in this camera view is valid
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("v")]
            public bool Valid;
            /// <summary>
            /// The X co-ordinate of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("X")]
            public float Position_X;
            /// <summary>
            /// The Y co-ordinate of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("Y")]
            public float Position_Y;
            /// <summary>
            /// The Z co-ordinate of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("Z")]
            public float Position_Z;
            /// <summary>
            /// The first quaternion component representing the orientation of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("q0")]
            public float Orientation_q0;
            /// <summary>
            /// The second quaternion component representing the orientation of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("q1")]
            public float Orientation_q1;
            /// <summary>
            /// The third quaternion component representing the orientation of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("q2")]
            public float Orientation_q2;
            /// <summary>
            /// The fourth quaternion component representing the orientation of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("q3")]
            public float Orientation_q3;
            /// <summary>
            /// The height of the 3D camera
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("h")]
            public float Height;
            /// <summary>
            /// The display mode
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("d")]
            public DisplayMode DisplayMode;
            /// <summary>
            /// The transparency of the mesh
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("t")]
            public float Transparency;
            /// <summary>
            /// The last image generated using this camera view
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public System.Drawing.Image ViewImage;
            [System.Xml.Serialization.XmlElement("img")]
            public byte[] zSer_ImageData;
        }

        public enum AxisCrossPosition
        {
            AC_BOTTOM_RIGHT = 0,
            AC_BOTTOM_LEFT,
            AC_TOP_LEFT,
            AC_TOP_RIGHT
        }
    }
}
