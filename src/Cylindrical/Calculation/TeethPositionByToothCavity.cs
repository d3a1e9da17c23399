/*
 * Turns the transverse backlash into the half angle by which the gear is turned on its work
 * circle. The angle is negative for internal gearing and 0 when there is no normal backlash or no
 * positive diameter.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class TeethPositionByToothCavity
    {
        public static double CalculateHalfAnglePhi2(Gears.GeneralUtils.Type gearingType, double gearWorkDiameter, double backlashJbn, double backlashJwt)
        {
            double halfAnglePhi2;
            if (backlashJbn > 0 && gearWorkDiameter > 0)
            {
                // The half backlash over the work radius gives the angle: jwt = 0.2 and d = 100
                // give atan(0.002) ≈ 0.002 rad.
                halfAnglePhi2 = Math.Atan(0.5 * backlashJwt / (0.5 * gearWorkDiameter));
                if (gearingType == Gears.GeneralUtils.Type.Internal)
                { halfAnglePhi2 *= -1; }
            }
            else
            {
                halfAnglePhi2 = 0;
            }
            return halfAnglePhi2;
        }
    }
}
