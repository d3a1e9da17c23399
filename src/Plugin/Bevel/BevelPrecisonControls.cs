/*
 * Provides two dropdowns for bevel gear precision settings, each bound to an enum. The section
 * position list builds its item texts from each value's description. The hypoid calculation list
 * adds its two items itself, each with a text from the resources.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
    internal class BevelSectionPositionTypeSelectControl : EnumSelectControl<BevelSectionPositionType>
    {
        public BevelSectionPositionTypeSelectControl() : base(value => value.GetDescription())
        {
            Label = Resources.IDS_BevelPrecision_Section;
        }
    }

    internal class EquivalentHypoidCalculationTypeSelect : EnumSelectControl<BevelEquivalentHypoidCalculationType>
    {
        public EquivalentHypoidCalculationTypeSelect()
        {
            Label = Resources.IDS_BevelPrecision_HypoidCalculationType;
            AddItem(BevelEquivalentHypoidCalculationType.DifferentLinearAngle, Resources.IDS_BevelPrecision_HypoidCalculationType_DifferentLinearAngle);
            AddItem(BevelEquivalentHypoidCalculationType.CommonLinearAngle, Resources.IDS_BevelPrecision_HypoidCalculationType_CommonLinearAngle);
        }
    }
}
