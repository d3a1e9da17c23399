/*
 * Holds the load inputs of the strength calculation as unit-bearing parameters with default values
 * and lists them for input handling. The constructor derives the cycle count N from the default
 * working time and average speed. Nothing in this class recomputes N afterwards, so changing
 * TotalWorkingTime or AverRevolutionSpeed_nav later leaves N at its constructed value.
 */
using static TFlex.Model.Units.StandardUnits;

using System.Collections.Generic;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	public class Loads
	{
		public DoubleDefaultUnitParameter Torque_T { get; set; } = new DoubleDefaultUnitParameter(230.0, Torque.NewtonMeter);

		public DoubleDefaultUnitParameter Torque_Tmax { get; set; } = new DoubleDefaultUnitParameter(1500.0, Torque.NewtonMeter);

		public DoubleDefaultUnitParameter AverRevolutionSpeed_nav { get; set; } = new DoubleDefaultUnitParameter(1360, AngularVelocity.RevolutionsPerMinute);

		public DoubleDefaultUnitParameter BaseRevolutionNumber_N0 { get; set; } = new DoubleDefaultUnitParameter(100000000, Angle.Revolution);

		public DoubleDefaultUnitParameter TotalWorkingTime { get; set; } = new DoubleDefaultUnitParameter(10000, Time.Hour);

		public DoubleDefaultUnitParameter CalculatedCycleNumber_N { get; set; } = new DoubleDefaultUnitParameter(0, Angle.Revolution);

		public DoubleDefaultUnitParameter TorqueOffset { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);

		public DoubleDefaultUnitParameter AverRevolutionSpeedOffset { get; set; } = new DoubleDefaultUnitParameter(0, Length.Millimeter);


		public Loads()
		{
			Calculated_CycleNumber_N();
		}

		internal void LoadIntermediate(StressCalcGOST21425 gost)
		{
			var inputLoad = gost.Input.Loads;
		}

		/// <summary>
		/// N equals 60 times working time times average speed; read in hours and revolutions per
		/// minute, the defaults give 60 × 10000 × 1360 = 816,000,000 revolutions, the 60 turning
		/// hours into minutes.
		/// </summary>
		private void Calculated_CycleNumber_N()
		{
			CalculatedCycleNumber_N.Set(60.0 * (double)TotalWorkingTime * (double)AverRevolutionSpeed_nav);
		}

		public void Assign(Loads other)
		{
			
		}

	    /// <summary>
	    /// Yields the eight parameters in declaration order, the derived N among them.
	    /// </summary>
	    public IEnumerable<InputParameter> GetInputParameters()
		{
			yield return Torque_T;
			yield return Torque_Tmax;
			yield return AverRevolutionSpeed_nav;
			yield return BaseRevolutionNumber_N0;
			yield return TotalWorkingTime;
			yield return CalculatedCycleNumber_N;
			yield return TorqueOffset;
			yield return AverRevolutionSpeedOffset;
		}
	}
}
