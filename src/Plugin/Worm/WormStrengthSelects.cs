/*
 * Defines small dropdown controls for the worm strength dialogs. Each one is an EnumSelectControl
 * over a single enum type that names its items through EnumNamesExtensions.GetDescription and
 * takes its label from resources. Only the standard select passes an explicit item list; the
 * others pass just the description function. Two selects mark one item as disabled right after the
 * base constructor has run.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    internal class StrengthStandardSelect : EnumSelectControl<WormStrengthStandard>
    {
        /// <summary>
        /// The item list comes from EnumItemUtils.GetWormStrengthStandards, so which standards
        /// appear depends on that helper.
        /// </summary>
        public StrengthStandardSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormStrengthStandards())
        {
            Label = Resources.IDS_WormGearing_Strength_StandardSelect_Name;
        }
    }

    internal class StrengthIsoMethodSelect : EnumSelectControl<WormIso14521Method>
    {
        public StrengthIsoMethodSelect() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_MethodSelect_Name;
            // enumPairs is filled by the base constructor, so the MethodCAndB entry can be reached
            // here and marked disabled for every instance of this select.
            enumPairs[WormIso14521Method.MethodCAndB].IsEnabled = false;

        }
    }

    internal class WormDrivingTypeByIso14521Select : EnumSelectControl<WormDrivingTypeByIso14521>
    {
        public WormDrivingTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name;
            // WheelDrivingWorm is marked disabled in the same way as the method select's item.
            enumPairs[WormDrivingTypeByIso14521.WheelDrivingWorm].IsEnabled = false;
        }
    }

    internal class WormPowerInputTypeSelect : EnumSelectControl<WormPowerInputType>
    {
        public WormPowerInputTypeSelect() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LoadTab_InputType_Name;
        }
    }

    internal class MaterialTypeByIso14521Select : EnumSelectControl<WormWheelMaterialTypeByIso14521>
    {
        public MaterialTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material;
        }
    }

    /// <summary>
    /// Uses the same label resource as the ISO material select; the two differ only in the enum
    /// they list.
    /// </summary>
    internal class MaterialTypeByDIN3996Select : EnumSelectControl<WormWheelMaterialTypeByDIN3996>
    {
        public MaterialTypeByDIN3996Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material;
        }
    }

    internal class WormLubricationTypeByIso14521Select : EnumSelectControl<WormLubricationTypeByIso14521>
    {
        public WormLubricationTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name;
        }
    }

    /// <summary>
    /// The lubricant tab enables or disables this select's Polyglycol item on every update,
    /// depending on the wheel material of the active standard.
    /// </summary>
    internal class WormLubricationAdditiveTypeByIso14521Select : EnumSelectControl<WormLubricationAdditiveTypeByIso14521>
    {
        public WormLubricationAdditiveTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name;
        }
    }


    internal class WormBearingTypeByIso14521Select : EnumSelectControl<WormBearingTypeByIso14521>
    {
        public WormBearingTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Name;
        }
    }

    internal class WormAccordingAccuracyGradeDINByIso14521Select : EnumSelectControl<WormAccordingAccuracyGradeDINByIso14521>
    {
        public WormAccordingAccuracyGradeDINByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name;
        }
    }
}
