/*
 * Builds and refreshes the strength tabs of a spline-joint properties dialog for the
 * StressCalcDIN5466 calculation method. There are six nested panel classes: geometry, loads,
 * factors, stresses, results and materials. Each panel creates its controls once, puts them in its
 * own GroupControl, and subscribes each numeric control to the shared DialogEvents.
 * SetupPropertiesWindow hangs each group on a window tab. UpdateData then refreshes every panel
 * from the handler. Each panel casts the handler's calculation method to StressCalcDIN5466 and
 * returns without touching its controls when the cast fails, so these tabs stay as they were for
 * any other method.
 */
using System;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Composes the six panels on top of the shared SplineJointStrengthDialog behaviour. It adds
	/// their groups as tabs and forwards each data refresh to every panel.
	/// </summary>
	internal class SplineJointStrengthDIN5466Dialog : SplineJointStrengthDialog
	{
		//Геометрия
		public GeometryData Geometry { get; }
		//Нагрузки
		public LoadsData Loads { get; }
		//Коэффициенты
		public FactorData Factors { get; }
		//Напряжения
		public StressesData Stresses { get; }
		//Результаты
		public ResultsData Results { get; }
		//Материалы
		public MaterialPropData Materials { get; }

		/// <summary>
		/// The base constructor runs before this body, so the inherited DialogEvents is handed to
		/// every panel. All panels therefore report control changes to the same event object.
		/// </summary>
		public SplineJointStrengthDIN5466Dialog()
			: base()
		{
			Geometry = new GeometryData(DialogEvents);
			Loads = new LoadsData(DialogEvents);
			Factors = new FactorData(DialogEvents);
			Stresses = new StressesData(DialogEvents);
			Results = new ResultsData(DialogEvents);
			Materials = new MaterialPropData(DialogEvents);
		}

		/// <summary>
		/// The base refresh runs first, then each panel in a fixed order. Each panel re-reads the
		/// current calculation method itself. If the method is not StressCalcDIN5466, that panel
		/// call does nothing, and the base refresh still runs.
		/// </summary>
		internal override void UpdateData(SplineJointDialogHandler dialogHandler)
		{
			base.UpdateData(dialogHandler);

			Geometry.UpdateData(dialogHandler);
			Loads.UpdateData(dialogHandler);
			Factors.UpdateData(dialogHandler);
			Stresses.UpdateData(dialogHandler);
			Results.UpdateData(dialogHandler);
			Materials.UpdateData(dialogHandler);
		}

		/// <summary>
		/// Tab ids and resource titles come from the base class and resources. The tabs appear as
		/// geometry, loads, material, factors, stresses, results, which differs from the order
		/// UpdateData visits the panels. Every tab is appended with the same two false flags.
		/// </summary>
		internal override void SetupPropertiesWindow(PropertiesWindow window)
		{
			base.SetupPropertiesWindow(window);

			// The Parent group of each panel is the whole content of its tab. The panel
			// constructors must therefore have filled those groups before this runs, which the
			// outer constructor guarantees.
			window.AppendTab(StrengthGeometryId, Geometry.Parent, Resources.IDS_SplineJoint_Strength_Geometry_Title, false, false);
			
			window.AppendTab(LoadsId, Loads.Parent, Resources.IDS_SplineJoint_Strength_WorkingCondition_Title, false, false);
			window.AppendTab(MaterialId, Materials.Parent, Resources.IDS_WormGearing_Report_StrengthMaterial_Title, false, false);
			window.AppendTab(WorkingConditionId, Factors.Parent, Resources.IDS_SplineJoint_Strength_Niemann_Factors, false, false);
			window.AppendTab(StressId, Stresses.Parent, Resources.IDS_SplineJoint_Strength_Stress_Title, false, false);
			window.AppendTab(ResultsId, Results.Parent, Resources.IDS_SplineJoint_Strength_Results_Title, false, false);
		}

		/// <summary>
		/// Shows joint geometry and the intermediate values of the last calculation. Tooth
		/// diameters, angle and tooth count come from the spline-joint context; chamfers come from
		/// the chamfer input; hw to Ib2 come from method output. Hole diameter, hub outer diameter
		/// and tooth length come from method input. Almost every control is display-only. In the
		/// shown code, only HoleInShaftDiameter and HubOuterDiam_de2 are never disabled.
		/// </summary>
		internal class GeometryData
		{
			internal NumericInputControl ShaftTipDiameter { get; }
			internal NumericInputControl HubTipDiameter { get; }
			internal NumericInputControl ShaftRootDiameter { get; }
			internal NumericInputControl HubRootDiameter { get; }
			internal NumericInputControl ShaftTipChamfer { get; }
			internal NumericInputControl HubTipChamfer { get; }
			internal NumericInputControl BaseDiameter { get; }
			internal NumericInputControl ToothAngleRad { get; }
			internal NumericInputControl TeethNumber { get; }
			internal NumericInputControl TeethLength{ get; }
			internal NumericInputControl HoleInShaftDiameter { get; }
			internal NumericInputControl HubOuterDiam_de2 { get; }
			internal NumericInputControl EffectiveToothHeight_hw { get; }
			internal NumericInputControl MidRadius_rm { get; }
			internal NumericInputControl WirkRadius_rw { get; }
			internal NumericInputControl GeomFactor_fG { get; }
			internal NumericInputControl LeverHeight_Hgr { get; }
			internal NumericInputControl EqualDaimForTorsion_dh1 { get; }
			internal NumericInputControl EqualDaimForTorsion_dh2 { get; }
			internal NumericInputControl ResistMoment_Wt { get; }
			internal NumericInputControl ResistMoment_Wb { get; }
			internal NumericInputControl PressureDiam_dD1 { get; }
			internal NumericInputControl PressureDiam_dD2 { get; }
			internal NumericInputControl Area_Ah1 { get; }
			internal NumericInputControl Area_Ah2 { get; }
			internal NumericInputControl Area_Az1 { get; }
			internal NumericInputControl Area_Az2 { get; }
			internal NumericInputControl MomentOfInertia_It2 { get; }
			internal NumericInputControl BendingLoadMoment_Ib2 { get; }
			internal NumericInputControl Condition { get; }

			/// <summary>
			/// Every control made by AddNumeric is appended here in creation order, so the
			/// constructor's call sequence is the top-to-bottom order on the geometry tab.
			/// </summary>
			internal GroupControl Parent = new GroupControl();

			public GeometryData(DialogEvents dialogEvents)
			{
				ShaftTipDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_ShaftTipDiam, false);
				HubTipDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_HubTipDiam, false);
				ShaftRootDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_ShaftRootDiam, false);
				HubRootDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_HubRootDiam, false);
				ShaftTipChamfer = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_ShaftTipChamfer, false);
				HubTipChamfer = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_HubTipChamfer, false);
				BaseDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_BaseDiameter, false);
				ToothAngleRad = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_PressureAngle, false);
				TeethNumber = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_PsTableParameter_TeethNumber, false);
				TeethLength = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_TeethWidth, false);
				HoleInShaftDiameter = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_HoleInShaft, false);
				HubOuterDiam_de2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_HubOuterDiam, false);
				EffectiveToothHeight_hw = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_EffectiveToothHeight, false);
				MidRadius_rm = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_MinRadius, false);
				// The resource label gets "rw" appended here. In the same way, the "dD1"/"dD2" and
				// "Ah1"…"Az2" suffixes below let several controls share one resource string yet
				// show distinct labels.
				WirkRadius_rw = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_WirkRadius_rw + "rw", false);
				GeomFactor_fG = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_GeomFactor_fG, false);
				LeverHeight_Hgr = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_LeverHeight_Hgr, false);
				EqualDaimForTorsion_dh1 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh1, false);
				EqualDaimForTorsion_dh2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh2, false);
				ResistMoment_Wt = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_ResistMoment_Wt, false);
				ResistMoment_Wb = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_ResistMoment_Wb, false);
				PressureDiam_dD1 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_PressureDiam + "dD1", false);
				PressureDiam_dD2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_PressureDiam + "dD2", false);
				Area_Ah1 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_Area + "Ah1", false);
				Area_Ah2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_Area + "Ah2", false);
				Area_Az1 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_Area + "Az1", false);
				Area_Az2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_Area + "Az2", false);
				MomentOfInertia_It2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_MomentOfInertia_It2, false);
				BendingLoadMoment_Ib2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Niemann_BendingLoadMoment_Ib2, false);
				

				// These controls show derived or externally defined values and are disabled at
				// creation. ShaftTipChamfer is left out here but is disabled by SetEnability on
				// the first refresh. HoleInShaftDiameter and HubOuterDiam_de2 are not disabled
				// anywhere in this class.
				ShaftTipDiameter.IsEnabled = false;
				HubTipDiameter.IsEnabled = false;
				ShaftRootDiameter.IsEnabled = false;
				HubRootDiameter.IsEnabled = false;
				HubTipChamfer.IsEnabled = false;
				BaseDiameter.IsEnabled = false;
				ToothAngleRad.IsEnabled = false;
				TeethNumber.IsEnabled = false;
				TeethLength.IsEnabled = false;
				EffectiveToothHeight_hw.IsEnabled = false;
				MidRadius_rm.IsEnabled = false;
				WirkRadius_rw.IsEnabled = false;
				GeomFactor_fG.IsEnabled = false;
				LeverHeight_Hgr.IsEnabled = false;
				EqualDaimForTorsion_dh1.IsEnabled = false;
				EqualDaimForTorsion_dh2.IsEnabled = false;
				ResistMoment_Wt.IsEnabled = false;
				ResistMoment_Wb.IsEnabled = false;
				PressureDiam_dD1.IsEnabled = false;
				PressureDiam_dD2.IsEnabled = false;
				Area_Ah1.IsEnabled = false;
				Area_Ah2.IsEnabled = false;
				Area_Az1.IsEnabled = false;
				Area_Az2.IsEnabled = false;
				MomentOfInertia_It2.IsEnabled = false;
				BendingLoadMoment_Ib2.IsEnabled = false;
			}

			/// <summary>
			/// Creates one labelled numeric control, adds it to Parent, then subscribes it to
			/// change notifications. With hasLock true it would get mutual lock behaviour and a
			/// visible lock tool. Every call in this class passes false, so no lock tool is shown.
			/// AllowVariable is always set.
			/// </summary>
			private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
			{
				NumericInputControl numeric = Parent.Add(new NumericInputControl
				{
					Label = label,
					LockBehavior = hasLock ? ControlLockBehavior.Mutually : ControlLockBehavior.None,
					LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Invisible,
					AllowVariable = true
				});

				dialogEvents.SubscribeToChanges(numeric);

				return numeric;
			}

			internal void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				// The pattern cast yields null for any other calculation method. The null check
				// below then skips the whole refresh, so none of the controls on this tab change.
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method is null)
					return;

				// The handler's IsSaved flag is passed as the force argument to each control's
				// UpdateData call below. Values written through Value or Set do not receive it.
				bool force = dialogHandler.IsSaved;
				// Straightness is taken from SplineType, separately from the runtime type of the
				// geometry object tested in the switch. The visibility rule and the value source
				// are therefore decided independently.
				bool straightSpline = dialogHandler.Context.SplineJoint.Input.GeometricProperties.SplineType == SplineType.Straight;
				var geom = dialogHandler.Context.SplineJoint.Input.GeometricProperties.Geometry;

				// The tooth angle is hidden for straight splines and shown for every other spline
				// type.
				ToothAngleRad.IsVisible = !straightSpline;

				// Picks the diameter sources by the concrete geometry type. A geometry object of
				// any other type matches no case, and the seven tooth controls keep their previous
				// values.
				switch (geom)
				{
					// Straight geometry offers only the shaft tooth tip and root diameters here.
					// The shaft root diameter feeds the hub tip and base controls, and the shaft
					// tip diameter feeds the hub root control.
					case StraightGeometricProperties sprInvCalc:
						ShaftTipDiameter.UpdateData(sprInvCalc.ShaftToothTipDiameter, force);
						ShaftRootDiameter.UpdateData(sprInvCalc.ShaftToothRootDiameter, force);
						HubTipDiameter.UpdateData(sprInvCalc.ShaftToothRootDiameter, force);
						HubRootDiameter.UpdateData(sprInvCalc.ShaftToothTipDiameter, force);
						BaseDiameter.UpdateData(sprInvCalc.ShaftToothRootDiameter, force);
						// Written with Set, without the force flag. The hidden angle control
						// therefore holds 90 rather than an angle left over from an earlier
						// involute or serration geometry.
						ToothAngleRad.Set(90d);
						TeethNumber.UpdateData(sprInvCalc.TeethNumber, force, false);
						break;
					case InvoluteGeometricProperties invCalc:
						ShaftTipDiameter.UpdateData(invCalc.ShaftTipDiameter, force);
						ShaftRootDiameter.UpdateData(invCalc.ShaftRootDiameter, force);
						HubTipDiameter.UpdateData(invCalc.HubTipDiameter, force);
						HubRootDiameter.UpdateData(invCalc.HubRootDiameter, force);
						BaseDiameter.UpdateData(invCalc.BaseCircleDiameter, force);
						ToothAngleRad.UpdateData(invCalc.PressureAngle, force);
						TeethNumber.UpdateData(invCalc.TeethNumber, force, false);
						break;
					// Serration geometry uses its groove-round diameters as the shaft and hub root
					// values and its involute base diameter as the base value.
					case SerrationGeometricProperties sgrInvCalc:
						ShaftTipDiameter.UpdateData(sgrInvCalc.ShaftTipDiameter, force);
						ShaftRootDiameter.UpdateData(sgrInvCalc.ShaftGrooveRoundDiameter, force);
						HubTipDiameter.UpdateData(sgrInvCalc.HubTipDiameter, force);
						HubRootDiameter.UpdateData(sgrInvCalc.HubGrooveRoundDiameter, force);
						BaseDiameter.UpdateData(sgrInvCalc.InvoluteBaseDiameter, force);
						ToothAngleRad.UpdateData(sgrInvCalc.PressureAngle, force);
						TeethNumber.UpdateData(sgrInvCalc.TeethNumber, force, false);
						break;
				}

				// The chamfer sizes are the second offsets of the shaft and hub tooth-tip
				// chamfers. They are assigned straight to Value, so they are written on every
				// refresh whatever IsSaved is.
				ShaftTipChamfer.Value = dialogHandler.Context.SplineJoint.Input.ChamferInput.ShaftToothTip.SecondOffset.Value;
				HubTipChamfer.Value = dialogHandler.Context.SplineJoint.Input.ChamferInput.HubToothTip.SecondOffset.Value;

				// Intermediate values are read from the method's output, so they show the result
				// of the last calculation run rather than anything the user typed.
				var intVal = method.Output.IntermidValues;

				EffectiveToothHeight_hw.UpdateData(intVal.EffectiveToothHeight_hw, force);
				MidRadius_rm.UpdateData(intVal.MidRadius_rm, force);
				WirkRadius_rw.UpdateData(intVal.WirkRadius_rw, force);
				// The geometry factor fG goes through Set instead of UpdateData and gets no unit
				// in SetUnits. It is the only dimensionless value in this block.
				GeomFactor_fG.Set(intVal.GeomFactor_fG);
				LeverHeight_Hgr.UpdateData(intVal.LeverHeight_Hgr, force);
				EqualDaimForTorsion_dh1.UpdateData(intVal.EqualDiamForTorsion_dh1, force);
				EqualDaimForTorsion_dh2.UpdateData(intVal.EqualDiamForTorsion_dh2, force);
				ResistMoment_Wt.UpdateData(intVal.ResistMoment_Wt, force);
				ResistMoment_Wb.UpdateData(intVal.ResistMoment_Wb, force);
				PressureDiam_dD1.UpdateData(intVal.PressureDiam_dD1, force);
				PressureDiam_dD2.UpdateData(intVal.PressureDiam_dD2, force);
				Area_Ah1.UpdateData(intVal.Area_Ah1, force);
				Area_Ah2.UpdateData(intVal.Area_Ah2, force);
				Area_Az1.UpdateData(intVal.Area_Az1, force);
				Area_Az2.UpdateData(intVal.Area_Az2, force);
				MomentOfInertia_It2.UpdateData(intVal.MomentOfInertia_It2, force);
				BendingLoadMoment_Ib2.UpdateData(intVal.BendingLoadMoment_Ib2, force);

				// Enablement and units are re-applied on every refresh, after the values are
				// loaded. This includes ShaftTipChamfer, which the constructor left enabled.
				SetEnability();
				SetUnits();

				var inputDate = method.Input;

				var geomData = inputDate.Geometry;
				HoleInShaftDiameter.UpdateData(geomData.HoleInShaftDiameter, force);
				// The upper bound is pulled in by 1e-7 to make it effectively exclusive. For
				// example, with a maximum of 20 mm, inputs up to 19.9999999 are accepted. The hint
				// uses half-open interval notation, and Convert.ToString formats with the current
				// culture.
				var holeRange = new Range(0.0, geomData.HoleInShaftDiameterMax - 0.0000001);
				HoleInShaftDiameter.Range= holeRange;
				HoleInShaftDiameter.HintText = "[0;" + Convert.ToString(HoleInShaftDiameter.DefaultValue) + ")";

				HubOuterDiam_de2.UpdateData(inputDate.Geometry.HubOuterDiam_de2, force);
				// The lower bound is pushed up by 1e-7 to make it effectively exclusive. For
				// example, with a minimum of 50, the range starts at 50.0000001, the hint reads
				// "(50;+∞)", and the default becomes 50.0000001. Range and hint are rebuilt on
				// every refresh, so they follow a changed minimum.
				var hubOuterDiamRange= new Range(geomData.HubOuterDiameter_de2min + 0.0000001,double.PositiveInfinity);
				HubOuterDiam_de2.Range = hubOuterDiamRange;
				HubOuterDiam_de2.HintText = "(" + Convert.ToString(geomData.HubOuterDiameter_de2min) + ";+∞)";
				HubOuterDiam_de2.DefaultValue = HubOuterDiam_de2.Range.Min;

				// Tooth length is read from method input and refreshed here, but its control was
				// disabled in the constructor and is not touched by SetEnability.
				TeethLength.UpdateData(inputDate.Geometry.TeethLength, force);

			}

			/// <summary>
			/// Disables every display-only control on each refresh, including both chamfer
			/// controls. TeethLength, HoleInShaftDiameter and HubOuterDiam_de2 are not listed here.
			/// </summary>
			private void SetEnability()
			{
				ShaftTipDiameter.IsEnabled = false;
				ShaftRootDiameter.IsEnabled = false;
				HubTipDiameter.IsEnabled = false;
				HubRootDiameter.IsEnabled = false;
				BaseDiameter.IsEnabled = false;
				ToothAngleRad.IsEnabled = false;
				TeethNumber.IsEnabled = false;

				ShaftTipChamfer.IsEnabled = false;
				HubTipChamfer.IsEnabled = false;

				EffectiveToothHeight_hw.IsEnabled = false;
				MidRadius_rm.IsEnabled = false;
				WirkRadius_rw.IsEnabled = false;
				GeomFactor_fG.IsEnabled = false;
				LeverHeight_Hgr.IsEnabled = false;
				EqualDaimForTorsion_dh1.IsEnabled = false;
				EqualDaimForTorsion_dh2.IsEnabled = false;
				ResistMoment_Wt.IsEnabled = false;
				ResistMoment_Wb.IsEnabled = false;
				PressureDiam_dD1.IsEnabled = false;
				PressureDiam_dD2.IsEnabled = false;
				Area_Ah1.IsEnabled = false;
				Area_Ah2.IsEnabled = false;
				Area_Az1.IsEnabled = false;
				Area_Az2.IsEnabled = false;
				MomentOfInertia_It2.IsEnabled = false;
				BendingLoadMoment_Ib2.IsEnabled = false;
			}

			/// <summary>
			/// Lengths are shown in millimetres, the tooth angle in degrees, areas in square
			/// millimetres, It2 in mm⁴ and Ib2 in newton-metres. TeethNumber, fG, the chamfers, the
			/// hole and hub outer diameters, Wt and Wb get no unit here.
			/// </summary>
			private void SetUnits()
			{
				ShaftTipDiameter.Unit = StandardUnits.Length.Millimeter;
				ShaftRootDiameter.Unit = StandardUnits.Length.Millimeter;
				HubTipDiameter.Unit = StandardUnits.Length.Millimeter;
				HubRootDiameter.Unit = StandardUnits.Length.Millimeter;
				BaseDiameter.Unit = StandardUnits.Length.Millimeter;
				ToothAngleRad.Unit = StandardUnits.Angle.Degree;
				TeethLength.Unit = StandardUnits.Length.Millimeter;
				EffectiveToothHeight_hw.Unit = StandardUnits.Length.Millimeter;
				MidRadius_rm.Unit = StandardUnits.Length.Millimeter;
				WirkRadius_rw.Unit = StandardUnits.Length.Millimeter;
				LeverHeight_Hgr.Unit = StandardUnits.Length.Millimeter;
				EqualDaimForTorsion_dh1.Unit = StandardUnits.Length.Millimeter;
				EqualDaimForTorsion_dh2.Unit = StandardUnits.Length.Millimeter;
				PressureDiam_dD1.Unit = StandardUnits.Length.Millimeter;
				PressureDiam_dD2.Unit = StandardUnits.Length.Millimeter;
				Area_Ah1.Unit = StandardUnits.Area.SquareMillimeter;
				Area_Ah2.Unit = StandardUnits.Area.SquareMillimeter;
				Area_Az1.Unit = StandardUnits.Area.SquareMillimeter;
				Area_Az2.Unit = StandardUnits.Area.SquareMillimeter;
				MomentOfInertia_It2.Unit = StandardUnits.MomentOfInertiaForCrossSection.MillimeterToTheFourthPower;
				BendingLoadMoment_Ib2.Unit = StandardUnits.Torque.NewtonMeter;
			}
		}
		/// <summary>
		/// One control per load value, each labelled with the Name of a matching Constants.Loads
		/// entry. Values come from the method's input loads. Twelve controls stay editable; the
		/// four pressure and force controls are disabled once at construction.
		/// </summary>
		internal class LoadsData
		{
			/// <summary>
			/// The setters are public to the assembly, but in this file the properties are assigned
			/// only in the constructor.
			/// </summary>
			internal NumericInputControl RotationMoment { get; set; }
			internal NumericInputControl AxialForce_Fa { get; set; }
			internal NumericInputControl BendingMoment_Mb1a { get; set; }
			internal NumericInputControl BendingMoment_Mb1u { get; set; }
			internal NumericInputControl BendingMoment_Mb2e { get; set; }
			internal NumericInputControl VectorForce_Fqx { get; set; }
			internal NumericInputControl VectorForce_Fqy { get; set; }
			internal NumericInputControl VectorForce_Fqz { get; set; }
			internal NumericInputControl VectorForce_Fmbx { get; set; }
			internal NumericInputControl VectorForce_Fmby { get; set; }
			internal NumericInputControl VectorForce_Fmbz { get; set; }
			internal NumericInputControl AngleVelocity_omega { get; set; }
			internal NumericInputControl SidePressure_ps { get; set; }
			internal NumericInputControl MaxSidePressure_pmax { get; set; }
			internal NumericInputControl MaxSideNormForce_Fmax{ get; set; }
			internal NumericInputControl RequirdForceUnderLoad_Fmuax { get; set; }

			internal GroupControl Parent = new GroupControl();

			public LoadsData(DialogEvents dialogEvents)
			{
				RotationMoment = AddNumeric(dialogEvents, Constants.Loads.RotationMoment.Name);
				AxialForce_Fa = AddNumeric(dialogEvents, Constants.Loads.AxialForce_Fa.Name);
				BendingMoment_Mb1a = AddNumeric(dialogEvents, Constants.Loads.BendingMomentMb1a.Name);
				BendingMoment_Mb1u = AddNumeric(dialogEvents, Constants.Loads.BendingMomentMb1u.Name);
				BendingMoment_Mb2e = AddNumeric(dialogEvents, Constants.Loads.BendingMomentMb2e.Name);
				VectorForce_Fqx = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fqx.Name);
				VectorForce_Fqy = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fqy.Name);
				VectorForce_Fqz = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fqz.Name);
				VectorForce_Fmbx = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fmbx.Name);
				VectorForce_Fmby = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fmby.Name);
				VectorForce_Fmbz = AddNumeric(dialogEvents, Constants.Loads.VectorForce_Fmbz.Name);
				AngleVelocity_omega = AddNumeric(dialogEvents, Constants.Loads.AngleVelocity_omega.Name);
				SidePressure_ps= AddNumeric(dialogEvents, Constants.Loads.SidePressure.Name);
				MaxSidePressure_pmax= AddNumeric(dialogEvents, Constants.Loads.MaxSidePressure.Name);
				MaxSideNormForce_Fmax = AddNumeric(dialogEvents, Constants.Loads.MaxSidePressureForce.Name);
				RequirdForceUnderLoad_Fmuax = AddNumeric(dialogEvents, Constants.Loads.RequirdForceUnderLoad.Name);

				// Enablement is applied only here, not on refresh. Unlike the geometry panel, any
				// later change to IsEnabled made elsewhere is not undone by UpdateData.
				SetEnability();
			}

			/// <summary>
			/// Same pattern as the geometry panel: label, lock options, AllowVariable, then add to
			/// Parent before subscribing. Every call here passes no lock flag, so hasLock is false.
			/// </summary>
			private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
			{
				NumericInputControl numeric = Parent.Add(new NumericInputControl
				{
					Label = label,
					LockBehavior = hasLock ? ControlLockBehavior.Mutually : ControlLockBehavior.None,
					LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Invisible,
					AllowVariable = true
				});

				dialogEvents.SubscribeToChanges(numeric);

				return numeric;
			}

			/// <summary>
			/// Copies all sixteen load values from method.Input.Loads into their controls, passing
			/// IsSaved as the force argument. It returns early, leaving the tab unchanged, for any
			/// method other than StressCalcDIN5466.
			/// </summary>
			public void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method == null)
					return;

				var input = method.Input.Loads;
				bool force = dialogHandler.IsSaved;

				RotationMoment.UpdateData(input.RotationMoment, force);
				AxialForce_Fa.UpdateData(input.AxialForce_Fa, force);
				BendingMoment_Mb1a.UpdateData(input.BendingMoment_Mb1a, force);
				BendingMoment_Mb1u.UpdateData(input.BendingMoment_Mb1u, force);
				BendingMoment_Mb2e.UpdateData(input.BendingMoment_Mb2e, force);
				VectorForce_Fqx.UpdateData(input.VectorForce_Fqx, force);
				VectorForce_Fqy.UpdateData(input.VectorForce_Fqy, force);
				VectorForce_Fqz.UpdateData(input.VectorForce_Fqz, force);
				VectorForce_Fmbx.UpdateData(input.VectorForce_Fmbx, force);
				VectorForce_Fmby.UpdateData(input.VectorForce_Fmby, force);
				VectorForce_Fmbz.UpdateData(input.VectorForce_Fmbz, force);
				AngleVelocity_omega.UpdateData(input.AngleVelocity_omega, force);
				SidePressure_ps.UpdateData(input.SidePressure_ps, force);
				MaxSidePressure_pmax.UpdateData(input.MaxSidePressure_pmax, force);
				MaxSideNormForce_Fmax.UpdateData(input.MaxSideNormForce_Fmax, force);
				RequirdForceUnderLoad_Fmuax.UpdateData(input.RequirdForceUnderLoad_Fmuax, force);
			}
			/// <summary>
			/// Disables the four pressure and force controls: ps, pmax, Fmax and Fmuax. The other
			/// twelve load controls remain editable.
			/// </summary>
			private void SetEnability()
			{
				MaxSideNormForce_Fmax.IsEnabled = false;
				RequirdForceUnderLoad_Fmuax.IsEnabled = false;

				SidePressure_ps.IsEnabled = false;
				MaxSidePressure_pmax.IsEnabled = false;
			}
		}
		/// <summary>
		/// Lays out the factor values as a table, with row labels in column 0 and one column per
		/// part: shaft z, shaft d, hub (or hub a) and hub e. Values are written straight to Value
		/// on each refresh. Most come from Output.Factors; ch1, ch2 and mu come from Input.Factors;
		/// the section areas come from Output.IntermidValues.
		/// </summary>
		internal class FactorData
		{
			internal NumericInputControl FormFactor_akk1z { get; }
			internal NumericInputControl FormFactor_akk1d { get; }
			internal NumericInputControl FormFactor_akk2 { get; }
			internal NumericInputControl FormFactor_akfi1z { get; }
			internal NumericInputControl FormFactor_akfi1d { get; }
			internal NumericInputControl FormFactor_akfi2 { get; }
			internal NumericInputControl СorrectionFactor_Ya1z { get; }
			internal NumericInputControl CorrectionFactor_Ya1d { get; }
			internal NumericInputControl CorrectionFactor_Ya2 { get; }
			internal NumericInputControl FormFactor_kax1z { get; }
			internal NumericInputControl FormFactor_kax1d { get; }
			internal NumericInputControl FormFactor_kax2a { get; }
			internal NumericInputControl FormFactor_kax2e { get; }
			internal NumericInputControl FormFactor_kt1z { get; }
			internal NumericInputControl FormFactor_kt1d { get; }
			internal NumericInputControl FormFactor_kt2a { get; }
			internal NumericInputControl FormFactor_kt2e { get; }
			internal NumericInputControl FormFactor_ks1z { get; }
			internal NumericInputControl FormFactor_ks1d { get; }
			internal NumericInputControl FormFactor_ks2a { get; }
			internal NumericInputControl FormFactor_ks2e { get; }
			internal NumericInputControl GeomFactor_ch1 { get; }
			internal NumericInputControl GeomFactor_ch2 { get; }
			internal NumericInputControl FormFactor_akt1 { get; }
			internal NumericInputControl FormFactor_akt2 { get; }
			internal NumericInputControl FormFactor_akb1 { get; }
			internal NumericInputControl FormFactor_akb2 { get; }
			internal NumericInputControl FormFactor_akax1 { get; }
			internal NumericInputControl FormFactor_akax2 { get; }
			internal NumericInputControl SectionArea_Ah1 { get; }
			internal NumericInputControl SectionArea_Ah2 { get; }
			internal NumericInputControl SectionArea_Az1 { get; }
			internal NumericInputControl ShaftTipDiameter { get; }
			internal NumericInputControl SectionArea_Az2 { get; }
			internal NumericInputControl FormFactor_akomega2 { get; }
			internal NumericInputControl FormFactor_kfi { get; }
			internal NumericInputControl WearFactor_G { get; }
			internal NumericInputControl CouplingFactor_mu { get; }
			internal NumericInputControl WidthFactor_kb { get; }

			/// <summary>
			/// The group holds only the grid added at the end of the constructor. The numeric
			/// controls reach the tab through their grid cells, not through Parent directly.
			/// </summary>
			internal GroupControl Parent { get; } = new GroupControl();

			public FactorData(DialogEvents dialogEvents)
			{
				// 19 rows by 5 columns. Row 0 and row 4 hold column headers, rows 1 to 18 hold one
				// factor each, and column 0 holds the row labels.
				GridControl grid = new GridControl("grid", 19, 5);

				// Every numeric is created unlabelled, because the row label in column 0 and the
				// header above the column identify each cell. This class's AddNumeric also ignores
				// the label argument.
				FormFactor_akk1z = AddNumeric(dialogEvents, "");
				FormFactor_akk1d = AddNumeric(dialogEvents, "");
				FormFactor_akk2 = AddNumeric(dialogEvents, "");
				FormFactor_akfi1z = AddNumeric(dialogEvents, "");
				FormFactor_akfi1d = AddNumeric(dialogEvents, "");
				FormFactor_akfi2 = AddNumeric(dialogEvents, "");
				СorrectionFactor_Ya1z = AddNumeric(dialogEvents, "");
				CorrectionFactor_Ya1d = AddNumeric(dialogEvents, "");
				CorrectionFactor_Ya2 = AddNumeric(dialogEvents, "");
				FormFactor_kax1z = AddNumeric(dialogEvents, "");
				FormFactor_kax1d = AddNumeric(dialogEvents, "");
				FormFactor_kax2a = AddNumeric(dialogEvents, "");
				FormFactor_kax2e = AddNumeric(dialogEvents, "");
				FormFactor_kt1z = AddNumeric(dialogEvents, "");
				FormFactor_kt1d = AddNumeric(dialogEvents, "");
				FormFactor_kt2a = AddNumeric(dialogEvents, "");
				FormFactor_kt2e = AddNumeric(dialogEvents, "");
				FormFactor_ks1z = AddNumeric(dialogEvents, "");
				FormFactor_ks1d = AddNumeric(dialogEvents, "");
				FormFactor_ks2a = AddNumeric(dialogEvents, "");
				FormFactor_ks2e = AddNumeric(dialogEvents, "");
				GeomFactor_ch1 = AddNumeric(dialogEvents, "");
				GeomFactor_ch2 = AddNumeric(dialogEvents, "");
				FormFactor_akt1 = AddNumeric(dialogEvents, "");
				FormFactor_akt2 = AddNumeric(dialogEvents, "");
				FormFactor_akb1 = AddNumeric(dialogEvents, "");
				FormFactor_akb2 = AddNumeric(dialogEvents, "");
				FormFactor_akax1 = AddNumeric(dialogEvents, "");
				FormFactor_akax2 = AddNumeric(dialogEvents, "");
				SectionArea_Ah1 = AddNumeric(dialogEvents, "");
				SectionArea_Ah2 = AddNumeric(dialogEvents, "");
				SectionArea_Az1 = AddNumeric(dialogEvents, "");
				ShaftTipDiameter = AddNumeric(dialogEvents, "");
				SectionArea_Az2 = AddNumeric(dialogEvents, "");
				FormFactor_akomega2 = AddNumeric(dialogEvents, "");
				FormFactor_kfi = AddNumeric(dialogEvents, "");
				WearFactor_G = AddNumeric(dialogEvents, "");
				CouplingFactor_mu = AddNumeric(dialogEvents, "");
				WidthFactor_kb= AddNumeric(dialogEvents, "");

				StaticTextControl labelFormFactor_akk = new StaticTextControl("formFactor_akkStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akk);
				StaticTextControl labelFormFactor_akfi = new StaticTextControl("formFactor_akfiStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akfi);
				StaticTextControl labelCorrectionFactor_Ya = new StaticTextControl("correctionFactor_YaStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_Ya);
				StaticTextControl labelFormFactor_kax = new StaticTextControl("formFactor_kaxStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kax);
				StaticTextControl labelFormFactor_kt = new StaticTextControl("formFactor_ktStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kt);
				StaticTextControl labelFormFactor_ks = new StaticTextControl("formFactor_ksStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_ks);
				StaticTextControl labelGeomFactor_ch = new StaticTextControl("geomFactor_chStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_ch);
				StaticTextControl labelTorsionFactor_akt = new StaticTextControl("torsionFactor_aktStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akt);
				StaticTextControl labelFormFactor_akb = new StaticTextControl("formFactor_akbStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akb);
				StaticTextControl labelFormFactor_akax = new StaticTextControl("formFactor_akaxStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akax);
				StaticTextControl labelSectionArea_Ah = new StaticTextControl("sectionArea_AhStaticText", Resources.IDS_SplineJoint_Strength_Niemann_SectionArea_Ah);
				StaticTextControl labelSectionArea_Az = new StaticTextControl("sectionArea_AzStaticText", Resources.IDS_SplineJoint_Strength_Niemann_SectionArea_Az);
				StaticTextControl labelFormFactor_akomega = new StaticTextControl("formFactor_akomega2StaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akomega);
				StaticTextControl labelFormFactor_kfi = new StaticTextControl("formFactor_kfiStaticText", Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kfi);
				StaticTextControl labelWearFactor_G = new StaticTextControl("wearFactor_GStaticText", Resources.IDS_SplineJoint_Strength_Niemann_WearFaktor_G);
				StaticTextControl labelCouplingFactor_mu = new StaticTextControl("couplingFactor_muStaticText", Resources.IDS_SplineJoint_Strength_Niemann_CouplingFactor_mu);
				StaticTextControl labelWidthFactor_kb = new StaticTextControl("widthFactor_kbStaticText", Resources.IDS_SplineJoint_Strength_Niemann_WidthFaktor_kb);
				// The ",z", ",d", ",a" and ",e" suffixes are appended to the shaft and hub
				// resource strings to name the sub-columns.
				StaticTextControl labelShaftz = new StaticTextControl("shaftzStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",z");
				StaticTextControl labelShaftd = new StaticTextControl("shaftdStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",d");
				StaticTextControl labelHub = new StaticTextControl("hubStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Hub);
				StaticTextControl labelHuba = new StaticTextControl("hubaStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Hub + ",a");
				StaticTextControl labelHube = new StaticTextControl("hubeStaticText", Resources.IDS_SplineJoint_Strength_Niemann_Hub + ",e");

				// Row 0 heads columns 1 to 3 as shaft z, shaft d and hub. Row 4 re-heads columns 3
				// and 4 as hub a and hub e for the kax, kt and ks rows 5 to 7 below it.
				grid.SetControl(0, 1, labelShaftz);
				grid.SetControl(0,2, labelShaftd);
				grid.SetControl(0,3, labelHub);
				grid.SetControl(4,3, labelHuba);
				grid.SetControl(4,4, labelHube);
				grid.SetControl(1, 0, labelFormFactor_akk);
				grid.SetControl(2, 0, labelFormFactor_akfi);
				grid.SetControl(3, 0, labelCorrectionFactor_Ya);
				grid.SetControl(5, 0, labelFormFactor_kax);
				grid.SetControl(6, 0, labelFormFactor_kt);
				grid.SetControl(7, 0, labelFormFactor_ks);
				grid.SetControl(8, 0, labelGeomFactor_ch);
				grid.SetControl(9, 0, labelTorsionFactor_akt);
				grid.SetControl(10, 0, labelFormFactor_akb);
				grid.SetControl(11, 0, labelFormFactor_akax);
				grid.SetControl(12, 0, labelSectionArea_Ah);
				grid.SetControl(13, 0, labelSectionArea_Az);
				grid.SetControl(14, 0, labelFormFactor_akomega);
				grid.SetControl(15, 0, labelFormFactor_kfi);
				grid.SetControl(16, 0, labelWearFactor_G);
				grid.SetControl(17, 0, labelCouplingFactor_mu);
				grid.SetControl(18, 0, labelWidthFactor_kb);
				grid.SetControl(1, 1, FormFactor_akk1z);
				grid.SetControl(2, 1, FormFactor_akfi1z);
				grid.SetControl(3, 1, СorrectionFactor_Ya1z);
				grid.SetControl(5, 1, FormFactor_kax1z);
				grid.SetControl(6, 1, FormFactor_kt1z);
				grid.SetControl(7, 1, FormFactor_ks1z);
				// From row 8 each value spans several columns. In rows 8 to 13 the shaft value
				// covers columns 1 to 2 and the hub value covers 3 to 4. In rows 14 to 18 a single
				// value covers columns 1 to 4, because those factors have one value for the whole
				// joint.
				grid.SetControl(8, 1, GeomFactor_ch1);
				grid.SetColumnSpan(8, 1, 2);
				grid.SetControl(9, 1, FormFactor_akt1);
				grid.SetColumnSpan(9, 1, 2);
				grid.SetControl(10, 1, FormFactor_akb1);
				grid.SetColumnSpan(10, 1, 2);
				grid.SetControl(11, 1, FormFactor_akax1);
				grid.SetColumnSpan(11, 1, 2);
				grid.SetControl(12, 1, SectionArea_Ah1);
				grid.SetColumnSpan(12, 1, 2);
				grid.SetControl(13, 1, SectionArea_Az1);
				grid.SetColumnSpan(13, 1, 2);
				grid.SetControl(14, 1, FormFactor_akomega2);
				grid.SetColumnSpan(14, 1, 4);
				grid.SetControl(15, 1, FormFactor_kfi);
				grid.SetColumnSpan(15, 1, 4);
				grid.SetControl(16, 1, WearFactor_G);
				grid.SetColumnSpan(16, 1, 4);
				grid.SetControl(17, 1, CouplingFactor_mu);
				grid.SetColumnSpan(17, 1, 4);
				grid.SetControl(18, 1, WidthFactor_kb);
				grid.SetColumnSpan(18, 1, 4);
				// Column 2 carries the second shaft variant only for rows 1 to 3 and 5 to 7. In
				// rows 8 to 13 that cell is covered by the span starting at column 1.
				grid.SetControl(1, 2, FormFactor_akk1d);
				grid.SetControl(2, 2, FormFactor_akfi1d);
				grid.SetControl(3, 2, CorrectionFactor_Ya1d);
				grid.SetControl(5, 2, FormFactor_kax1d);
				grid.SetControl(6, 2, FormFactor_kt1d);
				grid.SetControl(7, 2, FormFactor_ks1d);
				grid.SetControl(1, 3, FormFactor_akk2);
				grid.SetControl(2, 3, FormFactor_akfi2);
				grid.SetControl(3, 3, CorrectionFactor_Ya2);
				grid.SetControl(5, 3, FormFactor_kax2a);
				grid.SetControl(6, 3, FormFactor_kt2a);
				grid.SetControl(7, 3, FormFactor_ks2a);
				grid.SetControl(8, 3, GeomFactor_ch2);
				grid.SetColumnSpan(8, 3, 2);
				grid.SetControl(9, 3, FormFactor_akt2);
				grid.SetColumnSpan(9, 3, 2);
				grid.SetControl(10, 3, FormFactor_akb2);
				grid.SetColumnSpan(10,3, 2);
				grid.SetControl(11, 3, FormFactor_akax2);
				grid.SetColumnSpan(11, 3, 2);
				grid.SetControl(12, 3, SectionArea_Ah2);
				grid.SetColumnSpan(12, 3, 2);
				grid.SetControl(13, 3, SectionArea_Az2);
				grid.SetColumnSpan(13, 3, 2);
				grid.SetControl(5, 4, FormFactor_kax2e);
				grid.SetControl(6, 4, FormFactor_kt2e);
				grid.SetControl(7, 4, FormFactor_ks2e);
				// Column 0, which holds the row labels, is set to automatic width before the grid
				// is added to the group.
				grid.SetAutoWidth(0);
				Parent.Add(grid);
			}

			/// <summary>
			/// Unlike the other panels' helpers, this one sets no Label and does not add the
			/// control to Parent. The caller places each control in the grid; a control never
			/// placed does not appear on the tab.
			/// </summary>
			private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
			{
				NumericInputControl numeric = new NumericInputControl
				{
					LockBehavior = hasLock ? ControlLockBehavior.Mutually : ControlLockBehavior.None,
					LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Invisible,
					AllowVariable = true
				};

				dialogEvents.SubscribeToChanges(numeric);

				return numeric;
			}

			/// <summary>
			/// Every value is assigned directly to Value, so IsSaved plays no part here. Calculated
			/// factors therefore overwrite the controls on every refresh.
			/// </summary>
			internal void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method == null)
					return;

				var inputFactors = method.Output.Factors;

				FormFactor_akk1z.Value = inputFactors.FormFactor_akk1z;
				FormFactor_akk1d.Value = inputFactors.FormFactor_akk1d;
				FormFactor_akk2.Value = inputFactors.FormFactor_akk2;
				FormFactor_akfi1z.Value = inputFactors.FormFactor_akfi1z;
				FormFactor_akfi1d.Value = inputFactors.FormFactor_akfi1d;
				FormFactor_akfi2.Value = inputFactors.FormFactor_akfi2;
				СorrectionFactor_Ya1z.Value = inputFactors.CorrectionFactor_Ya1z;
				CorrectionFactor_Ya1d.Value = inputFactors.CorrectionFactor_Ya1d;
				CorrectionFactor_Ya2.Value = inputFactors.CorrectionFactor_Ya2;
				FormFactor_kax1z.Value = inputFactors.FormFactor_kax1z;
				FormFactor_kax1d.Value = inputFactors.FormFactor_kax1d;
				FormFactor_kax2a.Value = inputFactors.FormFactor_kax2a;
				FormFactor_kax2e.Value = inputFactors.FormFactor_kax2e;
				FormFactor_kt1z.Value = inputFactors.FormFactor_kt1z;
				FormFactor_kt1d.Value = inputFactors.FormFactor_kt1d;
				FormFactor_kt2a.Value = inputFactors.FormFactor_kt2a;
				FormFactor_kt2e.Value = inputFactors.FormFactor_kt2e;
				FormFactor_ks1z.Value = inputFactors.FormFactor_ks1z;
				FormFactor_ks1d.Value = inputFactors.FormFactor_ks1d;
				FormFactor_ks2a.Value = inputFactors.FormFactor_ks2a;
				FormFactor_ks2e.Value = inputFactors.FormFactor_ks2e;
				// ch1 and ch2, and mu further down, are read from method input rather than output,
				// so these cells show what the calculation was given, not what it produced.
				GeomFactor_ch1.Value = method.Input.Factors.GeomFactor_ch1;
				GeomFactor_ch2.Value = method.Input.Factors.GeomFactor_ch2;
				FormFactor_akt1.Value = inputFactors.FormFactor_akt1;
				FormFactor_akt2.Value = inputFactors.FormFactor_akt2;
				FormFactor_akb1.Value = inputFactors.FormFactor_akb1;
				FormFactor_akb2.Value = inputFactors.FormFactor_akb2;
				FormFactor_akax1.Value = inputFactors.FormFactor_akax1;
				FormFactor_akax2.Value = inputFactors.FormFactor_akax2;
				FormFactor_akomega2.Value = inputFactors.FormFactor_akomega2;
				FormFactor_kfi.Value = inputFactors.FormFactor_kfi;
				WearFactor_G.Value = inputFactors.WearFactor_G;
				CouplingFactor_mu.Value = method.Input.Factors.CouplingFactor_mu;
				WidthFactor_kb.Value = inputFactors.WidthFactor_kb;
				// The section areas come from the same intermediate values that also feed the Area
				// controls on the geometry tab, so both tabs show identical numbers.
				SectionArea_Ah1.Value = method.Output.IntermidValues.Area_Ah1;
				SectionArea_Ah2.Value = method.Output.IntermidValues.Area_Ah2;
				SectionArea_Az1.Value = method.Output.IntermidValues.Area_Az1;
				SectionArea_Az2.Value = method.Output.IntermidValues.Area_Az2;
			}
		}
		/// <summary>
		/// Shows the calculated stresses in a read-only grid. Rows are stress kinds and columns are
		/// the shaft and hub variants. All controls get a range, are disabled and are given
		/// megapascal units once at construction. Each refresh copies method.Output.Stresses into
		/// them.
		/// </summary>
		internal class StressesData
		{
			internal NumericInputControl TorsionStress_taumax1 { get; }
			internal NumericInputControl TorsionStress_taumax2 { get; }
			internal NumericInputControl TorsionStress_tautn1 { get; }
			internal NumericInputControl TorsionStress_tautn2 { get; }
			internal NumericInputControl ShaftWasherStress_sigmass1z { get; }
			internal NumericInputControl ShaftWasherStress_sigmass1d { get; }
			internal NumericInputControl ShaftWasherStress_sigmass2 { get; }
			internal NumericInputControl BendingStress_sigmabn1a { get; }
			internal NumericInputControl BendingStress_sigmabn1u { get; }
			internal NumericInputControl BendingStress_sigmabn2 { get; }
			internal NumericInputControl BendingStress_sigmabmax1a { get; }
			internal NumericInputControl BendingStress_sigmabmax1u { get; }
			internal NumericInputControl BendingStress_sigmabmax2 { get; }
			internal NumericInputControl AxialForceStress_sigmaax1a { get; }
			internal NumericInputControl AxialForceStress_sigmaax1u { get; }
			internal NumericInputControl AxialForceStress_sigmaax2 { get; }
			internal NumericInputControl CentrifugStress_sigmaomegan2 { get; }
			internal NumericInputControl EquivalentStress_sigmav2a { get; }
			internal NumericInputControl EquivalentStress_sigmav2e { get; }
			internal NumericInputControl EquivalentStress_sigmav2 { get; }
			internal NumericInputControl EquivalentStress_sigmav1za { get; }
			internal NumericInputControl EquivalentStress_sigmav1da { get; }
			internal NumericInputControl EquivalentStress_sigmav1u { get; }
			internal NumericInputControl EquivalentStress_sigmav1 { get; }

			internal GroupControl Parent { get; } = new GroupControl();

			public StressesData(DialogEvents dialogEvents)
			{
				// 12 rows by 4 columns: row 0 for headers, rows 1 to 11 for stress kinds, column 0
				// for their labels and columns 1 to 3 for values.
				GridControl grid = new GridControl("grid", 12, 4);

				TorsionStress_taumax1 = AddNumeric(dialogEvents, "");
				TorsionStress_taumax2 = AddNumeric(dialogEvents, "");
				TorsionStress_tautn1 = AddNumeric(dialogEvents, "");
				TorsionStress_tautn2 = AddNumeric(dialogEvents, "");
				ShaftWasherStress_sigmass1z = AddNumeric(dialogEvents, "");
				ShaftWasherStress_sigmass1d = AddNumeric(dialogEvents, "");
				ShaftWasherStress_sigmass2 = AddNumeric(dialogEvents, "");
				BendingStress_sigmabn1a = AddNumeric(dialogEvents, "");
				BendingStress_sigmabn1u = AddNumeric(dialogEvents, "");
				BendingStress_sigmabn2 = AddNumeric(dialogEvents, "");
				BendingStress_sigmabmax1a = AddNumeric(dialogEvents, "");
				BendingStress_sigmabmax1u = AddNumeric(dialogEvents, "");
				BendingStress_sigmabmax2 = AddNumeric(dialogEvents, "");
				AxialForceStress_sigmaax1a = AddNumeric(dialogEvents, "");
				AxialForceStress_sigmaax1u = AddNumeric(dialogEvents, "");
				AxialForceStress_sigmaax2 = AddNumeric(dialogEvents, "");
				CentrifugStress_sigmaomegan2 = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav2a = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav2e = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav1za = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav1da = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav1u = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav1 = AddNumeric(dialogEvents, "");
				EquivalentStress_sigmav2 = AddNumeric(dialogEvents, "");
				

				StaticTextControl torsionStress_maxTextControl = new StaticTextControl("torsionStress_maxStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_TorsionStress_max };
				StaticTextControl torsionStress_tnTextControl = new StaticTextControl("torsionStress_tnStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_TorsionStress_tn };
				StaticTextControl shaftWasherSressTextControl = new StaticTextControl("shaftWasherStressStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_ShaftWasherStress };
				StaticTextControl bendingStress_sigmabnTextControl = new StaticTextControl("bendingStress_sigmabnStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_BendingStress_sigmabn };
				StaticTextControl bendingStress_sigmabmaxTextControl = new StaticTextControl("bendingStress_sigmabmaxStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_BendingStres_sigmamax };
				StaticTextControl axialForceStress_sigmaax = new StaticTextControl("axialForceStress_sigmaaxStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_AxialForceStress_sigmaax };
				StaticTextControl centrifugStress_sigmaomegaTextControl = new StaticTextControl("centrifugStress_sigmaomegaStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_CentrifugStress_sigmaomega };
				StaticTextControl equivalentStress_sigma2TextControl = new StaticTextControl("equivalentStress_sigma2StaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2 };
				StaticTextControl equivalentStress_sigma2vTextControl = new StaticTextControl("equivalentStress_sigma2vStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2v };
				StaticTextControl equivalentStress_sigma1TextControl = new StaticTextControl("equivalentStress_sigma1StaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1 };
				StaticTextControl equivalentStress_sigma1vTextControl = new StaticTextControl("equivalentStress_sigma1vStaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1v };
				StaticTextControl shaft_StaticText = new StaticTextControl("shaft_StaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_Hub };
				StaticTextControl hub_StaticText = new StaticTextControl("hub_StaticText") { Label = Resources.IDS_SplineJoint_Strength_Niemann_Shaft};

				// Column 1 is headed with the Shaft resource text and column 3 with the Hub
				// resource text, following the Label values set above. Column 2 gets no header.
				grid.SetControl(0 ,1, hub_StaticText);
				grid.SetControl(0, 3, shaft_StaticText);
				grid.SetControl(1, 0, torsionStress_maxTextControl);
				grid.SetControl(2, 0, torsionStress_tnTextControl);
				grid.SetControl(3, 0, shaftWasherSressTextControl);
				grid.SetControl(4, 0, bendingStress_sigmabnTextControl);
				grid.SetControl(5, 0, bendingStress_sigmabmaxTextControl);
				grid.SetControl(6, 0, axialForceStress_sigmaax);
				grid.SetControl(7, 0, centrifugStress_sigmaomegaTextControl);
				grid.SetControl(8, 0, equivalentStress_sigma2vTextControl);
				grid.SetControl(9, 0, equivalentStress_sigma2TextControl);
				grid.SetControl(10, 0, equivalentStress_sigma1vTextControl);
				grid.SetControl(11, 0, equivalentStress_sigma1TextControl);
				grid.SetControl(1, 1, TorsionStress_taumax1);
				grid.SetControl(2, 1, TorsionStress_tautn1);
				grid.SetControl(3, 1, ShaftWasherStress_sigmass1z);
				grid.SetControl(4, 1, BendingStress_sigmabn1a);
				grid.SetControl(5, 1, BendingStress_sigmabmax1a);
				grid.SetControl(6, 1, AxialForceStress_sigmaax1a);
				grid.SetControl(7, 1, CentrifugStress_sigmaomegan2);
				// Rows 8 and 10 hold the equivalent stresses with their two variants in columns 1
				// and 2. Rows 9 and 11 hold the combined equivalent stress in column 1 only.
				grid.SetControl(8, 1, EquivalentStress_sigmav2a);
				grid.SetControl(9, 1, EquivalentStress_sigmav2);
				grid.SetControl(10, 1, EquivalentStress_sigmav1za);
				grid.SetControl(11, 1, EquivalentStress_sigmav1);
				grid.SetControl(3, 2, ShaftWasherStress_sigmass1d);
				grid.SetControl(4, 2, BendingStress_sigmabn1u);
				grid.SetControl(5, 2, BendingStress_sigmabmax1u);
				grid.SetControl(6, 2, AxialForceStress_sigmaax1u);
				grid.SetControl(8, 2, EquivalentStress_sigmav2e);
				grid.SetControl(10, 2, EquivalentStress_sigmav1da);
				grid.SetControl(1, 3, TorsionStress_taumax2);
				grid.SetControl(2, 3, TorsionStress_tautn2);
				grid.SetControl(3, 3, ShaftWasherStress_sigmass2);
				grid.SetControl(4, 3, BendingStress_sigmabn2);
				grid.SetControl(5, 3, BendingStress_sigmabmax2);
				grid.SetControl(6, 3, AxialForceStress_sigmaax2);
				grid.SetControl(10, 3, EquivalentStress_sigmav1u);
				grid.SetAutoWidth(0);								
				Parent.Add(grid);
				// Ranges, enablement and units are set once, after all controls exist. Calling
				// these methods before the AddNumeric calls would dereference null properties.
				SetRanges();
				SetEnability();
				SetUnits();
			}

			/// <summary>
			/// Sets the label, which is empty for every caller here. The control is not added to
			/// Parent; it reaches the tab only through the grid cell assigned to it in the
			/// constructor.
			/// </summary>
			private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
			{
				NumericInputControl numeric = new NumericInputControl
				{
					Label = label,
					LockBehavior = hasLock ? ControlLockBehavior.Mutually : ControlLockBehavior.None,
					LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Invisible,
					AllowVariable = true
				};

				dialogEvents.SubscribeToChanges(numeric);

				return numeric;
			}

			/// <summary>
			/// Writes each stress from method.Output.Stresses straight into Value, so IsSaved is
			/// not consulted. It returns early, leaving the grid unchanged, for any other
			/// calculation method.
			/// </summary>
			public void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method == null)
					return;

				var stresses = method.Output.Stresses;

				TorsionStress_taumax1.Value = stresses.TorsionStress_taumax1;
				TorsionStress_taumax2.Value = stresses.TorsionStress_taumax2;
				TorsionStress_tautn1.Value = stresses.TorsionStress_tautn1;
				TorsionStress_tautn2.Value = stresses.TorsionStress_tautn2;
				ShaftWasherStress_sigmass1z.Value = stresses.ShaftWasherStress_sigmass1z;
				ShaftWasherStress_sigmass1d.Value = stresses.ShaftWasherStress_sigmass1d;
				ShaftWasherStress_sigmass2.Value = stresses.ShaftWasherStress_sigmass2;
				BendingStress_sigmabn1a.Value = stresses.BendingStress_sigmabn1a;
				BendingStress_sigmabn1u.Value = stresses.BendingStress_sigmabn1u;
				BendingStress_sigmabn2.Value = stresses.BendingStress_sigmabn2;
				BendingStress_sigmabmax1a.Value = stresses.BendingStress_sigmabmax1a;
				BendingStress_sigmabmax1u.Value = stresses.BendingStress_sigmabmax1u;
				BendingStress_sigmabmax2.Value = stresses.BendingStress_sigmabmax2;
				AxialForceStress_sigmaax1a.Value = stresses.AxialForceStress_sigmaax1a;
				AxialForceStress_sigmaax1u.Value = stresses.AxialForceStress_sigmaax1u;
				AxialForceStress_sigmaax2.Value = stresses.AxialForceStress_sigmaax2;
				CentrifugStress_sigmaomegan2.Value = stresses.CentrifugStress_sigmaomegan2;
				EquivalentStress_sigmav2a.Value = stresses.EquivalentStress_sigmav2a;
				EquivalentStress_sigmav2e.Value = stresses.EquivalentStress_sigmav2e;
				EquivalentStress_sigmav2.Value = stresses.EquivalentStress_sigmav2;
				EquivalentStress_sigmav1za.Value = stresses.EquivalentStress_sigmav1za;
				EquivalentStress_sigmav1da.Value = stresses.EquivalentStress_sigmav1da;
				EquivalentStress_sigmav1za.Value = stresses.EquivalentStress_sigmav1za;
				EquivalentStress_sigmav1u.Value = stresses.EquivalentStress_sigmav1u;
				EquivalentStress_sigmav1.Value = stresses.EquivalentStress_sigmav1;
			}

			/// <summary>
			/// A single shared range from 0 to positive infinity is assigned to all 24 stress
			/// controls.
			/// </summary>
			private void SetRanges()
			{
				var notNanRange = new Range(0, double.PositiveInfinity);
				TorsionStress_taumax1.Range = notNanRange;
				TorsionStress_taumax2.Range = notNanRange;
				TorsionStress_tautn1.Range = notNanRange;
				TorsionStress_tautn2.Range = notNanRange;
				ShaftWasherStress_sigmass1z.Range = notNanRange;
				ShaftWasherStress_sigmass1d.Range = notNanRange;
				ShaftWasherStress_sigmass2.Range = notNanRange;
				BendingStress_sigmabn1a.Range = notNanRange;
				BendingStress_sigmabn1u.Range = notNanRange;
				BendingStress_sigmabn2.Range = notNanRange;
				BendingStress_sigmabmax1a.Range = notNanRange;
				BendingStress_sigmabmax1u.Range = notNanRange;
				BendingStress_sigmabmax2.Range = notNanRange;
				AxialForceStress_sigmaax1a.Range = notNanRange;
				AxialForceStress_sigmaax1u.Range = notNanRange;
				AxialForceStress_sigmaax2.Range = notNanRange;
				CentrifugStress_sigmaomegan2.Range = notNanRange;
				EquivalentStress_sigmav2a.Range = notNanRange;
				EquivalentStress_sigmav2e.Range = notNanRange;
				EquivalentStress_sigmav2.Range = notNanRange;
				EquivalentStress_sigmav1za.Range = notNanRange;
				EquivalentStress_sigmav1da.Range = notNanRange;
				EquivalentStress_sigmav1u.Range = notNanRange;
				EquivalentStress_sigmav1.Range = notNanRange;
			}

			private void SetEnability()
			{
				TorsionStress_taumax1.IsEnabled = false;
				TorsionStress_taumax2.IsEnabled = false;
				TorsionStress_tautn1.IsEnabled = false;
				TorsionStress_tautn2.IsEnabled = false;
				ShaftWasherStress_sigmass1z.IsEnabled = false;
				ShaftWasherStress_sigmass1d.IsEnabled = false;
				ShaftWasherStress_sigmass2.IsEnabled = false;
				BendingStress_sigmabn1a.IsEnabled = false;
				BendingStress_sigmabn1u.IsEnabled = false;
				BendingStress_sigmabn2.IsEnabled = false;
				BendingStress_sigmabmax1a.IsEnabled = false;
				BendingStress_sigmabmax1u.IsEnabled = false;
				BendingStress_sigmabmax2.IsEnabled = false;
				AxialForceStress_sigmaax1a.IsEnabled = false;
				AxialForceStress_sigmaax1u.IsEnabled = false;
				AxialForceStress_sigmaax2.IsEnabled = false;
				CentrifugStress_sigmaomegan2.IsEnabled = false;
				EquivalentStress_sigmav2a.IsEnabled = false;
				EquivalentStress_sigmav2e.IsEnabled = false;
				EquivalentStress_sigmav2.IsEnabled = false;
				EquivalentStress_sigmav1za.IsEnabled = false;
				EquivalentStress_sigmav1da.IsEnabled = false;
				EquivalentStress_sigmav1u.IsEnabled = false;
				EquivalentStress_sigmav1.IsEnabled = false;
			}
			/// <summary>
			/// All 24 stress controls use megapascals, including the centrifugal and equivalent
			/// stresses.
			/// </summary>
			private void SetUnits()
			{
				TorsionStress_taumax1.Unit = StandardUnits.Pressure.Megapascal;
				TorsionStress_taumax2.Unit = StandardUnits.Pressure.Megapascal;
				TorsionStress_tautn1.Unit = StandardUnits.Pressure.Megapascal;
				TorsionStress_tautn2.Unit = StandardUnits.Pressure.Megapascal;
				ShaftWasherStress_sigmass1z.Unit = StandardUnits.Pressure.Megapascal;
				ShaftWasherStress_sigmass1d.Unit = StandardUnits.Pressure.Megapascal;
				ShaftWasherStress_sigmass2.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabn1a.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabn1u.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabn2.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabmax1a.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabmax1u.Unit = StandardUnits.Pressure.Megapascal;
				BendingStress_sigmabmax2.Unit = StandardUnits.Pressure.Megapascal;
				AxialForceStress_sigmaax1a.Unit = StandardUnits.Pressure.Megapascal;
				AxialForceStress_sigmaax1u.Unit = StandardUnits.Pressure.Megapascal;
				AxialForceStress_sigmaax2.Unit = StandardUnits.Pressure.Megapascal;
				CentrifugStress_sigmaomegan2.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav2a.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav2e.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav2.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav1za.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav1da.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav1u.Unit = StandardUnits.Pressure.Megapascal;
				EquivalentStress_sigmav1.Unit = StandardUnits.Pressure.Megapascal;
			}
		}
		/// <summary>
		/// Shows the pass or fail outcome as a two-row list. Row 0 is the shaft and row 1 is the
		/// hub. Column 0 holds a result icon, column 1 the stress text and column 2 the
		/// allowed-or-not text.
		/// </summary>
		internal class ResultsData
		{
			/// <summary>
			/// Fixed list geometry shared by the constructor and UpdateData. Changing a column or
			/// row index here moves the corresponding header or cell in both places.
			/// </summary>
			int _titleColumnIndex = 1;
			int _iconColumnIndex=0;
			int _messageColumnIndex = 2;
			int _rowCount = 2;
			int _columnCount = 3;
			int _shaftMessageIndex = 0;
			int _hubMessageIndex = 1;

			internal StaticTextControl ShaftMessage { get; }
			internal StaticTextControl HubMessage { get; }
			internal SimpleListControl ResultList { get; }


			internal GroupControl Parent { get; } = new GroupControl();
			public ResultsData(DialogEvents dialogEvents)
			{
				// Only the title and message columns get headers; the icon column has none.
				ResultList = new SimpleListControl("ResultList", _rowCount, _columnCount);
				ResultList.SetHeader(_titleColumnIndex, Resources.IDS_GeometricParameters_ToleranceRangeType);
				ResultList.SetHeader(_messageColumnIndex, Resources.IDS_Shaft_Strength_ResultSelect);
				Parent.Add(ResultList);
			}

			public void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method == null)
					return;

				var sChecker = method.Output.StressChecker;
				var calcMode = method.Input.CalcMode;

				// The list is rebuilt only in Check mode. LengthCalc, and any mode not listed,
				// leave it showing whatever it held before.
				switch(calcMode)
				{
					case CalculationMode.Check:
						if (ShaftMessage != null)
							ShaftMessage.Text = sChecker.ShaftStressPassedMessage;
						if (HubMessage != null)
							HubMessage.Text = sChecker.HubStressPassedMessage;

						// Clears the list before rewriting both rows, so no cell from an earlier
						// check survives.
						ResultList.ResetListData();
						
						// Icon, title and message for each row come from the StressChecker in
						// method output, so the list shows the last calculation's verdict.
						ResultList.SetIcon(_shaftMessageIndex, _iconColumnIndex, sChecker.ShaftResultIcon);
						ResultList.SetContent(_shaftMessageIndex, _titleColumnIndex, sChecker.ShaftStressMessage);
						ResultList.SetContent(_shaftMessageIndex, _messageColumnIndex, sChecker.IsShaftAllowedMessage);

						ResultList.SetIcon(_hubMessageIndex, _iconColumnIndex, sChecker.HubResultIcon);
						ResultList.SetContent(_hubMessageIndex, _titleColumnIndex, sChecker.HubStressMessage);
						ResultList.SetContent(_hubMessageIndex, _messageColumnIndex, sChecker.IsHubAllowedMessage);
						break;
					case CalculationMode.LengthCalc:
						break;
				}

				
			}
		}
		/// <summary>
		/// Five material inputs: allowed stresses for shaft and hub, two elastic moduli and a
		/// density. Each accepts values from 0 upward and is refreshed from method.Input.Material.
		/// </summary>
		internal class MaterialPropData
		{
			internal  NumericInputControl AllowedStressShaft { get; }
			internal  NumericInputControl AllowedStressHub { get; }
			internal  NumericInputControl ElastModulHub_E1 { get; }
			internal  NumericInputControl ElastModulShaft_E2 { get; }
			internal  NumericInputControl Density_p { get; }

			internal GroupControl Parent { get; } = new GroupControl();
			public MaterialPropData(DialogEvents dialogEvents)
			{
				AllowedStressShaft = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressShaft);
				 AllowedStressHub = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressHub);
				 ElastModulHub_E1 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Din5466_Materials_ElastModulHub);
				 ElastModulShaft_E2 = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Din5466_Materials_ElastModulShaft);
				 Density_p = AddNumeric(dialogEvents, TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Strength_Din5466_Materials_Density);

				// Ranges are set once, after all five controls exist.
				SetRanges();
			}

			/// <summary>
			/// Copies the material values into the controls, passing IsSaved as the force argument.
			/// It returns early, leaving the tab unchanged, for any other calculation method.
			/// </summary>
			public void UpdateData(SplineJointDialogHandler dialogHandler)
			{
				var method = dialogHandler.Input.StrengthInput.CalculationMethod as TFlex.Gears.Plugin.Spline.StressCalcDIN5466;

				if (method == null)
					return;

				var matData = method.Input.Material;
				var force = dialogHandler.IsSaved;

				AllowedStressShaft.UpdateData(matData.AllowedStressShaft, force);
				AllowedStressHub.UpdateData(matData.AllowedStressHub, force);
				ElastModulHub_E1.UpdateData(matData.ElastModulHub_E1, force);
				ElastModulShaft_E2.UpdateData(matData.ElastModulShaft_E2, force);
				Density_p.UpdateData(matData.Density_p, force);

			}

			/// <summary>
			/// Same pattern as the geometry and load panels: the control is added to Parent, so it
			/// appears on the tab in creation order, and is then subscribed to change
			/// notifications.
			/// </summary>
			private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
			{
				NumericInputControl numeric = new NumericInputControl
				{
					Label = label,
					LockBehavior = hasLock ? ControlLockBehavior.Mutually : ControlLockBehavior.None,
					LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Invisible,
					AllowVariable = true
				};

				Parent.Add(numeric);
				dialogEvents.SubscribeToChanges(numeric);

				return numeric;
			}
			/// <summary>
			/// A single shared range from 0 to positive infinity is applied to all five material
			/// controls, including both elastic moduli and the density.
			/// </summary>
			private void SetRanges()
			{
				var notNanRange = new Range(0, double.PositiveInfinity);
				AllowedStressShaft.Range = notNanRange;
				AllowedStressHub.Range = notNanRange;
				ElastModulHub_E1.Range = notNanRange;
				ElastModulShaft_E2.Range = notNanRange;
				Density_p.Range = notNanRange;
			}
		}
	}

}
