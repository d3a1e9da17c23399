/*
 * Type-of-fit drop-down that lists TypeOfFitForCylindricalGOST3128Version2 values, each shown by
 * the text KeyJointNames.GetDescription returns for it.
 */
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class CylindricalVersion2TypeOfFitSelect : EnumSelectControl<TypeOfFitForCylindricalGOST3128Version2>
    {
        public CylindricalVersion2TypeOfFitSelect()
            : base(it => KeyJointNames.GetDescription(it))
        {

            Label = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit;
        }
    }
}
