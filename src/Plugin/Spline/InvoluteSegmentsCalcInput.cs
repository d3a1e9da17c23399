/*
 * Groups the settings for an involute segment calculation, namely standard, bottom form, tolerance
 * limits, pressure angle and tooth count, with spline degree defaulting to 3 and point count to
 * 50.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	internal class InvoluteSegmentsCalcInput
	{
		public InvoluteSplineStandard InvoluteSplineStandard { get; set; }

		public InvoluteSplineBottom Involute_SplineBottom { get; set; }

		public ToleranceLimits ToleranceLimits { get; set; }

		public int SplineDegree { get; set; } = 3;

		public double PressAngleDeg { get; set; }

		public int InvolutePointNumber { get; set; } = 50;

		public double TeethNumber { get; set; }

	}
}
