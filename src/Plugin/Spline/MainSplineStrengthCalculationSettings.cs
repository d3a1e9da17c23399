/*
 * Holds the user's choices that steer a spline strength calculation: the spline type, the load
 * case used for the factors (common load unless set), one standard per spline type, and the GOST
 * 1139/ISO 14 series.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    public class MainSplineStrengthCalculationSettings
    {
        #region ╤тющёҐтр
        public SplineType Type { get; set; }
        public FactorCalculationCases FactorCalculationCases { get; set; } = FactorCalculationCases.CommonLoad;
        public StrSplineStandard StrStandard { get; set; }
        public InvoluteSplineStandard InvStandard { get; set; }
        public SerrSplineStandard SerrStandard { get; set; }
        public SplineSerieGOST1139ISO14 Series { get; set; }
        #endregion

        /// <summary>
        /// Copies all six settings from other onto this instance, so the two can then be changed
        /// independently.
        /// </summary>
        public void Assign(MainSplineStrengthCalculationSettings other)
        {
            FactorCalculationCases = other.FactorCalculationCases;
            Type = other.Type;
            StrStandard = other.StrStandard;
            InvStandard = other.InvStandard;
            SerrStandard = other.SerrStandard;
            Series = other.Series;
        }
    }
}
