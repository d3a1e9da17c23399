/*
 * Computes the shaft and hub section paths for a prototype input at construction and exposes them
 * through the output field. The shaft calculation receives null as its second argument, and the
 * parameterless constructor leaves both sections as the empty defaults.
 */
using TFlex.Gears.Plugin.SplineJoints;
using static TFlex.Gears.Plugin.SplineJoints.InvoluteGeometricProperties;

namespace TFlex.Gears.Plugin.Spline
{
	internal class InvoluteSplinePointCalc
	{
		public readonly InvoluteSplineCalcOutput output = new InvoluteSplineCalcOutput();

		public InvoluteSplinePointCalc(PrototypeInput input)
		{
			this.output.ShaftSplineSection = new InvoluteSplineSection().InvoluteShaftSectionCalc(input, null);
			this.output.HubSplineSection = new InvoluteSplineSection().InvoluteHubSectionCalc(input);
		}

		public InvoluteSplinePointCalc()
		{
		}
	}
}
