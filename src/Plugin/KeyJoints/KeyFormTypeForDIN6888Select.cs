/*
 * Drop-down of KeyFormTypeForDIN6888 values for the Woodruff key version, each value shown through
 * its KeyJointNames description.
 */
using System.Windows.Controls;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyFormTypeForDIN6888Select : EnumSelectControl<KeyFormTypeForDIN6888>
    {
        internal KeyFormTypeForDIN6888Select() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Woodruff_Key_Version;
        }
    }
}
