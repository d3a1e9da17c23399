/*
 * Builds a small frame for binding an inner hub face: a selector for a cylinder or cone face plus
 * an edit button. Both are added to the frame and subscribed to the shared DialogEvents.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class InnerHubFaceBindingFrame
    {
        internal FrameControl Parent { get; }

        internal ObjectSelectControl CylinderOrConeFaceSelect { get; }

        internal ButtonControl EditInContextButton { get; }

        public InnerHubFaceBindingFrame(GroupControl parentGroup, DialogEvents dialogEvents)
        {
            Parent = parentGroup.Add(new FrameControl());

            // Not required, so the dialog can proceed with no face chosen.
            CylinderOrConeFaceSelect = Parent.Add(new ObjectSelectControl()
            {
                Label = Properties.Resources.IDS_Wheel_Model_Entity_Binding_CylinderOrConeFace,
                IsRequired = false,
            });
            dialogEvents.SubscribeToChanges(CylinderOrConeFaceSelect);
            EditInContextButton = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_Wheel_Model_Entity_Binding_Edit,
            });
            dialogEvents.SubscribeToChanges(EditInContextButton);
        }
    }
}
