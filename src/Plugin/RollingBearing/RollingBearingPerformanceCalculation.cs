/*
 * Base for bearing calculations: a caller sets Type, passes input to GetData, then calls
 * Calculate. IsRollingBodyBall is true only for the four ball types listed.
 */
using System;
using TFlex.Gears.Plugin.Connector.RollingBearing;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal abstract class RollingBearingPerformanceCalculation
    {
        public RollingBearingType Type { get; set; }

        public abstract void GetData(RollingBearingInput input);

        public abstract void Calculate();

        public bool IsRollingBodyBall()
        {
            return Type == RollingBearingType.BallRadial || Type == RollingBearingType.BallRadialAxial || Type == RollingBearingType.BallRadialSpherical || Type == RollingBearingType.BallThrustOrThrustRadial;
        }
    }
}
