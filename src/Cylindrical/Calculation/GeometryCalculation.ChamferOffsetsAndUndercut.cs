/*
 * Fills the chamfer offsets and undercut flags of the geometry calculation. Each of the four
 * setters first stores the given first offset on its chamfer record. It then sets the second
 * offset to the tangent of the configured chamfer angle, scaled by KoefPi, times the first. The
 * undercut check only raises flags on the diagnostic object and never clears them.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        private void SetPinionChamferOffsets(GearsChamfers gearsChamfers, double pinionFirstOffset)
        {
            gearsChamfers.Pinion.ChamferOffsetFirst = pinionFirstOffset;
            double angle = Data.ChamferParameters.Pinion.Angle.Value * KoefPi;
            // Example: a scaled angle of π/4 has tangent 1, so the second offset equals the first;
            // an angle near π/2 makes the second offset grow without bound.
            gearsChamfers.Pinion.ChamferOffsetSecond = Math.Tan(angle) * gearsChamfers.Pinion.ChamferOffsetFirst;
        }

        private void SetGearChamferOffsets(GearsChamfers gearsChamfers, double gearFirstOffset)
        {
            gearsChamfers.Gear.ChamferOffsetFirst = gearFirstOffset;
            double angle = Data.ChamferParameters.Gear.Angle.Value * KoefPi;
            gearsChamfers.Gear.ChamferOffsetSecond = Math.Tan(angle) * gearsChamfers.Gear.ChamferOffsetFirst;
        }

        private void SetPinionRightChamferOffsets(GearsChamfers gearsChamfers, double pinionFirstOffsetRight)
        {
            gearsChamfers.PinionRight.ChamferOffsetFirst = pinionFirstOffsetRight;
            double angle = Data.ChamferParameters.PinionRight.Parameters.Angle.Value * KoefPi;
            // The right-side tangent is negated, so a positive first offset yields a negative
            // second one.
            gearsChamfers.PinionRight.ChamferOffsetSecond = -Math.Tan(angle) * gearsChamfers.PinionRight.ChamferOffsetFirst;
        }

        private void SetGearRightChamferOffsets(GearsChamfers gearsChamfers, double gearFirstOffsetRight)
        {
            gearsChamfers.GearRight.ChamferOffsetFirst = gearFirstOffsetRight;
            double angle = Data.ChamferParameters.GearRight.Parameters.Angle.Value * KoefPi;
            gearsChamfers.GearRight.ChamferOffsetSecond = -Math.Tan(angle) * gearsChamfers.GearRight.ChamferOffsetFirst;
        }

        private static void CheckUndercut(TFlex.Gears.Plugin.AnalysisType analysisType, double minOffset,
            TypeModelData typeModelData, ParametersDiagnostic parametersDiagnostic)
        {
            // Only the flag for the analysed object is considered, and an offset exactly equal to
            // minOffset does not count as undercut.
            if (analysisType == TFlex.Gears.Plugin.AnalysisType.Pinion
                && typeModelData.OffsetFirstObj < minOffset)
            {
                parametersDiagnostic.IsUndercutPinion = true;
            }

            if (analysisType == TFlex.Gears.Plugin.AnalysisType.Gear
                && typeModelData.OffsetSecondObj < minOffset)
            {
                parametersDiagnostic.IsUndercutGear = true;
            }
        }
    }
}
