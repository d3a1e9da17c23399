/*
 * Derives auxiliary geometry for the spline strength check from the geometry input: tooth height,
 * average diameter and specific static moment. AddDataRecalc must set tooth height and average
 * diameter first, because the static moment reads both back from their parameters. The two
 * torsional parameters are only listed by GetInputParameters and keep their zero defaults here.
 */
using static TFlex.Model.Units.StandardUnits;
using StressCalc=TFlex.Gears.Plugin.SplineJoints;

using System.Collections.Generic;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	public class StrengthAdditionalGeometry
	{

		public DoubleUnitParameter AverDiameter_dcp { get; set; } = new DoubleUnitParameter(0.0, Length.Millimeter);

		public DoubleParameter SpecStaticMoment_Sf { get; set; } = new DoubleParameter(0.0);

		public DoubleParameter TorsionalRigidityGeomParam_Ik { get; set; } = new DoubleParameter(0.0);

		public DoubleUnitParameter ToothHeight_h { get; set; } = new DoubleUnitParameter(0.0, Length.Millimeter);

		public DoubleParameter SpecifTorsionalRigidity_C { get; set; } = new DoubleParameter(0.0);


		public void Assign(StrengthAdditionalGeometry other)
		{
			
		}

	    public IEnumerable<InputParameter> GetInputParameters()
		{
			yield return AverDiameter_dcp;
			yield return SpecStaticMoment_Sf;
			yield return TorsionalRigidityGeomParam_Ik;
			yield return ToothHeight_h;
			yield return SpecifTorsionalRigidity_C;
		}

		internal void AddDataRecalc(StressCalcGOST21425.InputData.GeometryInput geom)
		{
			ToothHeight_h.Set(Tooth_Height_h((double)geom.OuterDiameter, (double)geom.BottomDiameter, (double)geom.ShaftRoot, (double)geom.ShaftTip, (double)geom.HubTip, (double)geom.HubRoot));
			AverDiameter_dcp.Set(AverDiameterdcp((double)geom.OuterDiameter, (double)geom.BottomDiameter));
			double teethNumber_z = (double)geom.TeethNumber;
			SpecStaticMoment_Sf.Set(SpecStatMomentCalc_Sf((double)AverDiameter_dcp, (double)ToothHeight_h, teethNumber_z));
		}


		/// <summary>
		/// Half of the diameter span left after subtracting the four root and tip values; for
		/// example D = 50, d = 40 and each value 0.5 give (50 − 40 − 2) × 0.5 = 4.
		/// </summary>
		private double Tooth_Height_h(double outerRangeDiameter_D, double bottomDiameter_d, double shaftRoot, double shaftTip, double hubTip, double hubRoot)
		{
			return (outerRangeDiameter_D - bottomDiameter_d - shaftRoot - shaftTip - hubTip - hubRoot) * 0.5;
		}

		/// <summary>
		/// Equals the mean of the two diameters, (D + d) / 2; for example 50 and 40 give 45.
		/// </summary>
		private double AverDiameterdcp(double outerDiam, double innerDiam)
		{
			return outerDiam - (outerDiam - innerDiam) * 0.5;
		}

		/// <summary>
		/// Sf = 0.5 · dcp · h · z; for example dcp = 45, h = 4 and z = 10 give 900.
		/// </summary>
		private double SpecStatMomentCalc_Sf(double averDiameterdcp, double toothHeight_h, double teethNumber_z)
		{
			return 0.5 * averDiameterdcp * toothHeight_h * teethNumber_z;
		}
	}
}
