/*
 * Builds the dimension panels of the shaft-step editor for cylinder and cone steps and keeps them
 * in step with the selected shaft step. An abstract base holds the controls both share: step name,
 * step type selector, length field and the start and end binding frames. Its UpdateData enables or
 * shows type items based on the step's connection and location. Each subclass constructor lays its
 * controls into a grid inside Parent and subscribes them to dialogEvents. Its UpdateData loads
 * values from the step body, then runs SetRanges, CheckParameters and SetEnable in that order, so
 * limits exist before values are checked and enable states are decided last.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Shared part of a step's dimension panel. Subclass constructors must assign the binding
	/// frames and LengthNumeric, because the base UpdateData, SetEnable and CheckParameters use
	/// them without null checks.
	/// </summary>
	abstract class ShaftStepDimensionsBase
	{
		/// <summary>
		/// Step kind this panel edits; each subclass returns one fixed value.
		/// </summary>
		internal abstract ShaftStepTypes Type { get; }
		internal PointLCSDialog LCSCreation { get; private protected set; }

		/// <summary> Группа отвечает за привязку начала ступени</summary>
		internal ShaftStepBindingFrame StartBindingGroup { get; private protected set; }

		/// <summary>Группа отвечает за привязку конца ступени</summary>
		internal ShaftStepBindingFrame EndBindingGroup { get; private protected set; }

		/// <summary>
		/// Created by the property initializer before any constructor body runs, so subclass
		/// constructors can call TypeSelect.UpdateData at once.
		/// </summary>
		internal ShaftStepTypeSelect TypeSelect { get; private protected set; } = new ShaftStepTypeSelect();
		internal StaticTextControl SelectLabel { get; private protected set; }
		internal NumericInputControl LengthNumeric { get; private protected set; }
		internal StaticTextControl LengthLabel { get; private protected set; }
		internal NameInputControl StepName { get; private protected set; }
		/// <summary>
		/// Root group the panel is shown through; constructors add visible controls to it in
		/// display order, with the name field added first by the base constructor.
		/// </summary>
		public GroupControl Parent { get; protected internal set; } = new GroupControl();


		/// <summary>
		/// Adds the step-name field as the first child of Parent and subscribes it, so edits to the
		/// name raise change events through dialogEvents.
		/// </summary>
		public ShaftStepDimensionsBase(DialogEvents dialogEvents)
		{
			StepName = new NameInputControl(Resources.IDS_ShaftStepName);
			Parent.Add(StepName);

			dialogEvents.SubscribeControlsToChanges(StepName);
		}

		/// <summary>
		/// Creates no name field and subscribes nothing; since UpdateData calls StepName.Update, a
		/// subclass using this overload must set StepName itself first.
		/// </summary>
		public ShaftStepDimensionsBase() { }




		/// <summary>
		/// Refreshes the controls common to every step kind. Once the modification is connected to
		/// an object, type items 1–4 are disabled. Item 0 stays enabled only for the listed
		/// modification kinds. Items 3–4 show only for external steps and items 5–6 only for
		/// internal ones. Example: an external step with a connected Key modification leaves only
		/// item 0 selectable.
		/// </summary>
		internal virtual void UpdateData(ShaftDialogHandler handler)
		{
			var step = handler.Input.Geometry.SelectedStep;
			var mod = step.Modification;
			bool saved = handler.IsSaved;
			// A zero ConnectedProxyObjectId means no object is linked to the modification.
			bool isHasConnect = step.Modification.ConnectedProxyObjectId != 0;

			var isActiveOrZero = mod.SelectedProxyType == ShaftStepModification.CylinderGear
				|| mod.SelectedProxyType == ShaftStepModification.WormGear
				|| mod.SelectedProxyType == ShaftStepModification.Spline
				|| mod.SelectedProxyType == ShaftStepModification.Key
				|| mod.SelectedProxyType == ShaftStepModification.Fit
				|| mod.SelectedProxyType == ShaftStepModification.None;

			bool isInternal = step.StepLocationValue == StepLocation.Internal;

			TypeSelect.Items[0].IsEnabled = isActiveOrZero || !isHasConnect;
			TypeSelect.Items[1].IsEnabled = !isHasConnect;
			TypeSelect.Items[2].IsEnabled = !isHasConnect;
			TypeSelect.Items[3].IsEnabled = !isHasConnect;
			TypeSelect.Items[4].IsEnabled = !isHasConnect;

			TypeSelect.Items[3].IsVisible = !isInternal;
			TypeSelect.Items[4].IsVisible = !isInternal;
			TypeSelect.Items[5].IsVisible = isInternal;
			TypeSelect.Items[6].IsVisible = isInternal;

			// For an internal cylinder whose diameters are zero, item 1 stays enabled only if a
			// previous step exists with a zero right diameter. The &= keeps a disable already set
			// by the connection check. Example: a previous right diameter of 12 mm disables item
			// 1.
			if (step.Body.Type == ShaftStepTypes.Cylinder && isInternal && step.Body.AreDiametersZero())
			{
				var prev = step.Previous;
				bool isPrevZero = prev != null && prev.Body.DiameterRight.In_mm().DoublesAreEqual(0);

				TypeSelect.Items[1].IsEnabled &= isPrevZero;
			}
			// Binding frames, name and icons are refreshed after the item states; the icons depend
			// on the step location.
			StartBindingGroup.UpdateData(handler);
			EndBindingGroup.UpdateData(handler);
			StepName.Update(step, saved);
			TypeSelect.UpdateIcons(step.StepLocationValue);
		}

		/// <summary>
		/// Walks the step list for the given location in order and reports whether any step up to
		/// and including stepIndex has a start binding. The check runs before the break, so the
		/// step at stepIndex itself counts. An empty list gives false; if no Index matches, the
		/// whole list is scanned.
		/// </summary>
		private bool HasAnyBindBefore(ShaftDialogHandler handler, StepLocation location, int stepIndex)
		{
			var list = location == StepLocation.External ? handler.Input.Geometry.OuterShaftSteps.List : handler.Input.Geometry.InternalShaftSteps.List;
			foreach (var i in list)
			{
				var info = i.Body.StartBindingInfo;
				if (info.DisplayedObjectId != 0)
					return true;
				if (i.Index == stepIndex)
					break;
			}
			return false;
		}


		/// <summary>
		/// Default leaves ranges and hints unchanged; subclasses fill them from the geometry
		/// limits.
		/// </summary>
		protected virtual void SetRanges(ShaftDialogHandler handler)
		{
		}

		/// <summary>
		/// Выставление состояний активности для контролов
		/// </summary>
		protected virtual void SetEnable(ShaftDialogHandler handler)
		{
			// With no selected step the length field keeps its current enabled state.
			var currentStep = handler.Shaft.Input.Geometry.SelectedStep;

			if (currentStep == null)
			{
				return;
			}

			ShaftEdgeBindingInfoBase startBindingInfo = currentStep.Body.StartBindingInfo;
			ShaftEdgeBindingInfoBase endBidningInfo = currentStep.Body.EndBindingInfo;
			// Length starts out editable when the end edge is dependent or the start edge has
			// no binding. Subclasses only clear this flag further with &=.
			LengthNumeric.IsEnabled = endBidningInfo.Type == EdgeBindType.Dependent
				   || startBindingInfo.Type == EdgeBindType.Empty;
		}

		/// <summary>
		/// Default ignores precision; subclasses apply it to their numeric fields.
		/// </summary>
		protected virtual void SetPrecision(double precision)
		{
		}



		/// <summary>
		/// Checks the stored start and end binding offsets and the length against their controls;
		/// subclasses call this first and then check their own fields. Nothing happens when there
		/// is no current step.
		/// </summary>
		protected virtual void CheckParameters(ShaftDialogHandler handler)
		{
			ShaftStepInput step = handler.Shaft.CurrentStep;
			if (step == null)
			{
				return;
			}
			EndBindingGroup.OffsetControl.Numeric.CheckUserParameter(step.Body.EndBindingInfo.DisplayedInstance.BindingOffset);
			StartBindingGroup.OffsetControl.Numeric.CheckUserParameter(step.Body.StartBindingInfo.DisplayedInstance.BindingOffset);

			LengthNumeric.CheckUserParameter(step.Body.Length);
		}




		/// <summary>
		/// Skips when the handled step list is empty or there is no current step. Otherwise both
		/// edges of the current step recompute their input, and subclasses add body-specific
		/// recalculation after this call.
		/// </summary>
		public virtual void Recalculate(ShaftDialogHandler handler)
		{
			if (handler.Shaft.Input.Geometry.HandledList.List.Count == 0)
				return;
			var currentStep = handler.Shaft.CurrentStep;
			if (currentStep == null)
				return;

			currentStep.LeftEdge.RecalculateInput();
			currentStep.RightEdge.RecalculateInput();
		}
	}


	/// <summary>
	/// Panel for cylinder steps: a type row, a diameter field, a length field and the two binding
	/// frames.
	/// </summary>
	class CylinderDimensionsDialog : ShaftStepDimensionsBase
	{
		internal override ShaftStepTypes Type => ShaftStepTypes.Cylinder; 
		internal NumericInputControl DiameterNumeric { get; }
		internal StaticTextControl DiameterLabel { get; }

		public CylinderDimensionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			// Four rows by two columns are allocated, but only row 0 is filled; diameter and
			// length go directly into Parent.
			var grid = new GridControl("CylinderDimensionsGrid", 4, 2);

			LCSCreation = new PointLCSDialog(dialogEvents);

			TypeSelect.UpdateData(ShaftStepTypes.Cylinder, false);
			SelectLabel = new StaticTextControl()
			{
				Label = Resources.IDS_Shaft_Geometry_StepType,
			};
			LengthLabel = new StaticTextControl()
			{
				Label = Resources.IDS_ShaftGeometry_CylinderLength
			};
			DiameterNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CylinderDiameter);
			LengthNumeric = dialogEvents.AddNumeric(Resources.IDS_ShaftGeometry_CylinderLength);
			LengthNumeric.LockBehavior = ControlLockBehavior.Disable;
			StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
			EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);

			grid.SetControlsToGridRow(0, SelectLabel, TypeSelect);

			grid.SetAutoWidth(0);
			// Subscribing TypeSelect lets a change of step kind raise a change event through
			// dialogEvents.
			dialogEvents.SubscribeControlsToChanges(TypeSelect);

			Parent.Add(grid);
			Parent.Add(DiameterNumeric);
			Parent.Add(LengthNumeric);
			Parent.Add(StartBindingGroup.Parent);
			Parent.Add(EndBindingGroup.Parent);
		}




		/// <summary>
		/// Runs the shared refresh first, so type items and bindings are current. If the body is
		/// not a cylinder, it then returns, leaving diameter and length untouched. Otherwise it
		/// loads both values and then sets ranges, checks and enable states in that order.
		/// </summary>
		internal override void UpdateData(ShaftDialogHandler handler)
		{
			var step = handler.Shaft.CurrentStep;
			bool saved = handler.IsSaved;

			base.UpdateData(handler);
			LCSCreation.UpdateData(handler);
			if (!(step.Body is CylinderStepInput data))
				return;

			DiameterNumeric.UpdateData(data.Diameter, saved, true);
			LengthNumeric.UpdateData(data.Length, saved, true);

			SetRanges(handler);
			CheckParameters(handler);
			SetEnable(handler);
		}

		/// <summary>
		/// Sets range and hint for length and diameter from the geometry limits, keyed by step id
		/// and location. Nothing changes when there is no current step or no limits object.
		/// </summary>
		protected override void SetRanges(ShaftDialogHandler handler)
		{
			var limits = handler.Shaft.Input.Geometry.HintsAndLimits;
			var currentStep = handler.Shaft.CurrentStep;

			if (currentStep == null || limits == null)
			{
				return;
			}
			var diameterLimit = limits.GetCalculation(ShaftGeometryParameters.DiameterCylinder, currentStep.Id, currentStep.StepLocationValue);
			var lengthLimit = limits.GetCalculation(ShaftGeometryParameters.StepLength, currentStep.Id, currentStep.StepLocationValue);
			var angleLimit = limits.GetCalculation(ShaftGeometryParameters.ConeAngle, currentStep.Id, currentStep.StepLocationValue);
			LengthNumeric.Range = lengthLimit.Range;
			LengthNumeric.HintText = lengthLimit.Hint;
			DiameterNumeric.Range = diameterLimit.Range;
			DiameterNumeric.HintText = diameterLimit.Hint;
		}

		/// <summary>
		/// Length stays enabled only if the base allowed it, the step is not bound at both ends,
		/// and it is not the internal step with id 0. Example: the internal step with id 0 always
		/// has length disabled; an external step bound at its start only keeps the base result.
		/// </summary>
		protected override void SetEnable(ShaftDialogHandler handler)
		{
			base.SetEnable(handler);

			ShaftStepInput currentStep = handler.Shaft.CurrentStep;

			if (currentStep == null)
			{
				return;
			}

			ShaftStepModificationInput currentStepMod = currentStep.Modification;
			var isInternal = currentStep.StepLocationValue == StepLocation.Internal;

			bool stepBindedToNearSteps = currentStep.Body.StartBindingInfo.DisplayedObjectId != 0
				&& currentStep.Body.EndBindingInfo.DisplayedObjectId != 0;

			LengthNumeric.IsEnabled &= !stepBindedToNearSteps && (!isInternal || currentStep.Id != 0);

			// The diameter is locked while a modification other than None, BevelGear or WormGear
			// is connected to an object; otherwise it is editable. Example: a connected Spline
			// disables it, while a connected WormGear leaves it enabled.
			if (currentStepMod.SelectedProxyType != ShaftStepModification.None
				&& currentStepMod.ConnectedProxyObjectId != 0
				&& currentStepMod.SelectedProxyType != ShaftStepModification.BevelGear
				&& currentStepMod.SelectedProxyType != ShaftStepModification.WormGear)
			{
				DiameterNumeric.IsEnabled = false;
			}
			else
			{
				DiameterNumeric.IsEnabled = true;
			}
		}

		/// <summary>
		/// The chained assignment gives both fields the same precision.
		/// </summary>
		protected override void SetPrecision(double precision)
		{
			DiameterNumeric.Precision =
			LengthNumeric.Precision = precision;
		}



		/// <summary>
		/// Adds nothing to the base edge recalculation.
		/// </summary>
		public override void Recalculate(ShaftDialogHandler handler)
		{
			base.Recalculate(handler);
		}

		/// <summary>
		/// Runs the shared checks, then checks the diameter only when the body is a cylinder.
		/// </summary>
		protected override void CheckParameters(ShaftDialogHandler handler)
		{
			ShaftStepInput step = handler.Shaft.CurrentStep;
			if (step == null)
			{
				return;
			}
			base.CheckParameters(handler);

			if (!(step.Body is CylinderStepInput data))
				return;

			DiameterNumeric.CheckUserParameter(data.Diameter);
		}
	}


	/// <summary>
	/// Panel for cone steps. Which fields are editable follows the ConeEnter mode chosen in
	/// ConeEnterSelect. The diameter toggles link a diameter to the neighbouring step. The angle
	/// and taper toggles choose which of the two is the main input.
	/// </summary>
	class ConeDimensionsDialog : ShaftStepDimensionsBase
	{
		internal override ShaftStepTypes Type => ShaftStepTypes.Cone;
		internal NumericInputControl Diameter1Numeric { get; }
		internal NumericInputControl Diameter2Numeric { get; }
		internal NumericInputControl AngleNumeric { get; }
		internal ToggleControl IsAngleEnabled { get; } = new ToggleControl();

		internal ConeEnterSelect ConeEnterSelect { get; }
		internal ConeSideSelect ConeSideSelect { get; }

		internal StaticTextControl ConeEnterSelectLabel { get; }
		internal StaticTextControl Diameter1Label { get; }
		internal StaticTextControl Diameter2Label { get; }
		internal ToggleControl Diameter1Toggle { get; }
		internal ToggleControl Diameter2Toggle { get; }
		internal StaticTextControl AngleLabel { get; }
		internal ConeTaperControl ConeTaperControl { get; }


		public ConeDimensionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
		{
			// Seven rows by three columns: type, enter mode, the two diameters with their
			// near-step toggles, length, angle with the side selector, and taper.
			var grid = new GridControl("ConeDimensionsGrid", 7, 3);

			LCSCreation = new PointLCSDialog(dialogEvents);

			TypeSelect.UpdateData(ShaftStepTypes.Cone, false);

			ConeTaperControl = new ConeTaperControl(dialogEvents);

			SelectLabel = new StaticTextControl()
			{
				Label = Resources.IDS_Shaft_Geometry_StepType,
			};

			this.ConeEnterSelect = new ConeEnterSelect();

			ConeEnterSelectLabel = new StaticTextControl()
			{
				Label = Resources.IDS_Shaft_Geometry_ConeParameter
			};

			Diameter1Label = new StaticTextControl()
			{
				Label = Resources.IDS_ShaftGeometry_ConeDiameter1
			};
			Diameter2Label = new StaticTextControl()
			{
				Label = Resources.IDS_ShaftGeometry_ConeDiameter2
			};
			LengthLabel = new StaticTextControl()
			{
				Label = Resources.IDS_ShaftGeometry_CylinderLength
			};
			AngleLabel = new StaticTextControl()
			{
				Label = Resources.IDS_ShaftGeometry_ConeAngle
			};

			StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
			EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);

			this.ConeSideSelect = new ConeSideSelect();

			// The numerics get empty titles because their labels sit in the grid's first column.
			Diameter1Numeric = dialogEvents.AddNumeric("");
			Diameter2Numeric = dialogEvents.AddNumeric("");
			LengthNumeric = dialogEvents.AddNumeric("");
			AngleNumeric = dialogEvents.AddNumeric("");

			Diameter1Toggle = new ToggleControl()
			{
				HintText = Resources.IDS_Shaft_ConeDiameterBindToNearStep
			};
			Diameter2Toggle = new ToggleControl()
			{
				HintText = Resources.IDS_Shaft_ConeDiameterBindToNearStep
			};

			// Small nested grids put each toggle beside its label, so the pair fills one cell of
			// the main grid.
			var gridAngle = new GridControl("angleGrid", 1, 2);
			gridAngle.SetControlsToGridRow(0, IsAngleEnabled, AngleLabel);
			gridAngle.SetAutoWidth(0);

			var gridTaper = new GridControl("taperGrid", 1, 2);
			gridTaper.SetControlsToGridRow(0, ConeTaperControl.IsEnableToggle, ConeTaperControl.TaperLabel);
			gridTaper.SetAutoWidth(0);


			grid.SetControlsToGridRow(0, SelectLabel, TypeSelect);
			grid.SetControlsToGridRow(1, ConeEnterSelectLabel, ConeEnterSelect);
			grid.SetControlsToGridRow(2, Diameter1Label, Diameter1Numeric, Diameter1Toggle);
			grid.SetControlsToGridRow(3, Diameter2Label, Diameter2Numeric, Diameter2Toggle);
			grid.SetControlsToGridRow(4, LengthLabel, LengthNumeric);
			grid.SetControlsToGridRow(5, gridAngle, AngleNumeric, ConeSideSelect);
			grid.SetControlsToGridRow(6, gridTaper, ConeTaperControl.Parent);

			grid.SetColumnSpan(0, 1, 2);
			grid.SetColumnSpan(1, 1, 2);
			grid.SetColumnSpan(2, 0, 2);
			grid.SetColumnSpan(3, 0, 2);
			grid.SetColumnSpan(4, 1, 2);
			grid.SetColumnSpan(6, 1, 2);
			grid.SetAutoWidth(0);
			grid.SetAutoWidth(2);

			Parent.Add(grid);
			Parent.Add(StartBindingGroup.Parent);
			Parent.Add(EndBindingGroup.Parent);
			// Subscribes the selectors and toggles so changes to them raise change events through
			// dialogEvents.
			dialogEvents.SubscribeControlsToChanges(TypeSelect, ConeEnterSelect, ConeSideSelect, Diameter1Toggle, Diameter2Toggle, IsAngleEnabled);

			// All four cone fields use a precision of 0.001.
			SetPrecision(Math.Pow(10, -3));
		}

		/// <summary>
		/// Returns before any refresh, even the shared one, when the body is not a cone. A step
		/// with a non-empty modification loses both near-step diameter links before values load.
		/// The selectors' returned values are written back into the body.
		/// </summary>
		internal override void UpdateData(ShaftDialogHandler handler)
		{
			ShaftStepInput currentStep = handler.Shaft.CurrentStep;
			bool saved = handler.IsSaved;

			if (!(currentStep.Body is ConeStepInput data))
				return;

			base.UpdateData(handler);
			if (!currentStep.Modification.IsEmpty())
			{
				data.IsLeftDiameterEqualToNear = false;
				data.IsRightDiameterEqualToNear = false;
			}
			data.ConeSide = this.ConeSideSelect.UpdateData(data.ConeSide, saved);
			data.ConeEnter = this.ConeEnterSelect.UpdateData(data.ConeEnter, saved);
			LCSCreation.UpdateData(handler);

			Diameter1Numeric.UpdateData(data.ConeDiameterLeft, saved, true);
			Diameter2Numeric.UpdateData(data.ConeDiameterRight, saved, true);
			LengthNumeric.UpdateData(data.Length, saved, true);
			AngleNumeric.UpdateData(data.Angle, saved, true);
			Diameter1Toggle.Load(data.IsLeftDiameterEqualToNear);
			Diameter2Toggle.Load(data.IsRightDiameterEqualToNear);

			StartBindingGroup.UpdateData(handler);
			EndBindingGroup.UpdateData(handler);

			SetRanges(handler);
			CheckParameters(handler);
			this.ConeTaperControl.UpdateData(handler);
			// The angle and taper toggles are loaded as opposites from UsedAsMainInput, so exactly
			// one of them is on.
			this.IsAngleEnabled.Load(!data.TaperValue.UsedAsMainInput);
			ConeTaperControl.IsEnableToggle.Load(data.TaperValue.UsedAsMainInput);
			// SetEnable must follow the toggle loads, because it reads their IsChecked values.
			SetEnable(handler);

			AngleNumeric.CheckUpDownButtons();
			ConeTaperControl.FirstNumberNumeric.CheckUpDownButtons();
			ConeTaperControl.SecondNumberNumeric.CheckUpDownButtons();
		}


		/// <summary>
		/// Runs the shared checks, then checks both diameters and the angle when the body is a
		/// cone; the length is checked in the base.
		/// </summary>
		protected override void CheckParameters(ShaftDialogHandler handler)
		{
			ShaftStepInput step = handler.Shaft.CurrentStep;
			if (step == null)
			{
				return;
			}
			base.CheckParameters(handler);

			if (!(step.Body is ConeStepInput data))
				return;
			Diameter1Numeric.CheckUserParameter(data.ConeDiameterLeft);
			Diameter2Numeric.CheckUserParameter(data.ConeDiameterRight);

			AngleNumeric.CheckUserParameter(data.Angle);
		}

		/// <summary>
		/// Length and angle get a range and a hint; the diameters get ranges only.
		/// </summary>
		protected override void SetRanges(ShaftDialogHandler handler)
		{
			var limits = handler.Shaft.Input.Geometry.HintsAndLimits;
			ShaftStepInput currentStep = handler.Shaft.CurrentStep;
			if (currentStep == null || limits == null)
			{
				return;
			}

			var diam1Limit = limits.GetCalculation(ShaftGeometryParameters.DiamterConeLeft, currentStep.Id, currentStep.StepLocationValue);
			var diam2Limit = limits.GetCalculation(ShaftGeometryParameters.DiameterConeRight, currentStep.Id, currentStep.StepLocationValue);
			var lengthLimit = limits.GetCalculation(ShaftGeometryParameters.StepLength, currentStep.Id, currentStep.StepLocationValue);
			var angleLimit = limits.GetCalculation(ShaftGeometryParameters.ConeAngle, currentStep.Id, currentStep.StepLocationValue);
			Diameter1Numeric.Range = diam1Limit.Range;
			Diameter2Numeric.Range = diam2Limit.Range;

			LengthNumeric.Range = lengthLimit.Range;
			LengthNumeric.HintText = lengthLimit.Hint;
			AngleNumeric.Range = angleLimit.Range;
			AngleNumeric.HintText = angleLimit.Hint;
		}

		/// <summary>
		/// The mode is read from the selector control, not from data.ConeEnter. The switch sets
		/// each field's state per mode, and the later steps only narrow or override it.
		/// </summary>
		protected override void SetEnable(ShaftDialogHandler handler)
		{
			base.SetEnable(handler);
			ConeEnter enter = this.ConeEnterSelect.SelectedEnum;

			ShaftStepInput currentStep = handler.Shaft.Input.Geometry.SelectedStep;
			if (currentStep == null || !(currentStep?.Body is ConeStepInput))
			{
				return;
			}
			var data = currentStep.Body as ConeStepInput;
			bool hasPrevStep = currentStep.Previous != null;
			bool hasNextStep = currentStep.Next != null;
			bool stepBindedToNearSteps = currentStep.Body.StartBindingInfo.DisplayedObjectId != 0
				&& currentStep.Body.EndBindingInfo.DisplayedObjectId != 0;
			var isInternal = currentStep.StepLocationValue == StepLocation.Internal;

			// In each mode the entered values are editable and the derived one is read-only. For
			// example, DiamtersAndHeight derives the angle and locks the side choice, while
			// DiamtersAndAngle derives the length. A near-step toggle is enabled only for an
			// entered diameter that has a neighbour on its side.
			switch (enter)
			{
				case ConeEnter.DiamtersAndHeight:
					{
						Diameter1Numeric.IsReadOnly = false;
						Diameter2Numeric.IsReadOnly = false;
						LengthNumeric.IsReadOnly = false;
						AngleNumeric.IsReadOnly = true;
						ConeSideSelect.IsEnabled = false;
						ConeSideSelect.IsReadOnly = true;
						Diameter1Toggle.IsEnabled = hasPrevStep;
						Diameter2Toggle.IsEnabled = hasNextStep;

						Diameter1Numeric.IsEnabled = true;
						Diameter2Numeric.IsEnabled = true;
						LengthNumeric.IsEnabled = true;
						AngleNumeric.IsEnabled = false;
						break;
					}
				case ConeEnter.Diamter1HeightAngle:
					{
						Diameter1Numeric.IsEnabled = true;
						Diameter2Numeric.IsEnabled = false;
						LengthNumeric.IsEnabled = true;
						AngleNumeric.IsEnabled = true;

						Diameter1Numeric.IsReadOnly = false;
						Diameter2Numeric.IsReadOnly = true;
						LengthNumeric.IsReadOnly = false;
						AngleNumeric.IsReadOnly = false;
						ConeSideSelect.IsEnabled = true;
						ConeSideSelect.IsReadOnly = false;
						Diameter1Toggle.IsEnabled = hasPrevStep;
						Diameter2Toggle.IsEnabled = false;
						break;
					}

				case ConeEnter.Diamter2HeightAngle:
					{
						Diameter1Numeric.IsEnabled = false;
						Diameter2Numeric.IsEnabled = true;
						LengthNumeric.IsEnabled = true;
						AngleNumeric.IsEnabled = true;

						Diameter1Numeric.IsReadOnly = true;
						Diameter2Numeric.IsReadOnly = false;
						LengthNumeric.IsReadOnly = false;
						AngleNumeric.IsReadOnly = false;
						ConeSideSelect.IsEnabled = true;
						ConeSideSelect.IsReadOnly = false;
						Diameter1Toggle.IsEnabled = false;
						Diameter2Toggle.IsEnabled = hasNextStep;
						break;
					}
				case ConeEnter.DiamtersAndAngle:
					{
						Diameter1Numeric.IsEnabled = true;
						Diameter2Numeric.IsEnabled = true;
						LengthNumeric.IsEnabled = false;
						AngleNumeric.IsEnabled = true;

						Diameter1Numeric.IsReadOnly = false;
						Diameter2Numeric.IsReadOnly = false;
						LengthNumeric.IsReadOnly = true;
						AngleNumeric.IsReadOnly = false;
						ConeSideSelect.IsEnabled = true;
						ConeSideSelect.IsReadOnly = false;
						Diameter1Toggle.IsEnabled =  hasPrevStep;
						Diameter2Toggle.IsEnabled =  hasNextStep;
						break;
					}
			}
			// A disabled near-step toggle clears the matching link in the body, so the stored data
			// agrees with what the user can change.
			if (!Diameter1Toggle.IsEnabled)
			{
	
				data.IsLeftDiameterEqualToNear = false;
			}

			if (!Diameter2Toggle.IsEnabled)
			{
				
				data.IsRightDiameterEqualToNear = false;
			}

			// When the connected operation has TypeID 4, the diameters, angle, enter mode, toggles
			// and length are all locked; with no connected operation nothing is locked here. A
			// checked near-step toggle also locks its diameter.
			ExternalOperation extOper = currentStep.Modification.ConnectedProxyOperation;
			Diameter1Numeric.IsEnabled &= extOper?.TypeID != 4 && !Diameter1Toggle.IsChecked.GetValueOrDefault();
			Diameter2Numeric.IsEnabled &= extOper?.TypeID != 4 && !Diameter2Toggle.IsChecked.GetValueOrDefault();
			AngleNumeric.IsEnabled &= extOper?.TypeID != 4;
			ConeEnterSelect.IsEnabled &= extOper?.TypeID != 4;
			Diameter1Toggle.IsEnabled &= extOper?.TypeID != 4;
			Diameter2Toggle.IsEnabled &= extOper?.TypeID != 4;
			// Same length rule as the cylinder: no length edit when the step is bound at both ends
			// or is the internal step with id 0.
			LengthNumeric.IsEnabled &= extOper?.TypeID != 4
				&& !stepBindedToNearSteps
				&& (!isInternal || currentStep.Id != 0);

			// External steps and bodies with non-zero diameters can always pick the left side. An
			// internal all-zero body can pick it only when its right diameter and the previous
			// step's right diameter are both zero. The right side mirrors this with the left
			// diameters and the next step.
			bool isLeftDiamIsZero = currentStep.StepLocationValue == StepLocation.External
				|| (currentStep.Body.DiameterRight.In_mm().DoublesAreEqual(0) && hasPrevStep && currentStep.Previous.Body.DiameterRight.In_mm().DoublesAreEqual(0))
				|| (!currentStep.Body.AreDiametersZero());

			bool isRightDiamIsZero = currentStep.StepLocationValue == StepLocation.External
				|| (currentStep.Body.DiameterLeft.In_mm().DoublesAreEqual(0) && hasNextStep && currentStep.Next.Body.DiameterLeft.In_mm().DoublesAreEqual(0))
				|| (!currentStep.Body.AreDiametersZero());

			// An item that is already selected stays enabled even if its condition fails.
			ConeSideSelect.Items[0].IsEnabled =  isLeftDiamIsZero || data.ConeSide == ConeSide.Left;
			ConeSideSelect.Items[1].IsEnabled =  isRightDiamIsZero || data.ConeSide == ConeSide.Right;


			// The angle and taper number fields follow their toggles; a toggle with no value
			// counts as off.
			AngleNumeric.IsEnabled = IsAngleEnabled.IsChecked.GetValueOrDefault();
			this.ConeTaperControl.FirstNumberNumeric.IsEnabled = this.ConeTaperControl.IsEnableToggle.IsChecked.GetValueOrDefault();
			this.ConeTaperControl.SecondNumberNumeric.IsEnabled = this.ConeTaperControl.IsEnableToggle.IsChecked.GetValueOrDefault();
		}

		/// <summary>
		/// The chained assignment gives all four fields the same precision.
		/// </summary>
		protected override void SetPrecision(double precision)
		{
			Diameter1Numeric.Precision =
			Diameter2Numeric.Precision =
			LengthNumeric.Precision =
			AngleNumeric.Precision = precision;
		}

		/// <summary>
		/// After both edges recalculate, a cone body also recomputes its own input; any other body
		/// type stops there.
		/// </summary>
		public override void Recalculate(ShaftDialogHandler handler)
		{
			base.Recalculate(handler);
			if (!(handler.Shaft.CurrentStep?.Body is ConeStepInput body)) return;
			body.RecalculateInput();
		}
	}
}
