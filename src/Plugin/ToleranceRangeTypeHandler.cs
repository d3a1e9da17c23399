/*
 * Reports to the tolerance range type selector which accuracy and control standard combination a
 * gear pair uses. The constructor registers the handler as the control's status source. Each
 * property reads the pair's current parameters on every access, so nothing is cached.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    internal class ToleranceRangeTypeHandler : IAnalysisResultsStatus
    {
        readonly ToleranceRangeTypeSelectControl _selectControl;
        readonly GearPair _gearPair;
        public ToleranceRangeTypeHandler(GearPair gearPair,
            ToleranceRangeTypeSelectControl selectControl)
        {
            _gearPair = gearPair;
            _selectControl = selectControl;
            _selectControl.Status = this;
        }

        /// <summary>
        /// Needs control standard DinIso21771 with UseDin21773 on and accuracy Din3962.
        /// HasDinIso21771 needs that flag off, so the two are never true together.
        /// </summary>
        public bool HasDinIso21771WithAppendix
        {
            get
            {
                var standartizedControlParameters = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
                var fixedPrecisionStandard = _gearPair.Parameters.AccuracyAnalysisParameters.Standard;
                return standartizedControlParameters.ControlStandard == ControlStandard.DinIso21771
                    && standartizedControlParameters.UseDin21773
                    && fixedPrecisionStandard == PrecisionAnalysisStandard.Din3962;
            }
        }
        /// <summary>
        /// Same control standard, but with UseDin21773 off and accuracy Iso1328_1.
        /// </summary>
        public bool HasDinIso21771
        {
            get
            {
                var standartizedControlParameters = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
                return standartizedControlParameters.ControlStandard == ControlStandard.DinIso21771
                    && !standartizedControlParameters.UseDin21773
                    && _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1;
            }
        }

        /// <summary>
        /// Any of the three listed accuracy standards counts if combined with either of the two
        /// listed control standards.
        /// </summary>
        public bool HasPrecisionGost164381
        {
            get
            {
                var controlStandard = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard;
                // True when both the accuracy and the control standard are GOST ones, so the
                // pair counts as GOST.
                return (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81
                        || _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81
                        || _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
                        && (controlStandard == ControlStandard.Gost16532 || controlStandard == ControlStandard.Gost19274);

            }
        }

        /// <summary>
        /// Only the accuracy standard is checked, so this is also true whenever
        /// HasDinIso21771WithAppendix is.
        /// </summary>
        public bool HasPrecisionDin
        {
            get
            {
                return _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962;
            }
        }
    }
}
