/*
 * Builds the ISO bending tab and moves its values to and from the dialog data. The tab holds
 * single inputs and pinion/gear pair inputs for the bending factors, followed by a stress section
 * with limit and strength pairs and a per-gear hardness group. LoadFromData fills each control
 * from the ISO operating parameters of DialogData, and passes the matching default from
 * IsoOperationalAnalysisData with it. SaveToDialogData writes the same controls back into those
 * same objects. Load and save must therefore stay in step whenever a control is added or removed.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class IsoBendingCoefficientsControls : BaseGearPairCoefficientControls<IsoOperationalAnalysisData>
    {
        public NumericInputControl FactorKABendingControl { get; private set; }
        public NumericInputControl FactorKVBendingControl { get; private set; }
        public NumericInputControl FactorKBetaBendingControl { get; private set; }
        public NumericInputControl FactorKAlfaBendingControl { get; private set; }
        public NumericControlPair FactorYFControl { get; private set; }
        public NumericWithStaticText FactorYEpsilonControl { get; private set; }
        public NumericControlPair FactorYSControl { get; private set; }
        public NumericControlPair FactorYSTControl { get; private set; }
        public NumericInputControl FactorYBetaControl { get; private set; }
        public NumericControlPair FactorYBControl { get; private set; }
        public NumericInputControl FactorYDTControl { get; private set; }
        public NumericControlPair FactorYNTControl { get; private set; }
        public NumericControlPair FactorYNTStaticControl { get; private set; }
        public NumericControlPair FactorYDeltaRelTControl { get; private set; }
        public NumericControlPair FactorYRRelTControl { get; private set; }
        public NumericControlPair FactorYXControl { get; private set; }


        public NumericControlPair SigmaFlimControl { get; private set; }
        public NumericControlPair SigmaFGControl { get; private set; }
        public NumericControlPair SigmaFGStaticControl { get; private set; }
        public HardnessGroupPair ToothFlanksBendingHardnessControl { get; private set; }
        
        public IsoBendingCoefficientsControls()
        {
            // This input is created with extra arguments, including ColumnPosition.BothColumns,
            // unlike the other single inputs. It is then disabled, so the user can see its loaded
            // value but cannot edit it.
            FactorKABendingControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKABending, true, false, "", ColumnPosition.BothColumns);
            FactorKABendingControl.IsEnabled = false;
            FactorKVBendingControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKVBending);
            FactorKBetaBendingControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKBetaBending);
            FactorKAlfaBendingControl = AddSingleParameter(Constants.StrengthAnalysis.FactorKAlfaBending);
            FactorYFControl = AddPair(Constants.StrengthAnalysis.FactorYF);
            // Y-epsilon is the only input paired with a static text. The pairing lets LoadFromData
            // hide both parts at once when the standard is not Din3990.
            FactorYEpsilonControl = AddNumericWithStaticText(
                Constants.StrengthAnalysis.FactorYEpsilon);
            FactorYSControl = AddPair(Constants.StrengthAnalysis.FactorYS);
            FactorYSTControl = AddPair(Constants.StrengthAnalysis.FactorYST);
            FactorYBetaControl = AddSingleParameter(Constants.StrengthAnalysis.FactorYBeta);
            FactorYBControl = AddPair(Constants.StrengthAnalysis.FactorYB);
            FactorYDTControl = AddSingleParameter(Constants.StrengthAnalysis.FactorYDT);
            FactorYNTControl = AddPair(Constants.StrengthAnalysis.FactorYNT);
            FactorYNTStaticControl = AddPair(Constants.StrengthAnalysis.FactorYNTStatic);
            FactorYDeltaRelTControl = AddPair(Constants.StrengthAnalysis.FactorYDeltaRelT);
            FactorYRRelTControl = AddPair(Constants.StrengthAnalysis.FactorYRRelT);
            FactorYXControl = AddPair(Constants.StrengthAnalysis.FactorYX);
            // The separator and header start the stress section. Every control added after this
            // point falls under IDS_StressParameters.
            AddSeparator();
            AddHeader(TFlex.Gears.Plugin.Properties.Resources.IDS_StressParameters);
            SigmaFlimControl = AddPair(
                Constants.StrengthAnalysis.SigmaFlim.Name, Constants.StrengthAnalysis.SigmaFlim.Symbol);
            SigmaFGControl = AddPair(
                Constants.StrengthAnalysis.SigmaFG.Name, Constants.StrengthAnalysis.SigmaFG.Symbol);
            SigmaFGStaticControl = AddPair(
                Constants.StrengthAnalysis.SigmaFGStatic.Name, Constants.StrengthAnalysis.SigmaFGStatic.Symbol);
            // The hardness pair gives each gear a CheckedHardnessGroup, which carries both a value
            // and its units.
            ToothFlanksBendingHardnessControl = AddHardnessPair(
                Constants.StrengthAnalysis.ToothFlanksBendingHardness.Name,
                Constants.StrengthAnalysis.ToothFlanksBendingHardness.Symbol);
        }

        /// <summary>
        /// Each Set call receives the control, the stored parameter and the matching default. The
        /// bending factors come from BendingCoefficients, while the stresses come from
        /// IsoBendingStresses.
        /// </summary>
        internal override void LoadFromData(
            DialogData dialogData, IsoOperationalAnalysisData defaults)
        {
            // Only the standard selected under Gost is read from the standardized parameters. It
            // decides whether Y-epsilon stays visible.
            var standartizedOperatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters;
            var parameters = dialogData.OperatingCharacteristics.GetIsoOperatingParameters();
            var bending = parameters.BendingCoefficients;
            Set(FactorKABendingControl, bending.FactorKABending, defaults.FactorKABending);           
            Set(FactorKVBendingControl, bending.FactorKVBending, defaults.FactorKVBending);
            Set(FactorKBetaBendingControl, bending.FactorKBetaBending, defaults.FactorKBetaBending);
            Set(FactorKAlfaBendingControl, bending.FactorKAlfaBending, defaults.FactorKAlfaBending);
            Set(FactorYFControl, bending.FactorYF, defaults.FactorYF);
            // This branch only ever sets IsVisible to false; nothing in this method sets it back
            // to true.
            if (standartizedOperatingParameters.Gost.OperatingStandard != StandaridizedOperatingStandard.Din3990)
            {
                FactorYEpsilonControl.IsVisible = false;
            }
            // Y-epsilon is loaded even when it is hidden, so SaveToDialogData still writes the
            // loaded value back unchanged.
            Set(FactorYEpsilonControl.NumericControl, bending.FactorYEpsilon, defaults.FactorYEpsilon);
            Set(FactorYSControl, bending.FactorYS, defaults.FactorYS);
            Set(FactorYSTControl, bending.FactorYST, defaults.FactorYST);
            Set(FactorYBetaControl, bending.FactorYBeta, defaults.FactorYBeta);
            Set(FactorYBControl, bending.FactorYB, defaults.FactorYB);
            Set(FactorYDTControl, bending.FactorYDT, defaults.FactorYDT);
            Set(FactorYNTControl, bending.FactorYNT, defaults.FactorYNT);
            Set(FactorYNTStaticControl, bending.FactorYNTStatic, defaults.FactorYNTStatic);
            Set(FactorYDeltaRelTControl, bending.FactorYDeltaRelT, defaults.FactorYDeltaRelT);

            Set(FactorYRRelTControl, bending.FactorYRRelT, defaults.FactorYRRelT);
            Set(FactorYXControl, bending.FactorYX, defaults.FactorYX);

            // The limit and strength stresses live in a separate IsoBendingStresses object, which
            // is read from the same parameters instance.
            var bendingStress = parameters.IsoBendingStresses;
            Set(SigmaFlimControl, bendingStress.SigmaFlim, defaults.SigmaFlim);
            Set(SigmaFGControl, bendingStress.SigmaFG, defaults.SigmaFG);
            Set(SigmaFGStaticControl, bendingStress.SigmaFGStatic, defaults.SigmaFGStatic);
            // Hardness takes its values plus a separate unit for the pinion and for the gear, and
            // each of the three has its own default.
            Set(
                ToothFlanksBendingHardnessControl,
                bending.ToothFlanksHardness,
                bending.TypeHardnessUnitPinion, bending.TypeHardnessUnitGear,
                defaults.ToothFlanksBendingHardness,
                defaults.ToothFlanksBendingHardnessUnitPinion, defaults.ToothFlanksBendingHardnessUnitGear);

        }

        /// <summary>
        /// This mirrors LoadFromData. It fetches the ISO parameters again and overwrites each
        /// parameter from its control, including the hidden Y-epsilon input.
        /// </summary>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var parameters = dialogData.OperatingCharacteristics.GetIsoOperatingParameters();
            var bending = parameters.BendingCoefficients;
            UpdateParameter(FactorKABendingControl, bending.FactorKABending);
            UpdateParameter(FactorKVBendingControl, bending.FactorKVBending);
            UpdateParameter(FactorKBetaBendingControl, bending.FactorKBetaBending);
            UpdateParameter(FactorKAlfaBendingControl, bending.FactorKAlfaBending);
            UpdateParameter(FactorYFControl, bending.FactorYF);
            UpdateParameter(FactorYEpsilonControl.NumericControl, bending.FactorYEpsilon);
            UpdateParameter(FactorYSControl, bending.FactorYS);
            UpdateParameter(FactorYSTControl, bending.FactorYST);
            UpdateParameter(FactorYBetaControl, bending.FactorYBeta);
            UpdateParameter(FactorYBControl, bending.FactorYB);
            UpdateParameter(FactorYDTControl, bending.FactorYDT);
            UpdateParameter(FactorYNTControl, bending.FactorYNT);
            UpdateParameter(FactorYNTStaticControl, bending.FactorYNTStatic);
            UpdateParameter(FactorYDeltaRelTControl, bending.FactorYDeltaRelT);
            UpdateParameter(FactorYRRelTControl, bending.FactorYRRelT);
            UpdateParameter(FactorYXControl, bending.FactorYX);

            // The stresses are written back into IsoBendingStresses, not into BendingCoefficients.
            UpdateParameter(SigmaFlimControl, parameters.IsoBendingStresses.SigmaFlim);
            UpdateParameter(SigmaFGControl, parameters.IsoBendingStresses.SigmaFG);
            UpdateParameter(SigmaFGStaticControl, parameters.IsoBendingStresses.SigmaFGStatic);
            // The hardness values and both unit selections are saved through a dedicated helper,
            // because they are not single numeric parameters.
            UpdateToothFlanksBendingHardnessParameter(ToothFlanksBendingHardnessControl, bending);
        }

        /// <summary>
        /// For the pinion and then the gear, this writes the number through UpdateParameter and
        /// copies the unit selected in that group. The selected unit is copied whether or not the
        /// group is locked.
        /// </summary>
        protected void UpdateToothFlanksBendingHardnessParameter(
            HardnessGroupPair control,
            IsoBendingCoefficients contactCoefficients)
        {
            UpdateParameter(control.Pinion.NumericControl, contactCoefficients.ToothFlanksHardness.Pinion);
            contactCoefficients.TypeHardnessUnitPinion = control.Pinion.SelectControl.SelectedEnum;
            UpdateParameter(control.Gear.NumericControl, contactCoefficients.ToothFlanksHardness.Gear);
            contactCoefficients.TypeHardnessUnitGear = control.Gear.SelectControl.SelectedEnum;
        }
    }
}
