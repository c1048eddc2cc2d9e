/*
 * Holds the game's input configuration and state: default keyboard keys for directions and
 * actions, joystick button assignments, the currently pressed directions as a combinable mask, and
 * the last joystick reading. The constructor fills a lookup from one-byte character codes to Keys
 * values, so that table is ready as soon as a Controller exists. All mappings and state are public
 * fields, so other code can reassign them at any time.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Tao.OpenGl;
namespace ST3
{
    /// <summary>
    /// Class that contains all input handling code.
    /// </summary>
    public class Controller
    {
        /// <summary>
        /// Controller masks.
        /// </summary>
        public enum Masks
        {
            /// <summary>
            /// Each direction occupies its own hex digit, so adding two gives the same result as a
            /// bitwise OR, e.g. UpperLeft = 0x1000 + 0x0010 = 0x1010, and each part can still be
            /// tested with AND.
            /// </summary>
            None = 0x0000,
            Up   = 0x1000,
            Down = 0x0100,
            Left = 0x0010,
            Right = 0x0001,
            UpperLeft = Up + Left,
            UpperRight = Up + Right,
            LowerLeft = Down + Left,
            LowerRight = Down + Right
        }

        /// <summary>
        /// Controller buttons.
        /// </summary>
        public enum ControllerButtons
        {
            /// <summary>
            /// Each button is a single distinct bit, so any set of buttons fits in one 16-bit mask
            /// without overlap; Button_16 at 0x8000 is the highest bit.
            /// </summary>
            Button_1 = 0x0001,
            Button_2 = 0x0002,
            Button_3 = 0x0004,
            Button_4 = 0x0008,
            Button_5 = 0x0010,
            Button_6 = 0x0020,
            Button_7 = 0x0040,
            Button_8 = 0x0080,
            Button_9 = 0x0100,
            Button_10 = 0x0200,
            Button_11 = 0x0400,
            Button_12 = 0x0800,
            Button_13 = 0x1000,
            Button_14 = 0x2000,
            Button_15 = 0x4000,
            Button_16 = 0x8000,
        }
        //dictionary to translate key character codes to keyboard keys
        public Dictionary<byte, Keys> keyboardMap = new Dictionary<byte, Keys>(); 
        
        //keyboard input mappings
        public Keys up = Keys.Up;
        /// <summary>
        /// Keyboard and controller mappings are separate fields, so changing a key here does not
        /// affect the button used for the same action.
        /// </summary>
        public Keys down = Keys.Down;
        public Keys left = Keys.Left;
        public Keys right = Keys.Right;
        public Keys jump = Keys.A;
        public Keys attack = Keys.S;
        public Keys start = Keys.P;
        public Keys select = Keys.O;
        //controller input mappings
        public ControllerButtons controllerJump = ControllerButtons.Button_1;
        /// <summary>
        /// Attack defaults to Button_3 and select to Button_2, so the default button numbers do not
        /// follow the action order.
        /// </summary>
        public ControllerButtons controllerAttack = ControllerButtons.Button_3;
        public ControllerButtons controllerStart = ControllerButtons.Button_4;
        public ControllerButtons controllerSelect = ControllerButtons.Button_2;
        
        //controller inputs
        public bool jumpPressed, attackPressed;
        /// <summary>
        /// Starts as None (0) and can hold any combination of Masks bits, not only the named
        /// members.
        /// </summary>
        public Masks directionsPressed;
        /// <summary>
        /// These three ints start at zero until they are assigned.
        /// </summary>
        public int lastJoystickButtonMask;
        public int lastJoystickXPosition;
        public int lastJoystickYPosition;

    

        /// <summary>
        /// Constructor
        /// </summary>
        public Controller()
        {
            //create keyboard map
            createKeyboardMap();
        } 
        
        /// <summary>
        /// method to create keyboard map
        /// </summary>
        private void createKeyboardMap()
        {
            // Lowercase ASCII letters 97 to 122 map to the letter keys. Dictionary.Add throws on a
            // repeated code, so each byte may appear only once or the constructor fails.
            keyboardMap.Add(97,Keys.A);
            keyboardMap.Add(98,Keys.B);
            keyboardMap.Add(99,Keys.C);
            keyboardMap.Add(100,Keys.D);
            keyboardMap.Add(101,Keys.E);
            keyboardMap.Add(102,Keys.F);
            keyboardMap.Add(103,Keys.G);
            keyboardMap.Add(104,Keys.H);
            keyboardMap.Add(105,Keys.I);
            keyboardMap.Add(106,Keys.J);
            keyboardMap.Add(107,Keys.K);
            keyboardMap.Add(108,Keys.L);
            keyboardMap.Add(109,Keys.M);
            keyboardMap.Add(110,Keys.N);
            keyboardMap.Add(111,Keys.O);
            keyboardMap.Add(112,Keys.P);
            keyboardMap.Add(113,Keys.Q);
            keyboardMap.Add(114,Keys.R);
            keyboardMap.Add(115,Keys.S);
            keyboardMap.Add(116,Keys.T);
            keyboardMap.Add(117,Keys.U);
            keyboardMap.Add(118,Keys.V);
            keyboardMap.Add(119,Keys.W);
            keyboardMap.Add(120,Keys.X);
            keyboardMap.Add(121,Keys.Y);
            keyboardMap.Add(122,Keys.Z);
            // ASCII digits '0' (48) to '9' (57) map to the top-row digit keys D0 to D9.
            keyboardMap.Add(48,Keys.D0);
            keyboardMap.Add(49,Keys.D1);
            keyboardMap.Add(50,Keys.D2);
            keyboardMap.Add(51,Keys.D3);
            keyboardMap.Add(52,Keys.D4);
            keyboardMap.Add(53,Keys.D5);
            keyboardMap.Add(54,Keys.D6);
            keyboardMap.Add(55,Keys.D7);
            keyboardMap.Add(56,Keys.D8);
            keyboardMap.Add(57,Keys.D9);
            // Punctuation characters are mapped by their ASCII codes, e.g. 45 '-' to OemMinus and
            // 61 '=' to Oemplus.
            keyboardMap.Add(45,Keys.OemMinus);
            keyboardMap.Add(61,Keys.Oemplus);
            keyboardMap.Add(91,Keys.OemOpenBrackets);
            keyboardMap.Add(93,Keys.OemCloseBrackets);
            keyboardMap.Add(92,Keys.Divide);
            keyboardMap.Add(59,Keys.OemSemicolon);
            keyboardMap.Add(39,Keys.OemQuotes);
            keyboardMap.Add(44,Keys.Oemcomma);
            keyboardMap.Add(46,Keys.OemPeriod);
            keyboardMap.Add(47,Keys.OemBackslash);
            // Backspace 8, tab 9, carriage return 13, delete 127 and space 32 use their ASCII
            // control or space codes.
            keyboardMap.Add(8,Keys.Back);
            keyboardMap.Add(9,Keys.Tab);
            keyboardMap.Add(13,Keys.Return);
            keyboardMap.Add(127,Keys.Delete);
            keyboardMap.Add(32,Keys.Space);
            // Navigation keys use codes above 127 as listed; a byte with no entry throws
            // KeyNotFoundException if read with the indexer, so lookups of unknown codes need
            // TryGetValue or ContainsKey.
            keyboardMap.Add(236,Keys.Insert);
            keyboardMap.Add(234,Keys.Home);
            keyboardMap.Add(235,Keys.End);
            keyboardMap.Add(232,Keys.Prior);
            keyboardMap.Add(233,Keys.Next);
            keyboardMap.Add(229,Keys.Up);
            keyboardMap.Add(231,Keys.Down);
            keyboardMap.Add(228,Keys.Left);
            keyboardMap.Add(230,Keys.Right);
            // Function keys are consecutive, so code 129 + n - 1 gives Fn, e.g. 129 is F1 and 140
            // is F12.
            keyboardMap.Add(129,Keys.F1);
            keyboardMap.Add(130,Keys.F2);
            keyboardMap.Add(131,Keys.F3);
            keyboardMap.Add(132,Keys.F4);
            keyboardMap.Add(133,Keys.F5);
            keyboardMap.Add(134,Keys.F6);
            keyboardMap.Add(135,Keys.F7);
            keyboardMap.Add(136,Keys.F8);
            keyboardMap.Add(137,Keys.F9);
            keyboardMap.Add(138,Keys.F10);
            keyboardMap.Add(139,Keys.F11);
            keyboardMap.Add(140,Keys.F12);
        }

    }
}
