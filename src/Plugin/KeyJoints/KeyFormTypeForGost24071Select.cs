/*
 * Drop-down of KeyFormTypeForGOST24071 values for the Woodruff key version, each labelled by its
 * KeyJointNames description.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyFormTypeForGost24071Select : EnumSelectControl<KeyFormTypeForGOST24071>
    {
        internal KeyFormTypeForGost24071Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Woodruff_Key_Version;
        }
    }
}
