/*
 * Builds the GOST variant of a straight-gear drawing table by overriding the base class's
 * row-adding steps with GOST data. The constructor takes the geometry results and table deviations
 * out of ComputedData once, and the overrides read them together with DialogData. The chosen
 * standard (GOST 9178-81, GOST 10242 or another) and the edit mode decide which rows are added.
 * InitializeSettings fills the settings' user-control and additional lists with the same
 * parameters these overrides add, and two static methods list the contour parameters.
 */
namespace TFlex.Gears.Plugin
{
	using System.Collections.Generic;
	using System.Linq;

	internal class GostDrawingTable : StraightDrawingTable
	{
		/// <summary>
		/// Geometry results fixed at construction; the chord, roller, normal-length and
		/// bottom-point curvature rows read their pinion and gear values from here.
		/// </summary>
		private readonly GostStanardizedAnalysisData _gostAnalysisData;
		/// <summary>
		/// Table deviations, also fixed at construction; they supply the tolerance arguments for
		/// the chord, normal length, roller size and center distance rows.
		/// </summary>
		private readonly GostDevietionsForTable _deviations;

		public GostDrawingTable(DialogData dialogData, ComputedData computedData, ProductStructureSettings settings)
			: base(dialogData, computedData, settings)
		{
            _gostAnalysisData = computedData.GostGeometricalData;
			_deviations = computedData.GostAccuracyControlParameterDeviations.GostDevietionsForTable;
		}

		/// <summary>
		/// Same five parameters, in the same order, that AddChosenParameters can add; which of them
		/// actually get rows depends on the standard.
		/// </summary>
		public static IEnumerable<PsTableParameter> GetContourChosenParameters()
		{
			yield return PsTableParameter.ConstantToothChord;
			yield return PsTableParameter.ToothChordHeight;
			yield return PsTableParameter.GeneralNormalLength;
			yield return PsTableParameter.SizeByRoller;
			yield return PsTableParameter.RollerDiameter;
		}

		/// <summary>
		/// Contour input parameters; nothing in this class adds rows for them.
		/// </summary>
		public static IEnumerable<PsTableParameter> GetContourInputParameters()
		{
			yield return PsTableParameter.PressureAngle;
			yield return PsTableParameter.TipHeightCoeff;
			yield return PsTableParameter.BorderHeightCoeff;
			yield return PsTableParameter.FillerRadiusCoeff;
			yield return PsTableParameter.RadialBacklashCoeff;
		}

		protected override void AddPrecisionDegree()
		{
			// The value is the kinematics accuracy grade cast to double; the third argument is
			// true unless the dialog asks for different accuracy grades.
			AddRow(PsTableParameter.PrecisionDegree,
				(double) _computedData.GearData.AccuracyAnalysisResults.Gost.StandardAccuracyNumbers
					.AccuracyGradeKinematics,
				!_dialogData.AccuracyAnalysisParameters.Gost.DifferentAccuracyGrade);
		}

		/// <summary>
		/// Rows depend on the standard. GOST 9178-81 gets only the general normal length row, with
		/// pinion and gear values. GOST 10242 gets all five rows but passes 0 for every gear value.
		/// Any other standard gets all five rows with both pinion and gear values.
		/// </summary>
		protected override void AddChosenParameters()
		{
            var data = _gostAnalysisData;
            var deviations = _deviations;
            var isGost9178 = _dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81;
            var isGost10242 = _dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242;

            if (!isGost9178)
            {
                AddChosenParameterRow(PsTableParameter.ConstantToothChord, data.LengthChord.Pinion,
                    data.LengthChord.Gear, deviations.DimensionSc);

                AddChosenParameterRow(PsTableParameter.ToothChordHeight, data.HeightChord.Pinion,
                    data.HeightChord.Gear);
            }

            // Under GOST 10242 the gear column gets 0 instead of the gear's value, while the
            // pinion value and the DimensionW deviation are kept.
            if (isGost10242)
            {
                AddChosenParameterRow(PsTableParameter.GeneralNormalLength, data.GeneralNormalLength.Pinion.Value,
                    0d, deviations.DimensionW);
            }
            else
            {
                AddChosenParameterRow(PsTableParameter.GeneralNormalLength, data.GeneralNormalLength.Pinion.Value,
                    data.GeneralNormalLength.Gear.Value, deviations.DimensionW);
            }

            // GOST 9178-81 stops after the normal length row, so it gets no roller rows.
            if (isGost9178)
            {
                return;
            }

            if (isGost10242)
            {
                AddChosenParameterRow(PsTableParameter.SizeByRoller, data.DimensionM.Pinion,
                    0d, deviations.DimensionM);

                AddChosenParameterRow(PsTableParameter.RollerDiameter, data.SizeD.Pinion, 0d);
            }
            else
            {
                AddChosenParameterRow(PsTableParameter.SizeByRoller, data.DimensionM.Pinion,
                    data.DimensionM.Gear, deviations.DimensionM);

                // Roller diameter rows carry no deviation argument, and neither does the chord
                // height row.
                AddChosenParameterRow(PsTableParameter.RollerDiameter, data.SizeD.Pinion,
                    data.SizeD.Gear);
            }
		}

