using System;
using System.Collections.Generic;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Worm
{
    using GearData = TFlex.Gears.Worm.Calculation.GearData;

    /// <summary>
    /// Runs the calculation of a worm pair: the geometry, then the analyses the option flags ask
    /// for. When the pair is built with toleranced tooth thicknesses, the geometry is calculated a
    /// second time with the thickness deviations of the selected accuracy standard.
    /// </summary>
    internal class CalculatedWormGearData
    {
        private readonly WormGearPair _wormGear;
        private readonly Document _document;
        private ComputedWormData _computedWormData;

        public CalculatedWormGearData(WormGearPair wormGearPair, Document document)
        {
            _wormGear = wormGearPair;
            _document = document;
        }

        private bool IsGloboid => _wormGear.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

        /// <summary>
        /// Prepares the input: the accuracy inputs, and the binding of the worm and the wheel in
        /// the assembly.
        /// </summary>
        public void OnBeforeCalculation()
        {
            _wormGear.Input.OnBeforeRecalculate();
            _wormGear.Input.LoadBindingInfo(GetBindingInfo(), _wormGear);
        }

        /// <summary>
        /// The results of the last calculation; the pair is calculated with the options first
        /// when it has not been yet.
        /// </summary>
        public ComputedWormData Calculate(WormCalculationOptions options = WormCalculationOptions.Intermediate)
        {
            return _computedWormData ?? Recalculate(options, false);
        }

        /// <summary>
        /// Calculates the pair and loads the results into its input. skipBeforeCalculation skips
        /// the preparation of OnBeforeCalculation (for a caller that has just run it). With the
        /// Construction option the final geometry pass also builds the fragments.
        /// </summary>
        public ComputedWormData Recalculate(WormCalculationOptions options, bool skipBeforeCalculation)
        {
            if (!skipBeforeCalculation)
                OnBeforeCalculation();

            _computedWormData = null;
            var input = _wormGear.Input;
            var bindingInfo = GetBindingInfo();
            var toleranceCalcType = input.GeometryInput.ToleranceCalcType;
            bool isNominal = toleranceCalcType == ToleranceCalcType.Nominal;
            bool buildFragments = options.HasFlag(WormCalculationOptions.Construction);

            var result = new ComputedWormData { BindingInfo = bindingInfo };
            result.WormGearData = CalculateGeometry(bindingInfo, null, ToleranceCalcType.Nominal, AdditionalCalculation.None, buildFragments && isNominal);
            input.LoadIntermediate(_wormGear, result);

            // A toleranced build needs the deviations of the selected accuracy standard.
            if (!isNominal)
                options |= SelectedAccuracyOption();

            CalculateAccuracy(result, options);

            if (!isNominal)
            {
                var deviations = GetThicknessDeviations(result);
                result.WormGearData = CalculateGeometry(bindingInfo, deviations, toleranceCalcType, AdditionalCalculation.None, buildFragments);
            }

            if (options.HasFlag(WormCalculationOptions.StandardControll))
                result.StandardControll = StandardParameters.CalculateParam(_wormGear, GetStandardControllData(result, bindingInfo));

            if (options.HasFlag(WormCalculationOptions.StrengthIsoDin))
                result.StrengthIsoDin = StrengthCalculationIso.Calculate(_wormGear, result.WormGearData);

            if (options.HasFlag(WormCalculationOptions.GloboidStrengthAGMA))
                result.GloboidStrengthAGMA = GloboidStrengthAGMA.CalculateStrength(_wormGear, result.WormGearData);

            // The analyses too are taken into the input.
            input.LoadIntermediate(_wormGear, result);
            AddMessages(result);
            _computedWormData = result;
            return result;
        }

        private WormBindingGeometry.Info GetBindingInfo()
        {
            return new WormBindingGeometry(_wormGear.WormBinding?.Value, _wormGear.WheelBinding?.Value, _document).GetInfo();
        }

        private GearData CalculateGeometry(WormBindingGeometry.Info bindingInfo, NormalToothDeviations deviations, ToleranceCalcType toleranceCalcType,
            AdditionalCalculation additionalCalculation, bool buildFragments)
        {
            return GeometryCalculation.CalculationWormGearData(_wormGear, bindingInfo, _document, deviations, toleranceCalcType,
                additionalCalculation, IsGloboid, buildFragments);
        }

        private WormCalculationOptions SelectedAccuracyOption()
        {
            switch (_wormGear.Input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Din3974And3967:
                    return WormCalculationOptions.AccuracyDin;
                case AccuracyStandard.Gost16502:
                    return WormCalculationOptions.GloboidAccuracyGost;
                default:
                    return IsGloboid ? WormCalculationOptions.GloboidAccuracyGost : WormCalculationOptions.AccuracyGost;
            }
        }

        private void CalculateAccuracy(ComputedWormData result, WormCalculationOptions options)
        {
            if (options.HasFlag(WormCalculationOptions.AccuracyGost))
                result.AccuracyGost = AccuracyParametersGost.CalculateParam(_wormGear, result.WormGearData);

            if (options.HasFlag(WormCalculationOptions.GloboidAccuracyGost))
                result.GloboidAccuracyGost = GloboidAccuracyParameters.CalculateParam(_wormGear, result.WormGearData);

            if (options.HasFlag(WormCalculationOptions.AccuracyDin))
                result.AccuracyDin = AccuracyParametersDin.CalculateParam(_wormGear, result.WormGearData);
        }

        /// <summary>
        /// The thickness deviations of the selected accuracy standard; null when it was not
        /// calculated.
        /// </summary>
        private NormalToothDeviations GetThicknessDeviations(ComputedWormData result)
        {
            switch (SelectedAccuracyOption())
            {
                case WormCalculationOptions.AccuracyDin:
                    return result.AccuracyDin?.ToothNormalThicknessDeviations;
                case WormCalculationOptions.GloboidAccuracyGost:
                    return result.GloboidAccuracyGost?.ToothNormalThicknessDeviations;
                default:
                    return result.AccuracyGost?.ToothNormalThicknessDeviations;
            }
        }

        /// <summary>
        /// The geometry the control dimensions are taken from: the pair itself, and for DIN the
        /// nominal pair with the DIN control data and the pairs at the upper and lower thickness
        /// deviations (for the maximum and minimum dimensions). The DIN control data are among the
        /// output parameters, which the geometry computes only with the working profile.
        /// </summary>
        private List<GearData> GetStandardControllData(ComputedWormData result, WormBindingGeometry.Info bindingInfo)
        {
            if (_wormGear.Input.StandardControllInput.Standard != StandardParametersType.Din)
                return new List<GearData> { result.WormGearData };

            if (result.AccuracyDin == null)
                result.AccuracyDin = AccuracyParametersDin.CalculateParam(_wormGear, result.WormGearData);
            var deviations = result.AccuracyDin?.ToothNormalThicknessDeviations;

            return new List<GearData>
            {
                CalculateGeometry(bindingInfo, deviations, ToleranceCalcType.Nominal, AdditionalCalculation.DinStandardControll, true),
                CalculateGeometry(bindingInfo, deviations, ToleranceCalcType.Upper, AdditionalCalculation.DinStandardControll, true),
                CalculateGeometry(bindingInfo, deviations, ToleranceCalcType.Lower, AdditionalCalculation.DinStandardControll, true),
            };
        }

        /// <summary>
        /// One message for each error the geometry reports; an error that locks the calculation
        /// gives a message that locks it too.
        /// </summary>
        private static void AddMessages(ComputedWormData result)
        {
            var errorCodes = result.WormGearData?.CheckParameters.ErrorCodes ?? WormErrorCode.Ok;
            if (errorCodes == WormErrorCode.Ok)
                return;

            foreach (var code in (WormErrorCode[])Enum.GetValues(typeof(WormErrorCode)))
            {
                if (code != WormErrorCode.Ok && errorCodes.HasFlag(code))
                    result.Messages.Add(new ResultMessage(code.GetDescription(), WormErrorHandling.IsLockCalculationCode(code), true));
            }
        }
    }
}
