/*
 * Binds the bevel gearing dialog to a BevelGearPair. Control events are subscribed in the
 * constructor. Each edit writes the controls into the gear's parameters (SaveInput), reruns the
 * calculation through CalculatedBevelGearData, and reloads the controls and diagnostics from the
 * result (CalcIntermediate). Most handlers bracket their work with
 * DocumentChangeHandler.BeginChanges and ApplyChanges. The analysis buttons save input, hand a
 * Recalculate with standard-specific option flags to the background handler, and open a result
 * window from the completion delegate; some of these windows feed their own edits back through the
 * same save, recalculate and reload loop. Binding events are routed to the owning command, and
 * when there is no command the bindings are locked.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Interface.Bevel;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    class BevelControlsHandler
    {
        private readonly GearingDialog _controls;
        public readonly BevelGearPair _bevelGear;
        private readonly TFlex.Model.Document _document;
        /// <summary>
        /// May be null; then binding selection and label clicks are not wired, and both binding
        /// controls are locked.
        /// </summary>
        private readonly BaseBevelGearingCommand _command;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        /// <summary>
        /// Shared by every handler and replaced on each Recalculate, so reading ComputedBevelData
        /// after a recalculation gives the latest pass.
        /// </summary>
        private readonly CalculatedBevelGearData _calculatedBevelGearData;
        private readonly MaterialLoader _materialLoader;
        internal GearingOrJointLabelGenerator LabelGenerator;
        /// <summary>
        /// Shared by all analysis buttons; each Start gets a work delegate that recalculates and a
        /// completion delegate that fills and shows a window.
        /// </summary>
        readonly private BackgroundOperationHandler _backgroundOperationHandler = new BackgroundOperationHandler();

        internal bool IsSubcommand => _command.IsSubcommand;

        public IIntermediateRecalculation IntermediateRecalculation { get; set; }

        public BevelControlsHandler(GearingDialog controls, BevelGearPair bevelGear, TFlex.Model.Document document,
            BaseBevelGearingCommand command = null)
        {
            this._controls = controls;
            this._bevelGear = bevelGear;
            this._document = document;
            this._command = command;
            // Read before InitChangeHandler below, so an existing change handler is kept and a new
            // one is created only when none is attached.
            var handler = _bevelGear.DocumentChangeHandler;
            this._diagnosticsHandler = new DiagnosticsHandler(document);
            this._calculatedBevelGearData = new CalculatedBevelGearData(_bevelGear, document);
            this._materialLoader = new MaterialLoader(document);
            LabelGenerator = new GearingOrJointLabelGenerator(document);
            controls.InputChanged += OnControlsInputChanged;
            _controls.StartStandardGeomAnalysis.Clicked += OnStartStandardGeomAnalysisClicked;
            _controls.StrengthIsoCoeffsButton.Clicked += OnStartStrengthIsoCoeffsClicked;
            _controls.StrengthIsoResultsButton.Clicked += OnStrengthIsoResultsClicked;

            _controls.AccuracyGostParamsButton.Clicked += OnAccuracyGostParamsButtonClicked;
            _controls.AccuracyGostBacklashButton.Clicked += OnAccuracyGostBacklashButtonClicked;
            _controls.AccuracyIsoAnalysisButton.Clicked += OnAccuracyIsoAnalysisClicked;
            _controls.AccuracyDinAnalysisButton.Clicked += OnAccuracyDinAnalysisClicked;
            _controls.GostCutterDiameterButton.Clicked += OnGostCutterHeadDiameterTableWindow;

            _controls.PluginEntityReleaseButtonPinion.Clicked += PluginEntityReleaseButtonPinion;
            _controls.PluginEntityReleaseButtonWheel.Clicked += PluginEntityReleaseButtonWheel;
            // Deactivating an object-select control runs the same release handler as its release
            // button.
            _controls.PluginEntityObjectSelectControlPinion.Deactivated += PluginEntityReleaseButtonPinion;
            _controls.PluginEntityObjectSelectControlWheel.Deactivated += PluginEntityReleaseButtonWheel;
            _controls.GearingParentSelectWheel.SelectedItemChanged += PluginEntityEntitySelectWheel;
            _controls.GearingParentSelectPinion.SelectedItemChanged += PluginEntityEntitySelectPinion;
            // Binding option changes go through the general input handler, so they save and
            // recalculate like any other control edit.
            _controls.GearingParentBindingOptionWheel.SelectedItemChanged += OnControlsInputChanged;
            _controls.GearingParentBindingOptionPinion.SelectedItemChanged += OnControlsInputChanged;

            if (command != null)
            {
                controls.PinionBinding.ObjectSelectControl.StateUpdated += OnPinionObjectStateUpdated;
                controls.WheelBinding.ObjectSelectControl.StateUpdated += OnWheelObjectStateUpdated;
                LabelGenerator.Clicked += LabelGenerator_Clicked;
            }
            else
            {
                controls.PinionBinding.Lock();
                controls.WheelBinding.Lock();
            }


            if (_command != null)
            {
                var externalOperation = _command.ExternalOperation;

                // Subcommands don't initialise the change handler, and the null check uses the
                // value captured before any initialisation.
                if (!IsSubcommand && handler == null)
                    _bevelGear.InitChangeHandler(document, externalOperation);
            }

            // Binding references are updated for this document before the first LoadInput reads
            // them.
            _bevelGear.Parameters.OnPluginBindingParam.UpdateReferences(document);

            LoadInput();
            // The first calculation already includes the accuracy analysis for the selected
            // standard, so accuracy results exist before any button is pressed.
            var calcOptions = BevelCalcOptions.None;
            _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref calcOptions);
            CalcIntermediate(calcOptions);
        }

        private void LabelGenerator_Clicked(object sender, Label e)
        {
            this.LabelGenerator.State = SelectionState.PauseDispose;
            var commandSelectionStateCode = LabelGenerator.CommandSelectionStateCode;

            // Code 0 means no selection is in progress. Codes 1 and 2 map to the pinion and any
            // other value to the wheel, so code 3 picks the wheel.
            if (commandSelectionStateCode == 0)
                return;

            var bevelGearEntity = commandSelectionStateCode == 2 || commandSelectionStateCode == 1
                ? BevelGearEntity.Pinion
                : BevelGearEntity.Wheel;

            var parentInformation =
                this._bevelGear.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber(
                    (int)bevelGearEntity);

            // Only shaft-binding labels change a binding; other labels fall through to the state
            // reset at the end.
            if (e is ClickedShaftBindingLabel sinkLabelBinding)
            {
                // BlockDispose keeps the label alive while the binding is applied and the dialog
                // reloaded.
                using (sinkLabelBinding.BlockDispose())
                {
                    this.LabelGenerator.State = SelectionState.PauseDispose;
                    var shaftId = sinkLabelBinding.ShaftOperationId;

                    // An id that doesn't resolve to an ExternalOperation leaves both the binding
                    // and the command state as they are.
                    if (!(_document.GetObjectById(shaftId) is ExternalOperation operation))
                        return;

                    if (bevelGearEntity == BevelGearEntity.Pinion)
                    {
                        this._command.SetPinionPluginBinding(operation, true);
                    }
                    else if (bevelGearEntity == BevelGearEntity.Wheel)
                    {
                        this._command.SetWheelPluginBinding(operation, true);
                    }

                    // The label data is stored on the parent information of the chosen entity,
                    // looked up by the enum's numeric value.
                    parentInformation.SetLabelData(sinkLabelBinding);

                    // The controls are reloaded first so they show the new binding;
                    // CalcIntermediate then recomputes with no extra flags.
                    this.LoadInput();
                    CalcIntermediate();
                    this.LabelGenerator.State = SelectionState.SelectionNotAllowed;
                }
            }

            // Reached for non-shaft labels and after a successful shaft binding, and ends the
            // selection mode.
            this._command.State = BaseBevelGearingCommand.InputState.Default;
        }

        /// <summary>
        /// The accuracy buttons differ only in the window they pass; each brackets
        /// ShowAccuracyWindow with BeginChanges and ApplyChanges.
        /// </summary>
        private void OnAccuracyIsoAnalysisClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            ShowAccuracyWindow(new StandardAccuracyIsoResultsWindow());
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void OnAccuracyDinAnalysisClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            ShowAccuracyWindow(new StandardAccuracyDinResultsWindow());
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        /// <summary>
        /// Input is saved first so the recalculation works on what the dialog currently shows.
        /// </summary>
        private void ShowAccuracyWindow(IStandardAccuracyAnalysisWindow window)
        {
            SaveInput();
            // Flags are read once, from the accuracy standard selected now; the same flags drive
            // the initial recalculation and every recalculation inside the window.
            var options = BevelCalcOptions.None;
            _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);

            _backgroundOperationHandler.Start<object>( // Запуск операции в ином потоке
                () =>
                {
                    try
                    {
                        // Exceptions are discarded. If the failure happens before a new result is
                        // stored, reading ComputedBevelData in the completion delegate triggers a
                        // plain recalculation with no analysis flags.
                        _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    return null;
                },
                _ => // ответочка после функции.
                {
                    window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                    // Each edit in the window is written to the gear, recalculated and reloaded
                    // into the window, so the window shows results for its own pending values.
                    window.OnInputChanged += (changedSender, changedArgs) =>
                    {
                        window.SaveInput(_bevelGear);
                        try
                        {
                            _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        window.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                    };

                    // Only an accepted dialog writes the window's values back and refreshes the
                    // main controls. LoadInput reloads them without running CalcIntermediate.
                    if (window.ShowDialog())
                    {
                        window.SaveInput(_bevelGear);
                        LoadInput();
                    }
                });
        }

        private void OnAccuracyGostParamsButtonClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            ShowAccuracyWindow(new StandardAccuracyAnalysisWindow());
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void OnAccuracyGostBacklashButtonClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            ShowAccuracyWindow(new StandardAccuracyBacklashWindow());
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        /// <summary>
        /// Like the geometry button, this builds the option flag inside the work delegate. The
        /// result window is loaded once, with no input-change loop attached.
        /// </summary>
        private void OnStrengthIsoResultsClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            SaveInput();
            var window = new StandardStrengthAnalysisWindow(_bevelGear);
            _backgroundOperationHandler.Start<object>( // Запуск операции в ином потоке
                () =>
                {
                    BevelCalcOptions options = BevelCalcOptions.None;
                    _calculatedBevelGearData.FillSelectedStrengthAnalysisOption(ref options);
                    try
                    {
                        _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    return null;
                },
                _ => // ответочка после функции.
                {
                    window.LoadIntermediate(_calculatedBevelGearData.ComputedBevelData);
                    window.ShowDialog();
                });
            // ApplyChanges is called right after Start, not from the completion delegate.
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void OnStartStrengthIsoCoeffsClicked(object sender, BaseEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            SaveInput();
            var strengthIsoWindow = new StandardStrengthCoeffWindow(_bevelGear);
            var options = BevelCalcOptions.None;
            // Only ISO10300 maps to a flag; any other strength standard throws here, before
            // background work starts.
            _calculatedBevelGearData.FillSelectedStrengthAnalysisOption(ref options);
            _backgroundOperationHandler.Start<object>( // Запуск операции в ином потоке
                () =>
                {
                    try
                    {
                        _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                    }
                    catch (Exception)
                    {
                        // ignored
                    }

                    return null;
                },
                _ => // ответочка после функции.
                {
                    strengthIsoWindow.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                    // The change event is on the window's Controls. Each edit saves, recalculates
                    // with the same ISO strength flag and reloads the window.
                    strengthIsoWindow.Controls.OnInputChanged += (changedSender, changedArgs) =>
                    {
                        strengthIsoWindow.SaveInput(_bevelGear);
                        try
                        {
                            _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        strengthIsoWindow.LoadInput(_bevelGear, _calculatedBevelGearData.ComputedBevelData);
                    };

                    if (strengthIsoWindow.ShowDialog())
                    {
                        strengthIsoWindow.SaveInput(_bevelGear);
                    }

                    // Unlike the other analysis handlers, ApplyChanges is called from the
                    // completion delegate, after the coefficient dialog closes, whatever its
                    // result.
                    _bevelGear.DocumentChangeHandler.ApplyChanges();
                });
        }

        /// <summary>
        /// Starting a new edit in the pinion binding control switches the command to pinion
        /// selection; a removal notifies the command only when the first removed object is not
        /// empty.
        /// </summary>
        private void OnPinionObjectStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            this._bevelGear.DocumentChangeHandler.BeginChanges();

            if (e.HasNewEditBegun)
            {
                _command.State = BaseBevelGearingCommand.InputState.PinionObjectSelection;
            }
            else if (e.HasActuallyRemovedObjects())
            {
                // Only the first removed entry is checked; an empty PlainObject there skips the
                // notification.
                if (!e.RemovedObjects.FirstOrDefault().PlainObject.IsEmpty)
                {
                    _command.OnPinionBindingObjectRemoved();
                }
            }

            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        /// <summary>
        /// Same as the pinion handler, except that any actual removal notifies the command with no
        /// check of the removed object.
        /// </summary>
        private void OnWheelObjectStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            this._bevelGear.DocumentChangeHandler.BeginChanges();

            if (e.HasNewEditBegun)
            {
                _command.State = BaseBevelGearingCommand.InputState.WheelObjectSelection;
            }
            else if (e.HasActuallyRemovedObjects())
            {
                _command.OnWheelBindingObjectRemoved();
            }

            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        /// <summary>
        /// Reloads the controls from the gear without recalculating.
        /// </summary>
        internal void LoadInput()
        {
            _controls.LoadInput(_bevelGear, _document);
            _controls.UpdateAvailability();
        }

        /// <summary>
        /// Materials are reloaded after the controls are written, so a changed material's
        /// parameters are in the gear before the next calculation.
        /// </summary>
        internal void SaveInput()
        {
            _controls.SaveInput(_bevelGear, _document);
            _materialLoader.ReloadMaterialParameters(_bevelGear);
        }

        private void OnControlsInputChanged(object sender, EventArgs e)
        {
            _bevelGear?.DocumentChangeHandler?.BeginChanges();

            SaveInput();
            // Availability is refreshed from the saved values before recalculation, and again by
            // CalcIntermediate afterwards.
            _controls.UpdateAvailability();
            BevelCalcOptions options = BevelCalcOptions.None;

            if (sender != null)
            {
                // A pitch error or accuracy standard change adds the accuracy flag for the
                // selected standard. Other senders pass no flags, though Recalculate still adds
                // the accuracy flag itself when tolerance calculation isn't Nominal.
                if (sender == _controls.AccuracyPitchErrorPinion || sender == _controls.AccuracyPitchErrorWheel)
                {
                    _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);
                }
                else if (sender == _controls.AccuracyStandardSelect)
                {
                    _calculatedBevelGearData.FillSelectedAccuracyAnalysisOption(ref options);
                }
                else if (sender == _controls.MiddleSpiralAngleControl.TiltSelectControl)
                {
                    // Spiral hand and hypoid offset direction are kept paired. A Left hand sets
                    // the offset Down and Right sets Up, and the next branch maps them back, so
                    // editing either control updates the other.
                    var i = _bevelGear.Parameters.MainGearingInput;

                    switch (i.AngleType)
                    {
                        case AngleType.Left:
                            i.HypoidShiftDirection = HypoidShiftDirection.Down;
                            break;
                        case AngleType.Right:
                            i.HypoidShiftDirection = HypoidShiftDirection.Up;
                            break;
                    }
                }
                else if (sender == _controls.HypoidShiftGrid.DirectionSelect)
                {
                    var d = _bevelGear.Parameters.MainGearingInput;

                    switch (d.HypoidShiftDirection)
                    {
                        case HypoidShiftDirection.Up:
                            d.AngleType = AngleType.Right;
                            break;
                        case HypoidShiftDirection.Down:
                            d.AngleType = AngleType.Left;
                            break;
                    }
                }
            }

            CalcIntermediate(options);
            _bevelGear?.DocumentChangeHandler?.ApplyChanges();
        }

        /// <summary>
        /// Diagnostics are cleared first, so a failed calculation leaves none shown; any exception
        /// is swallowed and the controls keep their previous values.
        /// </summary>
        public void CalcIntermediate(BevelCalcOptions options = BevelCalcOptions.None)
        {
            try
            {
                _diagnosticsHandler.ClearMessages();
                _calculatedBevelGearData.Recalculate(options: options);
                var bevelGearData = _calculatedBevelGearData.ComputedBevelData.BevelGearData;
                BevelOutParameters.BevelParametersDiagnostic diagnostics =
                    bevelGearData.BevelOutParameters.ParametersDiagnostic;

                PrintErrorMessages(diagnostics);
                // Controls are reloaded from the gear before the intermediate results, because
                // Recalculate can change parameters through FixIncorrectInput and AssignDefaults.
                _controls.LoadInput(_bevelGear, _document);
                _controls.UpdateAvailability();
                _controls.LoadFromIntermediate(_bevelGear, bevelGearData, _document);
                // Observers are notified only after a pass completes without throwing.
                IntermediateRecalculation?.OnParametersRecalculated();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each diagnostic flag is checked on its own, so several messages can be shown together.
        /// </summary>
        void PrintErrorMessages(BevelOutParameters.BevelParametersDiagnostic diagnostics)
        {
            _diagnosticsHandler.ClearMessages();

            if (diagnostics.InCorrectionAxisAngle)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionAxisAngle);
            }

            if (diagnostics.InCorrectionChamfer)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionChamfer);
            }

            if (diagnostics.InCorrectionToothTransitonSurface)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionToothTransitonSurface);
            }

            if (diagnostics.SimplifiedToothTransitonSurface)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.SimplifiedToothTransitonSurface);
            }

            if (diagnostics.InCorrectionToolParameters)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionToolParameters);
            }

            // The ZerolTipToothThickeness flag maps to the IncorrectZerolTipToothThickness
            // message.
            if (diagnostics.ZerolTipToothThickeness)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.IncorrectZerolTipToothThickness);
            }

            if (diagnostics.InCorrectionFaceWidth)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InCorrectionFaceWidth);
            }
            
            if (diagnostics.InvalidBinding)
            {
                _diagnosticsHandler.ShowMessage(ResultMessage.InvalidBinding);
            }
        }

        public void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        public bool CanOk()
        {
            // Reflects the messages left by the last PrintErrorMessages.
            return !_diagnosticsHandler.HasBlockingWarnings;
        }

        //4.4.2 Расчет в блоке вкладки "Геометрия"
        private void OnStartStandardGeomAnalysisClicked(object sender, BaseEventArgs e)
        {
            // The geometry flag follows the selected geometry standard and is built inside the
            // work delegate; the window only displays the result.
            _bevelGear.DocumentChangeHandler.BeginChanges();
            SaveInput();
            var window = new StandardGeomAnalysisWindow(_bevelGear);
            _backgroundOperationHandler.Start<object>( // Запуск операции в ином потоке
                () =>
                {
                    var options = BevelCalcOptions.None;
                    _calculatedBevelGearData.FillSelectedGeomAnalysisOption(ref options);

                    try
                    {
                        _calculatedBevelGearData.Recalculate(options, isConeDistanceChangePossuble: true);
                    }
                    catch (Exception)
                    {
                       // ignored
                    }
                    return null;
                },
                _ => // ответочка после функции.
                {
                    window.LoadIntermediate(_calculatedBevelGearData.ComputedBevelData);
                    window.ShowDialog();
                });
            
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        //4.4.3 Открыть таблицу стандартных диаметров фрез
        private void OnGostCutterHeadDiameterTableWindow(object sender, BaseEventArgs e)
        {
            // The table is read from ComputedBevelData, which recalculates with no flags if no
            // result is stored. The window is modeless, so its choice is applied in the Closing
            // handler.
            _bevelGear.DocumentChangeHandler.BeginChanges();
            var gui = new GostCutterHeadDiameterTableWindow();
            var viewModel =
                new GostCutterHeadDiameterTableWindowVM(_calculatedBevelGearData.ComputedBevelData.BevelGearData
                    .BevelStandardGeometricalParameters.ToolGost.CutterHeadDiameterTable);
            gui.VM = viewModel;
            gui.Show();
            // Attached after Show; the handler reads the selected row when the window closes.
            gui.Closing += GostCutterHeadDiameterTableWindowClose;
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void GostCutterHeadDiameterTableWindowClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            BevelStandardGeometricalParameters.GostCutterHeadDiameterTable.GostCutterHeadDiameterTableRow row =
                ((GostCutterHeadDiameterTableWindow)sender).VM.SelectedItem;

            // A null selection or a row not marked as standard leaves the diameter unchanged.
            // Otherwise the diameter is set in millimetres and the calculation is rerun with no
            // extra flags.
            if (row != null && row.IsByStandrad)
            {
                _bevelGear.Parameters.ToolInput.GostCutterHeadDiameter.Set(row.CutterDiameter.Value, null, StandardUnits.Length.Millimeter);
                BevelCalcOptions options = BevelCalcOptions.None;
                CalcIntermediate(options);
            }
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }
        
        /// <summary>
        /// Entity index 0 is the pinion here and in the pinion selection handler, and 1 is the
        /// wheel. The parent is marked for removal, the input-changed event is raised with this
        /// sender, and the pinion is reset to its original mode.
        /// </summary>
        private void PluginEntityReleaseButtonPinion(object sender, EventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            GearingAndJointHelper.MarkAsToDeleteParent(_bevelGear.Parameters,
                0, JointCreationOption.DeleteFromJointOrGearing);
            _controls.TriggerInputChanged(sender);
            _bevelGear.Parameters.SetByOriginalMode(BevelToothType.Pinion);
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void PluginEntityReleaseButtonWheel(object sender, EventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            GearingAndJointHelper.MarkAsToDeleteParent(_bevelGear.Parameters,
                1, JointCreationOption.DeleteFromJointOrGearing);
            _controls.TriggerInputChanged(sender);
            _bevelGear.Parameters.SetByOriginalMode(BevelToothType.Wheel);
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void PluginEntityEntitySelectPinion(object sender, EventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            // The parent list's selected index is passed to the helper for entity 0; the controls
            // are then reloaded without a recalculation.
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(
                _controls.GearingParentSelectPinion.SelectedIndex,
                _bevelGear.Parameters, 0, _document);
            LoadInput();
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }

        private void PluginEntityEntitySelectWheel(object sender, EventArgs e)
        {
            _bevelGear.DocumentChangeHandler.BeginChanges();
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(
                _controls.GearingParentSelectWheel.SelectedIndex,
                _bevelGear.Parameters, 1, _document);
            LoadInput();
            _bevelGear.DocumentChangeHandler.ApplyChanges();
        }
    }
}
