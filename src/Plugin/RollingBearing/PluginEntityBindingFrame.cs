/*
 * Builds a dialog frame for choosing what a rolling bearing is bound to, and switches which of its
 * controls are visible for three binding modes. The constructor adds the frame to the parent group
 * and puts an optional object selector in it. ObjectSelected and PluginEntityReleaseButton are not
 * created here. A subclass must assign both before any Set...Mode method runs.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Properties;

    internal class PluginEntityBindingFrame
    {
        public PluginEntityBindingFrame(GroupControl parentGroup, DialogEvents dialogEvents)
        {
            Parent = parentGroup.Add(new FrameControl());
            ObjectSelect = Parent.Add(new ObjectSelectControl() { Label = Resources.IDS_RollingBearing_Positioning_BindingEntity, IsRequired = false });
        }

        internal FrameControl Parent { get; }

        internal ObjectSelectControl ObjectSelect { get; set; }

        internal ObjectSelectControl ObjectSelected { get; set; }
        internal ButtonControl PluginEntityReleaseButton { get; set; }

        /// <summary>
        /// Subscribes the input to change notifications before adding it to the frame, then returns
        /// the control as added so the caller can keep a reference to it.
        /// </summary>
        public NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            var numeric = new NumericInputControl() { Label = label, AllowVariable = true };

            dialogEvents.SubscribeToChanges(numeric, false);

            return Parent.Add(numeric);
        }

        /// <summary>
        /// In the base class this mode and LCS mode set the same visibility; they differ only in
        /// what subclass overrides show.
        /// </summary>
        public virtual void SetPluginEntityMode()
        {
            ObjectSelect.IsVisible = false;
            ObjectSelected.IsVisible = true;
            PluginEntityReleaseButton.IsVisible = false;
        }

        public virtual void SetLCSMode()
        {
            ObjectSelect.IsVisible = false;
            ObjectSelected.IsVisible = true;
            PluginEntityReleaseButton.IsVisible = false;
        }

        public virtual void SetNativeMode()
        {
            ObjectSelect.IsVisible = true;
            ObjectSelected.IsVisible = false;
            PluginEntityReleaseButton.IsVisible = false;
        }
    }
}
