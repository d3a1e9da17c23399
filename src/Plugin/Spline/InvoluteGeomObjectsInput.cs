/*
 * Plain property bag of diameters, module, pitch diameter, involute deviation, fillet-start
 * diameters and tooth count that the InvoluteSplineGeometryObjects constructor reads to build its
 * circles and tooth axis.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	internal class InvoluteGeomObjectsInput
	{
		public double BaseDiam { get; set; }

		public double ShaftRootDiam { get; set; }

		public double ShaftTipDiameter { get; set; }

		public double HubRootDiameter { get; set; }

		public double HubTipDiameter { get; set; }

		public double Module { get; set; }

		public double PitchDiam { get; set; }

		public double InvoluteDeviation { get; set; }

		public double FilletStartDiamShaft { get; set; }

		public double FilletStartDiamHub { get; set; }

		public double TeethNumber { get; set; }
	}
}
