// Stand-in for the CAD host: codes a command receives for keys, mouse picks and automenu buttons.
// Names the plug-in uses for one key share its value; Shift (and Ctrl, in CtrlEnter) are flags
// added to a key. The automenu's OK sends CtrlEnter and its Settings sends P.
namespace TFlex.Command
{
    public enum KeyCode
    {
        Tab = 9,
        Enter = 13,
        ENTER = Enter,
        Return = Enter,
        KEYCODE_ENTER = Enter,
        KEY_CODE_ENT = Enter,
        Escape = 27,
        DEL = 46,
        F = 70,
        KeyF = F,
        KEYCODE_F = F,
        _P = 80,
        KeyP = _P,
        SETTINGS = _P,
        R = 82,
        KeyR = R,
        KEY_CODE_R = R,
        DoubleClick = 0x101,
        DoubleRightClick = 0x102,
        DEFAULT_DEL = 0x103,
        DEFAULT_ENTER = 0x104,
        R2_Return = 0x105,
        Shift = 0x10000,
        CtrlEnter = 0x20000 | Enter,
        OK = CtrlEnter,
    }

    public class CursorEventArgs : System.EventArgs
    {
        public CursorEventArgs(TFlex.Model.ModelObject selectedObject)
        {
            SelectedObject = selectedObject;
        }

        /// <summary>Object under the cursor when the event came, or null.</summary>
        public TFlex.Model.ModelObject SelectedObject { get; }
    }

    public class KeyEventArgs : CursorEventArgs
    {
        public KeyEventArgs(KeyCode code, TFlex.Model.ModelObject selectedObject) : base(selectedObject)
        {
            Code = code;
        }

        public KeyCode Code { get; }

        public bool Handled { get; set; }
    }
}
