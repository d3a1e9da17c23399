/*
 * Prepares a key joint for creation: Run builds on the base run, refreshes key fragments while the
 * document is changing, prepares paths according to the subcommand flag and keyway creation modes,
 * then creates the owning external operation once.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Key;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointCreateContext : BaseKeyJointContext
    {
        internal override ShaftHubAssemblyInfo BindingInfo
        {
            get
            {
                // Recomputed on every read from the shaft and hub topology references and the
                // current fragment values; nothing is cached.
                var shaftBodyInfo = GetBindingInfo(ShaftTopolRefs, KeyJoint.ShaftFragment.Value);
                var hubBodyInfo = GetBindingInfo(HubTopolRefs, KeyJoint.HubFragment.Value);

                return new ShaftHubAssemblyInfo(shaftBodyInfo, hubBodyInfo, KeyJoint.ShaftFragment.Value, KeyJoint.HubFragment.Value,
                    Document);
            }
        }

        internal KeyJointCreateContext(Document document, KeyJoint keyJoint)
            : base(document, keyJoint, null)
        {
        }

        internal override bool Run(bool isInSubcommandMode = false, bool isFullRecalculatin = false)
        {
            // Returns false before any preparation when the base run fails.
            if (!base.Run(isInSubcommandMode, isFullRecalculatin))
                return false;


            // A null change handler counts as not changing.
            if (KeyJoint.DocumentChangeHandler?.IsChanging == true)
            {
                UpdateKeyFragments();
            }

            if (KeyJoint.Input.CommonParameters.IsSubcommand)
                PreparePaths();

            if (KeyJoint.Input.CommonParameters.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
                PrepareShaftPath();

            if (KeyJoint.Input.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
                PrepareHubPath();

            // Owner is created only when absent, so later runs reuse it and SelfId is assigned
            // once.
            if (Owner is null)
            {
                Owner = new ExternalOperation(KeyJoint, Document, LorroRex.CurrentInstance);
                KeyJoint.Input.CommonParameters.SelfId = (ulong)Owner.ObjectId;
            }
            return true;
        }
    }
}
