/*
 * Three dropdowns over material-related enums, each listing its values by their GetDescription
 * text. The material type and quality grade selectors start on VCarbonSteels and MQ. The
 * determination type selector keeps whatever initial selection the base class gives it.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class IsoMaterialTypeSelectControl : EnumSelectControl<IsoMaterialsAbbreviation>
    {
        public IsoMaterialTypeSelectControl() : base(_ => _.GetDescription())
        {
            Label = Properties.Resources.IDS_MaterialType;
            // Only the material type selector places its label on the left.
            LabelPosition = LabelPosition.Left;
            SelectedEnum = IsoMaterialsAbbreviation.VCarbonSteels;
        }
    }
    internal class IsoMaterialsDeterminationTypeSelectControl : EnumSelectControl<IsoMaterialsDeterminationType>
    {
        public IsoMaterialsDeterminationTypeSelectControl() : base(_ => _.GetDescription())
        {
            Label = Properties.Resources.IDS_IsoStrengthCyl_MaterialDetermination_Name;
            HintText = Properties.Resources.IDS_IsoStrengthCyl_MaterialDetermination_Hint;
        }
    }
    internal class IsoStrengthTypeQualitySelectControl : EnumSelectControl<IsoStrengthTypeQuality>
    {
        public IsoStrengthTypeQualitySelectControl() : base(_ => _.GetDescription())
        {
            Label = Properties.Resources.IDS_MaterialQualityGrade;
            SelectedEnum = IsoStrengthTypeQuality.MQ;
        }
    }
}
