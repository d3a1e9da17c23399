/*
 * Drop-down list of GOST 3128 key form types for the key tab, each shown by its description.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class CylindricalKeyFormGost3128Select : EnumSelectControl<KeyFormTypeForGOST3128>
    {
        internal CylindricalKeyFormGost3128Select() : base(it => it.GetDescription())
        {
            Label = Resources.IDS_KeyJoint_Cylindrical_Key_Version_Gost3128;
        }
    }
}    
