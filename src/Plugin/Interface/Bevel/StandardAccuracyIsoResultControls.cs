/*
 * Builds the ISO accuracy results grid. Nine tolerance and deviation pairs are loaded from the
 * stored ISO Results input together with the computed AccuracyAnalysisIso values, and are saved
 * back. Three thickness pairs, Esns, Esni and Tsn, are created with different arguments and filled
 * only from computed values. SaveInput leaves those three out.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд. - Точность - Результаты - Iso
    internal class StandardAccuracyIsoResultControls : BaseCoefficientControls
    {
        public NumericControlPair ToleranceDiameter { get; }
        public NumericControlPair SingleflankCompositeTolerance { get; }
        public NumericControlPair CumulativePitchTolerance { get; }
        public NumericControlPair RunoutTolerance { get; }
        public NumericControlPair SingleflankCompositeDeviationDesignTooth { get; }
        public NumericControlPair SingleflankCompositeToleranceToothMax { get; }
        public NumericControlPair SingleflankCompositeToleranceToothMin { get; }
        public NumericControlPair SinglePitchDeviation { get; }
        public NumericControlPair SinglePitchTolerance { get; }

        public NumericControlPair Esns { get; }
        public NumericControlPair Esni { get; }
        public NumericControlPair Tsn { get; }

        public StandardAccuracyIsoResultControls()
        {
            // The text is assigned before any row is added, using a resource specific to the ISO
            // results.
            FieldManyValuesText = Properties.Resources.IDS_BevelAccuracy_Iso_NonStandardValue;
            
            // Rows appear in the order added. Each uses AddPair's default arguments, unlike the
            // last three.
            ToleranceDiameter = AddPair(Constants.BevelAccuracyIsoResults.ToleranceDiameter);
            SingleflankCompositeTolerance = AddPair(Constants.BevelAccuracyIsoResults.SingleflankCompositeTolerance);
            CumulativePitchTolerance = AddPair(Constants.BevelAccuracyIsoResults.CumulativePitchTolerance);
            RunoutTolerance = AddPair(Constants.BevelAccuracyIsoResults.RunoutTolerance);
            SingleflankCompositeDeviationDesignTooth = AddPair(Constants.BevelAccuracyIsoResults.SingleflankCompositeDeviationDesignTooth);
            SingleflankCompositeToleranceToothMax = AddPair(Constants.BevelAccuracyIsoResults.SingleflankCompositeToleranceToothMax);
            SingleflankCompositeToleranceToothMin = AddPair(Constants.BevelAccuracyIsoResults.SingleflankCompositeToleranceToothMin);
            SinglePitchDeviation = AddPair(Constants.BevelAccuracyIsoResults.SinglePitchDeviation);
            SinglePitchTolerance = AddPair(Constants.BevelAccuracyIsoResults.SinglePitchTolerance);

            // These three pairs are created with true, false and have no stored input counterpart
            // in LoadInput or SaveInput.
            Esns = AddPair(Constants.BevelAccuracyIsoResults.Esns, true, false);
            Esni = AddPair(Constants.BevelAccuracyIsoResults.Esni, true, false);
            Tsn = AddPair(Constants.BevelAccuracyIsoResults.Tsn, true, false);
        }

        /// <summary>
        /// Computed member names carry a symbol suffix the input names lack. For example,
        /// ToleranceDiameter maps to ToleranceDiameter_dT and SinglePitchTolerance to
        /// SinglePitchTolerance_fptT.
        /// </summary>
        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyIsoInput.Results;
            var calculationValues = computedBevelData.AccuracyAnalysisIso;

            Set(ToleranceDiameter, inputValues.ToleranceDiameter, calculationValues.ToleranceDiameter_dT);
            Set(SingleflankCompositeTolerance, inputValues.SingleflankCompositeTolerance, calculationValues.SingleflankCompositeTolerance_FisT);
            Set(CumulativePitchTolerance, inputValues.CumulativePitchTolerance, calculationValues.CumulativePitchTolerance_FpT);
            Set(RunoutTolerance, inputValues.RunoutTolerance, calculationValues.RunoutTolerance_FrT);
            Set(SingleflankCompositeDeviationDesignTooth, inputValues.SingleflankCompositeDeviationDesignTooth, calculationValues.SingleflankCompositeDeviationDesignTooth_fisDesign);
            Set(SingleflankCompositeToleranceToothMax, inputValues.SingleflankCompositeToleranceToothMax, calculationValues.SingleflankCompositeToleranceToothMax_fisTmax);
            Set(SingleflankCompositeToleranceToothMin, inputValues.SingleflankCompositeToleranceToothMin, calculationValues.SingleflankCompositeToleranceToothMin_fisTmin);
            Set(SinglePitchDeviation, inputValues.SinglePitchDeviation, calculationValues.SinglePitchDeviation_fpt);
            Set(SinglePitchTolerance, inputValues.SinglePitchTolerance, calculationValues.SinglePitchTolerance_fptT);

            // The two-argument Set passes only the computed value, so these rows show results with
            // no stored input.
            Set(Esns, calculationValues.Esns);
            Set(Esni, calculationValues.Esni);
            Set(Tsn, calculationValues.Tsn);
        }

        /// <summary>
        /// Only the nine pairs loaded together with input are written back, in the same order as
        /// LoadInput.
        /// </summary>
        public void SaveInput(BevelGearPair bevelGear)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyIsoInput.Results;

            UpdateParameter(ToleranceDiameter, inputValues.ToleranceDiameter);
            UpdateParameter(SingleflankCompositeTolerance, inputValues.SingleflankCompositeTolerance);
            UpdateParameter(CumulativePitchTolerance, inputValues.CumulativePitchTolerance);
            UpdateParameter(RunoutTolerance, inputValues.RunoutTolerance);
            UpdateParameter(SingleflankCompositeDeviationDesignTooth, inputValues.SingleflankCompositeDeviationDesignTooth);
            UpdateParameter(SingleflankCompositeToleranceToothMax, inputValues.SingleflankCompositeToleranceToothMax);
            UpdateParameter(SingleflankCompositeToleranceToothMin, inputValues.SingleflankCompositeToleranceToothMin);
            UpdateParameter(SinglePitchDeviation, inputValues.SinglePitchDeviation);
            UpdateParameter(SinglePitchTolerance, inputValues.SinglePitchTolerance);
        }
    }
}
