/*
 * Declares holder types for per-gear hardness groups and per-gear pit selectors, and builds the
 * ISO contact tab. The tab holds the contact load factors and Z factors, display-only ZB/ZD and ZE
 * inputs, elasticity and Poisson inputs, a contact stress section, per-gear hardness, and
 * pit-permissibility selectors. LoadFromData reads ContactCoefficients and IsoContactStresses from
 * the ISO operating parameters, using defaults from IsoOperationalAnalysisData. SaveToDialogData
 * writes every control back into those objects, and the pit selectors store their selected enum
 * directly.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds one CheckedHardnessGroup for the pinion and one for the gear. AddHardnessPair returns
    /// it, and both tabs read and write it side by side.
    /// </summary>
    internal class HardnessGroupPair
    {
        public CheckedHardnessGroup Pinion { get; set; }
        public CheckedHardnessGroup Gear { get; set; }
    }

    /// <summary>
    /// Holds a pit-permissibility selector for the pinion and one for the gear. LoadFromData and
    /// SaveToDialogData use these selectors by enum value.
    /// </summary>
    internal class IsoPitsPermissableGroupPair
    {
        public IsoPitsPermissibleSelectControl Pinion { get; set; }
        public IsoPitsPermissibleSelectControl Gear { get; set; }
    }

    internal class IsoOperationalCoefficientsControls : BaseGearPairCoefficientControls<IsoOperationalAnalysisData>
    {
        public NumericInputControl FactorKAContactControl { get; private set; }
        public NumericInputControl FactorKVContactControl { get; private set; }
        public NumericInputControl FactorKBetaContactControl { get; private set; }
        public NumericInputControl FactorKAlfaContactControl { get; private set; }
        public NumericInputControl FactorZHControl { get; private set; }
        public NumericControlPair FactorZBPinionZDGearControl { get; private set; }
        public NumericControlPair ElasticityModulusControl { get; private set; }
        public NumericControlPair PoissonRatioControl { get; private set; }
        public NumericInputControl FactorZEControl { get; private set; }
        public NumericInputControl FactorZEpsilonControl { get; private set; }
        public NumericInputControl FactorZBetaControl { get; private set; }
        public NumericControlPair FactorZNTControl { get; private set; }
        public NumericControlPair FactorZNTStaticControl { get; private set; }
        public NumericControlPair FactorZLControl { get; private set; }
        public NumericControlPair FactorZvControl { get; private set; }
        public NumericControlPair FactorZRControl { get; private set; }
        public NumericInputControl FactorZWControl { get; private set; }
        public NumericInputControl FactorZWStaticControl { get; private set; }
        public NumericControlPair FactorZXControl { get; private set; }

        public NumericControlPair SigmaHlimControl { get; private set; }
        public NumericControlPair SigmaHGControl { get; private set; }
        public NumericControlPair SigmaHGStaticControl { get; private set; }
        public HardnessGroupPair ToothFlanksBendingHardnessControl { get; private set; }

        /// <summary>
        /// This property is get-only, so the constructor is the only place it can be assigned.
        /// </summary>
        public IsoPitsPermissableGroupPair IsoPitsPermissableGroupPair { get; }

        public IsoOperationalCoefficientsControls()
        {
            FactorKAContactControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKAContact);
            FactorKVContactControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKVContact);
            FactorKBetaContactControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKBetaContact);
            FactorKAlfaContactControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKAlfaContact);
            FactorZHControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZH);
            // The pair is created with two extra flags, and then both sides are disabled. As a
            // result, ZB for the pinion and ZD for the gear can be loaded and saved but cannot be
            // edited.
            FactorZBPinionZDGearControl = AddPair(Constants.StrengthAnalysis.FactorZBPinionZDGear, true, false);
            FactorZBPinionZDGearControl.Pinion.IsEnabled = false;
            FactorZBPinionZDGearControl.Gear.IsEnabled = false;

            ElasticityModulusControl = AddPair(Constants.StrengthAnalysis.ElasticityModulus);
            PoissonRatioControl = AddPair(Constants.StrengthAnalysis.PoissonRatio);
            // ZE spans both columns and is disabled, in the same way as the load factor on the
            // bending tab.
            FactorZEControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZE, true, false, "", ColumnPosition.BothColumns);
            FactorZEControl.IsEnabled = false;
            FactorZEpsilonControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZEpsilon);
            FactorZBetaControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZBeta);

            FactorZNTControl = AddPair(Constants.StrengthAnalysis.FactorZNT);
            FactorZNTStaticControl = AddPair(Constants.StrengthAnalysis.FactorZNTStatic);
            FactorZLControl = AddPair(Constants.StrengthAnalysis.FactorZL);
            FactorZvControl = AddPair(Constants.StrengthAnalysis.FactorZv);
            FactorZRControl = AddPair(Constants.StrengthAnalysis.FactorZR);
            FactorZWControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZW);
            FactorZWStaticControl = AddSingleParameter(Constants.StrengthAnalysis.FactorZWStatic);
            FactorZXControl = AddPair(Constants.StrengthAnalysis.FactorZX);
            AddSeparator();
            AddHeader(TFlex.Gears.Plugin.Properties.Resources.IDS_StressParameters);
            // The contact limit stress uses the Name and Symbol of SigmaHlimDinIso.
            SigmaHlimControl = AddPair(
                Constants.StrengthAnalysis.SigmaHlimDinIso.Name, Constants.StrengthAnalysis.SigmaHlimDinIso.Symbol);
            SigmaHGControl = AddPair(
                Constants.StrengthAnalysis.SigmaHG.Name, Constants.StrengthAnalysis.SigmaHG.Symbol);
            SigmaHGStaticControl = AddPair(
                Constants.StrengthAnalysis.SigmaHGStatic.Name, Constants.StrengthAnalysis.SigmaHGStatic.Symbol);
            // The labels come from the ToothFlanksBendingHardness constants, but LoadFromData
            // fills this pair with the contact hardness values and defaults.
            ToothFlanksBendingHardnessControl = AddHardnessPair(
                Constants.StrengthAnalysis.ToothFlanksBendingHardness.Name, 
                Constants.StrengthAnalysis.ToothFlanksBendingHardness.Symbol);
            // The pit selectors sit under their own header after the hardness pair, which makes
            // them the last controls on the tab.
            AddHeader(Resources.IDS_IsoPitsBrief);
            IsoPitsPermissableGroupPair = AddIsoPitSelectControls();
        }
        
        /// <summary>
        /// Each Set call receives the control, the stored parameter and its default. The
        /// coefficients come from ContactCoefficients, and the stresses and pit settings come from
        /// IsoContactStresses.
        /// </summary>
        internal override void LoadFromData(
            DialogData dialogData, IsoOperationalAnalysisData defaults)
        {
            var parameters = dialogData.OperatingCharacteristics.GetIsoOperatingParameters();
            var contact = parameters.ContactCoefficients;
            Set(FactorKAContactControl, contact.FactorKAContact, defaults.FactorKAContact);           
            Set(FactorKAContactControl, contact.FactorKAContact, defaults.FactorKAContact);
            Set(FactorKVContactControl, contact.FactorKVContact, defaults.FactorKVContact);
            Set(FactorKBetaContactControl, contact.FactorKBetaContact, defaults.FactorKBetaContact);
            Set(FactorKAlfaContactControl, contact.FactorKAlfaContact, defaults.FactorKAlfaContact);

            Set(FactorZHControl, contact.FactorZH, defaults.FactorZH);
            // ZB for the pinion and ZD for the gear are two separate parameters, each with its own
            // default, shown in a single pair.
            Set(
                FactorZBPinionZDGearControl,
                contact.FactorZBPinion, contact.FactorZDGear,
                defaults.FactorZBPinion, defaults.FactorZDGear);
            Set(ElasticityModulusControl, contact.ElasticityModulus, defaults.ElasticityModulus);
            Set(PoissonRatioControl, contact.PoissonRatio, defaults.PoissonRatio);
            Set(FactorZEControl, contact.FactorZE, defaults.FactorZE);
            Set(FactorZEpsilonControl, contact.FactorZEpsilon, defaults.FactorZEpsilon);
            Set(FactorZBetaControl, contact.FactorZBeta, defaults.FactorZBeta);
            Set(FactorZNTControl, contact.FactorZNT, defaults.FactorZNT);
            Set(FactorZNTStaticControl, contact.FactorZNTStatic, defaults.FactorZNTStatic);
            Set(FactorZLControl, contact.FactorZL, defaults.FactorZL);
            Set(FactorZvControl, contact.FactorZv, defaults.FactorZv);
            Set(FactorZRControl, contact.FactorZR, defaults.FactorZR);
            Set(FactorZWControl, contact.FactorZW, defaults.FactorZW);
            Set(FactorZWStaticControl, contact.FactorZWStatic, defaults.FactorZWStatic);
            Set(FactorZXControl, contact.FactorZX, defaults.FactorZX);
            Set(SigmaHlimControl, parameters.IsoContactStresses.SigmaHlim, defaults.SigmaHlim);
            Set(SigmaHGControl, parameters.IsoContactStresses.SigmaHG, defaults.SigmaHG);
            Set(SigmaHGStaticControl, parameters.IsoContactStresses.SigmaHGStatic, defaults.SigmaHGStatic);
            // The hardness values and per-gear units come from ContactCoefficients. The defaults
            // come from the ToothFlanksContactHardness fields, even though the control is named
            // for bending.
            Set(
                ToothFlanksBendingHardnessControl,
                contact.ToothFlanksHardness,
                contact.TypeHardnessUnitPinion, contact.TypeHardnessUnitGear,
                defaults.ToothFlanksContactHardness,
                defaults.ToothFlanksContactHardnessUnitPinion, defaults.ToothFlanksContactHardnessUnitGear);
            // Load receives the stored enum value, with no default passed alongside it.
            IsoPitsPermissableGroupPair.Pinion.Load(parameters.IsoContactStresses.PinionPitsPermissible);
            IsoPitsPermissableGroupPair.Gear.Load(parameters.IsoContactStresses.GearPitsPermissible);
        }
        
        /// <summary>
        /// This mirrors LoadFromData. It overwrites every contact parameter from its control,
        /// including ZB, ZD and ZE, whose inputs are disabled.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var parameters = dialogData.OperatingCharacteristics.GetIsoOperatingParameters();
            var contact = parameters.ContactCoefficients;
            UpdateParameter(FactorKAContactControl, contact.FactorKAContact);
            UpdateParameter(FactorKVContactControl, contact.FactorKVContact);
            UpdateParameter(FactorKBetaContactControl, contact.FactorKBetaContact);
            UpdateParameter(FactorKAlfaContactControl, contact.FactorKAlfaContact);

            UpdateParameter(FactorZHControl, contact.FactorZH);
            UpdateParameter(FactorZBPinionZDGearControl, contact.FactorZBPinion, contact.FactorZDGear);
            UpdateParameter(FactorZEControl, contact.FactorZE);
            UpdateParameter(ElasticityModulusControl, contact.ElasticityModulus);
            UpdateParameter(PoissonRatioControl, contact.PoissonRatio);
            UpdateParameter(FactorZEpsilonControl, contact.FactorZEpsilon);
            UpdateParameter(FactorZBetaControl, contact.FactorZBeta);

            UpdateParameter(FactorZNTControl, contact.FactorZNT);
            UpdateParameter(FactorZNTStaticControl, contact.FactorZNTStatic);
            UpdateParameter(FactorZLControl, contact.FactorZL);
            UpdateParameter(FactorZvControl, contact.FactorZv);
            UpdateParameter(FactorZRControl, contact.FactorZR);
            UpdateParameter(FactorZWControl, contact.FactorZW);
            UpdateParameter(FactorZWStaticControl, contact.FactorZWStatic);
            UpdateParameter(FactorZXControl, contact.FactorZX);
            
            // The stresses are written back into IsoContactStresses, not into ContactCoefficients.
            UpdateParameter(SigmaHlimControl, parameters.IsoContactStresses.SigmaHlim);
            UpdateParameter(SigmaHGControl, parameters.IsoContactStresses.SigmaHG);
            UpdateParameter(SigmaHGStaticControl, parameters.IsoContactStresses.SigmaHGStatic);
            UpdateToothFlanksBendingHardnessParameter(ToothFlanksBendingHardnessControl, contact);
            // The selected enums are copied as they are, with no comparison against a default.
            parameters.IsoContactStresses.PinionPitsPermissible = 
                IsoPitsPermissableGroupPair.Pinion.SelectedEnum;
            parameters.IsoContactStresses.GearPitsPermissible = IsoPitsPermissableGroupPair.Gear.SelectedEnum;
        }

        /// <summary>
        /// This follows the same steps as the bending tab's helper, but for IsoContactCoefficients.
        /// The pinion value and units are written first, then the gear value and units.
        /// </summary>
        protected void UpdateToothFlanksBendingHardnessParameter(
            HardnessGroupPair control, 
            IsoContactCoefficients contactCoefficients)
        {
            UpdateParameter(control.Pinion.NumericControl, contactCoefficients.ToothFlanksHardness.Pinion);
            contactCoefficients.TypeHardnessUnitPinion = control.Pinion.SelectControl.SelectedEnum;
            UpdateParameter(control.Gear.NumericControl, contactCoefficients.ToothFlanksHardness.Gear);
            contactCoefficients.TypeHardnessUnitGear = control.Gear.SelectControl.SelectedEnum;
        }
    }
}
