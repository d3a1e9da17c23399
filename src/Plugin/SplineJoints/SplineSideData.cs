/*
 * Holds the user-editable inputs for one side of a spline joint: tool shape and sizes, chamfer
 * settings for shaft and hub tooth tips and roots, a display option and curve precision. Defaults
 * come from property initializers. Every class has an Assign method that takes another instance of
 * the same class. ChamferInput hands its work to the four ChamferElementInput objects it owns.
 */
using TFlex.Model.Units;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
	public class ToolInput
	{
		/// <summary>
		/// ToolGeometry is copied by value, but each parameter is updated through its own Assign
		/// instead of having its reference replaced. The parameter objects this instance holds stay
		/// the same, so anything bound to them keeps pointing here.
		/// </summary>
		public void Assign(ToolInput other)
		{
			ToolGeometry = other.ToolGeometry;
			ToolDiameter.Assign(other.ToolDiameter);
			GearCutterWorkDiameterObj.Assign(other.GearCutterWorkDiameterObj);
			GearCutterWorkDiameter.Assign(other.GearCutterWorkDiameter);
			DaCutter.Assign(other.DaCutter);
			CutterCenterDistance.Assign(other.CutterCenterDistance);
			AngleThicknessWork.Assign(other.AngleThicknessWork);
			TetaCutter.Assign(other.TetaCutter);
			RackRounding.Assign(other.RackRounding);
		}
		/// <summary>
		/// Defaults to WheelCutter. The length parameters below default to 60 mm,
		/// AngleThicknessWork to 60 degrees, TetaCutter to 1 degree and RackRounding to 0.5 mm.
		/// </summary>
		public ToolGeometry ToolGeometry { get; set; } = ToolGeometry.WheelCutter;
		public DoubleDefaultUnitParameter ToolDiameter { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter GearCutterWorkDiameterObj { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter GearCutterWorkDiameter { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter DaCutter { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter CutterCenterDistance { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter AngleThicknessWork { get; set; } = new DoubleDefaultUnitParameter(60, StandardUnits.Angle.Degree);
		public DoubleDefaultUnitParameter TetaCutter { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Angle.Degree);
		public DoubleDefaultUnitParameter RackRounding { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);

	}

	public class ChamferInput
	{
		public ChamferElementInput ShaftToothTip { get; set; } = new ChamferElementInput();
		public ChamferElementInput HubToothTip { get; set; } = new ChamferElementInput();
		public ChamferElementInput ShaftToothRoot { get; set; } = new ChamferElementInput();
		public ChamferElementInput HubToothRoot { get; set; } = new ChamferElementInput();
		/// <summary>
		/// Copies the tip and root settings for shaft and hub pair by pair, each through
		/// ChamferElementInput.Assign. The four target objects are kept, not replaced.
		/// </summary>
		public void Assign(ChamferInput other)
		{
			ShaftToothTip.Assign(other.ShaftToothTip);
			HubToothTip.Assign(other.HubToothTip);
			ShaftToothRoot.Assign(other.ShaftToothRoot);
			HubToothRoot.Assign(other.HubToothRoot);
		}

		internal void LoadIntermediate(SplineGeometry splineGeometry)
		{
		}
	}

	public class ChamferElementInput
	{
		public void Assign(ChamferElementInput other)
		{
			ChamferRoundingType = other.ChamferRoundingType;
		}

		/// <summary>
		/// Replaces the parameter objects with new ones rather than updating them, so references
		/// taken earlier no longer reflect this instance. Example: DefaultSplineValues(0.3) sets
		/// Length, FirstOffset, SecondOffset and Rounding to 0.3 mm each and resets Angle to 45
		/// degrees.
		/// </summary>
		public void DefaultSplineValues(double chamferValue)
		{
			Length = new DoubleDefaultUnitParameter(chamferValue, StandardUnits.Length.Millimeter);
			Angle = new DoubleDefaultUnitParameter(45, StandardUnits.Angle.Degree);
			FirstOffset = new DoubleDefaultUnitParameter(chamferValue, StandardUnits.Length.Millimeter);
			SecondOffset = new DoubleDefaultUnitParameter(chamferValue, StandardUnits.Length.Millimeter);
			Rounding = new DoubleDefaultUnitParameter(chamferValue, StandardUnits.Length.Millimeter);
		}
		public ChamferRoundingType ChamferRoundingType { get; set; } = ChamferRoundingType.Rounding;
		/// <summary>
		/// Until DefaultSplineValues runs, every length here defaults to 0.01 mm and Angle to 45
		/// degrees.
		/// </summary>
		public DoubleDefaultUnitParameter Rounding { get; set; } = new DoubleDefaultUnitParameter(0.01, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter FirstOffset { get; set; } = new DoubleDefaultUnitParameter(0.01, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter SecondOffset { get; set; } = new DoubleDefaultUnitParameter(0.01, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter Length { get; set; } = new DoubleDefaultUnitParameter(0.01, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter Angle { get; set; } = new DoubleDefaultUnitParameter(45, StandardUnits.Angle.Degree);
	}
	public class UserOptions
	{
		public bool ShowAll { get; set; }
		public void Assign(UserOptions other)
		{
			ShowAll = other.ShowAll;
		}
	}
	public class PrecisionInput
	{
		public void Assign(PrecisionInput other)
		{
			InvolutePointNumber = other.InvolutePointNumber;
		}
		/// <summary>
		/// Defaults to 40 involute points and a SplineDegree of 3.
		/// </summary>
		public int InvolutePointNumber { get; set; } = 40;
		public DoubleDefaultVarParameter SplineDegree { get; set; } = new DoubleDefaultVarParameter(3);
	}
}
