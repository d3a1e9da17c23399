/*
 * Drop-down of KeyFormTypeForISO3912 values for the Woodruff key version, each labelled by its
 * KeyJointNames description.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyFormTypeForISO3912Select : EnumSelectControl<KeyFormTypeForISO3912>
    {
        internal KeyFormTypeForISO3912Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Woodruff_Key_Version;
        }
    }
}
