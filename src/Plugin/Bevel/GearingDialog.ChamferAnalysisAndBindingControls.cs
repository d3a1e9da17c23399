/*
 * Builds the bevel-gear dialog's controls for chamfers, standardized geometric analysis, axial
 * offsets and bindings, and keeps them in step with a BevelGearPair's parameters. Most groups
 * follow one pattern: LoadInput copies model values into controls with events suppressed,
 * SaveInput writes them back, and LoadIntermediate pushes computed values or allowed ranges from
 * the calculation. User edits report through the shared IControlsData by calling
 * TriggerInputChanged, and lock handlers also call UpdateAvailability. Binding loading may also
 * change the document while its change handler reports a change in progress, by attaching LCS
 * references on shaft or wheel operations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;

using TFlex.Model;
using TFlex.Model.Model3D;

using TFlex.Dialogs;

using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
	partial class GearingDialog : IControlsData
	{
		partial class GeometricAnalysisParams
		{
			readonly StandardizedGeomAnalysisControls _standardizedControls; //стандартизованный расчёт
		}

		/// <summary>
		/// Puts the pinion and gear chamfer groups on two tabs of one TabControl, whose lock state
		/// acts as the on/off switch for chamfering, as LoadInput shows.
		/// </summary>
		internal class ChamferParams
		{
			/// <summary>
			/// Lives inside the RightGear group, so it appears on the second tab. While it is
			/// checked, UpdateAvailability disables the gear-side fields.
			/// </summary>
			readonly ToggleControl _gearSameAsPinionControl;
			/// <summary>
			/// Shared dialog callback. Lock and toggle changes go through it to signal that the
			/// input changed.
			/// </summary>
			readonly IControlsData _controlsData;
			readonly TabControl _tabs;

			public SimpleChamferGroup LeftGear { get; }
			public SimpleChamferGroup RightGear { get; }
			public GroupControl Parent { get; }

			public string FirstGroupLabel { get => LeftGear.Label; set => LeftGear.Label = value; }
			public string SecondTabLabel { get => RightGear.Label; set => RightGear.Label = value; }
			public string SameAsFirstTabLabel { get => _gearSameAsPinionControl.Text; set => _gearSameAsPinionControl.Text = value; }

			public ChamferParams(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl();
				// The lock on the tab control is read back through LockState. LoadInput maps
				// Enabled to Unlocked and disabled to Locked.
				_tabs = new TabControl() { LockMode = ToolVisibility.Enabled };
				_tabs.LockedChanged += OnChamferGroupLockedChanged;
				Parent.Add(_tabs);
				LeftGear = new SimpleChamferGroup(data);
				RightGear = new SimpleChamferGroup(data);
				// Add returns the control it was given, so the toggle is both stored and placed
				// into the gear group.
				_gearSameAsPinionControl = RightGear.Add(new ToggleControl());

				_tabs.Tabs.Add(new Tab { Control = LeftGear });
				_tabs.Tabs.Add(new Tab { Control = RightGear });

				_gearSameAsPinionControl.CheckedChanged += OnCheckedChanged;
			}

			void OnCheckedChanged(object sender, CheckedChangedEventArgs e) => _controlsData.TriggerInputChanged();

			void OnChamferGroupLockedChanged(object sender, LockedChangedEventArgs e) => _controlsData.TriggerInputChanged();

			public void LoadInput(ChamferParameters input)
			{
				// Events are suppressed so that loading the lock state does not raise
				// LockedChanged, which would call TriggerInputChanged in the middle of a load.
				using (_tabs.SuppressEvents()) _tabs.LockState = input.Enabled ? CheckState.Unlocked : CheckState.Locked;
				_tabs.IsEnabled = input.Enabled;

				// The toggle is driven through CheckState: SameAsPinionGearParameters true becomes
				// Unlocked, false becomes Locked.
				using (_gearSameAsPinionControl.SuppressEvents()) _gearSameAsPinionControl.CheckState = input.SameAsPinionGearParameters ? CheckState.Unlocked : CheckState.Locked;

				// Each group takes two chamfer sets, the base one and the right-flank one, for
				// example input.Pinion plus input.PinionRight.
				LeftGear.LoadInput(input.Pinion, input.PinionRight);
				RightGear.LoadInput(input.Gear, input.GearRight);
			}

			public void SaveInput(ChamferParameters input)
			{
				// The static helper receives both groups and the toggle together, so the save for
				// the gear side can take the toggle state into account.
				SimpleChamferGroup.SaveInput(LeftGear, RightGear, _gearSameAsPinionControl, input);
			}

			/// <summary>
			/// Reads chamfers from the pair's own PositioningInput and refreshes only the two
			/// groups. The tab lock and the same-as toggle are left untouched.
			/// </summary>
			public void LoadIntermediate(BevelGearPair gear)
			{
				var ci = gear.Parameters.PositioningInput.ChamferParameters;
				LeftGear.LoadInput(ci.Pinion, ci.PinionRight);
				RightGear.LoadInput(ci.Gear, ci.GearRight);
			}

			public void UpdateAvailability()
			{
				LeftGear.UpdateAvailability();
				RightGear.UpdateAvailability();

				// The pinion's right-flank fields are editable only when its Symmetrical checkbox
				// reports false.
				LeftGear.Right.SetEnabled(LeftGear.Right.Symmetrical.IsChecked == false);

				// While the same-as-pinion toggle is on, every gear-side field, including its
				// Symmetrical checkbox, is disabled.
				var rightGearEnabled = _gearSameAsPinionControl.IsChecked == false;
				RightGear.Left.SetEnabled(rightGearEnabled);
				RightGear.Right.Symmetrical.IsEnabled = rightGearEnabled;
				// Both conditions must hold. For example, with the toggle off and Symmetrical
				// checked, the gear's right flank stays disabled.
				RightGear.Right.SetEnabled(rightGearEnabled && RightGear.Right.Symmetrical.IsChecked == false);

			}

			/// <summary>
			/// The save flag picks the direction: true writes the controls into input, false loads
			/// input into the controls. Availability is recomputed after either direction.
			/// </summary>
			public void UpdateData(ChamferParameters input, bool save)
			{
				if (save)
				{
					SaveInput(input);
				}
				else
				{
					LoadInput(input);
				}

				UpdateAvailability();
			}
		}


		/// <summary>
		/// Dropdown of the bevel calculation standards, shown through their descriptions. It starts
		/// on the GOST standard until LoadInput sets the stored one.
		/// </summary>
		internal class GeomAnalysisCalcStandardSelect : EnumSelectControl<CalcStandard>
		{
			public GeomAnalysisCalcStandardSelect()
				: base(it => it.GetDescription(), EnumItemUtils.GetBevelCalcStandards())
			{
				Label = Resources.IDS_BevelGearing_StandardGeomAnalysis_Standard;
				SelectedEnum = CalcStandard.Gost19624_74_19326_73;
			}

			public void LoadInput(BevelGearPair gear)
			{
				//Проверяем для ГЗ с гипоидным зацеплением
				var isVisible = gear.Parameters.GeometryCalcInput.BevelToothFormType != BevelToothFormType.Hypoid;
				// For hypoid tooth forms the GOST item is disabled, while the other items keep
				// their state. Despite the local's name, this sets whether the item is enabled,
				// not whether it is visible.
				SetEnumItemEnabled(CalcStandard.Gost19624_74_19326_73, isVisible);

				Load(gear.Parameters.GeometryAnalysis.Standard);
			}
		}

		/// <summary>
		/// Groups the standard selector, one distance group per standard inside a frame, and a
		/// start button. The start button's click is not handled here.
		/// </summary>
		class StandardizedGeomAnalysisControls
		{
			readonly IControlsData _controlsData;

			readonly GeomAnalysisCalcStandardSelect _standardSelect;

			readonly MeasureSectionDistanceGroup _measureSectionDistanceGroup;
			readonly ConeDistanceToCheckedSectionGroup _coneDistanceToCheckedSectionGroup;
			readonly ConeDistanceToMeasureSectionGroup _coneDistanceToMeasureSectionGroup;

			public GroupControl Parent { get; }
			public ButtonControl StartButton { get; }

			public StandardizedGeomAnalysisControls(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl { Label = Resources.IDS_BevelGearing_StandardGeomAnalysis };

				_standardSelect = Parent.Add(new GeomAnalysisCalcStandardSelect());
				// A new selection only signals an input change. Which distance group is visible is
				// decided in LoadInput, from the stored standard.
				_standardSelect.SelectedItemChanged += OnSelectedItemChanged;

				var standardGroup = Parent.Add(new FrameControl { HeaderText = Resources.IDS_BevelGearing_StandardGeomAnalysis_Control });

				_measureSectionDistanceGroup = new MeasureSectionDistanceGroup(_controlsData);
				standardGroup.Add(_measureSectionDistanceGroup.Parent);

				_coneDistanceToCheckedSectionGroup = new ConeDistanceToCheckedSectionGroup(_controlsData);
				standardGroup.Add(_coneDistanceToCheckedSectionGroup.Parent);

				_coneDistanceToMeasureSectionGroup = new ConeDistanceToMeasureSectionGroup(_controlsData);
				standardGroup.Add(_coneDistanceToMeasureSectionGroup.Parent);

				//старт расчёта геометрии
				StartButton = Parent.Add(new ButtonControl { Text = Resources.IDS_BevelGearing_StandardGeomAnalysis_Start });
			}

			void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged();
			}

			/// <summary>
			/// All three groups are loaded whatever the standard. Then only the one that matches is
			/// shown: GOST shows l'ₓ, ISO23509 shows Rₓ₁,₂ and Din3971 shows R₁,₂. Any other
			/// standard leaves all three hidden.
			/// </summary>
			internal void LoadInput(BevelGearPair gear)
			{
				_standardSelect.LoadInput(gear);

				_measureSectionDistanceGroup.LoadInput(gear);
				_coneDistanceToCheckedSectionGroup.LoadInput(gear);
				_coneDistanceToMeasureSectionGroup.LoadInput(gear);

				var calcStandard = gear.Parameters.GeometryAnalysis.Standard;
				_measureSectionDistanceGroup.Parent.IsVisible = calcStandard == CalcStandard.Gost19624_74_19326_73;
				_coneDistanceToCheckedSectionGroup.Parent.IsVisible = calcStandard == CalcStandard.ISO23509;
				_coneDistanceToMeasureSectionGroup.Parent.IsVisible = calcStandard == CalcStandard.Din3971;
			}

			/// <summary>
			/// All three groups are saved, including the hidden ones, so values for the standards
			/// not in use are kept as well.
			/// </summary>
			internal void SaveInput(BevelGearPair gear)
			{
				gear.Parameters.GeometryAnalysis.Standard = _standardSelect.SelectedEnum;

				_measureSectionDistanceGroup.SaveInput(gear);
				_coneDistanceToCheckedSectionGroup.SaveInput(gear);
				_coneDistanceToMeasureSectionGroup.SaveInput(gear);
			}

			/// <summary>
			/// Each group reads its allowed pinion and wheel limits from the matching standard's
			/// computed parameter set.
			/// </summary>
			internal void LoadIntermediate(BevelGearData gearData)
			{
				_measureSectionDistanceGroup.LoadIntermediate(gearData);
				_coneDistanceToCheckedSectionGroup.LoadIntermediate(gearData);
				_coneDistanceToMeasureSectionGroup.LoadIntermediate(gearData);
			}
		}

		/// <summary>
		/// Pinion and Wheel come from BasePairGroup. They are made to lock together, with their
		/// locks shown in the expanded view, and unlocking either one counts as an input change.
		/// </summary>
		internal class BaseDefaultPairGroup : BasePairGroup
		{
			public BaseDefaultPairGroup(IControlsData data) : base(data)
			{
				Pinion.LockBehavior = ControlLockBehavior.LockWithSiblings;
				Pinion.LockMode = ToolVisibility.ExpandedView;
				Wheel.LockBehavior = ControlLockBehavior.LockWithSiblings;
				Wheel.LockMode = ToolVisibility.ExpandedView;
				Pinion.Unlocked += OnNumericUnlocked;
				Wheel.Unlocked += OnNumericUnlocked;
			}

			void OnNumericUnlocked(object sender, BaseEventArgs e) => _controlsData.TriggerInputChanged();

			/// <summary>
			/// Only the allowed ranges change here; the stored values are not touched. Events are
			/// suppressed so that a range update does not fire change notifications.
			/// </summary>
			internal void LoadIntermediate(StandardizedParameter pinionDefault, StandardizedParameter gearDefault)
			{
				using (Pinion.SuppressEvents())
				{
					Pinion.Range = new Range(pinionDefault.LowerLimit, pinionDefault.UpperLimit);
				}
				using (Wheel.SuppressEvents())
				{
					Wheel.Range = new Range(gearDefault.LowerLimit, gearDefault.UpperLimit);
				}
			}
		}

		/// <summary>Измерительная Группа</summary>
		internal class MeasureSectionDistanceGroup : BaseDefaultPairGroup
		{
			/// <summary>
			/// GOST variant: the distance to the measuring section, with limits taken from
			/// StandardParametersGost.
			/// </summary>
			public MeasureSectionDistanceGroup(IControlsData data) : base(data)
			{
				Parent.Label = "l'ₓ";
				Parent.HintText = Resources.IDS_BevelGearing_StandardGeomAnalysis_MeasureSectionDistance;
			}

			public void LoadInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Load(g.MeasureSectionDistance.Pinion, true);
				Wheel.Load(g.MeasureSectionDistance.Gear, true);
			}

			public void SaveInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Save(g.MeasureSectionDistance.Pinion);
				Wheel.Save(g.MeasureSectionDistance.Gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				var p = gearData.BevelStandardGeometricalParameters.StandardParametersGost;
				LoadIntermediate(p.DistanceToMeasureSectionPinion, p.DistanceToMeasureSectionWheel);
			}
		}

		/// <summary>Расстояние до середины меньшего зуба (по DIN 3971)</summary>
		internal class ConeDistanceToMeasureSectionGroup : BaseDefaultPairGroup
		{
			/// <summary>
			/// DIN 3971 variant: the cone distance to the measuring section, with limits taken from
			/// StandardParametersDin.
			/// </summary>
			public ConeDistanceToMeasureSectionGroup(IControlsData data) : base(data)
			{
				Parent.Label = "R₁,₂";
				Parent.HintText = Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToMeasureSection;
			}

			public void LoadInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Load(g.ConeDistanceToMeasureSection.Pinion, true);
				Wheel.Load(g.ConeDistanceToMeasureSection.Gear, true);
			}

			public void SaveInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Save(g.ConeDistanceToMeasureSection.Pinion);
				Wheel.Save(g.ConeDistanceToMeasureSection.Gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				var p = gearData.BevelStandardGeometricalParameters.StandardParametersDin;
				LoadIntermediate(p.ConeDistanceToMeasureSectionPinion, p.ConeDistanceToMeasureSectionWheel);
			}
		}

		//расстояние до середины рассчитываемого вида зубьев (по ISO)
		internal class ConeDistanceToCheckedSectionGroup : BaseDefaultPairGroup
		{
			/// <summary>
			/// ISO variant: the cone distance to the checked section, with limits taken from
			/// StandardParametersIso.
			/// </summary>
			public ConeDistanceToCheckedSectionGroup(IControlsData data) : base(data)
			{
				Parent.Label = "Rₓ₁,₂";
				Parent.HintText = Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToCheckedSection;
			}

			public void LoadInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Load(g.ConeDistanceToCheckedSection.Pinion, true);
				Wheel.Load(g.ConeDistanceToCheckedSection.Gear, true);
			}

			public void SaveInput(BevelGearPair gear)
			{
				var g = gear.Parameters.GeometryAnalysis;
				Pinion.Save(g.ConeDistanceToCheckedSection.Pinion);
				Wheel.Save(g.ConeDistanceToCheckedSection.Gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				var p = gearData.BevelStandardGeometricalParameters.StandardParametersIso;
				LoadIntermediate(p.ConeDistanceToCheckedSectionPinion, p.ConeDistanceToCheckedSectionWheel);
			}
		}



		/// <summary> Группа контролов осевых смещений сопрягаемых конических колес </summary>
		internal class AxialUserOffsetGroup
		{
			readonly IControlsData _controlsData;

			public GroupControl Parent { get; private set; }
			public NumericInputControl Pinion { get; private set; }
			public NumericInputControl Wheel { get; private set; }

			public AxialUserOffsetGroup(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl
				{
					Label = Resources.IDS_DepthLabel,
					LabelPosition = LabelPosition.Left,
					Orientation = GroupControlOrientation.Horizontal,
				};

				// Both fields share the length unit and the same range, and both allow a variable
				// instead of a literal number.
				var unit = TFlex.Model.Units.StandardUnits.Length.Millimeter;

				Pinion = Parent.Add(new NumericInputControl
				{
					Unit = unit,
					Label = Resources.IDS_PinionLabel,
					AllowVariable = true,
					LockMode = ToolVisibility.ExpandedView,
					LockBehavior = ControlLockBehavior.LockWithSiblings,
				});

				Wheel = Parent.Add(new NumericInputControl
				{
					Unit = unit,
					Label = Resources.IDS_GearLabel,
					AllowVariable = true,
					LockMode = ToolVisibility.ExpandedView,
					LockBehavior = ControlLockBehavior.LockWithSiblings,
				});

				// Values run from zero with no upper bound. The same Range instance is given to
				// both fields.
				var range = new Range(0, double.PositiveInfinity);
				Pinion.SetRange(range);
				Wheel.SetRange(range);

				// Applied edits in either field only raise TriggerInputChanged. Availability is
				// not recomputed here.
				Pinion.ChangesApplied += OnNumericInputControlValueChanged;
				Wheel.ChangesApplied += OnNumericInputControlValueChanged;

				Pinion.LockedChanged += OnPinionControlLockedChanged;
				Wheel.LockedChanged += OnWheelControlLockedChanged;
			}

			/// <summary> Значение одного из числовых полей было изменено </summary>
			void OnNumericInputControlValueChanged(object sender, BaseEventArgs e) => _controlsData.TriggerInputChanged();

			/// <summary> Состояние блокировки контрола шестерни было изменено </summary>
			void OnPinionControlLockedChanged(object sender, LockedChangedEventArgs e)
			{
				// Locking the wheel runs with its events suppressed, so the wheel's own
				// LockedChanged handler does not run again in response. The wheel is locked only
				// when the pinion became Unlocked; locking the pinion leaves the wheel as it is.
				using (Wheel.SuppressEvents())
				{
					if (e.Arg == CheckState.Unlocked)
						Wheel.LockState = CheckState.Locked;
				}

				// Availability is refreshed before the change is signalled. Then the up/down
				// buttons of both fields are re-checked, because both lock states may have
				// changed.
				_controlsData.UpdateAvailability();

				_controlsData.TriggerInputChanged();

				TFlexUtils.CheckUpDownButtons(Wheel);
				TFlexUtils.CheckUpDownButtons(Pinion);
			}

			/// <summary> Состояние блокировки контрола колеса было изменено </summary>
			void OnWheelControlLockedChanged(object sender, LockedChangedEventArgs e)
			{
				// Mirror of the pinion handler, with the roles of the pinion and the wheel
				// swapped.
				using (Pinion.SuppressEvents())
				{
					if (e.Arg == CheckState.Unlocked)
						Pinion.LockState = CheckState.Locked;
				}

				_controlsData.UpdateAvailability();

				_controlsData.TriggerInputChanged();

				TFlexUtils.CheckUpDownButtons(Wheel);
				TFlexUtils.CheckUpDownButtons(Pinion);
			}
		}


		partial class BindingParams
		{
			internal void LoadInput(BevelGearPair bevelGear, Document document)
			{
				// handler may be null. In that case the null-conditional check further down skips
				// all document-changing binding work.
				var input = bevelGear.Parameters.PositioningInput;
				var handler = bevelGear.DocumentChangeHandler;

				using (CenteredTeeth.SuppressEvents())
				{
					CenteredTeeth.IsChecked = input.CenterGearTeethByToothCavity;
				}

				/// фиксация в сборке
				FixInAssemblySelect.IsVisible = bevelGear.BevelBindingType == BevelBindingType.ByTwoAxis;
				FixInAssemblySelect.Load(input.FixInAssembly);

				Pinion.LoadData(bevelGear.PinionBindingObject.Value);
				Wheel.LoadData(bevelGear.WheelBindingObject.Value);
				AdditionalRotationPinion.Load(bevelGear.Parameters.PositioningInput.BindingAdditionalRotationPinion);
				AdditionalRotationWheel.Load(bevelGear.Parameters.PositioningInput.BindingAdditionalRotationWheel);
				// Lock state mirrors the IsBindingAdditionalRotation flags: an Unlocked field
				// means the extra rotation is in use, and SaveInput reads it back the same way.
				AdditionalRotationPinion.LockState = bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationPinion ? CheckState.Unlocked : CheckState.Locked;
				AdditionalRotationWheel.LockState = bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationWheel ? CheckState.Unlocked : CheckState.Locked;

				// The false argument selects the load direction; SaveInput passes true.
				PinionParentBindingsFrame.Update(bevelGear, document, BevelToothType.Pinion, false);
				WheelParentBindingsFrame.Update(bevelGear, document, BevelToothType.Wheel, false);

				// Runs only while the document change handler reports IsChanging. Each side with a
				// nonzero parent proxy id is bound to its shaft or wheel and gets the
				// ToothCavities prototype mode. A side without a parent gets Full, or Body when
				// IsBodyPrototypeMode is set.
				if (handler?.IsChanging == true)
				{
					if (bevelGear.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
					{
						// The isFirstBinding flag is true only when the wheel side has no parent
						// proxy and no binding object. In that case the pinion is the side being
						// bound first.
						var toBindLcsToHereditorShaft = bevelGear.Parameters.OnPluginBindingParam.GearParent.ParentProxyId == 0 && bevelGear?.WheelBindingObject.Value == null;

						SetBindingsByShaftOrWheel(bevelGear, bevelGear.Parameters.OnPluginBindingParam.PinionParent, bevelGear.PinionBindingObject,
							document, toBindLcsToHereditorShaft);
						bevelGear.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
					}
					else
					{
						// Full is set first and then replaced by Body when IsBodyPrototypeMode is
						// set, so the last call wins.
						bevelGear.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
						if (bevelGear.Parameters.IsBodyPrototypeMode)
						{
							bevelGear.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Body);
						}
					}

					if (bevelGear.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
					{
						var toBindLcsToHereditorShaft = bevelGear.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId == 0 && bevelGear?.PinionBindingObject.Value == null;

						SetBindingsByShaftOrWheel(bevelGear, bevelGear.Parameters.OnPluginBindingParam.GearParent, bevelGear.WheelBindingObject,
							document, toBindLcsToHereditorShaft);
						bevelGear.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
					}
					else
					{
						bevelGear.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
						if (bevelGear.Parameters.IsBodyPrototypeMode)
						{
							bevelGear.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Body);
						}
					}
				}

				// только для колес
				var isGearJointAllowed = Pinion.IsGearJointAllowed && Wheel.IsGearJointAllowed;
				// Each extra rotation is shown only when the other side allows a gear joint and
				// the two sides do not both allow one. Example: pinion allows it and wheel does
				// not, so the pinion rotation is hidden and the wheel rotation is shown. If both
				// allow it, or neither does, both are hidden.
				AdditionalRotationPinion.IsVisible = Wheel.IsGearJointAllowed && !isGearJointAllowed;
				AdditionalRotationWheel.IsVisible = Pinion.IsGearJointAllowed && !isGearJointAllowed;

				// The ownership checks decide which binding frames VisibleBindigsFrames shows for
				// each side's parent information.
				var isOwnerForPinion = GeneralUtils.Utils.CheckSubCommandOwner(
					 bevelGear.Parameters.IsInSubcommandMode,
					 bevelGear.Parameters.CurrentOwnerSubCommandNumber,
					 bevelGear.Parameters.OnPluginBindingParam.PinionParent);

				var isOwnerForGear = GeneralUtils.Utils.CheckSubCommandOwner(
				   bevelGear.Parameters.IsInSubcommandMode,
				   bevelGear.Parameters.CurrentOwnerSubCommandNumber,
				   bevelGear.Parameters.OnPluginBindingParam.GearParent);

				GearingBindingGroup.VisibleBindigsFrames(_pinionBindingFrame, PinionParentBindingsFrame,
					bevelGear.Parameters.OnPluginBindingParam.PinionParent, isOwnerForPinion);

				GearingBindingGroup.VisibleBindigsFrames(_gearBindingFrame, WheelParentBindingsFrame,
					bevelGear.Parameters.OnPluginBindingParam.GearParent, isOwnerForGear);
			}

			internal void SaveInput(BevelGearPair bevelGear, Document document)
			{
				var input = bevelGear.Parameters.PositioningInput;

				// An indeterminate checkbox is saved as false.
				input.CenterGearTeethByToothCavity = CenteredTeeth.IsChecked.GetValueOrDefault(false);

				/// фиксация в сборке
				input.FixInAssembly = FixInAssemblySelect.SelectedEnum;

				bevelGear.PinionBindingObject.SetValue(Pinion.SelectedObject);
				bevelGear.WheelBindingObject.SetValue(Wheel.SelectedObject);
				bevelGear.Parameters.PositioningInput.BindingAdditionalRotationPinion.SetValue(AdditionalRotationPinion);
				bevelGear.Parameters.PositioningInput.BindingAdditionalRotationWheel.SetValue(AdditionalRotationWheel);
				// A Locked rotation field is treated as unused. After its control value is stored,
				// the value is overwritten with 0, so an unused rotation is always saved as zero.
				bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationPinion = AdditionalRotationPinion.LockState == CheckState.Unlocked;
				bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationWheel = AdditionalRotationWheel.LockState == CheckState.Unlocked;
				if (!bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationPinion)
				{
					bevelGear.Parameters.PositioningInput.BindingAdditionalRotationPinion.SetDouble(0);
				}
				if (!bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationWheel)
				{
					bevelGear.Parameters.PositioningInput.BindingAdditionalRotationWheel.SetDouble(0);
				}

				// The true argument selects the save direction, which LoadInput calls with false.
				PinionParentBindingsFrame.Update(bevelGear, document, BevelToothType.Pinion, true);
				WheelParentBindingsFrame.Update(bevelGear, document, BevelToothType.Wheel, true);
			}

			/// <summary> Установка привязок к выбранной оси из 3d-модели </summary>
			internal void SetBindingsByShaftOrWheel(BevelGearPair bevel, SplineJoints.ParentInformation information,
				ProxyObjects.ReferenceHolder<Object3D> binding, Document document, bool isFirstBinding)
			{
				// была выбрана фиктивная привязка
				if (information.SelectedId == -1)
				{
					// A SelectedId of -1 means the fictitious binding was chosen, so nothing in
					// the document is touched.
					return;
				}

				// If the parent proxy no longer resolves to an ExternalOperation, the parent
				// information is reset. The null-conditional accesses below then skip both the
				// shaft branch and the wheel branch.
				var externalOperation = document.GetObjectById(information.ParentProxyId) as ExternalOperation;
				if (externalOperation == null)
				{
					information.Reset();
				}

				var shaftOperation = externalOperation?.ConstObject as ProxyObjects.ShaftOperation;
				if (shaftOperation != null)
				{
					shaftOperation.UpdateReferences(document);
					// The shaft step is found by SelectedId in the outer steps, and references are
					// refreshed first so that the lookup sees current geometry.
					var shaftStep = shaftOperation.Input.Geometry.OuterShaftSteps.GetById(information.SelectedId);

					var modificationShaft = shaftStep.Modification.SelectedProxyType;
					// The step is temporarily switched to the BevelGear modification so that
					// TransformInput and the LCS binding work on bevel-gear data. Its previous
					// type is restored at the end.
					shaftStep.Modification.SelectedProxyType = ShaftStepModification.BevelGear;

					if (information.IsDependent)
					{
						var transformInput = shaftStep.Modification.TransformInput();
						transformInput.Entity = information.EntityNumber;
						// An existing gearing LCS for this entity is reused and its id written
						// into the transform input. Only when none is found is a new LCS bound to
						// the shaft.
						var lcs = GearingAndJointHelper.GetGearingBindLCS(information.EntityNumber, bevel);
						if (lcs != null)
							transformInput.LCSObjectId = lcs.GetObjectId();

						var gearingLCS = lcs ?? GearingAndJointHelper.BindLCSToShaft(transformInput, shaftOperation, document);
						binding.SetReference(gearingLCS);
					}

					shaftStep.Modification.SelectedProxyType = modificationShaft;
				}

				if (externalOperation?.ConstObject is ProxyObjects.WheelOperation wheelOperation)
				{
					var entityNumberWheel = 0; // номер ступицы пока будет равняться 0

					if (information.IsDependent)
					{
						// The LCS id is looked up by the selected rim position and the hub index
						// 0. After preparation, non-actual file links are refreshed before the
						// wheel is marked dependent and the LCS becomes the binding.
						var wheelLCSholder = document.GetObjectById(wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(information.SelectedId, entityNumberWheel)) as PointsLCS;
						Gears.Plugin.Wheel.WheelGenerator.PrepareGearBindingLCS(wheelLCSholder, wheelOperation, information, document, isFirstBinding);
						document.FileLinks.RefreshNonActual();
						Gears.Plugin.Wheel.WheelGenerator.SetDependence(true, wheelOperation, information);

						binding.SetReference(wheelLCSholder);
					}
					else
					{
						// For an independent selection, only the wheel's dependence is cleared; no
						// binding reference is set.
						Gears.Plugin.Wheel.WheelGenerator.SetDependence(false, wheelOperation, information);
					}
				}
			}
		}
	}
}
