/*
 * Checks a spline joint's flank pressure against limit pressures for both shaft and hub. Inputs in
 * InputData (geometry, loads, material, factors and tolerance) go through OutputData.Calculate,
 * which derives an equivalent diameter, a spline angle, several form factors, actual and limit
 * flank pressures, and one safety factor per side. A Checker then compares each safety factor with
 * the required minimum. The outer Formulas class does the unit-aware arithmetic, and the DIN 5466
 * formulas supply the radii, the active height and the geometry factor. Inputs arrive through
 * Assign, LoadIntermediate and SetComplexLoad, and results exist only after Calculate runs in
 * Check mode.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin.SplineJoints;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.GeneralUtils;
using static TFlex.Gears.Plugin.Spline.StressCalcNiemann.OutputData;

namespace TFlex.Gears.Plugin.Spline
{
	/// <summary>
	/// Input is filled from the joint, from other methods and from the load scheme; Calculate
	/// rebuilds Output from it. The outer Formulas class holds no state, so a single instance is
	/// reused for every calculation.
	/// </summary>
	public class StressCalcNiemann : SplineStrengthCalculationMethod
	{
		public InputData Input { get; set; } = new InputData();

		/// <summary>
		/// Getter-only, but a Check run overwrites its properties and replaces its SafetyChecker,
		/// so references to the old Checker go stale.
		/// </summary>
		internal OutputData Output { get; } = new OutputData();

		/// <summary>
		/// Inside this class the name resolves to StressCalcNiemann.Formulas, the unit-aware
		/// variant that takes DoubleDefaultUnitParameter values, not the double-only
		/// InputData.Formulas.
		/// </summary>
		private readonly Formulas formulas = new Formulas();
		private readonly StressCalcDIN5466.Formulas formulasDIN5466 = new StressCalcDIN5466.Formulas();

		/// <summary>
		/// False on a freshly built method, because the default Checker has both flags false; it
		/// reflects real results only after a Check calculation.
		/// </summary>
		public override bool AreResultsValid => Output.SafetyChecker.AreAllPassed;

		public StressCalcNiemann() { }
		/// <summary>
		/// Copies only the other method's inputs and then recomputes. For LengthCalc or DiamCalc
		/// the new Output therefore keeps its constructor defaults.
		/// </summary>
		public StressCalcNiemann(StressCalcNiemann other, CalculationMode mode)
		{
			Assign(other);
			Calculate(mode);
		}

		public override void Calculate(CalculationMode mode)
		{
			// Only Check mode produces results. LengthCalc, DiamCalc and any other value leave
			// Output exactly as it was.
			switch (mode)
			{
				case CalculationMode.Check:
					Output.Calculate(formulas, Input, formulasDIN5466);
					break;
				case CalculationMode.LengthCalc:
				case CalculationMode.DiamCalc:
					break;
			}
		}
		/// <summary>
		/// Only geometry and loads are pulled from the joint; material, factors and tolerance keep
		/// their current values.
		/// </summary>
		public override void LoadIntermediate(SplineJointInput spline)
		{
			Input.LoadIntermediate(spline);
		}

		public override void Assign(SplineStrengthCalculationMethod other)
		{
			// A method of another type is ignored without error. Only inputs are copied, and
			// Output keeps whatever it held before.
			if (!(other is StressCalcNiemann source))
				return;
			Input.Assign(source.Input);
		}

		public override void SetComplexLoad(ComplexLoadInput_Gearing load)
		{
			// Only the nominal torque is taken from the load. Torque_Tmax, which drives the
			// maximum-load pressure, is not updated here.
			Input.Loads.Torque_T.Set(load.Torque.NominalLoadValue);
		}

		public override IEnumerable<InputParameter> GetInputParameters()
		{
			// Yields the geometry parameters first, then loads, material and factors, in each
			// section's own order.
			foreach (var item in Input.GetInputParameters())
				yield return item;
		}

		public override DoubleUnitParameter GetLoadOffset(SchemeSplineLoadType type)
		{
			// Rotation has no offset in this method, so it gets a zero angular velocity; torque
			// returns the stored TorqueOffset parameter.
			switch (type)
			{
				case SchemeSplineLoadType.Rotation:
					return new DoubleUnitParameter(0, StandardUnits.AngularVelocity.RevolutionsPerSecond);
				case SchemeSplineLoadType.Torque:
					return Input.Loads.TorqueOffset;
			}

			// Any other load type falls through to the same zero rotation value.
			return new DoubleUnitParameter(0, StandardUnits.AngularVelocity.RevolutionsPerSecond);
		}

		/// <summary>
		/// Holds every intermediate and final value of one Check run so they can be shown. Lengths
		/// are in millimetres or metres, pressures in megapascals and torque in newton-metres, each
		/// as set by the formula that produced it.
		/// </summary>
		internal class OutputData
		{
			/// <summary>
			/// These initial values are only what Output holds before the first Check run replaces
			/// them.
			/// </summary>
			public DoubleDefaultUnitParameter EqualDiam_D { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
			public DoubleDefaultUnitParameter WirkRadius_rw { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
			public DoubleDefaultUnitParameter MidRadius_rm { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
			public double Factor_fG { get; set; }
			public double Factor_k1 { get; set; }
			public DoubleDefaultUnitParameter Angle_aw { get; set; }
			public DoubleDefaultUnitParameter Torque_Teq { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Torque.NewtonMeter);
			public double FormFactor_kfibeta { get; set; }
			public double FormFactorShaft_fl { get; set; }
			public double FormFactorHub_fl { get; set; }
			public DoubleDefaultUnitParameter FlankPressureShaft_p { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public DoubleDefaultUnitParameter FlankPressureHub_p { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public DoubleDefaultUnitParameter FlankPressureShaft_pmax { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public DoubleDefaultUnitParameter FlankPressureHub_pmax { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public double FlankPressureSafetyShaft { get; set; }
			public double FlankPressureSafetyHub { get; set; }
			public DoubleDefaultUnitParameter WirkHeight_hw { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
			public DoubleDefaultUnitParameter FlankPressure_pmax { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public DoubleDefaultUnitParameter FlankPressure_peq { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Pressure.Megapascal);
			public double CalculatedLengthForShaft { get; set; }
			public double CalculatedLengthForHub { get; set; }
			public DialogSizeItem CalculatedShaftItem { get; set; } = new DialogSizeItem();
			public DialogSizeItem CalculatedHubItem { get; set; } = new DialogSizeItem();

			/// <summary>
			/// Starts as a default Checker with both flags false, so results read as failed until
			/// Calculate replaces it.
			/// </summary>
			public Checker SafetyChecker { get; set; } = new Checker();

			public OutputData() { }
			/// <summary>
			/// The steps run in dependency order. EqualDiam_D must come before Factor_k1, and
			/// Angle_aw before Factor_fG and both pressures. The form factors and Teq must precede
			/// the pressures, each limit pressure must precede its maximum-load limit, and all of
			/// them must precede the safety factors and the Checker. Moving a step above its inputs
			/// would make it use values from the previous run.
			/// </summary>
			internal void Calculate(Formulas formulas, InputData input, StressCalcDIN5466.Formulas formulasDIN5466)
			{
				InputData.GeometryData Geom = input.Geometry;
				InputData.LoadsData Loads = input.Loads;
				InputData.MaterialData Mat = input.Material;
				InputData.FactorData Factors = input.Factors;
				MainSplineStrengthCalculationSettings Main = input.Main;

				double pressureAngleRadian = Utils.DegreeToRadians(Geom.PressureAngle);

				// Worked example with the defaults D1=10, D2=20, c=20 and l=50 mm: c/l=0.4,
				// (20/10)^4=16, 16·0.6+0.4=10, 10^0.25≈1.778, so D≈20/1.778≈11.25 mm, stored as
				// 0.01125 m.
				EqualDiam_D = formulas.EquivDiam_D(Geom.HubOuterDiam_D1, Geom.HubOuterDiam_D2,
					Geom.ActiveGearRimThick_c, Geom.TeethLength);

				// Uses the tip diameters, chamfers, pressure angle, base diameter and spline type,
				// so the involute base diameter affects the result here.
				WirkRadius_rw = formulasDIN5466.WirkRadiusCalc_rw(Geom.ShaftTipDiam,
					Geom.HubTipDiam, Geom.ShaftTipChamfer, Geom.HubTipChamfer, Geom.PressureAngle, Geom.BaseDiameter,
					input.Main.Type);

				WirkHeight_hw = formulasDIN5466.ActPressureHeight_hw(Geom.ShaftTipDiam, Geom.HubTipDiam);

				// HelpCoefficient1998Calculation receives plain numbers in millimetres, so
				// EqualDiam_D, stored in metres, is converted back. ActiveGearRimThick_c fills the
				// load-offset argument.
				Factor_k1 = formulas.Factor_k1(EqualDiam_D.In_mm(),
					Geom.ShaftRootDiam.In_mm(),
					Geom.TeethLength,
					Geom.ActiveGearRimThick_c.In_mm());

				// Non-straight splines get 0 rad, so cos(aw)=1 in the pressure formula.
				Angle_aw = formulas.SplineAngle_aw(Geom.ToothThick.In_mm(), Geom.HubTipDiam.In_mm(),
					Geom.ShaftTipDiam.In_mm(), input.Main.Type);

				// Needs Angle_aw from the step just above.
				Factor_fG = formulasDIN5466.GeometryFactor_fG(Angle_aw, Geom.TeethNumber_z);

				MidRadius_rm = formulasDIN5466.MiddleRadius_rm(Geom.ShaftTipDiam, Geom.HubTipDiam,
					Geom.ShaftTipChamfer, Geom.HubTipChamfer, Geom.PressureAngle);

				// Called without torqueMax, so the higher, nominal-load column is used for both
				// peq and pmax.
				FormFactor_kfibeta = formulas.FormFactor_kfibeta(input.Tolerance, Geom.TeethNumber_z);

				// The shaft and the hub each get their own fL because the curve depends on whether
				// the material is ductile.
				FormFactorShaft_fl = formulas.FormFactor_fl(Factors.LoadReverseNumber_N, Mat.MaterialPropShaft);

				FormFactorHub_fl = formulas.FormFactor_fl(Factors.LoadReverseNumber_N, Mat.MaterialPropHub);

				// Example: Ka=1 and T=30 N·m give Teq=30 N·m.
				Torque_Teq = formulas.EquivTorque_Teq(Factors.ApplicationFactor_Ka, Loads.Torque_T);

				// peq uses the torque scaled by Ka, while pmax below uses Torque_Tmax as entered,
				// without Ka. Both pass MidRadius_rm as the radius argument.
				FlankPressure_peq = formulas.FlankPressure_p(Torque_Teq, Angle_aw, WirkHeight_hw,
					Geom.TeethLength, FormFactor_kfibeta, Factor_k1, MidRadius_rm, Geom.TeethNumber_z);

				FlankPressure_pmax = formulas.FlankPressure_p(Loads.Torque_Tmax, Angle_aw, WirkHeight_hw,
					Geom.TeethLength, FormFactor_kfibeta, Factor_k1, MidRadius_rm, Geom.TeethNumber_z);

				// Ductile material takes Rp and otherwise Rm, scaled by fs. With fs=1 and Rp=600
				// MPa the result is 600 MPa.
				FlankPressureShaft_p = formulas.GrenzPressure_p(Mat.FactorShaft_fs, Mat.MaterialPropShaft_Rp,
					Mat.MaterialPropShaft_Rm, Mat.MaterialPropShaft);

				FlankPressureHub_p = formulas.GrenzPressure_p(Mat.FactorHub_fs, Mat.MaterialPropHub_Rp,
					 Mat.MaterialPropHub_Rm, Mat.MaterialPropHub);

				// With the default N=10^7, fL is 1 for both materials, so pgrenzmax equals pgrenz.
				FlankPressureShaft_pmax = formulas.CalculateWithTorqueMax_pgrenzmax(FormFactorShaft_fl, FlankPressureShaft_p);

				FlankPressureHub_pmax = formulas.CalculateWithTorqueMax_pgrenzmax(FormFactorHub_fl, FlankPressureHub_p);

				// A ductile shaft is judged on pgrenz/peq, and any other material on
				// pgrenzmax/pmax. The side that is not selected for a given material does not
				// influence the result.
				FlankPressureSafetyShaft = formulas.FlankPressureSafety(FlankPressureShaft_p,
					FlankPressure_peq, FlankPressureShaft_pmax,
					FlankPressure_pmax, Mat.MaterialPropShaft);

				FlankPressureSafetyHub = formulas.FlankPressureSafety(FlankPressureHub_p,
					FlankPressure_peq, FlankPressureHub_pmax,
					FlankPressure_pmax, Mat.MaterialPropHub);

				// The same minimum Sfmin applies to the shaft and to the hub.
				SafetyChecker = new Checker(FlankPressureSafetyShaft, FlankPressureSafetyHub, Factors.FlankPressSafety_Sfmin);
			}
		}


		/// <summary>
		/// Gives this nested InputData its own XML type namespace, so the XmlSerializer does not
		/// confuse it with other nested types of the same name.
		/// </summary>
		[XmlType(Namespace = "TFlex.Gears.Plugin.Spline.StressCalcNiemann.InputData")]
		public class InputData
		{
			public MainSplineStrengthCalculationSettings Main { get; set; } = new MainSplineStrengthCalculationSettings();
			public GeometryData Geometry { get; set; } = new GeometryData();
			public LoadsData Loads { get; set; } = new LoadsData();
			public MaterialData Material { get; set; } = new MaterialData();
			public FactorData Factors { get; set; } = new FactorData();
			/// <summary>
			/// Has no initializer, so it starts at the enum's zero value. FormFactor_kfibeta falls
			/// back to z/2 for any value outside Five to Eleven.
			/// </summary>
			public ToleranceRange Tolerance { get; set; }

			/// <summary>
			/// Straight splines supply tooth count, diameters, tooth thickness and chamfer side
			/// lengths, the latter wrapped as millimetre parameters. BaseDiameter keeps its
			/// previous value.
			/// </summary>
			internal void GetDimensionsFromStandard(StraightGeometricProperties dims)
			{
				Geometry.TeethNumber_z.Assign(dims.TeethNumber);
				Geometry.HubTipDiam.Assign(dims.ShaftToothRootDiameter);
				Geometry.ShaftTipDiam.Assign(dims.ShaftToothTipDiameter);
				Geometry.ShaftRootDiam.Assign(dims.ShaftToothRootDiameter);
				Geometry.ShaftTipChamfer.Assign(new DoubleDefaultUnitParameter(dims.ChamferRounding.ShaftTip.SplineSideLength, StandardUnits.Length.Millimeter));
				Geometry.HubTipChamfer.Assign(new DoubleDefaultUnitParameter(dims.ChamferRounding.HubTip.SplineSideLength, StandardUnits.Length.Millimeter));
				Geometry.ToothThick.Assign(dims.ShaftToothThickness);
			}

			/// <summary>
			/// Involute dimensions set no chamfers, so ShaftTipChamfer and HubTipChamfer keep
			/// earlier values. ToothThick is taken from RangePitchGrooveWidth.
			/// </summary>
			internal void GetDimensionsFromStandard(InvoluteGeometricProperties dims)
			{
				Geometry.TeethNumber_z.Assign(dims.TeethNumber);
				Geometry.HubTipDiam.Assign(dims.HubTipDiameter);
				Geometry.ShaftTipDiam.Assign(dims.ShaftTipDiameter);
				Geometry.ShaftRootDiam.Assign(dims.ShaftRootDiameter);
				Geometry.BaseDiameter.Assign(dims.BaseCircleDiameter);
				Geometry.ToothThick.Assign(dims.RangePitchGrooveWidth);
			}

			/// <summary>
			/// As with involute splines, the chamfers keep earlier values. The root diameter comes
			/// from the groove rounding diameter.
			/// </summary>
			internal void GetDimensionsFromStandard(SerrationGeometricProperties dims)
			{
				Geometry.TeethNumber_z.Assign(dims.TeethNumber);
				Geometry.HubTipDiam.Assign(dims.HubTipDiameter);
				Geometry.ShaftTipDiam.Assign(dims.ShaftTipDiameter);
				Geometry.ShaftRootDiam.Assign(dims.ShaftGrooveRoundDiameter);
				Geometry.BaseDiameter.Assign(dims.InvoluteBaseDiameter);
				Geometry.ToothThick.Assign(dims.TeethThickness);
			}

			/// <summary>
			/// Each section object is kept and told to copy from the source's section; Tolerance is
			/// copied as a plain enum value.
			/// </summary>
			public void Assign(InputData other)
			{
				Main.Assign(other.Main);
				Geometry.Assign(other.Geometry);
				Loads.Assign(other.Loads);
				Material.Assign(other.Material);
				Factors.Assign(other.Factors);
				Tolerance = other.Tolerance;
			}

			/// <summary>
			/// Standard dimensions and spline length come from geometry, and the side loads from
			/// the joint's own Niemann method.
			/// </summary>
			internal void LoadIntermediate(SplineJointInput spline)
			{
				Geometry.LoadIntermediate(spline);
				Loads.LoadIntermediate(spline);
			}

			public IEnumerable<InputParameter> GetInputParameters()
			{
				foreach (var item in Geometry.GetInputParameters())
					yield return item;
				foreach (var item in Loads.GetInputParameters())
					yield return item;
				foreach (var item in Material.GetInputParameters())
					yield return item;
				foreach (var item in Factors.GetInputParameters())
					yield return item;
			}

			/// <summary>
			/// Diameters and chamfers feed both the DIN 5466 helpers and the Niemann formulas.
			/// TeethLength is the load-bearing length l.
			/// </summary>
			public class GeometryData
			{
				public DoubleDefaultUnitParameter HubTipDiam { get; set; } = new DoubleDefaultUnitParameter(23, StandardUnits.Length.Millimeter);
				public DoubleParameter TeethNumber_z { get; set; } = new DoubleParameter();
				public DoubleDefaultUnitParameter ShaftTipDiam { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter ShaftRootDiam { get; set; } = new DoubleDefaultUnitParameter(23, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter ShaftTipChamfer { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter HubTipChamfer { get; set; } = new DoubleDefaultUnitParameter(0.5, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter BaseDiameter { get; set; } = new DoubleDefaultUnitParameter(21, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter ToothThick { get; set; } = new DoubleDefaultUnitParameter(8, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter TeethLength { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter PressureAngle { get; set; } = new DoubleDefaultUnitParameter(30, StandardUnits.Angle.Degree);
				public DoubleDefaultUnitParameter HubOuterDiam_D1 { get; set; } = new DoubleDefaultUnitParameter(10, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter HubOuterDiam_D2 { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter ActiveGearRimThick_c { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Length.Millimeter);

				/// <summary>
				/// Copies all 13 parameters, in the same order GetInputParameters yields them.
				/// </summary>
				public void Assign(GeometryData other)
				{
					HubTipDiam.Assign(other.HubTipDiam);
					ShaftTipDiam.Assign(other.ShaftTipDiam);
					ShaftRootDiam.Assign(other.ShaftRootDiam);
					ShaftTipChamfer.Assign(other.ShaftTipChamfer);
					HubTipChamfer.Assign(other.HubTipChamfer);
					BaseDiameter.Assign(other.BaseDiameter);
					ToothThick.Assign(other.ToothThick);
					TeethLength.Assign(other.TeethLength);
					PressureAngle.Assign(other.PressureAngle);
					HubOuterDiam_D1.Assign(other.HubOuterDiam_D1);
					HubOuterDiam_D2.Assign(other.HubOuterDiam_D2);
					TeethNumber_z.Assign(other.TeethNumber_z);
					ActiveGearRimThick_c.Assign(other.ActiveGearRimThick_c);
				}

				internal void LoadIntermediate(SplineJointInput spline)
				{
					// Reads the method currently held by the joint. If it is not a Niemann method,
					// nothing is loaded, including TeethLength.
					StressCalcNiemann stressCalcNiemann =
						spline.StrengthInput.CalculationMethod as StressCalcNiemann;


					if (stressCalcNiemann == null)
						return;

					GeometricProperties geometricProperties = spline.GeometricProperties;
					var type = spline.GeometricProperties.SplineType;

					var prevId = spline.GeometricProperties.Geometry.NominalSizeItemId;

					SplineGeometricProperties genericDims = geometricProperties.Geometry;

					// Only these three geometry kinds set dimensions; for any other kind only
					// TeethLength is loaded below.
					if (genericDims is StraightGeometricProperties strDims)
					{
						// The dimensions are written into the Input of the joint's method, which
						// is not necessarily the InputData that owns this GeometryData.
						StraightSplineDiamRecalc(strDims, ref stressCalcNiemann);
					}
					else if (genericDims is InvoluteGeometricProperties invDims)
					{
						InvoluteSplineDiamRecalc(invDims, ref stressCalcNiemann);

					}
					else if (genericDims is SerrationGeometricProperties serrDims)
					{
						SerrationSplineDiamRecalc(serrDims, ref stressCalcNiemann);
					}

					// Unlike the dimensions above, the spline length goes into this instance.
					TeethLength.Load(geometricProperties.ShaftSplineLength);
				}

				private void StraightSplineDiamRecalc(StraightGeometricProperties dims, ref StressCalcNiemann stressCalcNiemann)
				{
					stressCalcNiemann.Input.GetDimensionsFromStandard(dims);
				}

				private void InvoluteSplineDiamRecalc(InvoluteGeometricProperties dims, ref StressCalcNiemann stressCalcNiemann)
				{
					stressCalcNiemann.Input.GetDimensionsFromStandard(dims);

				}

				private void SerrationSplineDiamRecalc(SerrationGeometricProperties dims, ref StressCalcNiemann stressCalcNiemann)
				{
					stressCalcNiemann.Input.GetDimensionsFromStandard(dims);
				}


				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return HubTipDiam;
					yield return ShaftTipDiam;
					yield return ShaftRootDiam;
					yield return ShaftTipChamfer;
					yield return HubTipChamfer;
					yield return BaseDiameter;
					yield return ToothThick;
					yield return TeethLength;
					yield return PressureAngle;
					yield return HubOuterDiam_D1;
					yield return HubOuterDiam_D2;
					yield return TeethNumber_z;
					yield return ActiveGearRimThick_c;
				}
			}

			/// <summary>
			/// Torque_T and Torque_Tmax drive the flank pressures. TorqueOffset, a length, is
			/// served to the load scheme through GetLoadOffset.
			/// </summary>
			public class LoadsData
			{
				public DoubleDefaultUnitParameter SidePressure_ps { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.NewtonPerSquareMeter);
				public DoubleDefaultUnitParameter MaxSidePressure_pmax { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Pressure.NewtonPerSquareMeter);
				public DoubleDefaultUnitParameter MaxSideNormForce_Fmax { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Force.Newton);
				public DoubleDefaultUnitParameter RequirdForceUnderLoad_Fmuax { get; set; } = new DoubleDefaultUnitParameter(20, StandardUnits.Force.Newton);

				public DoubleDefaultUnitParameter Torque_T { get; set; } = new DoubleDefaultUnitParameter(30, StandardUnits.Torque.NewtonMeter);
				public DoubleDefaultUnitParameter Torque_Tmax { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Torque.NewtonMeter);
				public DoubleDefaultUnitParameter TorqueOffset { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

				public void Assign(LoadsData other)
				{
					SidePressure_ps.Assign(other.SidePressure_ps);
					MaxSidePressure_pmax.Assign(other.MaxSidePressure_pmax);
					MaxSideNormForce_Fmax.Assign(other.MaxSideNormForce_Fmax);
					RequirdForceUnderLoad_Fmuax.Assign(other.RequirdForceUnderLoad_Fmuax);
					Torque_T.Assign(other.Torque_T);
					Torque_Tmax.Assign(other.Torque_Tmax);
					TorqueOffset.Assign(other.TorqueOffset);
				}

				/// <summary>
				/// Copies only the four side-load quantities from the joint's Niemann method; the
				/// torques are left for SetComplexLoad or Assign.
				/// </summary>
				internal void LoadIntermediate(SplineJointInput spline)
				{
					StressCalcNiemann stressCalcNiemann =
						spline.StrengthInput.CalculationMethod as StressCalcNiemann;


					if (stressCalcNiemann == null)
						return;

					var load = stressCalcNiemann.Input.Loads;

					SidePressure_ps.Load(load.SidePressure_ps);
					MaxSidePressure_pmax.Load(load.MaxSidePressure_pmax);
					MaxSideNormForce_Fmax.Load(load.MaxSideNormForce_Fmax);
					RequirdForceUnderLoad_Fmuax.Load(load.RequirdForceUnderLoad_Fmuax);
				}

				/// <summary>
				/// TorqueOffset is not listed, so it is not edited as an input parameter here.
				/// </summary>
				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return SidePressure_ps;
					yield return MaxSidePressure_pmax;
					yield return MaxSideNormForce_Fmax;
					yield return RequirdForceUnderLoad_Fmuax;
					yield return Torque_T;
					yield return Torque_Tmax;
				}
			}

			/// <summary>
			/// Rp is the limit for ductile material and Rm for any other; fs scales whichever one
			/// is chosen.
			/// </summary>
			public class MaterialData
			{
				public DoubleDefaultUnitParameter MaterialPropShaft_Rp { get; set; } = new DoubleDefaultUnitParameter(600, StandardUnits.Pressure.Megapascal);

				public DoubleDefaultUnitParameter MaterialPropShaft_Rm { get; set; } = new DoubleDefaultUnitParameter(600, StandardUnits.Pressure.Megapascal);

				public DoubleDefaultUnitParameter MaterialPropHub_Rp { get; set; } = new DoubleDefaultUnitParameter(600, StandardUnits.Pressure.Megapascal);

				public DoubleDefaultUnitParameter MaterialPropHub_Rm { get; set; } = new DoubleDefaultUnitParameter(600, StandardUnits.Pressure.Megapascal);

				public DoubleParameter FactorShaft_fs { get; set; } = new DoubleParameter(1);

				public DoubleParameter FactorHub_fs { get; set; } = new DoubleParameter(1);

				/// <summary>
				/// Selects both the limit strength (Rp or Rm) and the safety formula, as well as
				/// the fL curve.
				/// </summary>
				public MaterialProp MaterialPropShaft { get; set; } = MaterialProp.Ductile;

				public MaterialProp MaterialPropHub { get; set; } = MaterialProp.Ductile;

				public void Assign(MaterialData other)
				{
					MaterialPropShaft_Rp.Assign(other.MaterialPropShaft_Rp);
					MaterialPropShaft_Rm.Assign(other.MaterialPropShaft_Rm);

					MaterialPropHub_Rp.Assign(other.MaterialPropHub_Rp);
					MaterialPropHub_Rm.Assign(other.MaterialPropHub_Rm);

					FactorShaft_fs.Assign(other.FactorShaft_fs);
					FactorHub_fs.Assign(other.FactorHub_fs);

					MaterialPropShaft = other.MaterialPropShaft;
					MaterialPropHub = other.MaterialPropHub;
				}

				/// <summary>
				/// The two material-behaviour enums are not listed, so they are not edited as input
				/// parameters here.
				/// </summary>
				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return MaterialPropShaft_Rp;
					yield return MaterialPropShaft_Rm;
					yield return MaterialPropHub_Rp;
					yield return MaterialPropHub_Rm;
					yield return FactorShaft_fs;
					yield return FactorHub_fs;
				}
			}

			/// <summary>
			/// Defaults: N=10^7 load reversals gives fL=1 for both materials, Ka=1 leaves the
			/// torque unchanged, and the required safety is 1.5.
			/// </summary>
			public class FactorData
			{
				internal DoubleParameter LoadReverseNumber_N { get; } = new DoubleParameter(Math.Pow(10, 7));
				internal DoubleParameter ApplicationFactor_Ka { get; } = new DoubleParameter(1);
				/// <summary>
				/// A safety factor exactly equal to this value still passes the Checker.
				/// </summary>
				internal DoubleParameter FlankPressSafety_Sfmin { get; } = new DoubleParameter(1.5);

				public void Assign(FactorData other)
				{
					LoadReverseNumber_N.Assign(other.LoadReverseNumber_N);
					ApplicationFactor_Ka.Assign(other.ApplicationFactor_Ka);
					FlankPressSafety_Sfmin.Assign(other.FlankPressSafety_Sfmin);
				}

				internal void LoadIntermediate(SplineJointDialogHandler handler)
				{
					if (!(handler.Input.StrengthInput.CalculationMethod is StressCalcDIN5466 DIN5466))
						return;

					var output = DIN5466.Output;
					var factors = output.Factors;
				}

				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return LoadReverseNumber_N;
					yield return ApplicationFactor_Ka;
					yield return FlankPressSafety_Sfmin;
				}
			}

			/// <summary>
			/// Same formulas as the outer Formulas class, but on plain doubles with no unit
			/// conversion, so callers must supply consistent units. FlankPressure_p, for example,
			/// returns pascals only if its inputs are in newton-metres and metres.
			/// </summary>
			internal class Formulas
			{
				/// <summary>
				/// Same table as the outer version. Example: Seven gives 1.3 at nominal load and
				/// 1.1 when torqueMax is set.
				/// </summary>
				public double FormFactor_kfibeta(ToleranceRange range, double teethNumber_z, bool torqueMax = false)
				{
					switch (range)
					{
						case ToleranceRange.Five:
							return torqueMax ? 1 : 1.1;
						case ToleranceRange.Six:
							return torqueMax ? 1.05 : 1.2;
						case ToleranceRange.Seven:
							return torqueMax ? 1.1 : 1.3;
						case ToleranceRange.Eight:
							return torqueMax ? 1.3 : 1.5;
						case ToleranceRange.Nine:
							return torqueMax ? 1.7 : 2;
						case ToleranceRange.Ten:
							return torqueMax ? 2.35 : 3;
						case ToleranceRange.Eleven:
							return torqueMax ? 3 : 4;
						default:
							return teethNumber_z / 2;
					}
				}

				public double GrenzPressure_p(double factor_fs, double Rp, double Rm, MaterialProp prop)
				{
					double yieldValue = prop == MaterialProp.Ductile ? Rp : Rm;
					return LongTimeLoad_pgrenz(factor_fs, yieldValue);
				}

				private double LongTimeLoad_pgrenz(double factor_fs, double yield)
				{
					return factor_fs * yield;
				}

				public double CalculateWithTorqueMax_pgrenzmax(double factor_fL, double pressureGrenz_pgrenzD)
				{
					return factor_fL * pressureGrenz_pgrenzD;
				}

				public double FlankPressureSafety(double pressureGrenz_pgrenzD, double pressureEqual,
					double pressureGrenz_max, double pressureMax, MaterialProp prop)
				{
					return prop == MaterialProp.Ductile
						? FlankPressureSafety_Sfd(pressureGrenz_pgrenzD, pressureEqual)
						: FlankPressureSafety_Sfs(pressureGrenz_max, pressureMax);
				}

				private double FlankPressureSafety_Sfd(double pressureGrenz_pgrenzD, double pressureEqual)
				{
					return pressureGrenz_pgrenzD / pressureEqual;
				}

				private double FlankPressureSafety_Sfs(double pressureGrenz_max, double pressureMax)
				{
					return pressureGrenz_max / pressureMax;
				}

				/// <summary>
				/// Only straight splines have a nonzero angle; every other type returns 0.
				/// </summary>
				public double SplineAngle_aw(double toothThick_b, double diam_d1, double diam_d2, SplineType type)
				{
					return type == SplineType.Straight
						? StraightSplineAngle_aw(toothThick_b, diam_d1, diam_d2)
						: 0;
				}

				/// <summary>
				/// Evaluates asin(2b/(d1+d2)). Example: b=8, d1=23 and d2=26 give asin(16/49)≈0.333
				/// rad. An argument above 1 yields NaN.
				/// </summary>
				public double StraightSplineAngle_aw(double toothThick_b, double diam_d1, double diam_d2)
				{
					return Math.Asin(4 * toothThick_b / (2 * (diam_d1 + diam_d2)));
				}

				/// <summary>
				/// Linear interpolation between the knee at 10^3 cycles and the endurance point:
				/// 10^5 cycles for ductile material, 10^7 otherwise. Below the knee the factor is
				/// capped, and beyond the endurance point it is 1.
				/// </summary>
				public double FormFactor_fl(double cycleNumber_N, MaterialProp prop)
				{
					bool ductile = prop == MaterialProp.Ductile;
					double kneeCycles = Math.Pow(10, 3);
					double kneeFactor = ductile ? 1.3 : 1.5;
					double enduranceCycles = ductile ? Math.Pow(10, 5) : Math.Pow(10, 7);
					double enduranceFactor = 1;

					if (cycleNumber_N <= kneeCycles)
						return kneeFactor;
					if (cycleNumber_N >= enduranceCycles)
						return enduranceFactor;

					return (kneeFactor - enduranceFactor) / (enduranceCycles - kneeCycles) * (enduranceCycles - cycleNumber_N)
						+ enduranceFactor;
				}

				/// <summary>
				/// Blends the two hub diameters by the fraction c/l. With c=0 the result is D1,
				/// with c=l it is D2, and l=0 divides by zero.
				/// </summary>
				public double EquivDiam_D(double diam_D1, double diam_D2, double width_c, double length_ltr)
				{
					double ratio = width_c / length_ltr;
					return diam_D2 / Math.Pow(Math.Pow(diam_D2 / diam_D1, 4) * (1 - ratio) + ratio, 1.0 / 4);
				}

				public double EquivTorque_Teq(double factor_Ka, double torque)
				{
					return factor_Ka * torque;
				}

				/// <summary>
				/// Evaluates T·cos(aw)·kφβ·k1 / (r·z·l·h) in whatever units the arguments carry.
				/// </summary>
				public double FlankPressure_p(double torque_T, double angleRad_aw, double height_hw, double length_l,
					double factor_kfibeta, double factor_k1, double radius_rw, double teethNumber_z)
				{
					return torque_T * Math.Cos(angleRad_aw) * factor_kfibeta * factor_k1
						/ (radius_rw * teethNumber_z * length_l * height_hw);
				}

				public double Factor_k1(double hubEquivalentDiameter_D, double shaftRootDiameter_d,
					double keySupportingLength_ltr,
					double loadOffsetDistance_a0)
				{
					var keyStress = new KeyStressCalculationMethodDIN6892B();
					return keyStress.HelpCoefficient1998Calculation(hubEquivalentDiameter_D, shaftRootDiameter_d,
						keySupportingLength_ltr, loadOffsetDistance_a0);
				}
			}
		}

		/// <summary>
		/// Unit-aware formulas: each method converts its parameters to megapascals, newton-metres
		/// or metres before the arithmetic and returns a parameter tagged with its unit, so stored
		/// inputs may use any unit of the right kind.
		/// </summary>
		internal class Formulas
		{
			//1 Коэффициент формы для нагрузки на торсион
			public double FormFactor_kfibeta(ToleranceRange range, double teethNumber_z, bool torqueMax = false)
			{
				double kfibeta;
				// Tolerance class picks a pair of values, and torqueMax picks the lower,
				// maximum-load one. Example: Eight gives 1.5, or 1.3 when torqueMax is set.
				if (range == ToleranceRange.Five)
				{
					if (torqueMax == false)
						kfibeta = 1.1;
					else
						kfibeta = 1;
				}
				else if (range == ToleranceRange.Six)
				{
					if (torqueMax == false)
						kfibeta = 1.2;
					else
						kfibeta = 1.05;
				}
				else if (range == ToleranceRange.Seven)
				{
					if (torqueMax == false)
						kfibeta = 1.3;
					else
						kfibeta = 1.1;
				}
				else if (range == ToleranceRange.Eight)
				{
					if (torqueMax == false)
						kfibeta = 1.5;
					else
						kfibeta = 1.3;
				}
				else if (range == ToleranceRange.Nine)
				{
					if (torqueMax == false)
						kfibeta = 2;
					else
						kfibeta = 1.7;
				}
				else if (range == ToleranceRange.Ten)
				{
					if (torqueMax == false)
						kfibeta = 3;
					else
						kfibeta = 2.35;
				}
				else if (range == ToleranceRange.Eleven)
				{
					if (torqueMax == false)
						kfibeta = 4;
					else
						kfibeta = 3;
				}
				else
				{
					// Any range outside Five to Eleven uses half the tooth count; for example z=6
					// gives 3.
					kfibeta = teethNumber_z / 2;
				}

				return kfibeta;
			}

			// Грэнзфланикддавление
			public DoubleDefaultUnitParameter GrenzPressure_p(double factor_fs, DoubleDefaultUnitParameter Rp, DoubleDefaultUnitParameter Rm, MaterialProp prop)
			{
				// Both strengths are converted to megapascals first, so the result is in MPa
				// whatever unit Rp or Rm was stored in.
				var RmValue = Unit.Convert(Rm.Unit, StandardUnits.Pressure.Megapascal, Rm.Value);
				var RpValue = Unit.Convert(Rp.Unit, StandardUnits.Pressure.Megapascal, Rp.Value);

				double pressure_p = 0;
				if (prop == MaterialProp.Ductile)
					pressure_p = LongTimeLoad_pgrenz(factor_fs, RpValue);
				else
					pressure_p = LongTimeLoad_pgrenz(factor_fs, RmValue);
				return new DoubleDefaultUnitParameter(pressure_p, StandardUnits.Pressure.Megapascal);
			}

			private double LongTimeLoad_pgrenz(double factor_fs, double yield)
			{
				return factor_fs * yield;
			}

			//. Максимальная допускаемая нагрузка на профиль
			public DoubleDefaultUnitParameter CalculateWithTorqueMax_pgrenzmax(double factor_fL, DoubleDefaultUnitParameter pressureGrenz_pgrenzD)
			{
				// Example: fL=1.15 and pgrenz=600 MPa give 690 MPa.
				var gref_pg = Unit.Convert(pressureGrenz_pgrenzD.Unit, StandardUnits.Pressure.Megapascal, pressureGrenz_pgrenzD.Value);
				return new DoubleDefaultUnitParameter(factor_fL * gref_pg, StandardUnits.Pressure.Megapascal);
			}

			//Коэффициент запаса прочности по боковой нагрузке
			public double FlankPressureSafety(DoubleDefaultUnitParameter pressureGrenz_pgrenzD, DoubleDefaultUnitParameter pressureEqual,
				DoubleDefaultUnitParameter pressureGrenz_max, DoubleDefaultUnitParameter pressureMax, MaterialProp prop)
			{
				//берем значение в Мигапаскалях, т.к. в формулах значения ниже также даются в этих единицах измерений
				var pressureGrenz_pgrenzDValue = Unit.Convert(pressureGrenz_pgrenzD.Unit, StandardUnits.Pressure.Megapascal, pressureGrenz_pgrenzD.Value);
				// A zero actual pressure makes the ratio infinite, which passes the Checker; 0/0
				// gives NaN, which fails it.
				var pressureEqualValue = Unit.Convert(pressureEqual.Unit, StandardUnits.Pressure.Megapascal, pressureEqual.Value);
				var pressureGrenz_maxValue = Unit.Convert(pressureGrenz_max.Unit, StandardUnits.Pressure.Megapascal, pressureGrenz_max.Value);
				var pressureMaxValue = Unit.Convert(pressureMax.Unit, StandardUnits.Pressure.Megapascal, pressureMax.Value);

				double safeParameter;
				// Example for ductile material: 600 MPa / 7.05 MPa ≈ 85.1.
				if (prop == MaterialProp.Ductile)
					safeParameter = FlankPressureSafety_Sfd(pressureGrenz_pgrenzDValue,
						pressureEqualValue);
				else
					safeParameter = FlankPressureSafety_Sfs(pressureGrenz_maxValue,
						pressureMaxValue);
				return safeParameter;
			}

			private double FlankPressureSafety_Sfd(double pressureGrenz_pgrenzD, double pressureEqual)
			{
				return pressureGrenz_pgrenzD / pressureEqual;
			}

			private double FlankPressureSafety_Sfs(double pressureGrenz_max, double pressureMax)
			{
				return pressureGrenz_max / pressureMax;
			}

			/// <summary>
			/// A non-straight spline returns 0 rad, so cos(aw)=1 and the flank pressure is not
			/// reduced by any angle.
			/// </summary>
			public DoubleDefaultUnitParameter SplineAngle_aw(double toothThick_b, double diam_d1, double diam_d2, SplineType type)
			{
				if (type == SplineType.Straight)
				{
					return StraightSplineAngle_aw(toothThick_b, diam_d1, diam_d2);
				}
				else
					return new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Radian);
			}

			/// <summary>
			/// Result is tagged as radians, so Calculate can pass it straight to cos in
			/// FlankPressure_p.
			/// </summary>
			public DoubleDefaultUnitParameter StraightSplineAngle_aw(double toothThick_b, double diam_d1, double diam_d2)
			{
				//Значения используемых диаметров должны быть в мм, т.к. toothThick_b в мм в результат в радианах
				return new DoubleDefaultUnitParameter(Math.Asin(4 * toothThick_b / (2 * (diam_d1 + diam_d2))), StandardUnits.Angle.Radian);
			}


			/// <summary>
			/// Each PipePathPoint is used as a pair, with Y holding the cycle count and Z the
			/// factor, to describe the two ends of the interpolation line.
			/// </summary>
			public double FormFactor_fl(double cycleNumber_N, MaterialProp prop)
			{
				double fL;
				if (prop == MaterialProp.Ductile)
				{
					PipePathPoint point_K = new PipePathPoint()
					{ Y = Math.Pow(10, 3), Z = 1.3 };
					PipePathPoint point_D = new PipePathPoint()
					{ Y = Math.Pow(10, 5), Z = 1 };

					if (cycleNumber_N <= point_K.Y)
					{
						fL = 1.3;
					}
					else if (cycleNumber_N >= point_D.Y)
					{
						fL = 1;
					}

					else
					{
						// Example for ductile material: N=50,500 gives 0.3/99,000·49,500=0.15, so
						// fL=1.15.
						fL = (point_K.Z - point_D.Z) / (point_D.Y - point_K.Y) * (point_D.Y - cycleNumber_N);
						fL += point_D.Z;
					}
				}
				else
				{
					// Brittle material starts higher at 1.5 and needs 10^7 cycles to reach 1.
					PipePathPoint point_K = new PipePathPoint()
					{ Y = Math.Pow(10, 3), Z = 1.5 };
					PipePathPoint point_D = new PipePathPoint()
					{ Y = Math.Pow(10, 7), Z = 1 };

					if (cycleNumber_N <= point_K.Y)
					{
						fL = 1.5;
					}
					else if (cycleNumber_N >= point_D.Y)
					{
						fL = 1;
					}

					else
					{
						// Example: N=10^5 gives 0.5·(9,900,000/9,999,000)≈0.495, so fL≈1.495.
						fL = (point_K.Z - point_D.Z) / (point_D.Y - point_K.Y) * (point_D.Y - cycleNumber_N);
						fL += point_D.Z;
					}
				}

				return fL;
			}

			/// <summary>
			/// All four lengths are converted to metres and the result is returned in metres;
			/// Calculate converts it back to millimetres for Factor_k1.
			/// </summary>
			public DoubleDefaultUnitParameter EquivDiam_D(DoubleDefaultUnitParameter diam_D1, DoubleDefaultUnitParameter diam_D2,
				DoubleDefaultUnitParameter width_c, DoubleDefaultUnitParameter length_ltr)
			{
				var d1 = diam_D1.In_meter();
				var d2 = diam_D2.In_meter();
				var c = width_c.In_meter();
				var ltr = length_ltr.In_meter();
				double equivDiam = d2 / Math.Pow(Math.Pow(d2 / d1, 4) * (1 - c / ltr) + c / ltr, 1.0 / 4);
				return new DoubleDefaultUnitParameter(equivDiam, StandardUnits.Length.Meter);
			}

			public DoubleDefaultUnitParameter EquivTorque_Teq(double factor_Ka, DoubleDefaultUnitParameter torque)
			{
				var T = Unit.Convert(torque.Unit, StandardUnits.Torque.NewtonMeter, torque.Value);
				return new DoubleDefaultUnitParameter(factor_Ka * T, StandardUnits.Torque.NewtonMeter);
			}

			public DoubleDefaultUnitParameter FlankPressure_p(DoubleDefaultUnitParameter torque_T, double angleRad_aw,
					   DoubleDefaultUnitParameter height_hw,
					   DoubleDefaultUnitParameter length_l,
					   double factor_kfibeta,
					   double factor_k1,
					   DoubleDefaultUnitParameter radius_rw,
					   DoubleParameter teethNumber_z)
			{

				// The torque is converted to N·m and the lengths to metres, so the quotient is in
				// pascals before the conversion below.
				var T = Unit.Convert(torque_T.Unit, StandardUnits.Torque.NewtonMeter, torque_T.Value);
				var h = height_hw.In_meter();
				var r = radius_rw.In_meter();
				var l = length_l.In_meter();

				// Example: T=30 N·m, aw=0, kφβ=1.3, k1=1, r=0.0123 m, z=6, l=0.05 m and h=0.0015 m
				// give 39/5.535e-6≈7.05e6 Pa.
				var rate = T * Math.Cos(angleRad_aw) * factor_kfibeta * factor_k1 / (r * (double)teethNumber_z * l * h);
				// Pascals are converted to megapascals so the pressure is in the same unit as the
				// limit pressures it is divided against.
				rate = Unit.Convert(StandardUnits.Pressure.Pascal, StandardUnits.Pressure.Megapascal, rate);
				return new DoubleDefaultUnitParameter(rate, StandardUnits.Pressure.Megapascal);
			}

			/// <summary>
			/// Reuses the load-distribution coefficient from the DIN 6892 method B key calculation.
			/// The numbers pass through unconverted, and Calculate supplies them in millimetres.
			/// </summary>
			public double Factor_k1(double hubEquivalentDiameter_D, double shaftRootDiameter_d,
				double keySupportingLength_ltr,
				double loadOffsetDistance_a0)
			{
				KeyStressCalculationMethodDIN6892B keyStress = new KeyStressCalculationMethodDIN6892B();
				return keyStress.HelpCoefficient1998Calculation(hubEquivalentDiameter_D, shaftRootDiameter_d,
					keySupportingLength_ltr, loadOffsetDistance_a0);
			}
		}

		/// <summary>
		/// Turns the two safety factors into pass flags, status messages and icons. The default
		/// constructor leaves both flags false.
		/// </summary>
		public class Checker
		{
			internal bool IsShaftSafetyFactorGreater;
			internal bool IsHubSafetyFactorGreater;
			internal string SafetyGreaterThanRequired = Properties.Resources.IDS_SplineJoint_Strength_SafetyGreaterThanRequired;
			internal string SafetyLowerThanRequired = Properties.Resources.IDS_SplineJoint_Strength_SafetyLowerThanRequired;
			internal string IsShaftSafetyFactorGreaterMessage => IsShaftSafetyFactorGreater ? SafetyGreaterThanRequired : SafetyLowerThanRequired;
			internal string IsHubSafetyFactorGreaterMessage => IsHubSafetyFactorGreater ? SafetyGreaterThanRequired : SafetyLowerThanRequired;
			internal string ShaftBaseMessage = Properties.Resources.IDS_SplineJoint_Strength_SafetyFactorShaft;
			internal string HubBaseMessage = Properties.Resources.IDS_SplineJoint_Strength_SafetyFactorHub;
			/// <summary>
			/// Joins the base text and the status text with a space, lowercasing the status text.
			/// </summary>
			internal string ShaftCheckMessage => ShaftBaseMessage + " " + IsShaftSafetyFactorGreaterMessage.ToLower();
			internal string HubCheckMessage => HubBaseMessage + " " + IsHubSafetyFactorGreaterMessage.ToLower();
			internal Icon ShaftStrengthIcon => IsShaftSafetyFactorGreater ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
			internal Icon HubStrengthIcon => IsHubSafetyFactorGreater ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
			/// <summary>
			/// Both the shaft and the hub must pass for the whole check, and AreResultsValid, to
			/// report success.
			/// </summary>
			internal bool AreAllPassed => IsShaftSafetyFactorGreater && IsHubSafetyFactorGreater;
			internal ResultMessage ShaftResultMsg { get; set; } = new ResultMessage();
			internal ResultMessage HubResultMsg { get; set; } = new ResultMessage();

			public Checker() { }

			public Checker(double safetyOnShaft, double safetyOnHub, double allowedSafety)
			{
				IsShaftSafetyFactorGreater = CheckSafety(safetyOnShaft, allowedSafety);
				IsHubSafetyFactorGreater = CheckSafety(safetyOnHub, allowedSafety);
			}

			/// <summary>
			/// Uses &gt;=, so reaching the minimum exactly passes, while NaN fails because every
			/// comparison with NaN is false.
			/// </summary>
			private bool CheckSafety(double resultSafety, double Sfmin)
			{
				return resultSafety >= Sfmin;
			}
		}

		private delegate void Recalculation(InputData input, int id, StressCalcNiemann stressСalc);
	}
}
