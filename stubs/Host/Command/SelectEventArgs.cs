// Stand-in for the CAD host: the question a command answers while the user points at or picks
// objects: may this object (or this group type) be picked now? The command sets Result.
using TFlex.Model;

namespace TFlex.Command
{
    public class SelectEventArgs : System.EventArgs
    {
        /// <summary>
        /// What the host is asking about. The host sends the mode a command waits for; the type
        /// checks (Group, CheckTypeOfObject, ...) may come without an object.
        /// </summary>
        public enum SelectMode
        {
            Group,
            Single,
            CheckTypeOfObject,
            CheckObject,
            Predefined,
            UserSelect,
            MouseOver,
            MouseMove,
            Highlight,
            Select,
            TempActive,
            Active,
            Selected,
            Located,
            Wait,
        }

        public SelectEventArgs(SelectMode mode, ObjectType groupType, ModelObject obj = null)
        {
            Mode = mode;
            GroupType = groupType;
            Object = obj;
        }

        public SelectMode Mode { get; }

        public ObjectType GroupType { get; }

        public ModelObject Object { get; }

        /// <summary>Answer of the command: true lets the object be picked.</summary>
        public bool Result { get; set; }
    }
}
