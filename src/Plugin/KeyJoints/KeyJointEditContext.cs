/*
 * Caches each side's binding info once at construction and combines it with freshly measured info
 * on every read of BindingInfo. Run repeats the base run, then refreshes key and keyway fragments
 * while a document change is in progress, and prepares keyway paths for the sides cut on plug-in
 * details.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Context for editing an existing key joint; sides that already have an unloaded part keep
    /// the binding info read from that part at construction.
    /// </summary>
    internal class KeyJointEditContext : BaseKeyJointContext
    {
        private readonly ShaftBodyInfo _editShaftInfo;
        private readonly ShaftBodyInfo _editHubInfo;

        /// <summary>
        /// Built anew on every read; sides without a part fragment are measured from the current
        /// face references.
        /// </summary>
        internal override ShaftHubAssemblyInfo BindingInfo
        {
            get
            {
                // A side whose part fragment is set uses the info cached in the constructor; any
                // other side is measured now from its current face references.
                var shaftBodyInfo = KeyJoint.ShaftFragment.HasValue()
                    ? _editShaftInfo
                    : GetBindingInfo(ShaftTopolRefs, KeyJoint.ShaftFragment.Value);
                var hubBodyInfo = KeyJoint.HubFragment.HasValue()
                    ? _editHubInfo
                    : GetBindingInfo(HubTopolRefs, KeyJoint.HubFragment.Value);

                return new ShaftHubAssemblyInfo(shaftBodyInfo, hubBodyInfo, KeyJoint.ShaftFragment.Value, KeyJoint.HubFragment.Value,
                    Document);
            }
        }

        internal KeyJointEditContext(Document document, KeyJoint keyJoint, ExternalOperation externalOperation)
            : base(document, keyJoint, externalOperation)
        {
            // Read once, so later changes to the part's faces do not reach BindingInfo for sides
            // that have a part fragment.
            _editShaftInfo = ShaftPart.GetBindingInfoFromFragment();
            _editHubInfo = HubPart.GetBindingInfoFromFragment();
        }

        internal override bool Run(bool isInSubcommandMode = false, bool isFullRecalculation = false)
        {
            // Everything below relies on the base run having succeeded; a missing owner fails the
            // run as well.
            if (!base.Run(isInSubcommandMode, isFullRecalculation))
                return false;

            if (Owner == null)
                return false;

            // A null change handler skips the refresh just as a finished change does; the key is
            // updated before the shaft and hub keyways.
            if (KeyJoint.DocumentChangeHandler?.IsChanging == true)
            {
                UpdateKeyFragments();
                UpdateShaftKeywayFragments();
                UpdateHubKeywayFragments();
            }

            // Each side is checked on its own, so a joint can prepare one keyway path and not the
            // other.
            if (KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
                PrepareShaftPath();

            if (KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
                PrepareHubPath();

            return true;
        }
    }
}
