/*
 * Builds the parameter table for a gear drawing by appending rows in a fixed order from the dialog
 * choices and the computed gear data. FillTable writes the rows common to every standard and calls
 * empty virtual hooks at set points, which subclasses override; NewInstance picks the ISO or GOST
 * subclass. For rack pairs, the second-column tooth count comes from the rack and the diameter
 * rows show 0 in the second column. User-control reference rows are filtered by precision standard
 * and edit mode, while additional parameters are appended unfiltered near the end.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class StraightDrawingTable : GearingDrawingTable
    {
        /// <summary>
        /// Protected so that subclasses can read them; both are set once in the constructor.
        /// </summary>
        protected readonly DialogData _dialogData;
        protected readonly ComputedData _computedData;

        public StraightDrawingTable(DialogData dialogData, ComputedData computedData, ProductStructureSettings settings)
            : base(settings)
        {
            _dialogData = dialogData;
            _computedData = computedData;
        }

        public override void FillTable()
        {
            GearData gearData = _computedData.GearData;

            AddRow(PsTableParameter.GearRing, Resources.IDS_PsTableParameter_GearRing_A, false);
            AddRow(PsTableParameter.Module, gearData.EstimatedParameters.Module);
            // A rack pair shows RackTeethNumber in the second column; the same Rack test recurs
            // for the diameter and tooth movement rows.
            if (_dialogData.Type == GeneralUtils.Type.Rack)
                AddRow(PsTableParameter.TeethNumber, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.RackTeethNumber);
            else
                AddRow(PsTableParameter.TeethNumber, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber);

            // One flag, true when the leaning angle differs from 0 under Utils.DoublesAreEqual, is
            // passed to both the tilt-angle and tooth-direction rows.
            bool diff = !Utils.DoublesAreEqual(_dialogData.ToothLeaningAngle.Value, 0);
            // Both columns get the same angle, divided by KoefPi as every angle row here is.
            AddRow(PsTableParameter.TiltAngle, gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi, gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi, diff);
            AddRow(PsTableParameter.ToothLineDirection, gearData.ProfileRotationAngle.PinionAngleType.GetDescription(), gearData.ProfileRotationAngle.GearAngleType.GetDescription(), diff);

            // Rebuilt from the estimated parameters so it can be compared with the loader's
            // ContourInput through Equals.
            StandardContourData contourData = new StandardContourData()
            {
                PressureAngle = gearData.EstimatedParameters.RadPressureAngle / KoefPi,
                TipDepthCoefficient = gearData.EstimatedParameters.HaCoefficient,
                RadialBacklashCoefficient = gearData.EstimatedParameters.RadialGapCoefficient,
                BoundaryToothDepthCoefficient = gearData.EstimatedParameters.HiCoefficient,
                FilletRadius = gearData.EstimatedParameters.FilletRadiusCoefficient
            };
            diff = !StandardValuesLoader.Instance.ContourInput.Equals(contourData);
            // The standard row takes the inverted flag, while the five coefficient rows below take
            // diff itself, so the two groups are flagged in opposite cases.
            AddRow(PsTableParameter.SourceContourStandard, _dialogData.ContourStandard.GetDescription(), !diff);
            AddRow(PsTableParameter.PressureAngle, contourData.PressureAngle, diff);
            AddRow(PsTableParameter.TipHeightCoeff, gearData.EstimatedParameters.HaCoefficient, diff);
            AddRow(PsTableParameter.BorderHeightCoeff, gearData.EstimatedParameters.HiCoefficient, diff);
            AddRow(PsTableParameter.FillerRadiusCoeff, gearData.EstimatedParameters.FilletRadiusCoefficient, diff);
            AddRow(PsTableParameter.RadialBacklashCoeff, gearData.EstimatedParameters.RadialGapCoefficient, diff);
            AddRow(PsTableParameter.ShiftCoeff, gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj);

            // The hooks run in this order between the fixed rows; in this class they add nothing.
            AddPrecisionDegree();

            AddChosenParameters();
            AddAccuracyParameters();

            bool isGOST = _dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81;
            bool isFullMode = _dialogData.GearEditMode == GearEditMode.Full;

            // Filtering by case: non-GOST full mode adds every parameter, and non-GOST other modes
            // drop FdoubleDashi, Parameter_fDoubledashi and Parameter_fzz0. GOST always drops
            // Parameter_fzz0, Parameter_fzz, Parameter_fzk, ParameterFpxn and ParameterFk, and
            // outside full mode it also drops FdoubleDashi and Parameter_fDoubledashi. For
            // example, Parameter_fzz is added only when the standard is not GOST.
            foreach (PsTableDefaultParameter parameter in this.Settings.UserControlParameters)
            {
                if (!isGOST && isFullMode)
                {
                    AddReferenceParameter(parameter);
                }
                else if (!isGOST && !isFullMode && (parameter.Id != PsTableParameter.FdoubleDashi.Id) && (parameter.Id != PsTableParameter.Parameter_fDoubledashi.Id) && (parameter.Id != PsTableParameter.Parameter_fzz0.Id))
                {
                    AddReferenceParameter(parameter);
                }
                else if (isGOST && ((parameter.Id != PsTableParameter.Parameter_fzz0.Id) && (parameter.Id != PsTableParameter.Parameter_fzz.Id) && (parameter.Id != PsTableParameter.Parameter_fzk.Id) && (parameter.Id != PsTableParameter.ParameterFpxn.Id) && (parameter.Id != PsTableParameter.ParameterFk.Id)))
                {
                    if (isFullMode)
                    {
                        AddReferenceParameter(parameter);
                    }
                    else if ((parameter.Id != PsTableParameter.FdoubleDashi.Id) && (parameter.Id != PsTableParameter.Parameter_fDoubledashi.Id))
                    {
                        AddReferenceParameter(parameter);
                    }
                }
            }

            if (_dialogData.Type == GeneralUtils.Type.Rack)
                AddRow(PsTableParameter.ReferenceDiameter, gearData.Diameters.PinionPitchDiameter, 0.0);
            else
                AddRow(PsTableParameter.ReferenceDiameter, gearData.Diameters.PinionPitchDiameter, gearData.Diameters.GearPitchDiameter);
            AddDefaultReferenceParameter(PsTableParameter.SectorTeethNumber, 0, 0);
            if (_dialogData.Type == GeneralUtils.Type.Rack)
                AddDefaultReferenceParameter(PsTableParameter.MainDiameter, gearData.Diameters.PinionBasicDiameter, 0.0);
            else
                AddDefaultReferenceParameter(PsTableParameter.MainDiameter, gearData.Diameters.PinionBasicDiameter, gearData.Diameters.GearBasicDiameter);
            AddDefaultReferenceParameters();
            // Arcsine of the sine of the helix angle times cosine of the pressure angle, divided by KoefPi, like
            // the other angle rows.
            AddDefaultReferenceParameter(PsTableParameter.RadToothLeaningAngle, System.Math.Asin(System.Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle) * System.Math.Cos(gearData.EstimatedParameters.RadPressureAngle)) / KoefPi);
            // Pi times the module times the cosine of the pressure angle; for module 2 and 20
            // degrees this is about 3.1416 × 2 × 0.9397 ≈ 5.904.
            AddDefaultReferenceParameter(PsTableParameter.MeshingStep, System.Math.PI * gearData.EstimatedParameters.Module * System.Math.Cos(gearData.EstimatedParameters.RadPressureAngle));
            // Pi times the module divided by the sine of the leaning angle; for module 2 and 10
            // degrees this is about 6.2832 / 0.1736 ≈ 36.18. With a zero leaning angle, the double
            // division by zero gives infinity rather than throwing, and that value flows into both
            // ToothMovement columns.
            double axialStep = System.Math.PI * gearData.EstimatedParameters.Module / System.Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle);
            AddDefaultReferenceParameter(PsTableParameter.AxialStep, axialStep);
            // Each column is its teeth count times the axial step; for example, 20 pinion teeth at
            // 36.18 gives about 723.7.
            if (_dialogData.Type == GeneralUtils.Type.Rack)
                AddDefaultReferenceParameter(PsTableParameter.ToothMovement, gearData.TypeModelData.PinionTeethNumber * axialStep, gearData.TypeModelData.RackTeethNumber * axialStep);
            else
                AddDefaultReferenceParameter(PsTableParameter.ToothMovement, gearData.TypeModelData.PinionTeethNumber * axialStep, gearData.TypeModelData.GearTeethNumber * axialStep);
            AddCenterDistance();
            // Additional parameters bypass the standard and mode filter applied to the
            // user-control list.
            foreach (PsTableDefaultParameter parameter in this.Settings.AdditionalParameters)
            {
                AddReferenceParameter(parameter);
            }

            // The last row, with an empty value.
            AddRow(PsTableParameter.MatingGearDrawingSymbol, "");
        }

        /// <summary>
        /// Returns IsoDrawingTable when isEngVersion is true and GostDrawingTable otherwise, both
        /// typed as StraightDrawingTable.
        /// </summary>
        internal static StraightDrawingTable NewInstance(DialogData dialogData, ComputedData computedData,
            ProductStructureSettings productStructureSettings, bool isEngVersion)
        {
            return isEngVersion ? new IsoDrawingTable(dialogData, computedData, productStructureSettings) 
                as StraightDrawingTable : new GostDrawingTable(dialogData, computedData, productStructureSettings);
        }

        /// <summary>
        /// FillTable takes the standard row from the dialog's ContourStandard, not from this
        /// method.
        /// </summary>
        protected virtual ContourStandard GetSourceContourStandard()
        {
            return ContourStandard.Gost13755;
        }

        /// <summary>
        /// Empty hooks; FillTable calls each one at a fixed point, and it does nothing unless
        /// overridden.
        /// </summary>
        protected virtual void AddPrecisionDegree() {}

        protected virtual void AddChosenParameters() {}

        protected virtual void AddAccuracyParameters() {}

        protected virtual void AddDefaultReferenceParameters() {}

        protected virtual void AddCenterDistance() {}
    }
}
