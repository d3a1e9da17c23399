/*
 * Builds the hub and shaft cross-sections of a straight spline in one constructor call and keeps
 * both in Output. The input container carries the standard, the version selectors and the tooth
 * edge modifications. The hub section reads only the hub edges and the hub chamfer and rounding
 * values. The shaft section also takes the standard, all three version selectors and the cutter
 * diameter.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	class StraightSplinePointCalc
	{
		public StraightSplineCalcOutput Output = new StraightSplineCalcOutput();

		public StraightSplinePointCalc(StraightSplineCalcInput input, StraightSplineGeometryObjects geomObjShaft,
																		StraightSplineGeometryObjects geomObjHub,
																		SplineGeometricProperties.ChamferRoundingOutput chamfRound,
																		double cutterDiam)
		{
			// Each section comes from its own new StraightSplineSection instance.
			Output.HubSplineSection = new StraightSplineSection().StraightHubSectionCalc(geomObjHub, input.HubToothTip, input.HubToothRoot, chamfRound.HubTip, chamfRound.HubRoot);
			Output.ShaftSplineSection = new StraightSplineSection().StraightShaftSectionCalc(geomObjShaft, input.StraightSplineStandard, input.VersionGI, input.VersionDI, input.Version5464,
																							input.ShaftToothTip, input.ShaftToothRoot, chamfRound.ShaftTip, chamfRound.ShaftRoot, cutterDiam);
		}
	}

	class StraightSplineCalcInput  //в контейнер все параметры для проверки, чтобы не засорять методы
	{
		public StrSplineStandard StraightSplineStandard { get; set; }
		public StrtSplineVersGOSTISO VersionGI { get; set; }
		public StrtSplineVersDIN5471_72 VersionDI { get; set; }
		public StraightSplineStandardDIN5464 Version5464 { get; set; }

		public EdgeModification ShaftToothTip { get; set; }
		public EdgeModification ShaftToothRoot { get; set; }
		public EdgeModification HubToothTip { get; set; }
		public EdgeModification HubToothRoot { get; set; }
	}
}
