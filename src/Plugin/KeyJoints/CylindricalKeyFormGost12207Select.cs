/*
 * Drop-down list of GOST 12207 key form types for the key tab, each shown by its description.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class CylindricalKeyFormGost12207Select : EnumSelectControl<KeyFormTypeForGOST12207>
    {
        internal CylindricalKeyFormGost12207Select() : base(it => it.GetDescription())
        {
            Label = Resources.IDS_KeyJoint_Cylindrical_Key_Version_Gost3128;
        }
    }
}
