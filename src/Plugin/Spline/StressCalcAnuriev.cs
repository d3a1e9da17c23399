/*
 * Checks a spline joint by bearing stress: it derives the loaded tooth side area and a mean radius
 * from the spline geometry, turns the torque into an acting stress and compares it with an allowed
 * stress. InputData is filled from a SplineJointInput by LoadIntermediate or copied by Assign.
 * Calculate in Check mode hands it, with a Formulas instance, to OutputData.Calculate, which
 * stores the results and a Checker. AllowedContactStress supplies a table value for the allowed
 * stress, keyed by connection type, load condition and heat treatment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Spline.StressCalcAnuriev.OutputData.Checker;


namespace TFlex.Gears.Plugin.Spline
{
	public class StressCalcAnuriev : SplineStrengthCalculationMethod
	{
		/// <summary>
		/// Returns false if read before a Check calculation, since StressChecker stays null until
		/// Output.Calculate runs.
		/// </summary>
		public override bool AreResultsValid => Output.StressChecker?.AreAllPassed == true;
		/// <summary>
		/// Input persists between calls; Assign and LoadIntermediate write into its existing
		/// sub-objects instead of replacing them.
		/// </summary>
		public InputData Input { get; set; } = new InputData();
		internal OutputData Output => output;
		private readonly OutputData output = new OutputData();
		private readonly Formulas formulas = new Formulas();
		internal List<ResultMessage> RecalcMessages = new List<ResultMessage>();
		private delegate void Recalculation(int id, StressCalcAnuriev stresscalc);

		public StressCalcAnuriev()
		{
		}

		/// <summary>
		/// Only the other method's InputData is copied, then Calculate runs; with
		/// CalculationMode.Check this rebuilds Output from the copied input, while other modes
		/// leave Output at its defaults and StressChecker null.
		/// </summary>
		public StressCalcAnuriev(StressCalcAnuriev other, CalculationMode mode)
		{
			Assign(other);
			Calculate(mode);
		}

		/// <summary>
		/// Rotation returns zero revolutions per second; Torque returns the stored torque parameter
		/// itself rather than a new object; any other type falls back to the zero rotation value.
		/// </summary>
		public override DoubleUnitParameter GetLoadOffset(SchemeSplineLoadType type)
		{
			if (type == SchemeSplineLoadType.Rotation)
				return new DoubleUnitParameter(0, StandardUnits.AngularVelocity.RevolutionsPerSecond);
			else if (type == SchemeSplineLoadType.Torque)
				return Input.Loads.Torque_T;
			return new DoubleUnitParameter(0, StandardUnits.AngularVelocity.RevolutionsPerSecond);
		}

		/// <summary>
		/// Only Check computes anything; LengthCalc and DiamCalc do nothing here, so a
		/// StressChecker from an earlier Check stays in place after them.
		/// </summary>
		public override void Calculate(CalculationMode mode)
		{
			switch (mode)
			{
				case CalculationMode.Check:
					Output.Calculate(Input, formulas);
					break;
				case CalculationMode.LengthCalc:
				case CalculationMode.DiamCalc:
					break;
				default:
					return;

			}
		}

		/// <summary>
		/// An argument of another method type is ignored, leaving the current input unchanged;
		/// Output is not copied, so results must be recomputed with Calculate.
		/// </summary>
		public override void Assign(SplineStrengthCalculationMethod other)
		{
			StressCalcAnuriev otherInputs = other as StressCalcAnuriev;
			if (otherInputs == null) return;
			Input.Assign(otherInputs.Input);
		}

		public override void LoadIntermediate(SplineJointInput spline)
		{
			Input.LoadIntermediate(spline);
		}

		/// <summary>
		/// Only the nominal torque is taken from the complex load.
		/// </summary>
		public override void SetComplexLoad(ComplexLoadInput_Gearing load)
		{
			Input.Loads.Torque_T.Set((DoubleUnitParameter)load.Torque.NominalLoadValue);
		}

		public override IEnumerable<InputParameter> GetInputParameters()
		{
			foreach (var inputParam in Input.GetInputParameters())
				yield return inputParam;
		}

		[XmlType(Namespace = "TFlex.Gears.Plugin.Spline.StressCalcAnuriev.InputData")]
		public class InputData
		{
			public MainSplineStrengthCalculationSettings Main { get; set; } = new MainSplineStrengthCalculationSettings();
			public GeometryInput Geometry { get; set; } = new GeometryInput();
			public MaterialPropertiesInput Material { get; set; } = new MaterialPropertiesInput();
			public FactorsInput Factors { get; set; } = new FactorsInput();
			public LoadsInput Loads { get; set; } = new LoadsInput();

			public ConnectionType ConnectionType { get; set; } = ConnectionType.MovableWOutLoad;
			public LoadCondition Condition { get; set; }
			public bool Heatreat { get; set; }

			/// <summary>
			/// The concrete geometry class selects the GetDimensionsFromStandard overload;
			/// Geometry.LoadIntermediate then runs and sets the diameters and teeth number again by
			/// the SplineType enum, together with the angles, facets, length and Type, so its
			/// values win where both touch the same parameter. A geometry of none of the three
			/// classes skips the first step.
			/// </summary>
			internal void LoadIntermediate(SplineJointInput spline)
			{
				SplineType calcSchemeSplineType = spline.GeometricProperties.SplineType;
				TFlex.Gears.Plugin.SplineJoints.ChamferInput chamfers = spline.ChamferInput;
				switch (spline.GeometricProperties.Geometry)
				{
					case StraightGeometricProperties str:
						GetDimensionsFromStandard(str, chamfers);
						break;
					case InvoluteGeometricProperties inv:
						GetDimensionsFromStandard(inv);
						break;
					case SerrationGeometricProperties sr:
						GetDimensionsFromStandard(sr);
						break;
				}
				Geometry.LoadIntermediate(spline);
				Material.LoadIntermediate(spline);
			}

			/// <summary>
			/// For a straight spline the shaft tooth root diameter is stored as HubTipDiameter,
			/// which the straight area and radius formulas pair with the shaft tip diameter; Module
			/// is left as it was, since the straight formula does not read it.
			/// </summary>
			public void GetDimensionsFromStandard(StraightGeometricProperties straight, TFlex.Gears.Plugin.SplineJoints.ChamferInput chamfers)
			{
				Geometry.ShaftTipDiameter.Set((DoubleUnitParameter)straight.ShaftToothTipDiameter);
				Geometry.HubTipDiameter.Set((DoubleUnitParameter)straight.ShaftToothRootDiameter);

				Geometry.ShaftTipFacet.Set((DoubleUnitParameter)chamfers.ShaftToothTip.Length);
				Geometry.HubTipFacet.Set((DoubleUnitParameter)chamfers.HubToothTip.Length);
				Geometry.TeethNumber.Set(straight.TeethNumber);
			}

			/// <summary>
			/// Facets are not set here; Geometry.LoadIntermediate sets them afterwards.
			/// </summary>
			public void GetDimensionsFromStandard(InvoluteGeometricProperties involute)
			{
				Geometry.ShaftTipDiameter.Set((DoubleUnitParameter)involute.ShaftTipDiameter);
				Geometry.HubTipDiameter.Set((DoubleUnitParameter)involute.HubTipDiameter);
				Geometry.TeethNumber.Set(involute.TeethNumber);
				Geometry.Module.Set(involute.Module);
			}

			public void GetDimensionsFromStandard(SerrationGeometricProperties serration)
			{
				// Serration copies values into the existing parameter objects, as the other
				// overloads do.
				Geometry.ShaftTipDiameter.Set((DoubleUnitParameter)serration.ShaftTipDiameter);
				Geometry.HubTipDiameter.Set((DoubleUnitParameter)serration.HubTipDiameter);
				Geometry.TeethNumber.Set(serration.TeethNumber);
				Geometry.Module.Set(serration.Module);
				Geometry.SerrToothAngleDeg.Set((DoubleUnitParameter)serration.PressureAngle);
			}

			/// <summary>
			/// Heatreat is copied too, since the table lookup reads it.
			/// </summary>
			public void Assign(InputData other)
			{
				// Each sub-object is assigned into its existing instance, so references held
				// elsewhere to Main, Geometry and the others stay valid.
				Main.Assign(other.Main);
				Geometry.Assign(other.Geometry);
				Material.Assign(other.Material);
				Factors.Assign(other.Factors);
				Loads.Assign(other.Loads);
				this.ConnectionType = other.ConnectionType;
				Condition = other.Condition;
				Heatreat = other.Heatreat;
			}

			/// <summary>
			/// Parameters come in the order geometry, material, factors, loads; Main and the
			/// top-level ConnectionType, Condition and Heatreat are not included.
			/// </summary>
			public IEnumerable<InputParameter> GetInputParameters()
			{
				foreach (var geoParam in Geometry.GetInputParameters())
					yield return geoParam;
				foreach (var matParam in Material.GetInputParameters())
					yield return matParam;
				foreach (var factorParam in Factors.GetInputParameters())
					yield return factorParam;
				foreach (var loadParam in Loads.GetInputParameters())
					yield return loadParam;
			}

			/// <summary>
			/// Diameters, facets and length are held in millimetres and the angles in degrees;
			/// Module and TeethNumber are created with 100 until loaded.
			/// </summary>
			public class GeometryInput
			{
				public DoubleDefaultUnitParameter ShaftTipDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter HubTipDiameter { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

				public DoubleDefaultUnitParameter ShaftTipFacet { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
				public DoubleDefaultUnitParameter HubTipFacet { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

				public DoubleDefaultUnitParameter ToothRootAngle { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Deg);
				public DoubleParameter Module { get; set; } = new DoubleDefaultVarParameter(100);
				public DoubleParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(100);

				public DoubleDefaultUnitParameter SplineLength { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

				public DoubleDefaultUnitParameter SerrToothAngleDeg { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Angle.Degree);
				public SplineType Type { get; set; }

				/// <summary>
				/// The case is chosen by the SplineType enum and the geometry object is cast with
				/// as, so the enum must match the concrete class; otherwise the cast yields null
				/// and the first Set throws a NullReferenceException. A SplineType outside the
				/// three cases still reaches the facet, length and Type assignments.
				/// </summary>
				internal void LoadIntermediate(SplineJointInput spline)
				{
					GeometricProperties geometry = spline.GeometricProperties;
					SplineType splineType = geometry.SplineType;
					TFlex.Gears.Plugin.SplineJoints.ChamferInput chamfers = spline.ChamferInput;

					switch (splineType)
					{
						case SplineType.Straight:
							StraightGeometricProperties straight = geometry.Geometry as StraightGeometricProperties;
							this.ShaftTipDiameter.Set((DoubleUnitParameter)straight.ShaftToothTipDiameter);
							this.HubTipDiameter.Set((DoubleUnitParameter)straight.ShaftToothRootDiameter);
							this.TeethNumber.Set(straight.TeethNumber);
							break;
						case SplineType.Involute:
							InvoluteGeometricProperties involute = geometry.Geometry as InvoluteGeometricProperties;
							this.ShaftTipDiameter.Set((DoubleUnitParameter)involute.ShaftTipDiameter);
							this.HubTipDiameter.Set((DoubleUnitParameter)involute.HubTipDiameter);
							this.TeethNumber.Set(involute.TeethNumber);
							this.Module.Set(involute.Module);
							this.ToothRootAngle.Set((DoubleUnitParameter)involute.PressureAngle);
							break;
						// Serration keeps two angles, ToothRootAngle from ShaftTeethAngle and
						// SerrToothAngleDeg from PressureAngle; only the latter reaches the
						// serration area formula.
						case SplineType.Serration:
							SerrationGeometricProperties serration = geometry.Geometry as SerrationGeometricProperties;
							this.ShaftTipDiameter.Set((DoubleUnitParameter)serration.ShaftTipDiameter);
							this.HubTipDiameter.Set((DoubleUnitParameter)serration.HubTipDiameter);
							this.TeethNumber.Set(serration.TeethNumber);
							this.Module.Set(serration.Module);
							this.ToothRootAngle.Set((DoubleUnitParameter)serration.ShaftTeethAngle);
							this.SerrToothAngleDeg.Set((DoubleUnitParameter)serration.PressureAngle);
							break;
					}
					// Facets are read for every spline type, though only the straight area formula
					// uses them.
					this.ShaftTipFacet.Set((DoubleUnitParameter)chamfers.ShaftToothTip.Length);
					this.HubTipFacet.Set((DoubleUnitParameter)chamfers.HubToothTip.Length);
					this.SplineLength.Set(geometry.ShaftSplineLength);
					Type = spline.GeometricProperties.SplineType;
				}

				internal void Assign(GeometryInput other)
				{
					// SerrToothAngleDeg is copied too, so a copied serration input keeps the
					// source angle.
					Type = other.Type;

					ShaftTipDiameter.Set((DoubleUnitParameter)other.ShaftTipDiameter);
					HubTipDiameter.Set((DoubleUnitParameter)other.HubTipDiameter);
					ShaftTipFacet.Set((DoubleUnitParameter)other.ShaftTipFacet);
					HubTipFacet.Set((DoubleUnitParameter)other.HubTipFacet);
					ToothRootAngle.Set((DoubleUnitParameter)other.ToothRootAngle);
					Module.Set(other.Module);
					TeethNumber.Set(other.TeethNumber);
					SplineLength.Set((DoubleUnitParameter)other.SplineLength);
					SerrToothAngleDeg.Set((DoubleUnitParameter)other.SerrToothAngleDeg);
				}

				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return ShaftTipDiameter;
					yield return HubTipDiameter;

					yield return ShaftTipFacet;
					yield return HubTipFacet;

					yield return ToothRootAngle;
					yield return Module;
					yield return TeethNumber;

					yield return SplineLength;
					yield return SerrToothAngleDeg;
				}
			}

			public class MaterialPropertiesInput
			{
				public bool IsHeatTreatmentUsed { get; set; } = true;

				public DoubleDefaultUnitParameter AllowedStress_sigmasm { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Pressure.Megapascal);

				/// <summary>
				/// These two are separate from InputData.ConnectionType and Condition, which are
				/// what AllowedContactStress reads.
				/// </summary>
				public LoadCondition LoadCondition { get; set; }

				public ConnectionType ConnectionType { get; set; }

				public void Assign(MaterialPropertiesInput other)
				{
					LoadCondition = other.LoadCondition;
					ConnectionType = other.ConnectionType;
					IsHeatTreatmentUsed = other.IsHeatTreatmentUsed;
					AllowedStress_sigmasm.Assign(other.AllowedStress_sigmasm, false);
				}

				/// <summary>
				/// Acts only when the spline's strength method is a StressCalcAnuriev. If this
				/// parameter's UseValue is set, the allowed stress is loaded from that method's
				/// input and the table is skipped; otherwise a table value built from that method's
				/// InputData, not from this object, replaces it. Any other method type leaves the
				/// allowed stress as it was.
				/// </summary>
				internal void LoadIntermediate(SplineJointInput spline)
				{
					if (spline.StrengthInput.CalculationMethod is StressCalcAnuriev strmethod)
					{
						if (AllowedStress_sigmasm.UseValue)
						{
							AllowedStress_sigmasm.Load((DoubleUnitParameter)strmethod.Input.Material.AllowedStress_sigmasm);
							return;
						}
						AllowedContactStress tableValue = new AllowedContactStress(strmethod.Input);
						AllowedStress_sigmasm.Assign(tableValue.FromTable);

					}
				}

				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return AllowedStress_sigmasm;
				}
			}

			public class FactorsInput
			{

				public DoubleDefaultUnitParameter ToothSideArea_F { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Area.SquareMillimeter);
				/// <summary>
				/// Factor_fi sits in the denominator of the bearing stress, so lowering it raises
				/// the stress: going from 0.75 to 0.5 multiplies the stress by 1.5.
				/// </summary>
				public DoubleParameter Factor_fi { get; set; } = new DoubleParameter(0.75);
				public DoubleDefaultUnitParameter Radius_rcp { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);

				public void Assign(FactorsInput other)
				{
					ToothSideArea_F.Assign(other.ToothSideArea_F);
					Factor_fi.Assign(other.Factor_fi, false);
					Radius_rcp.Assign(other.Radius_rcp);
				}

				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return ToothSideArea_F;
					yield return Factor_fi;
					yield return Radius_rcp;
				}
			}

			public class LoadsInput
			{
				/// <summary>
				/// Held in kilonewton-metres by default and converted to newton-metres before use,
				/// so the default 100 enters the formula as 100000.
				/// </summary>
				public DoubleDefaultUnitParameter Torque_T { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Torque.KilonewtonMeter);


				public void Assign(LoadsInput other)
				{
					Torque_T.Assign(other.Torque_T);
				}

				public IEnumerable<InputParameter> GetInputParameters()
				{
					yield return Torque_T;
				}
			}
		}

		internal class InputDataForCalculation
		{
			public double ShaftTipDiam_Db { get; set; }
			public double HubTipDiam_da { get; set; }
			public double ShaftTipChamfer_f { get; set; }
			public double HubTipChamfer_r { get; set; }

			public double Length_l { get; set; }

			public double Factor_fi { get; set; } = 0.75;
			public double Torque_T { get; set; }
			public double TeethNumber_z { get; set; }
			public double Module { get; set; }
			public double SerrToothAngleDeg { get; set; }

			public ConnectionType ConnectionType { get; set; } = ConnectionType.MovableWOutLoad;
			public LoadCondition Condition { get; set; }

			public bool Heatreat { get; set; }

			public int MaxId { get; set; }

			public DialogSizeItem CurrentItem { get; set; } = new DialogSizeItem();

			/// <summary>
			/// Copies every value except CurrentItem, which keeps its own instance.
			/// </summary>
			public void Assign(InputDataForCalculation other)
			{
				ShaftTipDiam_Db = other.ShaftTipDiam_Db;
				HubTipDiam_da = other.HubTipDiam_da;
				ShaftTipChamfer_f = other.ShaftTipChamfer_f;
				HubTipChamfer_r = other.HubTipChamfer_r;

				Length_l = other.Length_l;

				Factor_fi = other.Factor_fi;
				Torque_T = other.Torque_T;
				TeethNumber_z = other.TeethNumber_z;
				Module = other.Module;
				SerrToothAngleDeg = other.SerrToothAngleDeg;

				Condition = other.Condition;
				this.ConnectionType = other.ConnectionType;
				Heatreat = other.Heatreat;

				MaxId = other.MaxId;
			}

			public void ChangeLength(double length)
			{
				Length_l = length;
			}
		}

		public class OutputData
		{
			public DoubleDefaultUnitParameter ToothSideArea_F { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Area.SquareMillimeter);

			public DoubleDefaultUnitParameter ActingBearingStress { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.BreakingStrength.Megapascal);

			public DoubleDefaultUnitParameter Radius_rcp { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
			public DoubleDefaultUnitParameter CalculatedLength { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

			public bool LengthCalculated { get; set; }


			public bool DiamFound { get; set; }
			public DialogSizeItem CalculatedItem { get; set; } = new DialogSizeItem();

			internal Checker StressChecker { get; set; }

			/// <summary>
			/// Diameters and length are read in millimetres and torque in newton-metres, so 1000 *
			/// T in BearingStressCalc is in newton-millimetres and the quotient comes out in N/mm²,
			/// that is MPa. ToothSideArea_F and Radius_rcp are replaced by new objects on each
			/// call, while ActingBearingStress keeps its object and only has its Value overwritten
			/// in its own unit.
			/// </summary>
			internal void Calculate(InputData input, Formulas formulas)
			{
				double shaftTipDiam_Db = input.Geometry.ShaftTipDiameter.In_mm();
				double hubTipDiam_da = input.Geometry.HubTipDiameter.In_mm();
				var teethNumber_z = input.Geometry.TeethNumber;
				var module_m = input.Geometry.Module;
				var serrToothAngle = input.Geometry.SerrToothAngleDeg;

				// The shaft facet goes to the formula's shaftTipChamfer_f parameter and the hub
				// facet to hubTipChamfer_r; the straight formula only adds the two, so their order
				// does not change F.
				var shaftTipFacet_r = input.Geometry.ShaftTipFacet;
				var hubTipFacet_f = input.Geometry.HubTipFacet;
				var splineLength_l = input.Geometry.SplineLength.In_mm();

				var torqueT_Unit = input.Loads.Torque_T;
				double torqueT = torqueT_Unit.Unit.ConvertTo(StandardUnits.Torque.NewtonMeter, torqueT_Unit.Value);
				var factorfi = input.Factors.Factor_fi;

				// The formula is chosen by Main.Type rather than Geometry.Type, so Main must be
				// set to the right spline type; a type outside the three cases gives an area and
				// radius of 0.
				ToothSideArea_F = formulas.ToothSideArea_F(input.Main.Type, shaftTipDiam_Db, hubTipDiam_da, teethNumber_z, module_m, serrToothAngle, shaftTipFacet_r, hubTipFacet_f, splineLength_l);
				Radius_rcp = formulas.AverageRadius(input.Main.Type, shaftTipDiam_Db, hubTipDiam_da);
				double efActTooSideArea_UnitChanged = ToothSideArea_F.Unit.ConvertTo(StandardUnits.Area.SquareMillimeter, ToothSideArea_F.Value);


				var acbSt = formulas.BearingStressCalc(torqueT, factorfi, efActTooSideArea_UnitChanged, Radius_rcp.In_mm());
				ActingBearingStress.Value = acbSt.Unit.ConvertTo(ActingBearingStress.Unit, acbSt.Value);
				// A new Checker replaces the previous one on each call, so AreResultsValid
				// reflects only the latest Check.
				StressChecker = new Checker(ActingBearingStress, input.Material.AllowedStress_sigmasm);
			}

			/// <summary>
			/// Copies references, so both outputs then share the same parameter objects;
			/// LengthCalculated, DiamFound, CalculatedItem and StressChecker are not copied.
			/// </summary>
			public void Assign(OutputData other)
			{
				ToothSideArea_F = other.ToothSideArea_F;
				ActingBearingStress = other.ActingBearingStress;
				Radius_rcp = other.Radius_rcp;
				CalculatedLength = other.CalculatedLength;
			}

			public class Checker
			{
				/// <summary>
				/// A Checker built this way keeps isAllowed false and reports failure.
				/// </summary>
				public Checker() { }
				/// <summary>
				/// Both stresses are converted to megapascals first, so values held in different
				/// pressure units are compared on one scale.
				/// </summary>
				public Checker(DoubleDefaultUnitParameter stressInConnection, DoubleDefaultUnitParameter allowedStress)
				{
					double convertedstressInConnection = Unit.Convert(stressInConnection.Unit, StandardUnits.Pressure.Megapascal, stressInConnection.Value);
					double convertedallowedStress = Unit.Convert(allowedStress.Unit, StandardUnits.Pressure.Megapascal, allowedStress.Value);

					isAllowed = CheckStress(convertedstressInConnection, convertedallowedStress);
				}

				internal string StressCalculationTitle = Properties.Resources.IDS_SplineJoint_Strength_StressInConnection;
				private bool isAllowed;

				internal ResultMessage ResultMsg => new ResultMessage(MessageText, false, false);

				internal string IsAllowedMessage => true == isAllowed ? Properties.Resources.IDS_SplineJoint_Strength_StressLowerThanAllowed : Properties.Resources.IDS_SplineJoint_Strength_StressHigherThanAllowed;
				private string MessageText => StressCalculationTitle + " " + IsAllowedMessage;
				internal Icon IsAllowedIcon => true == isAllowed ? ShaftCommandIcons.StrengthOk : ShaftCommandIcons.StrengthNotOk;
				internal bool AreAllPassed => isAllowed;


				/// <summary>
				/// Equal values pass. A NaN operand makes the comparison false, so the check fails.
				/// </summary>
				private bool CheckStress(double load, double allowed) => load <= allowed;
			}
		}

		internal class Formulas
		{
			/// <summary>
			/// The type-specific value is per millimetre of length and is multiplied by length to
			/// give square millimetres. Straight example: z = 8, D = 40, d = 36 and facets 0.3 and
			/// 0.3 give 8 × (2 − 0.6) = 11.2, and a length of 50 gives 560 mm². A type outside the
			/// three cases leaves F at 0.
			/// </summary>
			public DoubleDefaultUnitParameter ToothSideArea_F(SplineType type, double shaftTipDiam_Db, double hubTipDiam_da, double teethNumber, double module_m,
				double serrToothAngleDeg, double shaftTipChamfer_f, double hubTipChamfer_r, double length)
			{
				double F = 0;
				switch (type)
				{
					case SplineType.Straight:
						F = StraightSpecificToothSideArea_F(shaftTipDiam_Db, hubTipDiam_da, teethNumber, shaftTipChamfer_f, hubTipChamfer_r);
						break;
					case SplineType.Involute:
						F = InvoluteSpecificToothSideArea_F(module_m, teethNumber);
						break;
					case SplineType.Serration:
						F = SerrationSpecificToothSideArea_F(shaftTipDiam_Db, hubTipDiam_da, serrToothAngleDeg, teethNumber);
						break;
				}
				return new DoubleDefaultUnitParameter(F * length, StandardUnits.Area.SquareMillimeter);
			}

			private DoubleDefaultUnitParameter StraightSpecificToothSideArea_F(double shaftTipDiam_Db,
				double hubTipDiam_da, double teethNumber, double shaftTipChamfer_f, double hubTipChamfer_r)
				=> new DoubleDefaultUnitParameter(teethNumber * (0.5 * (shaftTipDiam_Db - hubTipDiam_da) - (hubTipChamfer_r + shaftTipChamfer_f)), StandardUnits.Pressure.Megapascal);
			/// <summary>
			/// Example: m = 2 and z = 20 give 0.8 × 2 × 20 = 32 per millimetre of length.
			/// </summary>
			private DoubleDefaultUnitParameter InvoluteSpecificToothSideArea_F(double module_m, double teethNumber_z)
				=> new DoubleDefaultUnitParameter(0.8 * module_m * teethNumber_z, StandardUnits.Pressure.Megapascal);
			/// <summary>
			/// The angle is converted to radians, then halved. Example: z = 30, D = 20, d = 18 and
			/// 90° give 30 × 2 / cos 45° ≈ 84.85.
			/// </summary>
			private DoubleDefaultUnitParameter SerrationSpecificToothSideArea_F(double shaftTipDiam_Db, double hubTipDiam_da, double serrToothAngleDeg, double teethNumber_z)
			{
				double serrToothAngleRad = Utils.DegreeToRadians(serrToothAngleDeg);
				return new DoubleDefaultUnitParameter(teethNumber_z * (shaftTipDiam_Db - hubTipDiam_da) / Math.Cos(serrToothAngleRad / 2), StandardUnits.Pressure.Megapascal);
			}

			/// <summary>
			/// Example: T = 100 N·m, fi = 0.75, area 560 mm² and radius 19 mm give 100000 / (0.75 ×
			/// 560 × 19) ≈ 12.53 MPa. A zero area or radius makes the divisor zero and the quotient
			/// infinite, or NaN if the torque is also zero.
			/// </summary>
			public DoubleDefaultUnitParameter BearingStressCalc(double torque, double factor_fi, double toothArea, double average_r)
				=>
				new DoubleDefaultUnitParameter((1000 * torque) / (factor_fi * toothArea * average_r), StandardUnits.BreakingStrength.Megapascal);

			/// <summary>
			/// Straight and serration take a quarter of the diameter sum, the mean of the two
			/// radii: D = 40 and d = 36 give 19 mm. Involute takes half of HubTipDiameter alone;
			/// any other type gives 0.
			/// </summary>
			public DoubleDefaultUnitParameter AverageRadius(SplineType type, double shaftTipDiam_Db, double hubTipDiam_da)
			{
				double R = 0;
				switch (type)
				{
					case SplineType.Straight:
					case SplineType.Serration:
						R = 0.25 * (shaftTipDiam_Db + hubTipDiam_da);
						break;
					case SplineType.Involute:
						R = hubTipDiam_da * 0.5;
						break;
				}
				return new DoubleDefaultUnitParameter(R, StandardUnits.Length.Millimeter);
			}
		}

		internal class AllowedContactStress
		{
			public DoubleDefaultUnitParameter FromTable { get; set; }
			public bool Heatreat { get; set; }

			/// <summary>
			/// Each cell is a single value or the midpoint of a range in megapascals; for example
			/// Fixed and Middle with heat treatment give (100 + 140) / 2 = 120. Combinations the
			/// branches do not reach, including every MovableWithLoad case without heat treatment,
			/// leave 0, so any positive acting stress then fails the check.
			/// </summary>
			public AllowedContactStress(InputData input)
			{
				double allowed = 0;

				// The lookup reads the top-level ConnectionType, Condition and Heatreat of
				// InputData, not the same-named members of MaterialPropertiesInput.
				if (input.ConnectionType == ConnectionType.Fixed)
				{
					// Light load in a fixed connection uses single values rather than a range
					// midpoint.
					if (input.Condition == LoadCondition.Light)
					{
						if (input.Heatreat)
							allowed = 47.0;
						else if (!input.Heatreat)
							allowed = 35.0;
					}
					else if (input.Condition == LoadCondition.Middle)
					{
						if (input.Heatreat)
							allowed = Average(100, 140);
						else if (!input.Heatreat)
							allowed = Average(60, 100);
					}
					else if (input.Condition == LoadCondition.Heavy)
					{
						if (input.Heatreat)
							allowed = Average(120, 200);
						else if (!input.Heatreat)
							allowed = Average(80, 120);
					}

				}
				else if (input.ConnectionType == ConnectionType.MovableWOutLoad)
				{
					if (input.Condition == LoadCondition.Light)
					{
						if (input.Heatreat)
							allowed = Average(20, 35);
						else if (!input.Heatreat)
							allowed = Average(15, 20);
					}
					else if (input.Condition == LoadCondition.Middle)
					{
						if (input.Heatreat)
							allowed = Average(30, 60);
						else if (!input.Heatreat)
							allowed = Average(20, 30);
					}
					else if (input.Condition == LoadCondition.Heavy)
					{
						if (input.Heatreat)
							allowed = Average(40, 70);
						else if (!input.Heatreat)
							allowed = Average(25, 40);
					}
				}
				else if (input.ConnectionType == ConnectionType.MovableWithLoad)
				{
					if (input.Condition == LoadCondition.Light)
					{
						if (input.Heatreat)
							allowed = Average(3, 10);
					}
					else if (input.Condition == LoadCondition.Middle)
					{
						if (input.Heatreat)
							allowed = Average(5, 15);
					}
					else if (input.Condition == LoadCondition.Heavy)
					{
						if (input.Heatreat)
							allowed = Average(10, 20);
					}
				}

				FromTable = new DoubleDefaultUnitParameter(allowed, StandardUnits.Pressure.Megapascal);
			}
			private double Average(params double[] values) => values.Average();
		}
	}
}