		/// <summary>
		/// Adds up to twenty control rows, matching the user control list in InitializeSettings.
		/// Most values come from the GOST result parameters, but fpb, Fk and Fbeta come from the
		/// operating characteristics and are cast through DoubleUnitParameter to double. GOST
		/// 9178-81 drops fzz0, fzz, fzk, Fpxn and Fk; any edit mode other than full drops F''i,
		/// f''i and fzz0.
		/// </summary>
		protected override void AddAccuracyParameters()
		{
            var isGost9178 = _dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81;
            var isFullEditMode = _dialogData.GearEditMode == GearEditMode.Full;

            var resultParameters = _dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

            AddDefaultUserControlParameter(PsTableParameter.FDashI, resultParameters.ParameterFdashi);
            AddDefaultUserControlParameter(PsTableParameter.Fr, resultParameters.ParameterFr);
            AddDefaultUserControlParameter(PsTableParameter.Fc, resultParameters.ParameterFc);

            if (isFullEditMode)
            {
                AddDefaultUserControlParameter(PsTableParameter.FdoubleDashi, resultParameters.ParameterFdoubleDashi);
            }
            else
            {
                // Instead of adding a row, this clears the report flag on the shared static
                // FdoubleDashi object, so the change is seen wherever that object is read
                // afterwards.
                PsTableParameter.FdoubleDashi.IncludeInReport = false;
            }

            AddDefaultUserControlParameter(PsTableParameter.FupsilonW, resultParameters.ParameterFupsilonW);
            AddDefaultUserControlParameter(PsTableParameter.Fpk, resultParameters.ParameterFpk);
            AddDefaultUserControlParameter(PsTableParameter.Fp, resultParameters.ParameterFp);
            AddDefaultUserControlParameter(PsTableParameter.Parameter_fdashi, resultParameters.Parameter_fdashi);

			var gostParams = _dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            AddDefaultUserControlParameter(PsTableParameter.Parameter_fpb, (double)(DoubleUnitParameter)gostParams.Pinion.ParameterFpb);
            AddDefaultUserControlParameter(PsTableParameter.Parameter_fpt, resultParameters.Parameter_fpt);
            AddDefaultUserControlParameter(PsTableParameter.Parameter_ff, resultParameters.Parameter_ff);

            if (isFullEditMode)
            {
                AddDefaultUserControlParameter(PsTableParameter.Parameter_fDoubledashi, resultParameters.Parameter_fDoubledashi);

                // fzz0 needs both full edit mode and a standard other than GOST 9178-81.
                if (!isGost9178)
                {
                    AddDefaultUserControlParameter(PsTableParameter.Parameter_fzz0, resultParameters.Parameter_fzz0);
                }
            }

            if (!isGost9178)
            {
                AddDefaultUserControlParameter(PsTableParameter.Parameter_fzz, resultParameters.Parameter_fzz);
                AddDefaultUserControlParameter(PsTableParameter.Parameter_fzk, resultParameters.Parameter_fzk);
            }

            if (!isGost9178)
            {
                AddDefaultUserControlParameter(PsTableParameter.ParameterFpxn, resultParameters.ParameterFpxn);
                AddDefaultUserControlParameter(PsTableParameter.ParameterFk, (double)(DoubleUnitParameter)gostParams.LineContactBearingSkew);
            }

            AddDefaultUserControlParameter(PsTableParameter.ParameterFbeta, (double)(DoubleUnitParameter)gostParams.ToothDirectionOffset);
            AddDefaultUserControlParameter(PsTableParameter.Parameter_fx, resultParameters.Parameter_fx);
            AddDefaultUserControlParameter(PsTableParameter.Parameter_fy, resultParameters.Parameter_fy);
		}

        /// <summary>
        /// Only the bottom-point curvature radius is added here, with pinion and gear values taken
        /// from the geometry results.
        /// </summary>
        protected override void AddDefaultReferenceParameters()
        {
            AddDefaultReferenceParameter(PsTableParameter.BotPointCurveRadius, _gostAnalysisData.CurvatureRadiusAtBottomPoint.Pinion,
                _gostAnalysisData.CurvatureRadiusAtBottomPoint.Gear);
        }

		protected override void AddCenterDistance()
		{
            // Center distance comes from the dialog, not from computed data, paired with its table
            // deviation.
            AddDefaultReferenceParameter(PsTableParameter.CenterDistance, _dialogData.CenterDistance, _deviations.CenterDistance);
		}

		/// <summary>
		/// Replaces both lists in settings with new PsTableDefaultParameter wrappers, discarding
		/// whatever they held. The user control list holds the twenty parameters
		/// AddAccuracyParameters may add. The additional list holds eight, including the
		/// bottom-point curvature radius and center distance added by the reference overrides.
		/// </summary>
		internal static void InitializeSettings(ProductStructureSettings settings)
		{
            settings.UserControlParameters = new List<PsTableParameter>
            {
                PsTableParameter.FDashI, PsTableParameter.Fr, PsTableParameter.Fc,
                PsTableParameter.FdoubleDashi, PsTableParameter.FupsilonW, PsTableParameter.Fpk,
                PsTableParameter.Fp, PsTableParameter.Parameter_fdashi, PsTableParameter.Parameter_fpb,
                PsTableParameter.Parameter_fpt, PsTableParameter.Parameter_ff, PsTableParameter.Parameter_fDoubledashi,
                PsTableParameter.Parameter_fzz0, PsTableParameter.Parameter_fzz, PsTableParameter.Parameter_fzk,
                PsTableParameter.ParameterFpxn, PsTableParameter.ParameterFk, PsTableParameter.ParameterFbeta,
                PsTableParameter.Parameter_fx, PsTableParameter.Parameter_fy
            }.Select(it => new PsTableDefaultParameter(it)).ToList();

            settings.AdditionalParameters = new List<PsTableParameter>
            {
                PsTableParameter.SectorTeethNumber, PsTableParameter.MainDiameter,
                PsTableParameter.BotPointCurveRadius, PsTableParameter.RadToothLeaningAngle,
                PsTableParameter.MeshingStep, PsTableParameter.AxialStep, PsTableParameter.ToothMovement,
                PsTableParameter.CenterDistance
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
		}
	}
}
