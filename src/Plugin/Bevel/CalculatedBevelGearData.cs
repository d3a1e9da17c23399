/*
 * Runs the bevel gear calculation for a BevelGearPair and keeps the latest result in a
 * ComputedBevelData. Recalculate refreshes materials and the shaft angle, computes the base
 * geometry, loads it into the gear, then adds the standard analyses selected by option flags. When
 * tolerances aren't nominal, an accuracy analysis is forced, and its tooth thickness deviations
 * feed a second geometry pass that replaces the stored result. The Fill methods map the selected
 * standards to those flags, and the lazy getter runs a plain calculation when nothing is stored.
 */
using TFlex.Model;

namespace TFlex.Gears.Plugin.Bevel
{
    internal class CalculatedBevelGearData
    {
        private ComputedBevelData _computedBevelData;
        private readonly BevelGearPair _bevelGear;
        private readonly Document _document;
        private readonly MaterialLoader _materialLoader;

        /// <summary>
        /// Invalidate, or a Recalculate that fails before storing a result, leaves the field null;
        /// the next read then recalculates with no analysis flags.
        /// </summary>
        public ComputedBevelData ComputedBevelData
        {
            get
            {
                if (_computedBevelData == null)
                {
                    Recalculate(BevelCalcOptions.None);
                }

                return _computedBevelData;
            }
        }
        /// <summary>
        /// Starts true and is set from the first geometry pass; the thickness-deviation pass
        /// doesn't update it.
        /// </summary>
        public bool IsDiagnosticCorrect { get; private set; } = true;

        public CalculatedBevelGearData(BevelGearPair bevelGearPair, Document document)
        {
            _bevelGear = bevelGearPair;
            _document = document;
            _materialLoader = new MaterialLoader(document);
        }

