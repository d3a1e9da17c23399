/*
 * Type-of-fit drop-down that lists TypeOfFitForWoodruffISO3912DIN6888 values, each shown by the
 * text KeyJointNames.GetDescription returns for it.
 */
using TFlex.Gears.Plugin.Key;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class WoodruffTypeOfFitSelect : EnumSelectControl<TypeOfFitForWoodruffISO3912DIN6888>
    {
        public WoodruffTypeOfFitSelect()
            : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_TypeOfFit;
        }
    }
}
