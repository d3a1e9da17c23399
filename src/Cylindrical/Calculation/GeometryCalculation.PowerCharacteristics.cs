/*
 * Derives a gear pair's power, torque and speed from whichever two of them the operating data
 * supplies, then the time limit and the gear forces. The selected analysis mode decides which
 * value is computed from the other two, always through the same 9.549 factor. Speed is converted
 * to per-second, scaled to the pinion when the load is on the gear, and used for the
 * LimitNumberDelta bound. The circumferential force comes from a GOST or ISO helper, and the
 * normal and radial forces are derived from it the same way in both.
 */
using System;
using System.Windows;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    internal partial class GeometryCalculation
    {
        /// <summary>
        /// Returns a new PowerCharacteristics each call; it reads Data but does not change it.
        /// </summary>
        private PowerCharacteristics CalculetaePC(TypeModelData typeModelData, Diameters diameters,
            GearingBorders gearingBorders)
        {
            PowerCharacteristics powerCharacteristics = new PowerCharacteristics();
            if (Data.OperatingCharacteristics.SelectedAnalysisParameters == SelectedAnalysisParameters.PowerAndRevolutions)
            {
                powerCharacteristics.Power = Data.OperatingCharacteristics.Power;
                powerCharacteristics.Revolution = Data.OperatingCharacteristics.Revolutions;
                // For example, power 10 at 1000 revolutions gives torque 0.09549; a zero divisor
                // here or below gives Infinity or NaN rather than an exception.
                powerCharacteristics.Torque = 9.549*powerCharacteristics.Power/ powerCharacteristics.Revolution;
            }
            else
            {
                if (Data.OperatingCharacteristics.SelectedAnalysisParameters ==
                    SelectedAnalysisParameters.PowerAndTorque)
                {
                    powerCharacteristics.Power = Data.OperatingCharacteristics.Power;
                    powerCharacteristics.Torque = Data.OperatingCharacteristics.Torque;
                    powerCharacteristics.Revolution = 9.549*powerCharacteristics.Power/ powerCharacteristics.Torque;

                }
                else
                {
                    // Any mode other than the two above is taken as revolutions and torque given.
                    powerCharacteristics.Revolution = Data.OperatingCharacteristics.Revolutions;
                    powerCharacteristics.Torque = Data.OperatingCharacteristics.Torque;
                    powerCharacteristics.Power = powerCharacteristics.Revolution*powerCharacteristics.Torque/
                                                 9.549;
                }
            }

            // Converts a per-minute rate to per-second, so 1500 becomes 25.
            powerCharacteristics.RevolutionSec = powerCharacteristics.Revolution / 60;
            var driverCharacteristicsRevolutionSec = powerCharacteristics.RevolutionSec;
            if (Data.OperatingCharacteristics.LoadObject == LoadObjectType.ByGear)
            {
                 // When the load is taken on the gear, the speed is scaled by the ratio to
                 // get the pinion's speed.
                 driverCharacteristicsRevolutionSec = powerCharacteristics.RevolutionSec * typeModelData.Ratio;
            }
            // The expression reduces to 1/(6·z·n); with 20 pinion teeth at 10 rev/s it is 1/1200 ≈
            // 0.00083.
            var beforeNumberDelta1 = 360.0/typeModelData.PinionTeethNumber/6/(360*driverCharacteristicsRevolutionSec);
            // The limit is the smaller of this value and 0.05.
            if (beforeNumberDelta1 < 0.05)
            {
                powerCharacteristics.LimitNumberDelta = beforeNumberDelta1;
            }
            else
            {
                powerCharacteristics.LimitNumberDelta = 0.05;
            }

            double pitchDiameter;
            // The enum's zero value selects the pinion's pitch diameter, and any other value
            // selects the gear's.
            if (Data.OperatingCharacteristics.LoadObject == 0)
            {
                pitchDiameter = diameters.PinionPitchDiameter;
            }
            else
            {
                pitchDiameter = diameters.GearPitchDiameter;
            }

            // A zero standard selects the GOST force helper, otherwise the ISO one.
            if (Data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == 0)
            {
                powerCharacteristics.CircumferentialTransverseForce =
                    GostContactStressCalculation.CalculateTransverseForce(powerCharacteristics.Torque,
                        pitchDiameter);
                // Math.Cos and Math.Tan take radians; with force 1000 and a 20° (0.349 rad) angle,
                // the normal force is ≈1064 and the radial force ≈364.
                powerCharacteristics.NormalTransverseForce = powerCharacteristics.CircumferentialTransverseForce /
                                                             Math.Cos(gearingBorders.GearingAngle);
                powerCharacteristics.RadialTransverseForce = powerCharacteristics.CircumferentialTransverseForce *
                                                             Math.Tan(gearingBorders.GearingAngle);
            }
            else
            {
                powerCharacteristics.CircumferentialTransverseForce =
                    IsoDynamicParametersCalculation.CalculateTangentialLoadFt(powerCharacteristics.Torque,
                        pitchDiameter);
                powerCharacteristics.NormalTransverseForce = powerCharacteristics.CircumferentialTransverseForce /
                                                             Math.Cos(gearingBorders.GearingAngle);
                powerCharacteristics.RadialTransverseForce = powerCharacteristics.CircumferentialTransverseForce *
                                                             Math.Tan(gearingBorders.GearingAngle);
            }
            
            
            return powerCharacteristics;
        }


    }
}
