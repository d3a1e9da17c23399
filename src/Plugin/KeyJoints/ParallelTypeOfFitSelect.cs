/*
 * Type-of-fit drop-down that lists TypeOfFit values, each shown by the text
 * KeyJointNames.GetDescription returns for it.
 */
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class ParallelTypeOfFitSelect : EnumSelectControl<TypeOfFit>
    {
        public ParallelTypeOfFitSelect()
            : base(it => KeyJointNames.GetDescription(it))
        {
           
            Label = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit;
        }
    }
}
