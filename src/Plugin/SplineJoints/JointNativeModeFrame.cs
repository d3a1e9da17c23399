/*
 * Provides the native geometry frame of a joint side: end and cylinder face selectors, or a
 * read-only fragment field with a release button once a fragment is bound. The constructor adds
 * four selectors and the button to the frame and subscribes each to the dialog events. The spline
 * and key UpdateData methods take the shaft fragment for side 0 and the hub fragment otherwise.
 * They switch between the two sets of controls by whether it has a value, and write the fragment
 * into its field without raising events.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.SplineJoints

{
    class JointNativeModeFrame
    {
        public FrameControl Parent { get; }
        public ButtonControl RemoveButton { get; }
        public ObjectSelectControl EndSelect { get; }
        public ObjectSelectControl CylinderSelect { get; }
        public ObjectSelectControl LCSOrPointSelect { get; }
        public ObjectSelectControl SecondPointSelect { get; }
        public ObjectSelectControl FragmentSelect { get; }
        public NumericInputControl AngleNumeric { get; }
        public NumericInputControl OffsetNumeric { get; }
        public JointNativeModeFrame(DialogEvents dialogEvents, string name)
        {
            Parent = new FrameControl();
            Parent.HeaderText = name;
            EndSelect  = Parent.Add<ObjectSelectControl>(new ObjectSelectControl() { Label = Resources.IDS_SplineJoint_FaceSelection_End, IsRequired = true });
            dialogEvents.SubscribeToChanges(EndSelect);
            CylinderSelect = Parent.Add<ObjectSelectControl>(new ObjectSelectControl() { Label = Resources.IDS_SplineJoint_FaceSelection_Cylinder, IsRequired = true });
            dialogEvents.SubscribeToChanges(CylinderSelect);
            // Disabled, so it only displays the bound fragment and cannot be picked by the user.
            FragmentSelect = Parent.Add<ObjectSelectControl>(new ObjectSelectControl() { Label = Resources.IDS_Shaft_Geometry_BindingObject, IsRequired = false, IsEnabled = false });
            dialogEvents.SubscribeToChanges(FragmentSelect);
            RemoveButton = Parent.Add<ButtonControl>(new ButtonControl() { Text = Resources.IDS_Bindings_PluginEntityReleaseButton });
            dialogEvents.SubscribeToChanges(RemoveButton);
        }
        public void UpdateData(SplineJointDialogHandler dialogHandler, int entity)
        {
            var isSaved = dialogHandler.IsSaved;
            // Any side value other than 0 uses the hub fragment.
            var fragment = entity == 0 ? dialogHandler.SplineJoint.ShaftFragment : dialogHandler.SplineJoint.HubFragment;
            var hasFragment = fragment.HasValue();
            RemoveButton.IsVisible = hasFragment;
            FragmentSelect.IsVisible = hasFragment;
            // The face selectors and the fragment controls are mutually exclusive: exactly one set
            // is visible.
            EndSelect.IsVisible = !hasFragment;
            CylinderSelect.IsVisible = !hasFragment;
            if (hasFragment == true)
            {
                using (FragmentSelect.SuppressEvents())
                {
                    // SetObject is bracketed by BeginUserInsert(0) and EndUserEdit inside the
                    // suppressed scope, so filling the field is not reported back as a selection
                    // change.
                    FragmentSelect.BeginUserInsert(0);
                    FragmentSelect.SetObject(fragment.Value);
                    FragmentSelect.EndUserEdit();
                }
            }
            // The whole frame stays visible when a fragment is bound. The key
            // version below leaves the frame visible too.
            Parent.IsVisible = true;
        }
        /// <summary>
        /// Same as the spline version, using the key joint's fragments; it does not set
        /// Parent.IsVisible.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler dialogHandler, int entity)
        {
            var isSaved = dialogHandler.IsSaved;
            var fragment = entity == 0 ? dialogHandler.KeyJoint.ShaftFragment : dialogHandler.KeyJoint.HubFragment;
            var hasFragment = fragment.HasValue();
            RemoveButton.IsVisible = hasFragment;
            FragmentSelect.IsVisible = hasFragment;
            EndSelect.IsVisible = !hasFragment;
            CylinderSelect.IsVisible = !hasFragment;
            if (hasFragment == true)
            {
                using (FragmentSelect.SuppressEvents())
                {
                    FragmentSelect.BeginUserInsert(0);
                    FragmentSelect.SetObject(fragment.Value);
                    FragmentSelect.EndUserEdit();
                }
            }
        }
    }
}
