/*
 * Holds gear-side inputs of the spline calculation as unit parameters with defaults, deriving the
 * helical flag and total force once in the constructor. Helical follows whether ToothAngle_B is
 * nonzero, and TotalActingForce_F is the vector sum of Fokr and Frad, leaving Foc out. Assign
 * copies only the loading side, force direction and helical flag, not the parameter objects.
 */
using static TFlex.Model.Units.StandardUnits;

using System.Collections.Generic;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	public class ToothGearOptions
	{

		public DoubleUnitParameter PitchDiameter_dw { get; set; } = new DoubleUnitParameter(61.3, Length.Millimeter);

		public LoadingSide LoadingSide { get; set; }
		public DoubleUnitParameter PressureAngle_aw { get; set; } = new DoubleUnitParameter(20, Angle.Degree);

		public bool Helical { get; set; }
		public DoubleUnitParameter ToothAngle_B { get; set; } = new DoubleUnitParameter(12, Angle.Degree);

		public DoubleUnitParameter ActingForce_Fokr { get; set; } = new DoubleUnitParameter(100, Force.Newton);

		public DoubleUnitParameter ActingForce_Frad { get; set; } = new DoubleUnitParameter(120, Force.Newton);

		public DoubleUnitParameter ActingForce_Foc { get; set; } = new DoubleUnitParameter(30, Force.Newton);

		public ForcesDirection ForcesDirection { get; set; } = ForcesDirection.DiffDirec;

		public DoubleUnitParameter HubToothCentersDistance_e { get; set; } = new DoubleUnitParameter(10, Length.Millimeter);

		public DoubleUnitParameter TotalActingForce_F { get; set; } = new DoubleUnitParameter(0, Force.Newton);


		public ToothGearOptions()
		{
			HelicalGear();
			TotalActingForceF();
		}

		private void HelicalGear()
		{
			// Only an angle of exactly zero counts as not helical, so the default 12 degrees sets
			// Helical to true.
			if ((double)ToothAngle_B == 0.0)
			{
				Helical = false;
				return;
			}
			Helical = true;
		}

		/// <summary>
		/// F = √(Fokr² + Frad²); the defaults 100 N and 120 N give √24400, about 156.2 N.
		/// </summary>
		private void TotalActingForceF()
		{
			TotalActingForce_F.Set(System.Math.Sqrt(System.Math.Pow((double)ActingForce_Fokr, 2.0) + System.Math.Pow((double)ActingForce_Frad, 2.0)));
		}

		public void Assign(ToothGearOptions other)
		{
			LoadingSide = other.LoadingSide;
			ForcesDirection = other.ForcesDirection;
			Helical = other.Helical;

		}

	    /// <summary>
	    /// Yields the eight numeric parameters, the derived F last; the enum and bool settings are
	    /// not included.
	    /// </summary>
	    public IEnumerable<InputParameter> GetInputParameters()
		{
			yield return PitchDiameter_dw;
			yield return PressureAngle_aw;
			yield return ToothAngle_B;
			yield return ActingForce_Fokr;
			yield return ActingForce_Frad;
			yield return ActingForce_Foc;
			yield return HubToothCentersDistance_e;
			yield return TotalActingForce_F;
		}
	}
}
