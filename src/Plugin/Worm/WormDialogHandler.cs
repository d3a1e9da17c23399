/*
 * Connects a worm-gear dialog to a WormGearPair's input so that edits, selections and label clicks
 * update the gear and are then shown back in the dialog. Most handlers follow one cycle: open a
 * change batch with BeginChanges, change Input, run RecalcIntermediate, then LoadInput, and close
 * with ApplyChanges. IsSaved is set before every UpdateData call: true in SaveInput and false in
 * LoadInput, so the dialog and modal windows get the handler with the flag already set. The
 * accuracy, strength and standard-control buttons each recalculate with their own option and then
 * open a modal window, which can recalculate again while it is open.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;
using Label = TFlex.Model.Model3D.Visual.Label;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormDialogHandler
	{
		private readonly WormDialog _controls;
		private readonly Document _document;
		/// <summary>
		/// Built over the same gear and document as this handler. Each recalculation here passes
		/// true as the second argument and normally stores its result in ComputedWormData.
		/// </summary>
		private readonly CalculatedWormGearData _calculatedWormGearData;
		/// <summary>
		/// Its Clicked event is hooked in the constructor. ShowParentLabels calls it with a null
		/// check, so a null generator only skips drawing the labels.
		/// </summary>
		internal GearingOrJointLabelGenerator LabelGenerator;
		public bool IsSaved { get; private set; }
		internal bool IsSubcommand => Command.IsSubcommand;
		public WormGearPair Gear { get; }
		public WormGearInput Input => Gear.Input;
		/// <summary>
		/// The reset helpers read this with null-conditionals and do nothing while it is null. They
		/// run before the next recalculation, so they copy values from the previous result.
		/// </summary>
		public ComputedWormData ComputedWormData { get; private set; }
		public BaseWormGearingCommand Command { get; }
		public DiagnosticsHandler Diagnostics { get; }

		public WormDialogHandler(BaseWormGearingCommand command, WormDialog controls, WormGearPair gear, Document document)
		{
			Command = command;
			_controls = controls;
			_document = document;

			// Diagnostics and the calculation data are created before RecalcIntermediate below,
			// which uses both.
			Diagnostics = new DiagnosticsHandler(document);
			_calculatedWormGearData = new CalculatedWormGearData(gear, document);
			Gear = gear;
			// This is checked before InitChangeHandler creates the handler. A change handler is
			// created only on the first run of a command that is not a subcommand.
			var isFirstRun = Gear.DocumentChangeHandler == null;
			var currentOper = Command.ExternalOperation;
			LabelGenerator = new GearingOrJointLabelGenerator(document);
			Input.OnPluginBindingParam.UpdateReferences(document);
			if (!IsSubcommand && isFirstRun)
			{
				Gear.InitChangeHandler(document, currentOper);
			}
			// Recalculating before LoadInput lets the controls show computed values as soon as the
			// dialog opens. The event subscriptions are made only after this.
			RecalcIntermediate();
			LoadInput();
			controls.DialogEvents.InputChanged += OnControlsInputChanged;
			controls.BindingParams.WormParentBindingsFrame.PluginEntityPartSelect.SelectedItemChanged += GearingLocationSelectChanged;
			controls.BindingParams.WheelParentBindingsFrame.PluginEntityPartSelect.SelectedItemChanged += GearingLocationSelectChanged;
			// The binding option selectors are not buttons or binding selects, so
			// OnControlsInputChanged sends them to its save, recalculate and load branch.
			controls.BindingParams.WormParentBindingsFrame.BingindOption.SelectedItemChanged += OnControlsInputChanged;
			controls.BindingParams.WheelParentBindingsFrame.BingindOption.SelectedItemChanged += OnControlsInputChanged;
			controls.BindingParams.WormParentBindingsFrame.PluginEntityReleaseButton.Clicked += BindingReleaseButtonPressed;
			controls.BindingParams.WheelParentBindingsFrame.PluginEntityReleaseButton.Clicked += BindingReleaseButtonPressed;
			// Deactivation of the object selectors calls the same release handler. For any sender
			// other than a release button, that handler only recalculates and reloads.
			controls.BindingParams.WormParentBindingsFrame.ObjectSelected.Deactivated += BindingReleaseButtonPressed;
			controls.BindingParams.WheelParentBindingsFrame.ObjectSelected.Deactivated += BindingReleaseButtonPressed;
			LabelGenerator.Clicked += LabelGenerator_Clicked;
		}

		/// <summary>
		/// Sets the wheel binding state before looking up the parent. If the parent proxy is not an
		/// ExternalOperation, the method returns with that state still set. Otherwise the labels
		/// are shown and the state goes back to Default.
		/// </summary>
		private void WheelPluginEntityPartSelect_GotFocus(object sender, BaseEventArgs e)
		{
			Command.State = BaseWormGearingCommand.InputState.WheelBinding;
			var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, WormGearEntity.Wheel);
			var exOper = _document.GetObjectById(parentInfo.ParentProxyId) as ExternalOperation;
			if (exOper == null)
			{
				return;
			}
			ShowParentLabels(exOper, WormGearEntity.Wheel);
			Command.State = BaseWormGearingCommand.InputState.Default;
		}

		/// <summary>
		/// Worm version of the wheel focus handler, with the same state handling and the same early
		/// return.
		/// </summary>
		private void WormPluginEntityPartSelect_GotFocus(object sender, BaseEventArgs e)
		{
			Command.State = BaseWormGearingCommand.InputState.WormBinding;
			var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, WormGearEntity.Worm);
			var exOper = _document.GetObjectById(parentInfo.ParentProxyId) as ExternalOperation;
			if (exOper == null)
			{
				return;
			}
			ShowParentLabels(exOper, WormGearEntity.Worm);
			Command.State = BaseWormGearingCommand.InputState.Default;
		}

		internal void ShowParentLabels(ExternalOperation exOper, WormGearEntity entityNumber)
		{
			// The entity enum is cast to int to choose which parent binding record to read.
			var bindingInfo = Input.OnPluginBindingParam.GetParentInformationByEntityNumber((int)entityNumber);
			ShowParentLabels(exOper, Input, bindingInfo);
		}

		internal void ShowParentLabels(ExternalOperation exOper, IVariableHolder inputData, ParentInformation bindingInfo)
		{
			// The parent location is refreshed from the input and the operation's TypeID before
			// any labels are drawn from bindingInfo.
			GearingAndJointHelper.UpdateParentLocation(bindingInfo, inputData, exOper.TypeID);
			LabelGenerator?.ShowParentSelectableBindingLabels(bindingInfo, exOper, true);
		}

		private void LabelGenerator_Clicked(object sender, Label e)
		{
			// A state code of 0 ignores the click. A code of 1 binds the worm, and any other
			// non-zero code binds the wheel.
			var stateCode = LabelGenerator.CommandSelectionStateCode;
			if (stateCode == 0)
			{
				return;
			}

			var gearing = stateCode == 1 ? WormGearEntity.Worm : WormGearEntity.Wheel;
			var parentData = Gear.Input.OnPluginBindingParam.GetParentInformationByEntityNumber((int)gearing);
			if (e is ClickedShaftBindingLabel clickedLabel)
			{
				// Only shaft binding labels are handled. BlockDispose keeps the label in use until
				// SetLabelData has copied from it at the end of this block.
				using (clickedLabel.BlockDispose())
				{
					var shaftId = clickedLabel.ShaftOperationId;
					var shaftOper = _document.GetObjectById(shaftId) as ExternalOperation;
					if (shaftOper == null)
					{
						// If the shaft operation is not found, the method returns here without the
						// state resets at its end.
						return;
					}

					LabelGenerator.State = SelectionState.PauseDispose;
					GearingAndJointHelper.UpdateParentLocation(parentData, Input, 103);
					// Parent data gets the shaft before the plugin binding is set, and label data
					// is copied after it. LoadInput then shows the new binding.
					parentData.SetData(shaftOper);
					if (gearing == WormGearEntity.Wheel)
					{
						SetWheelPluginBinding(shaftOper, Command.CheckExternalOperationSelector());
					}
					else
					{
						SetWormPluginBinding(shaftOper, Command.CheckExternalOperationSelector());
					}
					parentData.SetLabelData(clickedLabel);
					LoadInput();
				}
			}
			// Any other label type skips the binding and only resets the command and selection
			// states.
			Command.State = BaseWormGearingCommand.InputState.Default;
			LabelGenerator.State = SelectionState.SelectionNotAllowed;
		}

		internal void LoadInput()
		{
			IsSaved = false;
			_controls.UpdateData(this, _document);
		}

		private void SaveInput()
		{
			IsSaved = true;
			_controls.UpdateData(this, _document);
		}

		/// <summary>
		/// Every route runs inside one BeginChanges/ApplyChanges batch: button clicks,
		/// binding-select updates, and all other edits.
		/// </summary>
		private void OnControlsInputChanged(object sender, EventArgs e)
		{
			Gear.DocumentChangeHandler.BeginChanges();
			if (sender is ButtonControl buttonControl)
			{
				OnButtonClicked(buttonControl);
			}
			else if (sender == _controls.BindingParams.WheelBindingSelect || sender == _controls.BindingParams.WormBindingSelect)
			{
				OnSelectControlChanged(sender, e);
			}
			else
			{
				// For a plain edit, the control values are saved into Input first. Then
				// RecalcIntermediate gets the sender, so ResetValuesBySender can overwrite
				// dependent values before the results are loaded back.
				SaveInput();
				RecalcIntermediate(sender);
				LoadInput();
			}
			Gear.DocumentChangeHandler.ApplyChanges();
		}

		private void OnButtonClicked(ButtonControl buttonControl)
		{
			// Read from the control when the click happens. The InputChanged lambdas below capture
			// it, so one open window keeps the worm type it started with.
			var isGloboid = _controls.GeometryCalcParams.TypeSelect.SelectedEnum == WormType.Globoid;
			if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton || buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton || buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
			{
				Diagnostics.ClearMessages();

				// Calculation errors are swallowed. The window still opens and shows whatever
				// ComputedWormData held before.
				try
				{
					if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton || buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
					{
						if (!isGloboid)
						{
							// GOST accuracy uses a different calculation option for globoid worms;
							// DIN accuracy always uses AccuracyDin.
							ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyGost, true);
						}
						else
						{
							ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.GloboidAccuracyGost, true);
						}
					}

					if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
					{
						ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin, true);
					}
				}
				catch (Exception)
				{
					// ignored
				}

				WormModalDialogBase window = null;

				if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton)
				{
					window = new WormAccuracyParametersWindow();
				}
				else if (buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
				{
					window = new WormAccuracyBacklashNormsWindow();
				}
				else if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
				{
					window = new WormAccuracyParametersWindowDin();
				}

				if (window == null)
				{
					return;
				}

				IsSaved = false;
				window.UpdateData(this);

				if (window is WormAccuracyParametersWindowDin din3967)
				{
					din3967.UpdateDataDin3967(this);
				}
				// Each edit in the window runs a live cycle: push the window's values with IsSaved
				// true, recalculate with the same option as on opening, then refresh the window
				// with IsSaved false.
				window.DialogEvents.InputChanged += (changedSender, changedArgs) =>
				{
					IsSaved = true;
					window.UpdateData(this);
					IsSaved = false;
					try
					{
						if (buttonControl == _controls.AccuracyDialog.Gost.ParamsButton || buttonControl == _controls.AccuracyDialog.Gost.BacklashNormsButton)
						{
							if (!isGloboid)
							{
								ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyGost, true);
							}
							else
							{
								ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.GloboidAccuracyGost, true);
							}
						}

						if (buttonControl == _controls.AccuracyDialog.Din.StartAnalysisButton)
						{
							ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin, true);
						}
					}
					catch (Exception)
					{
						// ignored
					}

					window.UpdateData(this);
				};

				if (window is WormAccuracyParametersWindowDin windowDin3967)
				{
					// The DIN window raises a second event for its DIN 3967 part. That part is
					// always recalculated with AccuracyDin and refreshed through
					// UpdateDataDin3967.
					windowDin3967.OnInputChanged += (changedSender, changedArgs) =>
					{
						IsSaved = true;
						windowDin3967.UpdateDataDin3967(this);
						IsSaved = false;
						try
						{
							ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.AccuracyDin, true);
						}
						catch (Exception)
						{
							// ignored
						}

						windowDin3967.UpdateDataDin3967(this);
					};
				}

				// The window's values are saved once more only when ShowDialog returns true.
				// ReinitAutomenuAndButtons runs whether or not the window was confirmed.
				if (window.ShowDialog())
				{
					IsSaved = true;
					window.UpdateData(this);
					if (window is WormAccuracyParametersWindowDin dinWindow)
					{
						dinWindow.UpdateDataDin3967(this);
					}
					IsSaved = false;
				}
				Command?.ReinitAutomenuAndButtons();
			}

			// Both ISO buttons share one StrengthIsoDin recalculation. The coefficients window
			// recalculates live on each edit, while the results window is only loaded, and saved
			// on confirm.
			if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoCoeffsButton || buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoResultsButton)
			{
				Diagnostics.ClearMessages();

				try
				{
					ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StrengthIsoDin, true);
				}
				catch (Exception)
				{
					// ignored
				}

				if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoCoeffsButton)
				{
					var strengthCoeffWindow = new WormStrengthModalDialog();
					
					if (strengthCoeffWindow == null)
					{
						return;
					}

					IsSaved = false;
					strengthCoeffWindow.UpdateData(this);
					strengthCoeffWindow.DialogEvents.InputChanged += (changedSender, changedArgs) =>
					{
						IsSaved = true;
						strengthCoeffWindow.UpdateData(this);
						IsSaved = false;
						try
						{
							ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StrengthIsoDin, true);
						}
						catch (Exception)
						{
							// ignored
						}

						strengthCoeffWindow.UpdateData(this);
					};

					if (strengthCoeffWindow.ShowDialog())
					{
						IsSaved = true;
						strengthCoeffWindow.UpdateData(this);
						IsSaved = false;
					}
				}

				if (buttonControl == _controls.StrengthParams.StrengthStandardParams.Iso.IsoResultsButton)
				{
					var strengthResultsWindow = new WormStrengthResultModalDialog();
				
					if (strengthResultsWindow == null)
					{
						return;
					}

					IsSaved = false;
					strengthResultsWindow.UpdateData(this);

					if (strengthResultsWindow.ShowDialog())
					{
						IsSaved = true;
						strengthResultsWindow.UpdateData(this);
						IsSaved = false;
					}
				}
				Command?.ReinitAutomenuAndButtons();
			}

			if (buttonControl == _controls.StrengthParams.StrengthStandardParams.GloboidAGMA.AGMAResultsButton)
			{
				Diagnostics.ClearMessages();
				try
				{
					// The AGMA results for globoid worms are computed with the GloboidAccuracyGost
					// option before the window opens.
					ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.GloboidAccuracyGost, true);
				}
				catch (Exception)
				{
					// ignored
				}
				var strengthResultsWindow = new GloboidWormAGMAStrengthModalDialog();
				if (strengthResultsWindow == null)
				{
					return;
				}

				IsSaved = false;
				strengthResultsWindow.UpdateData(this);

				if (strengthResultsWindow.ShowDialog())
				{
					IsSaved = true;
					strengthResultsWindow.UpdateData(this);
					IsSaved = false;
				}
			}
			if (buttonControl == _controls.StandardControllDialog.ParamsButton)
			{
				Diagnostics.ClearMessages();
				try
				{
					ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.StandardControll, true);
				}
				catch (Exception)
				{
					// ignored
				}
				WormStandardControllModalDialogBase windowSC = null;
				// The window type follows the standard stored in the input. For any other standard
				// the method returns without opening a window or calling ReinitAutomenuAndButtons.
				if (Gear.Input.StandardControllInput.Standard == StandardParametersType.Gost)
				{
					windowSC = new WormStandardControllModalDialogGost();
				}
				else if (Gear.Input.StandardControllInput.Standard == StandardParametersType.Din)
				{
					windowSC = new WormStandardControllModalDialogDin();
				}
				else if (Gear.Input.StandardControllInput.Standard == StandardParametersType.GloboidGost)
				{
					windowSC = new WormStandardControllModalDialogGloboidGost();
				}
				if (windowSC == null)
				{
					return;
				}

				IsSaved = false;
				windowSC.UpdateData(this);
				if (windowSC.ShowDialog())
				{
					IsSaved = true;
					windowSC.UpdateData(this);
					IsSaved = false;
				}
				Command?.ReinitAutomenuAndButtons();
			}
		}

		private void GearingLocationSelectChanged(object sender, EventArgs args)
		{
			Gear.DocumentChangeHandler.BeginChanges();
			GearingParentSelect select;
			int pairNumber;

			// The pair number passed to the helper is 0 for the worm's parent selector and 1 for
			// the wheel's.
			if (sender == _controls.BindingParams.WormParentBindingsFrame.PluginEntityPartSelect)
			{
				select = _controls.BindingParams.WormParentBindingsFrame.PluginEntityPartSelect;
				pairNumber = 0;
			}
			else if (sender == _controls.BindingParams.WheelParentBindingsFrame.PluginEntityPartSelect)
			{
				select = _controls.BindingParams.WheelParentBindingsFrame.PluginEntityPartSelect;
				pairNumber = 1;
			}
			else
			{
				return;
			}

			GearingAndJointHelper.ChangeGearingOrJointLocationSelect(select.SelectedIndex, Input, pairNumber, _document);
			RecalcIntermediate();
			LoadInput();
			Gear.DocumentChangeHandler.ApplyChanges();
		}

		private void BindingReleaseButtonPressed(object sender, EventArgs args)
		{
			Gear.DocumentChangeHandler.BeginChanges();
			if (sender == _controls.BindingParams.WormParentBindingsFrame.PluginEntityReleaseButton)
			{
				PluginEntityReleaseButtonWorm();
			}
			else if (sender == _controls.BindingParams.WheelParentBindingsFrame.PluginEntityReleaseButton)
			{
				PluginEntityReleaseButtonWheel();
			}
			RecalcIntermediate();
			LoadInput();
			Gear.DocumentChangeHandler.ApplyChanges();
		}

		private void PluginEntityReleaseButtonWorm()
		{
			// The parent is marked for deletion and the controls are refreshed before
			// SetByOriginalMode restores the worm-side input.
			GearingAndJointHelper.MarkAsToDeleteParent(Input, WormGearEntity.Worm, JointCreationOption.DeleteFromJointOrGearing);
			_controls.UpdateData(this, _document);
			Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Worm);
		}

		private void PluginEntityReleaseButtonWheel()
		{
			// Same order as the worm release, applied to the wheel side.
			GearingAndJointHelper.MarkAsToDeleteParent(Input, WormGearEntity.Wheel, JointCreationOption.DeleteFromJointOrGearing);
			_controls.UpdateData(this, _document);
			Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Wheel);
		}

		private void OnSelectControlChanged(object sender, EventArgs args)
		{

			// Returns before BeginChanges, so a missing command or other event args leave no
			// change batch open.
			if (Command is null || !(args is ObjectSelectControlStateUpdateEventArgs updateArgs))
			{
				return;
			}

			Gear.DocumentChangeHandler.BeginChanges();
			var isWormBindingSelect = sender == _controls.BindingParams.WormBindingSelect;
			var isWheelBindingSelect = sender == _controls.BindingParams.WheelBindingSelect;
			// Starting a new edit only switches the command into the matching binding state.
			// OnObjectSelected then uses that state.
			if (updateArgs.HasNewEditBegun)
			{
				if (isWormBindingSelect)
				{
					Command.State = BaseWormGearingCommand.InputState.WormBinding;
				}
				else if (isWheelBindingSelect)
				{
					Command.State = BaseWormGearingCommand.InputState.WheelBinding;
				}
			}
			else
			{
				// When no new edit has begun, the binding is cleared only if objects were really
				// removed. In that case the dialog values are saved first, so the recalculation
				// sees them.
				if (updateArgs.HasActuallyRemovedObjects())
				{
					SaveInput();
					if (isWormBindingSelect)
					{
						Gear.WormBinding.SetReference(null);
					}
					else if (isWheelBindingSelect)
					{
						Gear.WheelBinding.SetReference(null);
					}
					RecalcIntermediate();
					LoadInput();
					Command.State = BaseWormGearingCommand.InputState.Default;
				}

			}
			Gear.DocumentChangeHandler.ApplyChanges();
		}

		internal void RecalcIntermediate(object sender = null)
		{
			// Sender-driven resets run before the recalculation so it uses the reset values. With
			// a null sender, as in the constructor, nothing is reset.
			ResetValuesBySender(sender);
			ComputedWormData = _calculatedWormGearData.Recalculate(WormCalculationOptions.Intermediate, true);
			// Diagnostics are rebuilt from Input.ErrorCodes after the recalculation.
			ShowDiagnosticMessages();
			Command?.ReinitAutomenuAndButtons();
		}

		private void ResetValuesBySender(object sender)
		{
			if (sender == _controls.GeometryCalcParams.WormModuleGroup.PitchModuleSelect || sender == _controls.GeometryCalcParams.WormModuleGroup.PitchModuleTypeSelect)
			{
				ResetModuleValue(sender);
				ResetCenterDistance(sender);
			}

			if (sender == _controls.MainGeometryGrid.ModelTypeSelectControl)
			{
				ResetRatio();
			}

			// Choosing GOST 19650 sets center distance to 100 and module to 4, and marks both as
			// no longer user-entered.
			if (sender == _controls.GeometryCalcParams.CalcStandardSelect && _controls.GeometryCalcParams.CalcStandardSelect.SelectedEnum == WormCalcStandard.Gost19650)
			{
				Input.MainParamsInput.CenterDistance.Set(100);
				Input.MainParamsInput.IsUserCenterDistance = false;
				Input.GeometryInput.Module.Set(4);
				Input.GeometryInput.UserModule = false;
			}

			if (sender == _controls.MainGeometryGrid.InputTypeGost && _controls.MainGeometryGrid.InputTypeGost.SelectedEnum == RelativeParametersInputGost.ByShiftAndDiametersKoeff)
			{
				Input.MainParamsInput.IsUserCenterDistance = true;
			}
		}

		private void ResetRatio()
		{
			if (Input.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650)
			{
				return;
			}

			// Only under GOST 19650 with ratio input, the ratio is marked as user-entered and set
			// to GearRatio_u from the previous calculation, if there is one.
			if (_controls.MainGeometryGrid.ModelTypeSelectControl.SelectedEnum == WormRatioInputType.Ratio)
			{
				Input.MainParamsInput.IsUserRatio = true;
				var parameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
				if (parameters == null)
				{
					return;
				}

				Input.MainParamsInput.Ratio.Set(parameters.GearRatio_u);
			}
		}

		private void ResetCenterDistance(object sender)
		{
			// Applies only when the sender is the GOST input-type selector set to center distance
			// and diameter coefficients. It then copies CentreDistance_a and marks it as
			// user-entered.
			if (sender == _controls.MainGeometryGrid.InputTypeGost && _controls.MainGeometryGrid.InputTypeGost.SelectedEnum == RelativeParametersInputGost.ByCenterDistanceAndDiametersCoeff)
			{
				var parameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
				if (parameters == null)
				{
					return;
				}

				Input.MainParamsInput.CenterDistance.Set(parameters.CentreDistance_a);
				Input.MainParamsInput.IsUserCenterDistance = true;
			}
		}

		private void ResetModuleValue(object sender)
		{
			var parameters = ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
			if (parameters == null)
			{
				return;
			}

			var geometryWormData = Gear.Input.GeometryInput;
			double module = 0;
			// Chooses among four values. By module with AxialTransverse gives AxialModule_mx1, and
			// by module otherwise gives NormalModule_mn. By pitch, the axial case gives
			// AxialPitch_px1 and the normal case NormalPitch_pn1. The chosen value is always
			// stored in the Module field.
			if (geometryWormData.WormPitchModuleInputType == WormPitchModuleInputType.ByModule)
			{
				if (geometryWormData.WormPitchModuleType == WormPitchModuleType.AxialTransverse)
				{
					module = parameters.Module.AxialModule_mx1;
				}
				else
				{
					module = parameters.Module.NormalModule_mn;
				}
			}
			else
			{
				if (geometryWormData.WormPitchModuleType == WormPitchModuleType.AxialTransverse)
				{
					module = parameters.Pitch.AxialPitch_px1;
				}
				else
				{
					module = parameters.Pitch.NormalPitch_pn1;
				}
			}

			geometryWormData.Module.Set(module);

			// The module is marked as user-entered only under GOST 19650, and only when the module
			// selector itself switched to module input.
			if (geometryWormData.WormCalcStandard == WormCalcStandard.Gost19650)
			{
				var moduleSelect = _controls.GeometryCalcParams.WormModuleGroup.PitchModuleSelect;
				if (sender == moduleSelect && moduleSelect.SelectedEnum == WormPitchModuleInputType.ByModule)
				{
					geometryWormData.UserModule = true;
				}
			}
		}

		public void OnObjectSelected(ModelObject selectedObject)
		{
			if (selectedObject == null)
			{
				return;
			}
			if (Command == null || selectedObject is null)
			{
				return;
			}
			// A topology reference is swapped for a new reference from its Topol. It stays the
			// same when Topol is null or CreateReference returns null.
			if (selectedObject is TopolReference topolReference)
			{
				selectedObject = topolReference.Topol?.CreateReference() ?? selectedObject;
			}

			// These values are read before any binding changes, so the dependency checks further
			// down use the state from entry.
			var hadConnection = Command.State == BaseWormGearingCommand.InputState.WheelBinding || Command.State == BaseWormGearingCommand.InputState.WormBinding;
			var initialWormBinding = Gear.WormBinding.Value;
			var initialWheelBinding = Gear.WheelBinding.Value;
			var initialWormBindingData = Gear.Input.OnPluginBindingParam.PinionParent;
			var initialWheelBindingData = Gear.Input.OnPluginBindingParam.GearParent;
			if (Command.State != BaseWormGearingCommand.InputState.Default)
			{
				if (selectedObject is Object3D validModel)
				{
					if (Command.State == BaseWormGearingCommand.InputState.WormBinding)
					{
						// An existing worm binding is never replaced here; the method returns with
						// the command state unchanged.
						if (initialWormBinding != null)
						{
							return;
						}
						if (hadConnection)
						{

							// The plugin binding is set while the select control's events are
							// suppressed. A selected ExternalOperation is bound directly, and any
							// other object goes through its parent external operation.
							using (_controls.BindingParams.WormBindingSelect.SuppressEvents())
							{
								if (selectedObject is ExternalOperation selectedExternalOperation)
								{
									SetWormPluginBinding(selectedExternalOperation, true);
								}
								else
								{
									var exOper = GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document, WormGearEntity.Worm);
									SetWormPluginBinding(exOper, Command.CheckExternalOperationSelector());
								}
							}

							RecalcIntermediate();
							LoadInput();
						}
						// The model reference is set when the parent is not engaged, or is engaged
						// but not dependent. Setting it returns the state to Default, so the wheel
						// block below is then skipped.
						if (!initialWormBindingData.IsEngaged || initialWormBindingData.IsEngaged && !initialWormBindingData.IsDependent)
						{
							Gear.WormBinding.SetReference(validModel);
							Command.State = BaseWormGearingCommand.InputState.Default;
						}
					}

					if (Command.State == BaseWormGearingCommand.InputState.WheelBinding)
					{
						if (initialWheelBinding != null)
						{
							return;
						}
						if (hadConnection)
						{
							using (_controls.BindingParams.WheelBindingSelect.SuppressEvents())
							{
								if (selectedObject is ExternalOperation selectedExternalOperation)
								{
									SetWheelPluginBinding(selectedExternalOperation, true);
								}
								else
								{
									var exOper = GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document, WormGearEntity.Wheel);
									SetWheelPluginBinding(exOper, Command.CheckExternalOperationSelector());
								}
							}

							RecalcIntermediate();
							LoadInput();
						}
						if (!initialWheelBindingData.IsEngaged || initialWheelBindingData.IsEngaged && !initialWheelBindingData.IsDependent)
						{
							Gear.WheelBinding.SetReference(validModel);
							Command.State = BaseWormGearingCommand.InputState.Default;
						}
					}

					// Chamfering is switched on automatically only if it is off and the gear
					// reports that it can have an automatic chamfer.
					if (!Gear.Input.CorrectionInput.ChamferParameters.Enabled && Gear.CanHaveAutoChamfer())
					{
						Gear.Input.CorrectionInput.ChamferParameters.Enabled = true;
					}
				}


				RecalcIntermediate();
				LoadInput();

				var wheelIsPluginDependentOnWorm = initialWormBindingData.ParentProxyId != 0 && initialWormBindingData.IsDependent;
				var wheelIsPluginDependentOnShaft = initialWheelBindingData.ParentProxyId != 0 && initialWheelBindingData.IsDependent;
				// When both bindings exist and either parent was dependent at entry, another pass
				// runs. The result of the direct Recalculate is discarded, and RecalcIntermediate
				// then calculates again and stores its own result.
				if (Gear.WormBinding.Value != null && Gear.WheelBinding.Value != null && (wheelIsPluginDependentOnWorm || wheelIsPluginDependentOnShaft))
				{
					_calculatedWormGearData.Recalculate(WormCalculationOptions.Intermediate, true);
					RecalcIntermediate();
					LoadInput();
				}
				Command.State = BaseWormGearingCommand.InputState.Default;
			}
		}
		public bool CanOk()
		{
			// Only blocking warnings prevent OK; other diagnostic messages do not.
			return !Diagnostics.HasBlockingWarnings;
		}

		private void SetWheelPluginBinding(ExternalOperation extOper, bool isFiterSelect)
		{
			if (extOper != null)
			{
				// The binding changes only for a non-null operation with the filter flag set.
				// Otherwise the call does nothing.
				if (isFiterSelect)
				{
					var bindingHelper = Gear.Input.OnPluginBindingParam.GearParent;

					var shaftProxyObject = extOper.ConstObject as ShaftOperation;
					shaftProxyObject?.UpdateReferences(_document);

					// Dependency from this helper can only set IsDependent to true here; it is
					// never cleared. SetData is applied afterwards either way.
					var isDependent = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(Input, extOper, WormGearEntity.Wheel, false);
					if (isDependent)
					{
						bindingHelper.IsDependent = true;
					}

					Command.State = BaseWormGearingCommand.InputState.Default;

					bindingHelper.SetData(extOper);
					Command.State = BaseWormGearingCommand.InputState.Default;
				}
			}
		}

		private void SetWormPluginBinding(ExternalOperation extOper, bool isFiterSelect)
		{
			if (extOper != null)
			{
				if (isFiterSelect)
				{
					var bindingHelper = Gear.Input.OnPluginBindingParam.PinionParent;

					var shaftProxyObject = extOper.ConstObject as ShaftOperation;
					shaftProxyObject?.UpdateReferences(_document);

					// Worm version of the wheel binding: same steps, applied to PinionParent.
					var isDependent = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(Input, extOper, WormGearEntity.Worm, false);
					if (isDependent)
					{
						bindingHelper.IsDependent = true;
					}

					Command.State = BaseWormGearingCommand.InputState.Default;

					bindingHelper.SetData(extOper);
					Command.State = BaseWormGearingCommand.InputState.Default;
				}
			}
		}

		internal void ShowDiagnosticMessages()
		{
			// Messages are always cleared first, so with ErrorCodes equal to Ok the panel ends up
			// empty.
			Diagnostics.ClearMessages();
			var computedErrors = Input.ErrorCodes;
			if(computedErrors != WormErrorCode.Ok)
			{
				// Every enum value except Ok is tested with HasFlag. Each value that matches adds
				// one message, which is marked as cancelling when it is a lock-calculation code.
				var flags = (WormErrorCode[])Enum.GetValues(typeof(WormErrorCode));
				foreach (var flag in flags)
				{
					if(flag == WormErrorCode.Ok)
					{
						continue;
					}
					if (computedErrors.HasFlag(flag))
					{
						var isCancelled = WormErrorHandling.IsLockCalculationCode(flag);
						Diagnostics.ShowMessage(new ResultMessage(flag.GetDescription(), isCancelled, true)); 
					}
				}
			}
		}
	}
}
