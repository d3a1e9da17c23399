/*
 * Fills the drawing parameter table for an ISO source contour. It reuses the row-building flow of
 * StraightDrawingTable and overrides the steps that add the precision grade, the chosen
 * measurement parameters, the accuracy deviations and the center distance. Nominal values come
 * from the computed geometry and the ISO accuracy analysis, and the grade and center distance come
 * from the dialog data. Absolute tolerance limits are turned into deviations from the nominal
 * value, and those deviations are printed next to it.
 */
using TFlex.Gears.Cylindrical.Calculation;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class IsoDrawingTable : StraightDrawingTable
    {
        public IsoDrawingTable(DialogData dialogData, ComputedData computedData, ProductStructureSettings settings) : base(dialogData, computedData, settings)
        {
        }
        /// <summary>
        /// Yields the six contour measurement parameters in the same order that AddChosenParameters
        /// adds their rows, so a list built from this method lines up with the rows of the table.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetContourChosenParameters()
        {
            yield return PsIsoTableParameters.ConstantToothChord;
            yield return PsIsoTableParameters.ToothChordHeight;
            yield return PsIsoTableParameters.YLengthChordScy;
            yield return PsIsoTableParameters.GeneralNormalLength;
            yield return PsIsoTableParameters.SizeByRoller;
            yield return PsIsoTableParameters.RollerDiameter;
        }
        /// <summary>
        /// Tells the base table to treat the source contour as ISO.
        /// </summary>
        protected override ContourStandard GetSourceContourStandard()
        {
            return ContourStandard.ISO;
        }
        /// <summary>
        /// Turns absolute limits into signed offsets from the nominal value. For example, value
        /// 50.2 with limits 50.0 and 50.3 gives UpperLimit +0.1 and BottomLimit -0.2. A value
        /// outside the limits gives two offsets with the same sign.
        /// </summary>
        private GostDevietionsForTableValues GetDeviations(double value, double lowerLimit, double upperLimit)
        {
            return new GostDevietionsForTableValues
            {
                UpperLimit = upperLimit - value,
                BottomLimit = lowerLimit - value
            };
        }
        /// <summary>
        /// Converts the pinion and gear limit pairs into deviations separately, then passes the
        /// base overload two strings, each holding a value followed by its formatted deviations.
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue, DoublePair maxLimit, DoublePair minLimit)
        {
            GostDevietionsForTableValues deviationsPinion = GetDeviations(pinionValue, minLimit.Pinion, maxLimit.Pinion);
            GostDevietionsForTableValues deviationsGear = GetDeviations(gearValue, minLimit.Gear, maxLimit.Gear);

            AddChosenParameterRow(parameter, $"{Utils.ToString(pinionValue, 3, false)}{FormatDeviations(deviationsPinion)}", $"{Utils.ToString(gearValue, 3, false)}{FormatDeviations(deviationsGear)}");
        }
        /// <summary>
        /// The precision row shows the ISO accuracy grade taken from the dialog input, not a
        /// computed value.
        /// </summary>
        protected override void AddPrecisionDegree()
        {
            AddRow(PsTableParameter.PrecisionDegree, _dialogData.AccuracyAnalysisParameters.IsoAccuracyGrade, true);
        }
        protected override void AddChosenParameters()
        {
            // Nominal sizes for both wheels come from this geometry block, and the limits come
            // from its ISO 21771 backlash values.
            var x = _computedData.DinIsoGeometricalData;
            var standazrdDeviations = x.Iso21771BacklashValue;

            // The chord, chord height and roller diameter rows carry no limits, so they use the
            // shorter base overload.
            AddChosenParameterRow(PsIsoTableParameters.ConstantToothChord, x.LengthChord.Pinion, x.LengthChord.Gear);
            AddChosenParameterRow(PsIsoTableParameters.ToothChordHeight, x.HeightChord.Pinion, x.HeightChord.Gear);
            // The pairs are passed as maximum then minimum, which matches the parameter order of
            // the overload above.
            AddChosenParameterRow(PsIsoTableParameters.YLengthChordScy, x.YLengthChordScy.Pinion, x.YLengthChordScy.Gear, standazrdDeviations.YNormalChordMax, standazrdDeviations.YNormalChordMin);
            AddChosenParameterRow(PsIsoTableParameters.GeneralNormalLength, x.GeneralNormalLength.Pinion, x.GeneralNormalLength.Gear, standazrdDeviations.GeneralNormalLengthWkaMax, standazrdDeviations.GeneralNormalLengthWkaMin);
            AddChosenParameterRow(PsIsoTableParameters.SizeByRoller, x.DimensionM.Pinion, x.DimensionM.Gear, standazrdDeviations.DimensionMdkaMax, standazrdDeviations.DimensionMdkaMin);
            AddChosenParameterRow(PsIsoTableParameters.RollerDiameter, x.SizeD.Pinion, x.SizeD.Gear);
        }

        /// <summary>
        /// Adds the ISO 1328 pitch, profile, helix and radial deviation results as control
        /// parameters, one row per value, in that group order.
        /// </summary>
        protected override void AddAccuracyParameters()
        {
            var iso = _computedData.GearData.AccuracyAnalysisResults.Iso;

            ISO1328PitchDeviations pd = iso.ISO1328PitchDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fpT, pd.Parameter_fpT);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fpb, pd.Parameter_fpb);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFpT, pd.ParameterFpT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFpkT, pd.ParameterFpkT);
            ISO1328ProfileDeviations prd = iso.ISO1328ProfileDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fHAlfaT, prd.Parameter_fHAlfaT);
            // The profile form deviation is the one value in this list that is read through Value.
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_ffAlfaT, prd.Parameter_ffAlfaT.Value);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFAlfaT, prd.ParameterFAlfaT);
            ISO1328HelixDeviations helix = iso.ISO1328HelixDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fHBetaT, helix.Parameter_fHBetaT);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_ffBetaT, helix.Parameter_ffBetaT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFBetaT, helix.ParameterFBetaT);
            ISO1328RadialDeviations radial = iso.ISO1328RadialDeviations;
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFrT, radial.ParameterFrT);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFdoubleDashi, radial.ParameterFdoubleDashi);
            AddDefaultUserControlParameter(PsIsoTableParameters.Parameter_fDoubledashi, radial.Parameter_fDoubledashi);
            AddDefaultUserControlParameter(PsIsoTableParameters.ParameterFrIso, radial.ParameterFr);
        }

        protected override void AddCenterDistance()
        {
            IsoDeviationsParametersUserInput uInput = _computedData.GearData.IntermediateParameters.IsoDeviationsParametersUserInput;
            // The limits come from the user's ISO deviation input, with Min as the lower limit and
            // Max as the upper limit. Both are measured from the center distance entered in the
            // dialog.
            GostDevietionsForTableValues deviations = GetDeviations(_dialogData.CenterDistance, uInput.CentralDistanceMin, uInput.CentralDistanceMax);

            AddDefaultReferenceParameter(PsTableParameter.CenterDistance, _dialogData.CenterDistance, deviations);
        }
    }
}
