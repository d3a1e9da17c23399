/*
 * Drop-down of WoodruffKeyTypeSeries values under the assembly type-series label, each shown by
 * its KeyJointNames description.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class WoodruffKeyTypeSeriesSelect : EnumSelectControl<WoodruffKeyTypeSeries>
    {
        internal WoodruffKeyTypeSeriesSelect() : base(it => KeyJointNames.GetDescription(it))
        {
            Label = Resources.IDS_KeyJoint_Woodruff_Assembly_TypeSeries;
        }
    }
}
