/*
 * Builds the binding frame for one bearing ring, inner or outer. It adds controls for the selected
 * object, the part of the linked plugin entity, the positioning base, the offset from that base, a
 * release button and a leading axis. Each mode override first applies the base visibility, then
 * shows or hides these extra controls. The result is one visible set per mode.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Gears.Plugin.Wheel;

    internal class RollingBearingBindingFrame : PluginEntityBindingFrame
    {
        protected RollingBearingBindingSide RollingBearingBindingSide { get; private set; }

        /// <summary>
        /// Controls appear in the frame in the order they are added here. The binding side is
        /// stored before PluginPartSelect is created, so that control gets the same side.
        /// </summary>
        public RollingBearingBindingFrame(GroupControl parentGroup, DialogEvents dialogEvents, RollingBearingBindingSide bindingSide)
            : base(parentGroup, dialogEvents)
        {
            RollingBearingBindingSide = bindingSide;
            // The base constructor adds ObjectSelect without subscribing it, so change
            // notifications for it start here.
            dialogEvents.SubscribeToChanges(ObjectSelect);

            // Assigning ObjectSelected here meets the base class rule that it exists before any
            // mode switch.
            ObjectSelected = new ObjectSelectControl
            {
                Label = Resources.IDS_Shaft_Geometry_BindingObject,
                IsRequired = false
            };

            Parent.Add(ObjectSelected);
            dialogEvents.SubscribeToChanges(ObjectSelected);

            // The binding side passed in decides which ring's linked entity
            // PluginPartSelect.UpdateData reads to fill its list.
            PluginPartSelect = Parent.Add(new PluginPartSelect(Resources.IDS_KeyJoint_Parallel_Model_Binding_Part, RollingBearingBindingSide));
            dialogEvents.SubscribeToChanges(PluginPartSelect);

            PositioningOnShaftSelect = Parent.Add(new PositioningOnShaftSelect());
            dialogEvents.SubscribeToChanges(PositioningOnShaftSelect);

            // Uses the base helper, so the offset field accepts variables and is subscribed before
            // it is added.
            OffsetFromPositioningBase = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_PositioningOffset);

            PluginEntityReleaseButton = Parent.Add(new ButtonControl() { Text = Resources.IDS_KeyJoint_Parallel_Model_Binding_UndoSelect });

            dialogEvents.SubscribeToChanges(PluginEntityReleaseButton);

            LeadingAxisSelect = Parent.Add(new LeadingAxisSelect());
            dialogEvents.SubscribeToChanges(LeadingAxisSelect);
        }

        internal PluginPartSelect PluginPartSelect { get; }

        internal PositioningOnShaftSelect PositioningOnShaftSelect { get; }

        internal NumericInputControl OffsetFromPositioningBase { get; }

        internal LeadingAxisSelect LeadingAxisSelect { get; }

        /// <summary>
        /// Plugin entity mode shows part, positioning base and offset, and hides the leading axis.
        /// LCS mode does the reverse. Native mode hides all four.
        /// </summary>
        public override void SetPluginEntityMode()
        {
            base.SetPluginEntityMode();
            PluginPartSelect.IsVisible = true;
            PositioningOnShaftSelect.IsVisible = true;
            OffsetFromPositioningBase.IsVisible = true;
            LeadingAxisSelect.IsVisible = false;
        }

        public override void SetLCSMode()
        {
            base.SetLCSMode();
            PluginPartSelect.IsVisible = false;
            PositioningOnShaftSelect.IsVisible = false;
            OffsetFromPositioningBase.IsVisible = false;
            LeadingAxisSelect.IsVisible = true;
        }

        public override void SetNativeMode()
        {
            base.SetNativeMode();
            PluginPartSelect.IsVisible = false;
            PositioningOnShaftSelect.IsVisible = false;
            OffsetFromPositioningBase.IsVisible = false;
            LeadingAxisSelect.IsVisible = false;
        }
    }
}
