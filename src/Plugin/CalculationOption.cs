using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Parts of the gearing calculation to run. Flags: CalculationOptions adds and removes them
    /// one by one and tests them with HasFlag.
    /// </summary>
    [Flags]
    public enum CalculationOption
    {
        None = 0,
        ComputeGeometricalAnalysis = 1 << 0,
        ComputeAccuracyWithNorms = 1 << 1,
        ComputeStrengthAnalysis = 1 << 2,
        ComputePlots = 1 << 3,
        ForceGostGeomAnalysis = 1 << 4,
        ForceDinIsoGeomAnalysis = 1 << 5,
        ForceNumericGeomAnalysis = 1 << 6,
        ForceGostControlParameterDeviations = 1 << 7,
        ForceAccuracyGostAnalysis = 1 << 8,
        ForceAccuracyIsoAnalysis = 1 << 9,
        ForceAccuracyDinAnalysis = 1 << 10,
    }
}
