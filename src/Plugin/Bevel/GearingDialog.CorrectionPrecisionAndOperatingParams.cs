/*
 * Builds the correction, precision, operating, geometric-analysis and strength panels of the bevel
 * gearing dialog, each as a nested class around a root GroupControl, FrameControl or TabControl
 * that the dialog places. LoadInput copies stored gear input into the controls, SaveInput writes
 * the controls back, and LoadIntermediate fills display-only fields from computed BevelGearData.
 * User edits reach the dialog through handlers that call TriggerInputChanged(null) on the
 * IControlsData passed to each panel's constructor. Loading wraps some assignments in
 * SuppressEvents so that filling controls does not itself raise change notifications.
 */
using System;

using OxyPlot;

using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Properties;

using static TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		/// <summary>
		/// Groups the pinion and wheel axial user offsets with the chamfer settings. Offsets carry
		/// a lock state that decides whether the user's value or the computed value is shown.
		/// </summary>
		private class CorrectionParams
		{
			public GroupControl Parent { get; }
			public AxialUserOffsetGroup AxialUserOffset { get; }
			public ChamferEnabledSelectControl ChamferEnabledSelect { get; }
			public ChamferParams ChamferParams { get; }

			/// <summary>
			/// Kept so OnSelectChanged can notify the dialog when the chamfer mode is switched.
			/// </summary>
			readonly IControlsData _controlsData;
			public CorrectionParams(IControlsData data)
			{
				this._controlsData = data;
				Parent = new GroupControl();
				AxialUserOffset = new AxialUserOffsetGroup( data );
				Parent.Add( AxialUserOffset.Parent );
				// Added to the layout but hidden from construction on; its values are still
				// loaded, saved and refreshed by the methods below.
				AxialUserOffset.Parent.IsVisible = false;

				ChamferEnabledSelect = new ChamferEnabledSelectControl()
				{
				};
				// Switching chamfer mode both flags the input as changed and re-runs availability,
				// so dependent chamfer fields can enable or disable with the mode.
				ChamferEnabledSelect.SelectedItemChanged += OnSelectChanged;
				Parent.Add( ChamferEnabledSelect );
				ChamferParams = new ChamferParams( data );
				Parent.Add( ChamferParams.Parent );
			}
			public void LoadInput(GearingInput input)
			{
				// Events are suppressed so that setting the selection during load does not call
				// OnSelectChanged and start a recalculation mid-load. A stored Enabled of true
				// maps to Edge, false to None.
				using (ChamferEnabledSelect.SuppressEvents())
				{
					ChamferEnabledSelect.SelectedEnum = input.PositioningInput.ChamferParameters.Enabled ? GearingChamferEdgeType.Edge : GearingChamferEdgeType.None;
				}
				ChamferParams.LoadInput( input.PositioningInput.ChamferParameters );

				// Lock state records a user override: Checked keeps the stored user offset,
				// Unchecked lets LoadIntermediate replace it with the computed offset.
				AxialUserOffset.Pinion.Load( input.PositioningInput.PinionAxialUserOffset );
				AxialUserOffset.Wheel.Load( input.PositioningInput.WheelAxialUserOffset );
				AxialUserOffset.Pinion.LockState = input.PositioningInput.IsUserPinionAxialOffset ? CheckState.Checked : CheckState.Unchecked;
				AxialUserOffset.Wheel.LockState = input.PositioningInput.IsUserWheelAxialOffset ? CheckState.Checked : CheckState.Unchecked;

			}

			public void SaveInput(PositioningInput input)
			{
				// Only Edge saves as enabled; any other selected value saves as disabled, which
				// mirrors the mapping in LoadInput.
				input.ChamferParameters.Enabled = ChamferEnabledSelect.SelectedEnum == GearingChamferEdgeType.Edge;
				ChamferParams.SaveInput( input.ChamferParameters );
				AxialUserOffset.Pinion.Save( input.PinionAxialUserOffset );
				AxialUserOffset.Wheel.Save( input.WheelAxialUserOffset );

				input.IsUserPinionAxialOffset = AxialUserOffset.Pinion.LockState == CheckState.Checked;
				input.IsUserWheelAxialOffset = AxialUserOffset.Wheel.LockState == CheckState.Checked;
			}

			/// <summary>
			/// Shows computed chamfer values, hides reverse-angle fields under the older chamfer
			/// recalculation, and refreshes any axial offset whose lock is not set.
			/// </summary>
			public void LoadIntermediate(BevelGearPair gear, BevelGearData gearData)
			{
				ChamferParams.LoadIntermediate( gear );
				// Hides the reverse-angle field on the left and right flank of both gears, four
				// controls in all, when the new chamfer recalculation is off.
				if (!gear.Parameters.IsNewChamferRecalculation)
				{
					this.ChamferParams.LeftGear.Left.AngleReverse.IsVisible = false;
					this.ChamferParams.LeftGear.Right.AngleReverse.IsVisible = false;
					this.ChamferParams.RightGear.Left.AngleReverse.IsVisible = false;
					this.ChamferParams.RightGear.Right.AngleReverse.IsVisible = false;
				}
				// A checked lock keeps the user's offset; only an unchecked one is overwritten by
				// the computed pinion or wheel offset.
				if (AxialUserOffset.Pinion.LockState == CheckState.Unchecked)
				{
					AxialUserOffset.Pinion.Set(gearData.BevelStandardGeometricalParameters.AxialUserOffset.Pinion, false);
				}
				if (AxialUserOffset.Wheel.LockState == CheckState.Unchecked)
				{
					AxialUserOffset.Wheel.Set( gearData.BevelStandardGeometricalParameters.AxialUserOffset.Wheel, false );
				}
			}
			public void UpdateAvailability()
			{
				ChamferParams.UpdateAvailability();
				// Events of both offset controls are suppressed while their up/down buttons are
				// rechecked, so refreshing availability raises no change notifications.
				using (AxialUserOffset.Pinion.SuppressEvents())
				using (AxialUserOffset.Wheel.SuppressEvents())
				{
					AxialUserOffset.Pinion.CheckUpDownButtons();
					AxialUserOffset.Wheel.CheckUpDownButtons();
				}
			}

			private void OnSelectChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged( null );
				_controlsData.UpdateAvailability();
			}
		}
		/// <summary>
		/// Holds discretization and solver settings: section and point counts, spline degrees, loft
		/// precision, generator type and the hypoid-only convergence options. Committed edits
		/// notify the dialog but, unlike CorrectionParams, do not re-run availability.
		/// </summary>
		private class PrecisionParams
		{
			readonly IControlsData _data;
			public GroupControl Parent { get; }
			public SliderControl SectionCountControl { get; }
			public SliderControl EvolventCountControl { get; }
			public SliderControl ThrohoidCountControl { get; }
			public NumericInputControl PinionProfileDegreeControl { get; }
			public NumericInputControl PinionSpiralDegreeControl { get; }
			public NumericInputControl WheelProfileDegreeControl { get; }
			public NumericInputControl WheelSpiralDegreeControl { get; }
			public NumericInputControl LoftPrecisionNumeric { get; }
			public BevelGeneratorTypeSelect BevelGeneratorTypeSelect { get; }
			public BevelSectionPositionTypeSelectControl BevelSectionPositionTypeSelectControl { get; }
			public EquivalentHypoidCalculationTypeSelect EquivalentHypoidCalculationTypeSelect { get; }
			public BevelHypoidSolutionConvergenceSelect BevelHypoidSolutionConvergenceSelect { get; }
			public NumericInputControl SolutionConvergeanceNumeric { get; }
			public PrecisionParams(IControlsData data)
			{
				_data = data;
				Parent = new GroupControl();
				// Section count runs from 10 to 100 in whole steps; the two point counts below run
				// from 7 to 100. SaveInput rounds the slider values to int.
				SectionCountControl = Parent.Add( new SliderControl() { Label = IDS_BevelPrecision_SectionCount, Range = new Range( 10, 100 ), Step = 1 } );
				EvolventCountControl = Parent.Add( new SliderControl() { Label = IDS_BevelPrecision_Evolvent, Range = new Range( 7, 100 ), Step = 1 } );
				ThrohoidCountControl = Parent.Add( new SliderControl() { Label = IDS_BevelPrecision_Throhoid, Range = new Range( 7, 100 ), Step = 1 } );
				// Loft precision must be at least 1e-9 and may be bound to a variable, so it is
				// loaded with Set and saved through SetValue rather than through Value.
				LoftPrecisionNumeric = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_LoftPrecision,
					AllowVariable = true,
					Range = new Range( 1e-9, Range.AnyRealValue.Max )
				} );

				// Each of the four spline degrees is an integer of at least 3, edited with up/down
				// buttons.
				PinionProfileDegreeControl = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_PinionProfileDegree,
					Range = new Range( 3, Range.AnyRealValue.Max ),
					IsIntegral = true,
					HasUpDown = true,
				} );
				PinionSpiralDegreeControl = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_PinionSpiralDegree,
					Range = new Range( 3, Range.AnyRealValue.Max ),
					IsIntegral = true,
					HasUpDown = true,
				} );
				WheelProfileDegreeControl = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_WheelProfileDegree,
					Range = new Range( 3, Range.AnyRealValue.Max ),
					IsIntegral = true,
					HasUpDown = true,
				} );
				WheelSpiralDegreeControl = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_WheelSpiralDegree,
					Range = new Range( 3, Range.AnyRealValue.Max ),
					IsIntegral = true,
					HasUpDown = true,
				} );
				BevelGeneratorTypeSelect = Parent.Add( new BevelGeneratorTypeSelect() );
				BevelSectionPositionTypeSelectControl = Parent.Add( new BevelSectionPositionTypeSelectControl() );
				// Still loaded and saved, so the stored section position type passes through the
				// dialog unchanged.
				BevelSectionPositionTypeSelectControl.IsVisible = false;	// всегда скрыт

				EquivalentHypoidCalculationTypeSelect = Parent.Add( new EquivalentHypoidCalculationTypeSelect() );
				BevelHypoidSolutionConvergenceSelect = Parent.Add( new BevelHypoidSolutionConvergenceSelect() );
				// Convergence value has a lower bound of 1e-10 and is shown with precision 1e-11,
				// one step finer than that bound.
				SolutionConvergeanceNumeric = Parent.Add( new NumericInputControl()
				{
					Label = IDS_BevelPrecision_HypoidSolutionConvergenceValue,
					AllowVariable = true,
					Range = new Range( 1e-10, Range.AnyRealValue.Max ),
					Precision = 1e-11
				} );

				// Numeric inputs notify through ChangesApplied once an edit is committed,
				// selectors through SelectedItemChanged. The sliders get no handler here, so their
				// values are read only when SaveInput runs.
				PinionProfileDegreeControl.ChangesApplied += OnChangesApplied;
				PinionSpiralDegreeControl.ChangesApplied += OnChangesApplied;
				WheelProfileDegreeControl.ChangesApplied += OnChangesApplied;
				WheelSpiralDegreeControl.ChangesApplied += OnChangesApplied;
				LoftPrecisionNumeric.ChangesApplied += OnChangesApplied;
				SolutionConvergeanceNumeric.ChangesApplied += OnChangesApplied;
				BevelGeneratorTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
				BevelSectionPositionTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				EquivalentHypoidCalculationTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
				BevelHypoidSolutionConvergenceSelect.SelectedItemChanged += OnSelectedItemChanged;
			}

			private void OnChangesApplied(object sender, BaseEventArgs e)
			{
				_data.TriggerInputChanged( null );
			}
			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_data.TriggerInputChanged( null );
			}
			/// <summary>
			/// Copies the pair's PrecisionInput into the controls and sets visibility of the
			/// hypoid-only controls from the calculation standard and tooth form.
			/// </summary>
			public void LoadInput(BevelGearPair bevelGear)
			{
				PrecisionInput precisionInput = bevelGear.Parameters.PrecisionInput;
				SectionCountControl.Value = precisionInput.SectionCount;
				EvolventCountControl.Value = precisionInput.EvolventPointsCount;
				ThrohoidCountControl.Value = precisionInput.ThrohoidPointsCount;
				LoftPrecisionNumeric.Set( precisionInput.LoftPrecision );
				BevelSectionPositionTypeSelectControl.Load( precisionInput.BevelSectionPositionType );
				PinionProfileDegreeControl.Value = precisionInput.Pinion.ProfileSplineDegree;
				PinionSpiralDegreeControl.Value = precisionInput.Pinion.SpiralSplineDegree;
				WheelProfileDegreeControl.Value = precisionInput.Wheel.ProfileSplineDegree;
				WheelSpiralDegreeControl.Value = precisionInput.Wheel.SpiralSplineDegree;
				BevelGeneratorTypeSelect.Load( precisionInput.BevelGeneratorType );

				EquivalentHypoidCalculationTypeSelect.Load( precisionInput.EquivalentHypoidCalculationType );
				// The equivalent hypoid and convergence settings apply only to a hypoid tooth form
				// under the ISO 23509 standard; for every other combination they stay hidden but are
				// still saved.
				bool isHypoid = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 && bevelGear.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
				EquivalentHypoidCalculationTypeSelect.IsVisible = isHypoid;

				BevelHypoidSolutionConvergenceSelect.Load( precisionInput.HypoidSolutionConvergenceType );
				BevelHypoidSolutionConvergenceSelect.IsVisible = isHypoid;
				SolutionConvergeanceNumeric.Set( precisionInput.SolutionConvergence );
				// The numeric value appears only for an ISO 23509 hypoid pair whose convergence
				// type is ByValue; with any other convergence type it is hidden even though its
				// value is loaded.
				SolutionConvergeanceNumeric.IsVisible = isHypoid && precisionInput.HypoidSolutionConvergenceType == BevelHypoidSolutionConvergence.ByValue;
			}
			/// <summary>
			/// Writes every control back into the pair's PrecisionInput, hidden ones included.
			/// </summary>
			public void SaveInput(BevelGearPair bevelGear)
			{
				var precisionInput = bevelGear.Parameters.PrecisionInput;
				// Slider values are doubles; Math.Round uses round-half-to-even by default, so
				// 12.5 saves as 12 and 13.5 as 14.
				precisionInput.SectionCount = (int)Math.Round( SectionCountControl.Value );
				precisionInput.EvolventPointsCount = (int)Math.Round( EvolventCountControl.Value );
				precisionInput.ThrohoidPointsCount = (int)Math.Round( ThrohoidCountControl.Value );
				// LoftPrecision pulls its value from the control, while SolutionConvergence below
				// is pushed into by the control's Save; both copy the control's value into the
				// stored parameter.
				precisionInput.LoftPrecision.SetValue( LoftPrecisionNumeric );
				precisionInput.BevelSectionPositionType = BevelSectionPositionTypeSelectControl.SelectedEnum;
				precisionInput.Pinion.ProfileSplineDegree = (int)Math.Round( PinionProfileDegreeControl.Value );
				precisionInput.Pinion.SpiralSplineDegree = (int)Math.Round( PinionSpiralDegreeControl.Value );
				precisionInput.Wheel.ProfileSplineDegree = (int)Math.Round( WheelProfileDegreeControl.Value );
				precisionInput.Wheel.SpiralSplineDegree = (int)Math.Round( WheelSpiralDegreeControl.Value );
				precisionInput.BevelGeneratorType = BevelGeneratorTypeSelect.SelectedEnum;

				precisionInput.EquivalentHypoidCalculationType = EquivalentHypoidCalculationTypeSelect.SelectedEnum;
				precisionInput.HypoidSolutionConvergenceType = BevelHypoidSolutionConvergenceSelect.SelectedEnum;
				SolutionConvergeanceNumeric.Save( precisionInput.SolutionConvergence );
			}
		}
		/// <summary>
		/// Convergence type selector whose item texts come from each enum value's GetDescription.
		/// </summary>
		internal class BevelHypoidSolutionConvergenceSelect : EnumSelectControl<BevelHypoidSolutionConvergence>
		{
			public BevelHypoidSolutionConvergenceSelect() : base( it => it.GetDescription() )
			{
				Label = IDS_BevelPrecision_HypoidSolutionConvergenceType;
			}
		}
		/// <summary>
		/// Generator type selector whose item texts come from each enum value's GetDescription.
		/// </summary>
		internal class BevelGeneratorTypeSelect : EnumSelectControl<BevelCalculationGeneratorType>
		{
			public BevelGeneratorTypeSelect() : base( it => it.GetDescription() )
			{
				Label = IDS_BevelPrecision_BevelGeneratorType;
			}
		}
		/// <summary>
		/// Holds drive parameters, the rotation direction, the computed force read-outs and the
		/// pinion and wheel materials. Forces are display-only and change only through
		/// LoadIntermediate.
		/// </summary>
		private class OperatingParams
		{
			private readonly IControlsData _data;
			public GroupControl Parent { get; }
			public DriveParametersControl DriveParametersControl { get; }
			public FrameControl ForceGroup { get; private set; }
			/// <summary>
			/// Private to this class; LoadInput, SaveInput and LoadIntermediate reach it directly.
			/// </summary>
			BevelPinionRotationDirectionSelect PinionRotationDirectionSelect { get; }
			public NumericInputControl CircularForce { get; set; }
			public BevelAxialForce AxialForce { get; set; }
			public BevelRadialForceForce RadialForce { get; set; }
			public MaterialControl PinionMaterialControl { get; }
			public MaterialControl WheelMaterialControl { get; }
			public OperatingParams(IControlsData data)
			{
				_data = data;
				Parent = new GroupControl();
				DriveParametersControl = new DriveParametersControl( data );
				Parent.Add( DriveParametersControl.Parent );
				ForceGroup = new FrameControl()
				{
					HeaderText = IDS_PowerCharacteristicControls
				};
				PinionRotationDirectionSelect = ForceGroup.Add( new BevelPinionRotationDirectionSelect() );
				// Disabled, so it only displays the circular force in newtons that
				// LoadIntermediate copies from the computed power data.
				CircularForce = ForceGroup.Add( new NumericInputControl()
				{
					Label = Constants.BevelPowerInput.CircularForce_Ft.Name,
					HintText = Constants.BevelPowerInput.CircularForce_Ft.Symbol,
					Unit = TFlex.Model.Units.StandardUnits.Force.Newton,
					IsEnabled = false,
				} );

				AxialForce = new BevelAxialForce( data );
				RadialForce = new BevelRadialForceForce( data );
				ForceGroup.Add( AxialForce.Parent );
				ForceGroup.Add( RadialForce.Parent );
				Parent.Add( ForceGroup );

				// Only the rotation direction and material choices notify the dialog; the force
				// controls are not editable.
				PinionRotationDirectionSelect.SelectedItemChanged += OnSelectedItemChanged;

				PinionMaterialControl = new MaterialControl()
				{
					Label = IDS_BevelOperating_PinionMaterial
				};
				WheelMaterialControl = new MaterialControl()
				{
					Label = IDS_BevelOperating_WheelMaterial
				};
				Parent.Add( PinionMaterialControl.CompoundControl );
				Parent.Add( WheelMaterialControl.CompoundControl );

				PinionMaterialControl.MaterialSelected += OnMaterialSelected;
				WheelMaterialControl.MaterialSelected += OnMaterialSelected;
			}

			private void OnMaterialSelected(object sender, EventArgs e)
			{
				_data.TriggerInputChanged( null );
			}

			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_data.TriggerInputChanged( null );
			}

			/// <summary>
			/// The rotation direction's hint shows the computed rotation and tooth direction. The
			/// selector is hidden for straight teeth, and the whole force frame is hidden for
			/// hypoid pairs.
			/// </summary>
			internal void LoadIntermediate(BevelGearData data)
			{
				PinionRotationDirectionSelect.HintText = data.BevelStandardGeometricalParameters.Power.RotationDirectionAndToothDirection;
				CircularForce.Set( data.BevelStandardGeometricalParameters.Power.CircularForce_Ft, true );
				AxialForce.LoadIntermediate( data );
				RadialForce.LoadIntermediate( data );
				PinionRotationDirectionSelect.IsVisible = !data.BevelStandardGeometricalParameters.IsStraightTooth;
				ForceGroup.IsVisible = !data.BevelStandardGeometricalParameters.IsHypoid;
			}

			internal void LoadInput(BevelGearPair bevelGear)
			{
				OperatingInput operatingInput = bevelGear.Parameters.OperatingInput;
				bool isDefineInAssembly = false;
				// True when the load owner of either the pinion or the gear parent is defined in
				// the assembly; passed on to UpdateData.
				if (bevelGear.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad.IsDefineInAssembly ||
					bevelGear.Parameters.OnPluginBindingParam.GearParent.OwnerLoad.IsDefineInAssembly)
				{
					isDefineInAssembly = true;
				}
				// Events of the diagram checkbox and load object selector are suppressed so
				// loading them does not raise change notifications.
				using (DriveParametersControl.ByDiagram.SuppressEvents())
				using (DriveParametersControl.LoadObject.SuppressEvents())
				{
					DriveParametersControl.ByDiagram.IsChecked = operatingInput.IsByDiagram ? true : false;
					DriveParametersControl.LoadObject.Load( operatingInput.LoadObject );
				}
				DriveParametersControl.SelectedAnalysisParameters = operatingInput.SelectedAnalysisParameters;
				// Called with false here and true in SaveInput; the same Power, Revolutions and
				// Torque objects of OperatingInput are passed both times.
				DriveParametersControl.UpdateData( operatingInput.Power, operatingInput.Revolutions, operatingInput.Torque, operatingInput.IsByDiagram, false, isDefineInAssembly );
				PinionRotationDirectionSelect.Load( operatingInput.PinionRotationDirection );

				// A stored material name wins; otherwise the name comes from the 3D fragment's
				// material.
				string pinionMaterial = GetMaterialName( bevelGear.PinionFragment.Value, operatingInput.PinionMaterial );
				string wheelMaterial = GetMaterialName( bevelGear.WheelFragment.Value, operatingInput.WheelMaterial );
				PinionMaterialControl.SetMaterialName( pinionMaterial, true );
				WheelMaterialControl.SetMaterialName( wheelMaterial, true );
			}

			/// <summary>
			/// Returns inputMaterial.Name when it is neither null nor empty. Otherwise it falls
			/// back to the fragment's material name, and to an empty string when the fragment, its
			/// material or that name is null. Example: a stored empty name with a fragment whose
			/// material is named returns that material's name.
			/// </summary>
			private string GetMaterialName(TFlex.Model.Model3D.Fragment3D fragment, BevelMaterial inputMaterial)
			{
				string res = inputMaterial.Name;
				if (string.IsNullOrEmpty( res ))
				{
					res = fragment?.Material?.Name ?? "";
				}
				return res;
			}

			internal void SaveInput(BevelGearPair bevelGear)
			{
				OperatingInput operatingInput = bevelGear.Parameters.OperatingInput;
				bool isDefineInAssembly = false;

				if (bevelGear.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad.IsDefineInAssembly ||
					bevelGear.Parameters.OnPluginBindingParam.GearParent.OwnerLoad.IsDefineInAssembly)
				{
					isDefineInAssembly = true;
				}
				// IsChecked is nullable; GetValueOrDefault saves a null state as false.
				operatingInput.IsByDiagram = DriveParametersControl.ByDiagram.IsChecked.GetValueOrDefault();
				operatingInput.LoadObject = DriveParametersControl.LoadObject.SelectedEnum;
				// Runs after IsByDiagram has been written, so UpdateData receives the mode just
				// saved.
				DriveParametersControl.UpdateData( operatingInput.Power, operatingInput.Revolutions, operatingInput.Torque, operatingInput.IsByDiagram, true, isDefineInAssembly );
				operatingInput.SelectedAnalysisParameters = DriveParametersControl.SelectedAnalysisParameters;
				operatingInput.PinionRotationDirection = PinionRotationDirectionSelect.SelectedEnum;
				// Each material is replaced with a new BevelMaterial holding only the name shown
				// in its control.
				operatingInput.PinionMaterial = new BevelMaterial()
				{
					Name = PinionMaterialControl.MaterialName
				};
				operatingInput.WheelMaterial = new BevelMaterial()
				{
					Name = WheelMaterialControl.MaterialName
				};
			}
		}

		/// <summary>
		/// Pinion and wheel axial force pair, in newtons and disabled, so it only displays computed
		/// values.
		/// </summary>
		internal class BevelAxialForce : BasePairGroup
		{
			public BevelAxialForce(IControlsData data) : base( data )
			{
				Parent.Label = Constants.BevelPowerInput.AxialForce_Fx.Name;
				Parent.HintText = Constants.BevelPowerInput.AxialForce_Fx.Symbol;
				Pinion.Unit = TFlex.Model.Units.StandardUnits.Force.Newton;
				Wheel.Unit = TFlex.Model.Units.StandardUnits.Force.Newton;
				Pinion.IsEnabled = false;
				Wheel.IsEnabled = false;
			}
			internal void LoadIntermediate(BevelGearData data)
			{
				// Values come from the computed power data and are set with the same second
				// argument used for the other computed read-outs.
				var loaded = data.BevelStandardGeometricalParameters.Power.AxialForce_Fx;
				Pinion.Set( loaded.Pinion, true );
				Wheel.Set( loaded.Wheel, true );
			}
		}

		/// <summary>
		/// Pinion and wheel radial force pair, in newtons and disabled, filled only from computed
		/// values.
		/// </summary>
		internal class BevelRadialForceForce : BasePairGroup
		{
			public BevelRadialForceForce(IControlsData data) : base( data )
			{
				Parent.Label = Constants.BevelPowerInput.RadialForce_Fr.Name;
				Parent.HintText = Constants.BevelPowerInput.RadialForce_Fr.Symbol;
				Pinion.Unit = TFlex.Model.Units.StandardUnits.Force.Newton;
				Wheel.Unit = TFlex.Model.Units.StandardUnits.Force.Newton;
				Pinion.IsEnabled = false;
				Wheel.IsEnabled = false;
			}

			internal void LoadIntermediate(BevelGearData data)
			{
				// Reads the computed radial force pair from the power data and shows each side in
				// its own control.
				var loaded = data.BevelStandardGeometricalParameters.Power.RadialForce_Fr;
				Pinion.Set( loaded.Pinion, true );
				Wheel.Set( loaded.Wheel, true );
			}
		}
		internal class BevelPinionRotationDirectionSelect : EnumSelectControl<BevelPinionRotationDirection>
		{
			/// <summary>
			/// Rotation direction selector whose item texts come from each enum value's
			/// GetDescription.
			/// </summary>
			public BevelPinionRotationDirectionSelect() : base( it => it.GetDescription() )
			{
				Label = IDS_BevelOperating_RotationDirection_Name;
			}
		}
		private partial class GeometricAnalysisParams
		{
			/// <summary>
			/// Root tab control placed by the dialog; it holds a single tab with the standardized
			/// analysis controls.
			/// </summary>
			public TabControl Tabs { get; }
			public ButtonControl StartStandardizedButton => _standardizedControls.StartButton;

			/// <summary>
			/// Creates the standardized controls before StartStandardizedButton can be read, since
			/// that property forwards to them.
			/// </summary>
			public GeometricAnalysisParams(IControlsData data)
			{
				Tabs = new TabControl();
				_standardizedControls = new StandardizedGeomAnalysisControls( data );
				Tabs.Tabs.Add( new Tab()
				{
					Control = _standardizedControls.Parent
				} );
			}


			/// <summary>
			/// Load, save and intermediate calls are forwarded unchanged to the standardized
			/// controls.
			/// </summary>
			public void LoadInput(BevelGearPair gear)
			{
				_standardizedControls.LoadInput( gear );
			}

			public void SaveInput(BevelGearPair gear)
			{
				_standardizedControls.SaveInput( gear );
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				_standardizedControls.LoadIntermediate( gearData );
			}
		}

		private partial class StrengthParams
		{
			/// <summary>
			/// Root tab control holding a single tab with the standard strength parameters; the two
			/// button properties forward to the ISO part of those parameters.
			/// </summary>
			public TabControl Parent { get; }
			public ButtonControl IsoCoeffsButton => StrengthStandardParams.StrengthStandardIsoParams.ShowCoefficientsButton;
			public ButtonControl IsoResultsButton => StrengthStandardParams.StrengthStandardIsoParams.ShowResultsButton;

			internal StrengthStandardParams StrengthStandardParams { get; }

			public StrengthParams(IControlsData data)
			{
				Parent = new TabControl();
				StrengthStandardParams = new StrengthStandardParams( data );
				Parent.Tabs.Add( new Tab()
				{
					Control = StrengthStandardParams.Parent
				} );
			}
			
			/// <summary>
			/// Forwards loading to the standard strength parameters, the only tab this class
			/// creates.
			/// </summary>
			internal void LoadInput(BevelGearPair bevelGear)
			{
				StrengthStandardParams.LoadInput( bevelGear );
			}

		}
	}
}