        /// <summary>
        /// skipBeforeCalculation skips the material and shaft-angle refresh;
        /// isConeDistanceChangePossuble is passed to both geometry passes.
        /// </summary>
        public void Recalculate(BevelCalcOptions options = BevelCalcOptions.None, bool skipBeforeCalculation = false, bool isConeDistanceChangePossuble = true)
        {
            if (!skipBeforeCalculation)
            {
                OnBeforeCalculation();
            }

            Invalidate();

            // Input is corrected before calculating, so parameters can change here;
            // CalcIntermediate reloads the controls after Recalculate.
            _bevelGear.Parameters.FixIncorrectInput();

            // First pass, with no thickness deviations passed in.
            var bevelGearData = BevelModelDataCalculation.CalculationBevelGearData(_bevelGear, _document, null, isConeDistanceChangePossuble);

            _computedBevelData = new ComputedBevelData()
            {
                BevelGearData = bevelGearData
            };

            _bevelGear.LoadIntermediate(bevelGearData);
            // Example: with a ToleranceCalcType other than Nominal and Din3965 selected, a call
            // with None still gains ForceDinAccuracyAnalysis, so the DIN accuracy result exists
            // for GetThicknessDeviations.
            var useStandardMeanNormalCircularToothThicknessDeviations = _bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType == ToleranceCalcType.Nominal;

            if (!useStandardMeanNormalCircularToothThicknessDeviations)
            {
                FillSelectedAccuracyAnalysisOption(ref options);
            }

            if (options.HasFlag(BevelCalcOptions.ForceGostGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParameters = BevelStandardParameters.CalculateParam(_bevelGear, bevelGearData);
            }

            if (options.HasFlag(BevelCalcOptions.ForceIsoGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParametersIso = BevelStandardParametersIso.CalculateParam(_bevelGear, bevelGearData);
            }

            if (options.HasFlag(BevelCalcOptions.ForceDinGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParametersDin = BevelStandardParametersDin.CalculateParam(_bevelGear, bevelGearData);
            }

            if (options.HasFlag(BevelCalcOptions.ForceIsoStrengthAnalysis))
            {
                _computedBevelData.StrengthAnalysisIso = BevelStandardOperationalСharacteristicsIso.CalculateStrength(_bevelGear, bevelGearData, StandardValuesLoader.Instance);
            }

            if (options.HasFlag(BevelCalcOptions.ForceGostAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisGost = BevelStandardAccuracyParameters.CalculateParam(_bevelGear, bevelGearData);
            }

            if (options.HasFlag(BevelCalcOptions.ForceIsoAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisIso = BevelStandardAccuracyParametersIso.CalculateParam(_bevelGear, bevelGearData);
            }

            if (options.HasFlag(BevelCalcOptions.ForceDinAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisDin = BevelStandardAccuracyParametersDin.CalculateParam(_bevelGear, bevelGearData);
            }

            // Defaults are assigned from this pass, including any analyses just computed.
            _bevelGear.Parameters.AssignDefaults(_computedBevelData);
            IsDiagnosticCorrect = bevelGearData.BevelOutParameters.IsGeometryCorrect();

            if (useStandardMeanNormalCircularToothThicknessDeviations)
            {
                return;
            }

            // These deviations come from the accuracy analysis matching the flag, and a non-null
            // value reruns the geometry.
            BevelMeanNormalCircularToothThicknessDeviations computedBevelThicknessDeviations = GetThicknessDeviations(options);

            if (computedBevelThicknessDeviations != null)
            {
                var bevelGearDataWithThicknessDeviations = BevelModelDataCalculation.CalculationBevelGearData(_bevelGear, _document, computedBevelThicknessDeviations, isConeDistanceChangePossuble);
                // The new ComputedBevelData holds only BevelGearData, so the analyses computed
                // above are not carried into it.
                _computedBevelData = new ComputedBevelData()
                {
                    BevelGearData = bevelGearDataWithThicknessDeviations
                };
                _bevelGear.LoadIntermediate(bevelGearDataWithThicknessDeviations);
                _bevelGear.Parameters.AssignDefaults(_computedBevelData);
            }
        }

        /// <summary>
        /// When several accuracy flags are set, GOST is taken first, then DIN, then ISO. With none
        /// set it returns null, which skips the second pass.
        /// </summary>
        private BevelMeanNormalCircularToothThicknessDeviations GetThicknessDeviations(BevelCalcOptions options)
        {
            if (options.HasFlag(BevelCalcOptions.ForceGostAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisGost.MeanNormalCircularToothThicknessDeviations;
            }

            if (options.HasFlag(BevelCalcOptions.ForceDinAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisDin.MeanNormalCircularToothThicknessDeviations;
            }

            if (options.HasFlag(BevelCalcOptions.ForceIsoAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisIso.MeanNormalCircularToothThicknessDeviations;
            }

            return null;
        }

        /// <summary>
        /// Reloads materials and recomputes the shaft angle from the bindings.
        /// </summary>
        public void OnBeforeCalculation()
        {
            _materialLoader.ReloadMaterialParameters(_bevelGear);
            var bindingCalculation = new BevelBindingAngleCalculation(_bevelGear, _document);
            bindingCalculation.RecalculateShaftAngle();
        }

        public void Invalidate()
        {
            _computedBevelData = null;
        }
        
        /// <summary>
        /// The Fill methods OR a flag into options, keeping flags already set; a standard with no
        /// case throws ArgumentOutOfRangeException.
        /// </summary>
        internal void FillSelectedGeomAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    options |= BevelCalcOptions.ForceIsoGeometricalAnalysis;
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    options |= BevelCalcOptions.ForceGostGeometricalAnalysis;
                    break;
                case CalcStandard.Din3971:
                    options |= BevelCalcOptions.ForceDinGeometricalAnalysis;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        internal void FillSelectedStrengthAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.StrengthInput.StrengthStandard)
            {
                case StrengthStandard.ISO10300:
                    options |= BevelCalcOptions.ForceIsoStrengthAnalysis;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        internal void FillSelectedAccuracyAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Iso17485:
                    options |= BevelCalcOptions.ForceIsoAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Din3965:
                    options |= BevelCalcOptions.ForceDinAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Gost1758:
                    options |= BevelCalcOptions.ForceGostAccuracyAnalysis;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}
