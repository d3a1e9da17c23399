/*
 * Stores spline settings for drawing tooth curves. Each wheel has one SplineParameters for the
 * Evolvent curve and one for the Throhoid curve, each starting at degree 3 with 7 points. Assign
 * copies down this tree into the existing objects, so the instances themselves are kept.
 */
using System;

namespace TFlex.Gears.Plugin {
    [Serializable]
    public class PrecisionParameters {
        public GearPrecisionParameters Pinion { get; set; } = new GearPrecisionParameters();
        public GearPrecisionParameters Gear { get; set; } = new GearPrecisionParameters();

        internal void Assign(PrecisionParameters precisionParameters) {
            Pinion.Assign(precisionParameters.Pinion);
            Gear.Assign(precisionParameters.Gear);
        }
    }


    [Serializable]
    public class GearPrecisionParameters {
        public SplineParameters Evolvent { get; set; } = new SplineParameters();
        public SplineParameters Throhoid { get; set; } = new SplineParameters();

        internal void Assign(GearPrecisionParameters pinion) {
            Evolvent.Assign(pinion.Evolvent);
            Throhoid.Assign(pinion.Throhoid);
        }
    }

    [Serializable]
    public class SplineParameters {
        public int Degree { get; set; } = 3;
        public int PointsCount { get; set; } = 7;

        internal void Assign(SplineParameters evolvent) {
            Degree = evolvent.Degree;
            PointsCount = evolvent.PointsCount;
        }
    }

}
