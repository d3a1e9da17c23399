/*
 * MainGearingParams builds the main-gearing section of the bevel gearing dialog and moves values
 * between its controls and MainGearingInput. The constructor creates each control, appends it to
 * one GroupControl and routes edits and selection changes to IControlsData.TriggerInputChanged.
 * LoadInput fills the controls from a BevelGearPair and decides which of them are visible for the
 * active calculation standard. SaveInput writes them back into a GearingInput. LoadIntermediate
 * refreshes only the values that come from calculated gear data, and UpdateAvailability
 * re-evaluates visibility and lock buttons from the tooth-form selections held by GeomCalcParams.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OxyPlot;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Units;
using Path = System.IO.Path;

namespace TFlex.Gears.Plugin.Bevel
{
	partial class GearingDialog : IControlsData
	{
		#region Nested classes
		partial class MainGearingParams
		{
			/// <summary>
			/// Controls are appended to Parent in construction order. geomCalcParams is kept so
			/// UpdateAvailability can read the tooth-form and ISO method selectors that live in
			/// another section.
			/// </summary>
			internal MainGearingParams(IControlsData data, GeomCalcParams geomCalcParams)
			{
				_controlsData = data;
				Parent = new GroupControl();
				_geomCalcParams = geomCalcParams;

				MiddleSpiralAngleControl = new MiddleSpiralAngleControl(data);
				Parent.Add(MiddleSpiralAngleControl.Parent);

				ShaftAngle = Parent.Add(new NumericInputControl()
				{
					Label = Resources.IDS_BevelGearing_Main_ShaftAngle,
					Unit = StandardUnits.Angle.Degree,
					AllowVariable = true
				});

				HypoidShiftGrid = new HypoidShiftGrid(data);
				Parent.Add(HypoidShiftGrid.Parent);

				ModelTypeSelectControl = Parent.Add(new ModelTypeSelectControl(data));

				Ratio = Parent.Add(new NumericInputControl()
				{
					Label = Resources.IDS_BevelGearing_Main_Ratio,
					AllowVariable = true
				});
				// The lower bound of 1e-6 rejects zero and negative ratios while still allowing
				// any positive value.
				Ratio.SetRange(new Range(1e-6, double.PositiveInfinity));

				TeethGroup = new TeethGroup(data);
				// The two Unlocked handlers tie the pinion and gear teeth counts together, so
				// changing one lock also updates the other.
				TeethGroup.Pinion.Unlocked += OnPinionTeethNumberControlUnlocked;
				TeethGroup.Gear.Unlocked += OnGearTeethNumberControlUnlocked;
				Parent.Add(TeethGroup.Parent);

				DepthGroup = new DepthGroup(data);
				// The pinion depth is not user-editable here. LoadIntermediate reloads it from the
				// input after each calculation.
				DepthGroup.Pinion.IsEnabled = false;
				Parent.Add(DepthGroup.Parent);

				BacklashGroup = new BacklashGroup(data);
				Parent.Add(BacklashGroup.Parent);
				// Kₗ accepts 0.8 to 1.2, and LoadInput shows it only under the GOST standard.
				CoefficientKl = Parent.Add(new NumericInputControl
				{
					Label = "Kₗ",
					HintText = Resources.IDS_BevelGearing_Main_CoefficientKl_Hint,
					AllowVariable = true,
					Range = new Range(0.8, 1.2),
				});

				OffsetCoefGostGroup = new OffsetCoefPinionGostGroup(data);
				Parent.Add(OffsetCoefGostGroup.Parent);
				// Only the pinion offset is entered. The wheel value is disabled and filled by
				// LoadIntermediate from calculated gear data.
				OffsetCoefGostGroup.Wheel.IsEnabled = false;

				OffsetCoefPinionDinGroup = new OffsetCoefPinionDinGroup(data);
				Parent.Add(OffsetCoefPinionDinGroup.Parent);
				OffsetCoefPinionDinGroup.Wheel.IsEnabled = false;

				GeneralParamInputTypeGostSelectControl = Parent.Add(new GeneralParamInputTypeGostSelectControl());

				ThicknessCorrectionCoefPinion = new ThicknessCorrectionCoefPinion(data);
				Parent.Add(ThicknessCorrectionCoefPinion.Parent);
				// As with the offset groups, the wheel value is display-only and set from
				// calculated data in LoadIntermediate.
				ThicknessCorrectionCoefPinion.Wheel.IsEnabled = false;

				CoefficientKaCalcTypeSelect = Parent.Add(new GostCoefficientKaCalcTypeSelectControl());
				
				CoefficientKaGroup = new CoefficientKaGroup(data);
				Parent.Add(CoefficientKaGroup.Parent);

				AddendumAnglePair = new AddendumAnglePair(data);
				Parent.Add(AddendumAnglePair.Parent);

				// Selection changes and applied numeric edits both end in TriggerInputChanged,
				// which asks the dialog to re-read its input.
				GeneralParamInputTypeGostSelectControl.SelectedItemChanged += OnSelectedItemChanged;

				ShaftAngle.ChangesApplied += OnChangesApplied;
				Ratio.ChangesApplied += OnChangesApplied;
				CoefficientKl.ChangesApplied += OnChangesApplied;
				OffsetCoefPinionDinGroup.Pinion.ChangesApplied += OnChangesApplied;
				AddendumAnglePair.Pinion.ChangesApplied += OnChangesApplied;
				AddendumAnglePair.Wheel.ChangesApplied += OnChangesApplied;
				CoefficientKaCalcTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
				CoefficientKaGroup.Pinion.ChangesApplied += OnChangesApplied;
				CoefficientKaGroup.Wheel.ChangesApplied += OnChangesApplied;
			}

			void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			void OnChangesApplied(object sender, BaseEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// The gear's lock is cleared inside SuppressEvents, so this assignment does not raise
			/// the gear's own handlers and cannot bounce back into this one. Recalculation is then
			/// requested once.
			/// </summary>
			void OnPinionTeethNumberControlUnlocked(object sender, BaseEventArgs e)
			{
				using (TeethGroup.Gear.SuppressEvents())
					TeethGroup.Gear.LockState = CheckState.Unchecked;
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// Mirror of the pinion handler, with the pinion's lock cleared under suppression.
			/// </summary>
			void OnGearTeethNumberControlUnlocked(object sender, BaseEventArgs e)
			{
				using (TeethGroup.Pinion.SuppressEvents())
					TeethGroup.Pinion.LockState = CheckState.Unchecked;
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// The spiral-angle control is shown if any of the three tooth-form selectors (generic,
			/// GOST, DIN) is not Straight. One non-straight selection is therefore enough,
			/// whichever standard is active.
			/// </summary>
			internal void UpdateAvailability()
			{
				var isRolledSpiralTooth =
					_geomCalcParams.ToothFormTypeSelectControl.SelectedEnum !=
					BevelToothFormType.Straight ||
					_geomCalcParams.GostToothFormTypeSelect.SelectedEnum !=
					BevelToothFormTypeGost.Straight ||
					_geomCalcParams.DinToothFormTypeSelect.SelectedEnum !=
					BevelToothFormTypeDin.Straight;
						
				MiddleSpiralAngleControl.Parent.IsVisible = isRolledSpiralTooth;

				// Any ISO 23509 method other than Method0 shows the hypoid shift controls.
				var isHypoid = _geomCalcParams.BevelISO23509MethodSelectControl.SelectedEnum !=
				                    BevelISO23509Method.Method0;

				HypoidShiftGrid.Parent.IsVisible = isHypoid;

				// When the ratio is given through teeth numbers it is derived, so the Ratio field
				// is disabled and the teeth lock buttons are hidden.
				var isEditableBevelRatioInType =
					ModelTypeSelectControl.SelectedEnum != BevelRatioInputType.TeethNumber;

				Ratio.IsEnabled = isEditableBevelRatioInType;

				using (TeethGroup.Pinion.SuppressEvents())
				using (TeethGroup.Gear.SuppressEvents())
				{
					if (ModelTypeSelectControl.SelectedEnum ==
					    BevelRatioInputType.TeethNumber)
					{
						TeethGroup.Pinion.LockMode = ToolVisibility.None;
						TeethGroup.Gear.LockMode = ToolVisibility.None;
					}
					else
					{
						TeethGroup.Pinion.LockMode = ToolVisibility.Button;
						TeethGroup.Gear.LockMode = ToolVisibility.Button;
					}
				}

				// Every control refreshed below is wrapped in SuppressEvents, so recomputing
				// up/down buttons raises no ChangesApplied and does not trigger another
				// recalculation.
				using (ShaftAngle.SuppressEvents())
				using (MiddleSpiralAngleControl.AngleControl.SuppressEvents())
				using (HypoidShiftGrid.ShiftNumeric.SuppressEvents())
				using (Ratio.SuppressEvents())
				using (DepthGroup.Pinion.SuppressEvents())
				using (DepthGroup.Gear.SuppressEvents())
				using (TeethGroup.Pinion.SuppressEvents())
				using (TeethGroup.Gear.SuppressEvents())
				using (BacklashGroup.BacklashControl.SuppressEvents())
				using (CoefficientKl.SuppressEvents())
				using (OffsetCoefGostGroup.Pinion.SuppressEvents())
				using (OffsetCoefGostGroup.Wheel.SuppressEvents())
				using (OffsetCoefPinionDinGroup.Pinion.SuppressEvents())
				using (OffsetCoefPinionDinGroup.Wheel.SuppressEvents())
				using (ThicknessCorrectionCoefPinion.Pinion.SuppressEvents())
				using (ThicknessCorrectionCoefPinion.Wheel.SuppressEvents())
				using (CoefficientKaGroup.Pinion.SuppressEvents())
				using (CoefficientKaGroup.Wheel.SuppressEvents())
				using (AddendumAnglePair.Pinion.SuppressEvents())
				using (AddendumAnglePair.Wheel.SuppressEvents())
				{
					TFlexUtils.CheckUpDownButtons(ShaftAngle);
					TFlexUtils.CheckUpDownButtons(MiddleSpiralAngleControl.AngleControl);
					TFlexUtils.CheckUpDownButtons(HypoidShiftGrid.ShiftNumeric);
					TFlexUtils.CheckUpDownButtons(Ratio);
					TFlexUtils.CheckUpDownButtons(DepthGroup.Pinion);
					TFlexUtils.CheckUpDownButtons(DepthGroup.Gear);
					TFlexUtils.CheckUpDownButtons(TeethGroup.Pinion);
					TFlexUtils.CheckUpDownButtons(TeethGroup.Gear);
					TFlexUtils.CheckUpDownButtons(BacklashGroup.BacklashControl);
					TFlexUtils.CheckUpDownButtons(CoefficientKl);
					TFlexUtils.CheckUpDownButtons(OffsetCoefGostGroup.Pinion);
					TFlexUtils.CheckUpDownButtons(OffsetCoefGostGroup.Wheel);
					TFlexUtils.CheckUpDownButtons(OffsetCoefPinionDinGroup.Pinion);
					TFlexUtils.CheckUpDownButtons(OffsetCoefPinionDinGroup.Wheel);
					TFlexUtils.CheckUpDownButtons(ThicknessCorrectionCoefPinion.Pinion);
					TFlexUtils.CheckUpDownButtons(ThicknessCorrectionCoefPinion.Wheel);
					TFlexUtils.CheckUpDownButtons(CoefficientKaGroup.Pinion);
					TFlexUtils.CheckUpDownButtons(CoefficientKaGroup.Wheel);
					TFlexUtils.CheckUpDownButtons(AddendumAnglePair.Pinion);
					TFlexUtils.CheckUpDownButtons(AddendumAnglePair.Wheel);
				}
			}
			/// <summary>
			/// ModelTypeSelectControl is loaded before the lock block below because that block
			/// branches on its selection.
			/// </summary>
			internal void LoadInput(BevelGearPair bevelGear)
			{
				MainGearingInput mainGearingInput = bevelGear.Parameters.MainGearingInput;

				MiddleSpiralAngleControl.Load(bevelGear.Parameters);
				ShaftAngle.Load(mainGearingInput.ShaftAngle);
				HypoidShiftGrid.ShiftNumeric.Load(mainGearingInput.HypoidShift);
				HypoidShiftGrid.DirectionSelect.Load(mainGearingInput.HypoidShiftDirection);
				// The direction selector appears only for ISO 23509 with the Hypoid tooth form.
				// Other combinations keep the loaded direction hidden.
				HypoidShiftGrid.DirectionSelect.IsVisible =
					bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
					bevelGear.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
				ModelTypeSelectControl.Load(mainGearingInput.BevelRatioInputType);
				Ratio.Load(mainGearingInput.GearRatio);
				TeethGroup.Pinion.Load(mainGearingInput.PinionTeethNumber);
				TeethGroup.Gear.Load(mainGearingInput.GearTeethNumber);
				// если отношения зафиксировано
				using (TeethGroup.Pinion.SuppressEvents())
				using (TeethGroup.Gear.SuppressEvents())
				{

					if (ModelTypeSelectControl.SelectedEnum == BevelRatioInputType.TeethNumber)
					{
						TeethGroup.Pinion.LockMode = ToolVisibility.None;
						TeethGroup.Pinion.LockState = CheckState.Unchecked;
						TeethGroup.Gear.LockMode = ToolVisibility.None;
						TeethGroup.Gear.LockMode = ToolVisibility.None;
					}
					else
					{
						TeethGroup.Pinion.LockMode = ToolVisibility.Button;
						TeethGroup.Gear.LockMode = ToolVisibility.Button;
					}

					// This runs for both input types, so it sets the final lock states. Pinion as
					// the selected model leaves the pinion unchecked and the gear checked.
					// SaveInput reads the pinion's state back the same way.
					if (mainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Pinion)
					{
						TeethGroup.Pinion.LockState = CheckState.Unchecked;
						TeethGroup.Gear.LockState = CheckState.Checked;
					}
					else
					{
						TeethGroup.Pinion.LockState = CheckState.Checked;
						TeethGroup.Gear.LockState = CheckState.Unchecked;
					}
				}
				DepthGroup.Pinion.Load(mainGearingInput.PinionDepth);
				DepthGroup.Gear.Load(mainGearingInput.GearDepth);
				BacklashGroup.Load(mainGearingInput);

				GeneralParamInputTypeGostSelectControl.Load(bevelGear);

				OffsetCoefGostGroup.Pinion.Load(mainGearingInput.OffsetCoefPinionGost);
				OffsetCoefPinionDinGroup.Pinion.Load(mainGearingInput.OffsetCoefPinionDin);
				ThicknessCorrectionCoefPinion.Pinion.Load(mainGearingInput.ThicknessCorrectionCoefPinion);
				// The pinion thickness correction becomes read-only when the parameters report
				// that it is calculated rather than entered.
				ThicknessCorrectionCoefPinion.Pinion.IsReadOnly =
					bevelGear.Parameters.IsThicknessCorrectionCoefPinionCalculated();

				CoefficientKl.Load(mainGearingInput.CoefficientKl);

				CoefficientKaCalcTypeSelect.Load(mainGearingInput.GostCoefficientKaCalcType);
				CoefficientKaGroup.Load(bevelGear);

				AddendumAnglePair.Load(bevelGear);

				// Visibility follows the standard. ISO shows backlash. GOST shows the
				// general-parameter input type, the GOST offset, the thickness correction and Kₗ.
				// DIN shows only the DIN offset.
				var isIso = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
				BacklashGroup.Parent.IsVisible = isIso;

				var isGost = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;
				GeneralParamInputTypeGostSelectControl.IsVisible = isGost;
				OffsetCoefGostGroup.Parent.IsVisible = isGost;

				var isDin = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
				OffsetCoefPinionDinGroup.Parent.IsVisible = isDin;
				ThicknessCorrectionCoefPinion.Parent.IsVisible = isGost;
				CoefficientKl.IsVisible = isGost;

				var isII = bevelGear.Parameters.StandardizedInput.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII;
				// For form II under GOST, straight teeth always show the Ka group. Other tooth
				// forms show it only when Ka is given as coefficients.
				CoefficientKaGroup.Parent.IsVisible = isGost && isII && ((mainGearingInput.GostCoefficientKaCalcType == BevelGostCoefficientKaCalcType.ByCoefficient && bevelGear.Parameters.GeometryCalcInput.BevelToothFormTypeGost != BevelToothFormTypeGost.Straight) || bevelGear.Parameters.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Straight);
				// The Ka method selector is offered only for GOST form II with non-straight teeth.
				// Example: GOST, form II, spiral teeth and ByCoefficient show both the selector
				// and the Ka group. Straight teeth hide the selector but keep the group.
				CoefficientKaCalcTypeSelect.IsVisible = isGost && isII && bevelGear.Parameters.GeometryCalcInput.BevelToothFormTypeGost != BevelToothFormTypeGost.Straight;
			}
			/// <summary>
			/// Only pinion-side values of the paired coefficient groups are saved here. Their wheel
			/// values are derived and come back through LoadIntermediate.
			/// </summary>
			internal void SaveInput(GearingInput gearingInput)
			{
				MainGearingInput mainGearingInput = gearingInput.MainGearingInput;

				MiddleSpiralAngleControl.Save(gearingInput);
				ShaftAngle.Save(mainGearingInput.ShaftAngle);
				HypoidShiftGrid.ShiftNumeric.Save(mainGearingInput.HypoidShift);
				mainGearingInput.HypoidShiftDirection = HypoidShiftGrid.DirectionSelect.SelectedEnum;
				mainGearingInput.BevelRatioInputType = ModelTypeSelectControl.SelectedEnum;
				Ratio.Save(mainGearingInput.GearRatio);
				TeethGroup.Pinion.Save(mainGearingInput.PinionTeethNumber);
				TeethGroup.Gear.Save(mainGearingInput.GearTeethNumber);

				// RatioToothSelectedModel is written only in Ratio mode. In TeethNumber mode the
				// stored choice is kept unchanged. An unchecked pinion lock maps to Pinion and
				// anything else maps to Gear.
				if (ModelTypeSelectControl.SelectedEnum == BevelRatioInputType.Ratio)
				{
					if (TeethGroup.Pinion.LockState == CheckState.Unchecked)
					{
						mainGearingInput.RatioToothSelectedModel =
							RatioToothSelectedModel.Pinion;
					}
					else
					{
						mainGearingInput.RatioToothSelectedModel =
							RatioToothSelectedModel.Gear;
					}
				}

				DepthGroup.Pinion.Save(mainGearingInput.PinionDepth);
				DepthGroup.Gear.Save(mainGearingInput.GearDepth);
				BacklashGroup.Save(mainGearingInput);
				mainGearingInput.GeneralParamInputTypeGost = GeneralParamInputTypeGostSelectControl.SelectedEnum;
				OffsetCoefGostGroup.Pinion.Save(mainGearingInput.OffsetCoefPinionGost);
				OffsetCoefPinionDinGroup.Pinion.Save(mainGearingInput.OffsetCoefPinionDin);
				ThicknessCorrectionCoefPinion.Pinion.Save(mainGearingInput.ThicknessCorrectionCoefPinion);
				CoefficientKl.Save(mainGearingInput.CoefficientKl);
				// The user-Ka flags are computed from the lock states before
				// CoefficientKaGroup.Save, which receives these just-assigned flags together with
				// the value targets.
				mainGearingInput.UserPinionCoefficientKa = CoefficientKaGroup.Pinion.LockState == CheckState.Unchecked;
				mainGearingInput.UserWheelCoefficientKa = CoefficientKaGroup.Wheel.LockState == CheckState.Unchecked;
				mainGearingInput.GostCoefficientKaCalcType = CoefficientKaCalcTypeSelect.SelectedEnum;
				CoefficientKaGroup.Save(mainGearingInput.PinionCoefficientKa, mainGearingInput.WheelCoefficientKa, mainGearingInput.UserPinionCoefficientKa, mainGearingInput.UserWheelCoefficientKa);
				AddendumAnglePair.Save(mainGearingInput.AddendumAngle);
			}
			/// <summary>
			/// This is called with calculated gear data. It reloads only the fields the calculation
			/// may have changed and leaves user-entered ones untouched.
			/// </summary>
			internal void LoadIntermediate(BevelGearPair bevelGear, BevelGearData gearData, Document document)
			{
				var mainGearingInput = bevelGear.Parameters.MainGearingInput;

				DepthGroup.Pinion.Load(mainGearingInput.PinionDepth);
				if (mainGearingInput.BevelRatioInputType == BevelRatioInputType.TeethNumber)
				{
					Ratio.Load(mainGearingInput.GearRatio);
				}

				// In Ratio mode one teeth count is derived. When Gear is the selected model, the
				// pinion count is reloaded; otherwise the gear count is reloaded. Per SaveInput,
				// the reloaded side is the one whose lock was checked.
				if (mainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio)
				{
					if (mainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Gear)
					{
						TeethGroup.Pinion.Load(mainGearingInput.PinionTeethNumber);
					}
					else
					{
						TeethGroup.Gear.Load(mainGearingInput.GearTeethNumber);
					}
				}

				// If the binding calculation supplies the shaft angle automatically, the computed
				// value is shown and the field is locked. Otherwise the field is re-enabled and
				// keeps its current value.
				var calculation = new BevelBindingAngleCalculation(bevelGear, document);
				if (calculation.HasAutoShaftAngle())
				{
					ShaftAngle.Load(mainGearingInput.ShaftAngle);
					ShaftAngle.IsEnabled = false;
				}
				else
				{
					ShaftAngle.IsEnabled = true;
				}

				OffsetCoefGostGroup.Wheel.Set(gearData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.OffsetCoef.Wheel);
				OffsetCoefPinionDinGroup.Wheel.Set(gearData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel);
				ThicknessCorrectionCoefPinion.Wheel.Set(gearData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Wheel);
				// With ByTable input the pinion thickness correction comes from the table, so it
				// is disabled and reloaded. Any other input type hands it back to the user.
				if (mainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable)
				{
					ThicknessCorrectionCoefPinion.Pinion.IsEnabled = false;
					ThicknessCorrectionCoefPinion.Pinion.Load(mainGearingInput.ThicknessCorrectionCoefPinion);
				}
				else
				{
					ThicknessCorrectionCoefPinion.Pinion.IsEnabled = true;
				}

				// The value list, its mode and the hint are reset on every call, so a
				// recommendation from an earlier GOST calculation does not remain after switching
				// standards.
				DepthGroup.Gear.ValueList.Clear();
				DepthGroup.Gear.ValueListMode = ValueListMode.AutoHide;
				DepthGroup.Gear.HintText = "";
				if (bevelGear.Parameters.GeometryCalcInput.CalcStandard ==
				    CalcStandard.Gost19624_74_19326_73)
				{
					DepthGroup.Gear.UpdateLimits(gearData.
						BevelStandardGeometricalParameters.SpecialGeneralParamGost.
						FaceWidthWithLimits);
					// A recommended face width is offered as a list button only when it is finite.
					// NaN or infinity leaves the list empty and in AutoHide mode.
					if (!
					    double.IsNaN(
						    gearData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.
							    RecommendedFaceWidthValue) &&
					    !double.IsInfinity(
						    gearData.BevelStandardGeometricalParameters.SpecialGeneralParamGost
							    .RecommendedFaceWidthValue))
					{
						DepthGroup.Gear.ValueList.Add(new ValueListItem(Utils.
							ToString(gearData.BevelStandardGeometricalParameters
								.SpecialGeneralParamGost.RecommendedFaceWidthValue)));
						DepthGroup.Gear.ValueListMode = ValueListMode.Button;
					}
				}
			}
		}
		partial class StandardizedParams
		{
			/// <summary>
			/// The properties are get-only, so they can be assigned only inside a constructor of
			/// this class. _controlsData keeps the dialog callback the same way the main-gearing
			/// section does.
			/// </summary>
			readonly IControlsData _controlsData;
			internal GroupControl Parent { get; }
			internal DataTypeSelectControl DataTypeSelectControl { get; }
			internal NumericInputControl AddendumAngleNumeric { get; }
			internal NumericInputControl DedendumAngleNumeric { get; }
			internal DataType1Controls DataType1Controls { get; }
			internal DataType2Controls DataType2Controls { get; }
			internal StandardizedGostControls StandardizedGostControls { get; }

			internal NumericInputControl PressureAngleControl { get; }
			internal NumericInputControl PressureAngleCoastSideNumeric { get; }

			internal NumericInputControl InfluenceFactorNumeric { get; }
			internal BevelDepthwiseTaperSelectControl BevelDepthwiseTaperSelectControl { get; }
			
			internal NumericInputControl HapCoefficient { get; }
			internal NumericInputControl HfpCoefficient { get; }
			internal XsCoefficientPair XsCoefficientPair { get; }

			internal BevelDepthwiseTaperGostSelectControl BevelDepthwiseTaperGostSelectControl { get; }
		}
		#endregion
	}

	}
