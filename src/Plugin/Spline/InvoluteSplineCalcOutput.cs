/*
 * Carries the computed shaft and hub section paths, each initialised to a new PipePathOperation so
 * neither is null before assignment.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	internal class InvoluteSplineCalcOutput
	{
		public PipePathOperation ShaftSplineSection { get; set; } = new PipePathOperation();

		public PipePathOperation HubSplineSection { get; set; } = new PipePathOperation();
	}
}
