using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// The class of the key transmission interface.
    /// </summary>
    internal class KeyBindingFrame
    {
        /// <summary>
        /// Group container.
        /// </summary>
        internal FrameControl Parent { get; }
        /// <summary>
        /// A control that selects a secondary object.
        /// </summary>
        internal ObjectSelectControl EndFaceSelect { get; }
        /// <summary>
        /// A control that selects a secondary object.
        /// </summary>
        internal ObjectSelectControl SideFaceSelect { get; }
        /// <summary>
        /// A control that selects a secondary object.
        /// </summary>
        internal ObjectSelectControl SplineJointForParamsSelect { get; }
        /// <summary>
        /// A control that selects a object for connection key
        /// </summary>
        internal ObjectSelectControl ObjectSelected { get; }
        /// <summary>
        /// Checkbox for select part in plugin entity
        /// </summary>
        internal ToggleControl PluginEntitySelectionToggle { get; }
        /// <summary>
        /// Button for choose plugin entity
        /// </summary>
        internal ButtonControl ChoosePluginEntityButton { get; }
        /// <summary>
        /// Static text of chosen plugin entity
        /// </summary>
        internal StaticTextControl ChosenPluginEntity { get; }
        /// <summary>
        /// Field for choose part in chosen plugin entity
        /// </summary>
        internal PluginEntityPartSelect PluginEntityPartSelect { get; }
        /// <summary>
        /// Button for release plugin entity select
        /// </summary>
        internal ButtonControl PluginEntityReleaseButton { get; }
        /// <summary>
        /// Button for edit in context
        /// </summary>
        internal ButtonControl EditInContextButton { get; }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentGroup">Group container.</param>
        /// <param name="dialogEvents">Event wrapper</param>
        /// <param name="PluginEntityTypeId">Tip of the allowed plugin element for selection.</param>
        public KeyBindingFrame(GroupControl parentGroup, DialogEvents dialogEvents, int PluginEntityTypeId)
        {
            // Every control below goes into this one frame, so hiding or disabling the frame
            // affects the whole binding group at once.
            Parent = parentGroup.Add(new FrameControl());
            // Optional selection, so the dialog can be completed with no end face picked.
            EndFaceSelect = Parent.Add(new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_EndFace,
                IsRequired = false
            });
            // Each control is subscribed right after creation; a control left unsubscribed would
            // not raise dialog change events.
            dialogEvents.SubscribeToChanges(EndFaceSelect);

            // Optional selection, like the end face above.
            SideFaceSelect = Parent.Add(new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_SideFace,
                IsRequired = false
            });
            dialogEvents.SubscribeToChanges(SideFaceSelect);

            // IsRequired is not set here, unlike the two face selectors. The label is placed to
            // the left of the field.
            SplineJointForParamsSelect = Parent.Add(new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_UseSplineJointParams,
                LabelPosition = LabelPosition.Left
            });
            dialogEvents.SubscribeToChanges(SplineJointForParamsSelect);

            // The button is subscribed like the other controls, so its clicks are reported through
            // the dialog event wrapper.
            ChoosePluginEntityButton = Parent.Add(new ButtonControl
            {
                Text = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_ChooseDetail
            });
            dialogEvents.SubscribeToChanges(ChoosePluginEntityButton);
            // Placeholder text shown while no part is chosen. This control is never subscribed,
            // since it only displays text.
            ChosenPluginEntity = Parent.Add(new StaticTextControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_NoDetail
            });
            // Unlike the other controls, this one is built first and added to the frame in a
            // separate step. The position in the frame still follows the order of the Add calls.
            ObjectSelected = new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_Shaft_Geometry_BindingObject,
                IsRequired = false
            };
            Parent.Add(ObjectSelected);
            dialogEvents.SubscribeToChanges(ObjectSelected);
            // The part selector accepts only plugin entities of the type id passed to the
            // constructor.
            PluginEntityPartSelect = Parent.Add(new PluginEntityPartSelect(Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, PluginEntityTypeId));
            dialogEvents.SubscribeToChanges(PluginEntityPartSelect);
            // Controls are added in display order, so moving an Add call moves the control in the
            // dialog.
            PluginEntityReleaseButton = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_UndoSelect
            });
            dialogEvents.SubscribeToChanges(PluginEntityReleaseButton);
            EditInContextButton = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Edit
            });
            dialogEvents.SubscribeToChanges(EditInContextButton);
        }
    }
}
