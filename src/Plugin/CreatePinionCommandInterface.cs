/*
 * Builds and runs the input form for creating one wheel of a gear pair: the pinion, or for
 * internal pairing the gear. The constructor builds the pair-level control groups and hides every
 * pair-only and gear-side control. The remaining "pinion" controls then edit whichever wheel is
 * built. LoadData copies a GearPair into the controls, picking pinion or gear fields by pairing
 * type and build type, and SaveFromControls writes them back the same way. LoadIntermediate shows
 * calculated values. SetupModalDialog and SetupPropertiesWindow place the same control instances
 * into two different hosts.
 */
using System;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    class CreatePinionCommandInterface : IPropertiesData<GearPair>, IControlsData
    {
        /// <summary>
        /// Tab identifiers passed to PropertiesWindow.AppendTab in SetupPropertiesWindow, one for
        /// each group that is shown as a tab there.
        /// </summary>
        const string ToolControlsGroupId = "TFlexGearsPluginCreatePinionCommandToolControls";
        const string NominalParametersGroupId = "TFlexGearsPluginCreatePinionCommandNominal";
        const string StandardGeometricAnalysisGroupId = "TFlexGearsPluginCreatePinionCommandStandardGeometricAnalysis";

        /// <summary>
        /// Only handed to MainParametersGroup in the constructor; no other member reads it.
        /// </summary>
        readonly Document _document;
        /// <summary>
        /// Source of the pinion-side teeth number, offset, depth and precision that
        /// SaveFromControls writes when the pairing is internal.
        /// </summary>
        readonly GearPair _defaultPair;

        /// <summary>
        /// Chooses which chevron groove depth control stays visible and which command prompt titles
        /// the modal dialog.
        /// </summary>
        readonly Commands _commandId;

        /// <summary>
        /// Built first in the constructor because MainParameters, ContourInputGroupControl,
        /// ToolControlsGroup, AccuracyAnalysisControl and StandardGeomAnalysisControls all take its
        /// sub-controls.
        /// </summary>
        public GeometricParametersGroup GeometricParameters { get; private set; }

        public MainParametersGroup MainParameters { get; private set; }
        /// <summary>
        /// Only filled by LoadIntermediate, and only shown as a tab of the properties window, not
        /// in the modal dialog.
        /// </summary>
        public NominalGeneralParametersControls NominalGeneralParametersControls { get; }

        public ContourInputGroupControl ContourInputGroupControl { get; private set; }
        public BindingSelectControl BindingSelectControl { get; private set; }
        public ToolControlsGroup ToolControlsGroup { get; }
        /// <summary>
        /// Container holding PinionPrecision and SweepPrecisionControl, so both appear under one
        /// caption in either host.
        /// </summary>
        public GroupControl PrecisionParametersGroup { get; private set; }
        public StandardGeomAnalysisControls StandardGeomAnalysisControls { get; }

        // Подвкладка точности шестерни
        public GearPrecisionGroup PinionPrecision { get; private set; }
        public SweepPrecisionNumericControl SweepPrecisionControl { get; private set; }
        public SingleChamferToothGroup ChamferGroup { get; private set; }
        public AccuracyAnalysisControls AccuracyAnalysisControl { get; private set; }

        /// <summary>
        /// Order matters: each group is created after the groups whose controls it receives. The
        /// visibility and label changes come last, once every control exists.
        /// </summary>
        public CreatePinionCommandInterface(Document doc, StandardValuesLoader standardValuesLoader, GearPair defaultPair, Commands commandId)
        {
            _document = doc;
            _defaultPair = defaultPair;
            _commandId = commandId;

            GeometricParameters = new GeometricParametersGroup(standardValuesLoader, this, BuildType3DSelectControl.BuildMode.Single);

            BindingSelectControl = new BindingSelectControl();
            BindingSelectControl.Label = Resources.IDS_PinionLabel;
            // The LCS list of the binding control starts empty for this command.
            BindingSelectControl.LcsSelectControl.Objects.Clear();

            // BindingSelectControl is passed in both binding slots, so whichever wheel is built is
            // bound through the one control.
            MainParameters = new MainParametersGroup(this, _document, GeometricParameters.ModelRadioBtns,
                GeometricParameters.CalcOffsetsGroup, GeometricParameters.GeometricCalcStandardSelectControl,
                GeometricParameters.PairingTypeRadioBtns, BindingSelectControl, BindingSelectControl);

            NominalGeneralParametersControls = new NominalGeneralParametersControls();

            ContourInputGroupControl = new ContourInputGroupControl(standardValuesLoader, this,
                GeometricParameters.SourceContourComboBox);

            // OnlyToothElems is set to true here.
            ToolControlsGroup = new ToolControlsGroup(this, GeometricParameters) { OnlyToothElems = true };

            PrecisionParametersGroup = new GroupControl();
            PinionPrecision = new GearPrecisionGroup();
            PrecisionParametersGroup.Add(PinionPrecision);

            SweepPrecisionControl = new SweepPrecisionNumericControl();
            PrecisionParametersGroup.Add(SweepPrecisionControl);

            // The accuracy controls get a SingleGearEditMode instead of a pair mode.
            AccuracyAnalysisControl = new AccuracyAnalysisControls(this,
                GeometricParameters.ToleranceRangeType, new SingleGearEditMode());
            StandardGeomAnalysisControls = new StandardGeomAnalysisControls(this, GeometricParameters);

            ChamferGroup = new SingleChamferToothGroup(this, MainParameters.LeaningGroupControl);

            // These pair-level selectors are hidden. UpdateAvailability still sets
            // BuildType3DSelectControl.SelectedEnum in code.
            GeometricParameters.ToleranceRangeType.IsVisible = false;

            GeometricParameters.ModelRadioBtns.IsVisible = false;
            GeometricParameters.CalcOffsetsGroup.IsVisible = false;
            GeometricParameters.PairingTypeRadioBtns.IsVisible = false;
            GeometricParameters.BuildType3DSelectControl.IsVisible = false;

            // Gear-side controls are hidden. In internal pairing the pinion-named controls carry
            // the gear's values (see LoadData and SaveFromControls).
            MainParameters.TransmissionRatioControl.IsVisible = false;
            MainParameters.CenterDistanceControl.IsVisible = false;
            MainParameters.GearShiftControl.IsVisible = false;
            MainParameters.GearDepthControl.IsVisible = false;
            MainParameters.GearTeethNumberControl.IsVisible = false;
            MainParameters.GearTipRadiusFactor.IsVisible = false;

            // Labels are emptied because these controls edit the gear as well as the pinion,
            // depending on the pairing type.
            MainParameters.PinionShiftControl.Label = "";
            MainParameters.PinionDepthControl.Label = "";
            MainParameters.PinionTeethNumberControl.Label = "";
            MainParameters.PinionTeethNumberControl.LockMode = ToolVisibility.None;
            MainParameters.PinionTeethNumberControl.LockBehavior = ControlLockBehavior.None;
            MainParameters.PinionTipRadiusFactor.Label = "";

            // For the internal-pinion command only the gear chevron groove control is shown; every
            // other command keeps the pinion one. The hidden side is never edited here.
            if (_commandId == Commands.PinionInternal)
            {
                MainParameters.ChevronGrooveDepthControls.Pinion.IsVisible = false;
                MainParameters.ChevronGrooveDepthControls.Gear.Label = "";
                MainParameters.ChevronGrooveDepthControls.Gear.LockMode = ToolVisibility.None;
            }
            else
            {
                MainParameters.ChevronGrooveDepthControls.Gear.IsVisible = false;
                MainParameters.ChevronGrooveDepthControls.Pinion.Label = "";
                MainParameters.ChevronGrooveDepthControls.Pinion.LockMode = ToolVisibility.None;
            }
        }

        #region IControlsData Members

        /// <summary>
        /// Returns the same instance that both SetupModalDialog and SetupPropertiesWindow place on
        /// screen.
        /// </summary>
        public BindingSelectControl GetSelectControl()
        {
            return BindingSelectControl;

        }

        #endregion

        #region IPropertiesData Members

        /// <summary>
        /// Raised only through TriggerInputChanged.
        /// </summary>
        public event System.EventHandler InputChanged;

        /// <summary>
        /// Fills every control from gearPair. isExternal picks the teeth, offset, depth and
        /// precision sources; isPinion picks the tip radius factor and the bound object. Example:
        /// an internal pair built as Gear reads GearTeethNumber, OffsetSecondObj, GearDepth, the
        /// Gear precision, TipRadiusFactorGear and GearObject.
        /// </summary>
        public void LoadData(GearPair gearPair)
        {
            // The pair build type (the default) is treated as pinion here; this has to happen before
            // GeometricParameters.LoadData and before isPinion is derived.
            if (gearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear)
            {
                gearPair.Parameters.BuildType3D = BuildType3D.Pinion;
            }

            // Called after the build type is normalized, so the geometric group never sees
            // PinionAndGear.
            GeometricParameters.LoadData(gearPair);

            var isPinion = gearPair.Parameters.BuildType3D == BuildType3D.Pinion;
            var isExternal = gearPair.Parameters.Type == GeneralUtils.Type.External;

            DialogData dialogData = gearPair.Parameters;

            MainParameters.LeaningGroupControl.LoadDialogData(dialogData);
            MainParameters.ChevronGrooveDepthControls.LoadDialogData(dialogData.ChevronInput);

            // Values are set inside SuppressEvents scopes so that loading runs outside the
            // controls' change handling.
            using (MainParameters.PinionTeethNumberControl.SuppressEvents())
            {
                using (MainParameters.PinionShiftControl.SuppressEvents())
                {
                    using (MainParameters.PinionTeethNumberControl.SuppressEvents())
                    {
                        if (isExternal)
                        {
                            // External pairing: the wheel is the pinion, so the first-object
                            // offset and pinion depth are shown.
                            MainParameters.PinionTeethNumberControl.Set(dialogData.PinionTeethNumber);
                            MainParameters.PinionShiftControl.Set(dialogData.OffsetFirstObj, false);
                            MainParameters.PinionDepthControl.Set(dialogData.PinionDepth, false);
                            PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Pinion);
                        }
                        else
                        {
                            // Internal pairing: the gear's teeth, second-object offset and depth
                            // are shown in the pinion-named controls.
                            MainParameters.PinionTeethNumberControl.Set(dialogData.GearTeethNumber);
                            MainParameters.PinionShiftControl.Set(dialogData.OffsetSecondObj, false);
                            MainParameters.PinionDepthControl.Set(dialogData.GearDepth, false);
                            PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Gear);
                        }
                    }
                }
            }

            using (MainParameters.PinionTipRadiusFactor.SuppressEvents())
            {
                MainParameters.PinionTipRadiusFactor.Value = isPinion
                    ? dialogData.TipRadiusFactorPinion
                    : dialogData.TipRadiusFactorGear;
            }

            using (MainParameters.TipRadiusFactorGroup.SuppressEvents())
            {
                // A checked lock means the Zero factor type; SaveFromControls reads the check back
                // the same way.
                bool check = dialogData.TypeTipRadiusFactor == TypeTipRadiusFactor.Zero;
                MainParameters.TipRadiusFactorGroup.LockState = check ? CheckState.Checked : CheckState.Unchecked;
            }

            ContourInputGroupControl.LoadData(gearPair.Parameters.ContourInput);

            // Binds the control to the object of the wheel being built; the other wheel's object
            // is not shown.
            if (isPinion)
                BindingSelectControl.LoadData(gearPair.PinionObject.Value);
            else
                BindingSelectControl.LoadData(gearPair.GearObject.Value);

            ToolControlsGroup.LoadInput(gearPair);

            SweepPrecisionControl.LoadData(gearPair);

            LoadChamferData(gearPair);

            AccuracyAnalysisControl.LoadData(gearPair.Parameters);

            StandardGeomAnalysisControls.LoadDialogData(gearPair);
        }

        /// <summary>
        /// Only the Gear build type reads the gear chamfer slots. Every other build type reads the
        /// pinion slots, matching the branch in SaveFromControls.
        /// </summary>
        private void LoadChamferData(GearPair gearPair)
        {
            if (gearPair.Parameters.BuildType3D == BuildType3D.Gear)
            {
                ChamferGroup.LoadData(gearPair.Parameters.ChamferParameters.Gear,
                    gearPair.Parameters.ChamferParameters.GearRight, gearPair.Parameters.ChevronInput.Gear,
                    gearPair.Parameters.ChamferParameters.Enabled);
            }
            else
            {
                ChamferGroup.LoadData(gearPair.Parameters.ChamferParameters.Pinion,
                    gearPair.Parameters.ChamferParameters.PinionRight, gearPair.Parameters.ChevronInput.Pinion,
                    gearPair.Parameters.ChamferParameters.Enabled);
            }
        }

        /// <summary>
        /// Refreshes calculated displays from calculatedGearData.GearData. Of the input controls it
        /// reloads only the chamfer group.
        /// </summary>
        public void LoadIntermediate(GearPair gearPair, CalculatedGearData calculatedGearData)
        {
            LoadChamferData(gearPair);

            var gearData = calculatedGearData.GearData;

            GeometricParameters.LoadFromIntermediate(gearData);

            AccuracyAnalysisControl.LoadFromIntermediate(gearData, gearPair.Parameters);

            NominalGeneralParametersControls.LoadFromData(gearPair.Parameters, gearData);

            // GOST input parameters are derived from the estimated parameters using the shared
            // StandardValuesLoader.Instance.
            var inputParamsGost = InputParametersGostDefine.CalculateInputParam(StandardValuesLoader.Instance, gearData.EstimatedParameters);
            StandardGeomAnalysisControls.LoadFromIntermediate(gearData, inputParamsGost, gearPair.Parameters);
        }

        /// <summary>
        /// Writes every control back into gearPair, using the same pinion/gear mapping as LoadData.
        /// </summary>
        public void SaveFromControls(GearPair gearPair)
        {
            // Saved first, and isPinion and isExternal are read afterwards, so they reflect
            // whatever this call wrote.
            GeometricParameters.SaveFromControls(gearPair);

            var isPinion = gearPair.Parameters.BuildType3D == BuildType3D.Pinion;
            var isExternal = gearPair.Parameters.Type == GeneralUtils.Type.External;

            DialogData dialogData = gearPair.Parameters;

            MainParameters.LeaningGroupControl.LoadDialogDataFromControls(dialogData);
            MainParameters.ChevronGrooveDepthControls.SaveFromControls(dialogData.ChevronInput);

            // External: each single control value is written to both the pinion and the gear
            // field. Example: 20 teeth in the control gives PinionTeethNumber = 20 and
            // GearTeethNumber = 20, and both precision sets receive the same controls.
            if (isExternal)
            {
                dialogData.PinionTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);
                dialogData.GearTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);
                dialogData.OffsetFirstObj.SetValue(MainParameters.PinionShiftControl);
                dialogData.OffsetSecondObj.SetValue(MainParameters.PinionShiftControl);
                dialogData.PinionDepth.SetValue(MainParameters.PinionDepthControl);
                dialogData.GearDepth.SetValue(MainParameters.PinionDepthControl);

                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Pinion);
                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            }
            else
            {
                // Internal: only the gear fields take control values. The pinion fields and pinion
                // precision are reset from _defaultPair.
                dialogData.PinionTeethNumber.Set(_defaultPair.Parameters.PinionTeethNumber);
                dialogData.GearTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);
                dialogData.OffsetFirstObj.Set((double)_defaultPair.Parameters.OffsetFirstObj);
                dialogData.OffsetSecondObj.SetValue(MainParameters.PinionShiftControl);
                dialogData.PinionDepth.Set((double)_defaultPair.Parameters.PinionDepth);
                dialogData.GearDepth.SetValue(MainParameters.PinionDepthControl);

                gearPair.Parameters.PrecisionParameters.Pinion
                    .Assign(_defaultPair.Parameters.PrecisionParameters.Pinion);
                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            }

            // A non-zero factor is stored only when the group is visible and unchecked, and only
            // on the built wheel's side. Example: isPinion false and a value of 0.3 give
            // TipRadiusFactorGear = 0.3 and TipRadiusFactorPinion = 0. Otherwise both become 0
            // with the Zero type.
            if (MainParameters.TipRadiusFactorGroup.IsVisible &&
                MainParameters.TipRadiusFactorGroup.LockState == CheckState.Unchecked)
            {
                dialogData.TypeTipRadiusFactor = TypeTipRadiusFactor.NonZero;
                double pinValue = MainParameters.PinionTipRadiusFactor.Value;
                dialogData.TipRadiusFactorPinion = isPinion ? pinValue : 0.0;
                dialogData.TipRadiusFactorGear = isPinion ? 0.0 : pinValue;
            }
            else
            {
                dialogData.TypeTipRadiusFactor = TypeTipRadiusFactor.Zero;
                dialogData.TipRadiusFactorPinion = 0.0;
                dialogData.TipRadiusFactorGear = 0.0;
            }

            SweepPrecisionControl.SaveFromControls(gearPair);

            ContourInputGroupControl.LoadDataFromControls(dialogData.ContourInput);

            // Only the built wheel keeps an object and LCS reference; the other wheel's references
            // are set to null.
            if (isPinion)
            {
                gearPair.PinionObject.SetReference(BindingSelectControl.SelectedObject);
                gearPair.PinionLCS.SetReference(BindingSelectControl.SelectedLcs);
                gearPair.GearObject.SetReference(null);
                gearPair.GearLCS.SetReference(null);
            }
            else
            {
                gearPair.PinionObject.SetReference(null);
                gearPair.PinionLCS.SetReference(null);
                gearPair.GearObject.SetReference(BindingSelectControl.SelectedObject);
                gearPair.GearLCS.SetReference(BindingSelectControl.SelectedLcs);
            }

            ToolControlsGroup.SaveFromControls(gearPair);

            // Filled by the chamfer group through ref, then stored as ChamferParameters.Enabled.
            bool chamferEnabled = false;

            // This branch is chosen by the built wheel's build type, so chamfer values go to the
            // same pinion or gear slots that LoadChamferData reads.
            if (gearPair.Parameters.BuildType3D != BuildType3D.Gear)
            {
                ChamferGroup.LoadDataFromControls(dialogData.ChamferParameters.Pinion,
                    dialogData.ChamferParameters.PinionRight,
                    ref chamferEnabled);
                // The chamfer's chevron diameter control is set from the groove depth that
                // ChevronGrooveDepthControls saved earlier in this call.
                ChamferGroup.Chamfer.ChevronDiameter.Set(dialogData.ChevronInput.Pinion.GrooveDepth, false);
            }
            else
            {
                ChamferGroup.LoadDataFromControls(dialogData.ChamferParameters.Gear,
                    dialogData.ChamferParameters.GearRight,
                    ref chamferEnabled);
                ChamferGroup.Chamfer.ChevronDiameter.Set(dialogData.ChevronInput.Gear.GrooveDepth, false);
            }

            dialogData.ChamferParameters.Enabled = chamferEnabled;
            AccuracyAnalysisControl.LoadDataFromControls(gearPair.Parameters);

            StandardGeomAnalysisControls.LoadDialogDataFromControls(gearPair);
        }

        /// <summary>
        /// Lays the controls out in two columns. Geometry, main parameters and chamfer go on the
        /// left; contour, binding, tools, accuracy and build precision go on the right. The gearing
        /// analysis is a separate tab.
        /// </summary>
        public ModalDialog SetupModalDialog()
        {
            // The dialog title is the command prompt for _commandId.
            var modalDialog = new ModalDialog(LorroRex.CurrentInstance.GetCommandPrompt(_commandId));
            BindingSelectControl.Lock();

            ControlsWindowForm controlsWindowForm = new ControlsWindowForm();

            GroupControl horizontalGroup = new GroupControl { Orientation = GroupControlOrientation.Horizontal };
            controlsWindowForm.Controls.Add(horizontalGroup);

            GroupControl leftVerticalGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };
            horizontalGroup.Children.Add(leftVerticalGroup);

            leftVerticalGroup.Children.Add(new SeparatorControl());
            GeometricParameters.Label = Properties.Resources.IDS_GeomParamsDlg;
            leftVerticalGroup.Children.Add(GeometricParameters);

            leftVerticalGroup.Children.Add(new SeparatorControl());
            MainParameters.Label = Resources.IDS_MainParamsGridLbl;
            leftVerticalGroup.Children.Add(MainParameters);

            leftVerticalGroup.Children.Add(new SeparatorControl());
            ChamferGroup.Label = Resources.IDS_ChamferGroupTitle;
            leftVerticalGroup.Children.Add(ChamferGroup);

            GroupControl rightVerticalGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };
            horizontalGroup.Children.Add(rightVerticalGroup);

            rightVerticalGroup.Children.Add(new SeparatorControl());
            ContourInputGroupControl.Label = Resources.IDS_StandartizedParameters;
            rightVerticalGroup.Children.Add(ContourInputGroupControl);

            // Replaces the pinion caption set in the constructor.
            BindingSelectControl.Label = Resources.IDS_BindingLabel;
            rightVerticalGroup.Children.Add(BindingSelectControl);

            rightVerticalGroup.Children.Add(new SeparatorControl());
            ToolControlsGroup.Label = Resources.IDS_ToolTabName;
            rightVerticalGroup.Children.Add(ToolControlsGroup);

            rightVerticalGroup.Children.Add(new SeparatorControl());
            // The accuracy controls are added through their Parent container, which carries the
            // caption.
            AccuracyAnalysisControl.Parent.Label = Resources.IDS_PrecisionParameters;
            rightVerticalGroup.Children.Add(AccuracyAnalysisControl.Parent);


            rightVerticalGroup.Children.Add(new SeparatorControl());
            PrecisionParametersGroup.Label = Resources.IDS_PrecisionBuildingParameters;
            rightVerticalGroup.Children.Add(PrecisionParametersGroup);

            ModalDialogPage controlsPage = new ModalDialogPage(controlsWindowForm);
            controlsPage.Title = Resources.IDS_MechanismParameters;
            modalDialog.Pages.Add(controlsPage);

            modalDialog.AppendTab(StandardGeomAnalysisControls.Parent, Resources.IDS_GearingAnalysis);
            return modalDialog;
        }

        /// <summary>
        /// Places each group in its own base form. Nominal parameters, tools and gearing analysis
        /// are added as tabs with their identifiers.
        /// </summary>
        public PropertiesWindow SetupPropertiesWindow()
        {
            var propertiesWindow = new PropertiesWindow();

            ControlsWindowForm geomParamsWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_GeomParamsDlg
            };
            geomParamsWindowForm.Controls.Add(GeometricParameters);
            propertiesWindow.AppendBaseForm(geomParamsWindowForm);

            ControlsWindowForm mainParamsWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_MainParamsGridLbl
            };
            mainParamsWindowForm.Controls.Add(MainParameters);
            propertiesWindow.AppendBaseForm(mainParamsWindowForm);

            propertiesWindow.AppendTab(NominalParametersGroupId, NominalGeneralParametersControls.CoeffGrid,
                Resources.IDS_NominalGeneralParams, true, false);

            ControlsWindowForm contourInputControlWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_StandartizedParameters
            };
            contourInputControlWindowForm.Controls.Add(ContourInputGroupControl);
            propertiesWindow.AppendBaseForm(contourInputControlWindowForm);

            ControlsWindowForm bindingSelectControlWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_BindingLabel
            };
            bindingSelectControlWindowForm.Controls.Add(BindingSelectControl);
            propertiesWindow.AppendBaseForm(bindingSelectControlWindowForm);

            propertiesWindow.AppendTab(ToolControlsGroupId, ToolControlsGroup, Resources.IDS_ToolTabName, false, false);

            ControlsWindowForm chamferControlWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_ChamferGroupTitle
            };
            chamferControlWindowForm.Controls.Add(ChamferGroup);
            propertiesWindow.AppendBaseForm(chamferControlWindowForm);

            ControlsWindowForm precisionWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_PrecisionParameters
            };
            precisionWindowForm.Controls.Add(AccuracyAnalysisControl.Parent);
            propertiesWindow.AppendBaseForm(precisionWindowForm);

            // The label is emptied here; the tab title is passed to AppendTab just below.
            StandardGeomAnalysisControls.Parent.Label = string.Empty;
            propertiesWindow.AppendTab(StandardGeometricAnalysisGroupId, StandardGeomAnalysisControls.Parent,
                Resources.IDS_GearingAnalysis, false, false);

            ControlsWindowForm geomBuildingControlWindowForm = new ControlsWindowForm
            {
                Caption = Resources.IDS_PrecisionBuildingParameters
            };
            geomBuildingControlWindowForm.Controls.Add(PrecisionParametersGroup);
            propertiesWindow.AppendBaseForm(geomBuildingControlWindowForm);

            return propertiesWindow;
        }

        /// <summary>
        /// Recomputes enabled and visible state of every group. The accuracy standard selection is
        /// passed to the geometric group.
        /// </summary>
        public void UpdateAvailability()
        {
            ContourInputGroupControl.UpdateAvailability();
            ChamferGroup.UpdateAvailability();

            GeometricParameters.UpdateAvalability(AccuracyAnalysisControl.StandardControl.SelectedEnum, BuildType3DSelectControl.BuildMode.Single);
            MainParameters.UpdateAvailability();

            // Internal pairing cannot build a pinion. A Pinion selection is switched to Gear and
            // the pinion item is locked. External pairing unlocks it again.
            if (GeometricParameters.PairingTypeRadioBtns.SelectedEnum == GeneralUtils.Type.Internal)
            {
                if (GeometricParameters.BuildType3DSelectControl.SelectedEnum == BuildType3D.Pinion)
                {
                    GeometricParameters.BuildType3DSelectControl.SelectedEnum = BuildType3D.Gear;
                }
                GeometricParameters.BuildType3DSelectControl.LockPinionItem();
            }
            else
            {
                GeometricParameters.BuildType3DSelectControl.UnlockPinionItem();
            }

            AccuracyAnalysisControl.UpdateAvailability();

            NominalGeneralParametersControls.UpdateAvailability();
            StandardGeomAnalysisControls.UpdateAvailability();
        }

        /// <summary>
        /// Sub-controls receive this object in their constructors and can call this method to raise
        /// InputChanged.
        /// </summary>
        public void TriggerInputChanged(object sender)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Only the main parameter controls are locked for edit mode.
        /// </summary>
        public void LockControlsForEditMode(GearPair gearPair)
        {
            MainParameters.LockControlsForEditMode(gearPair);
        }

        #endregion
    }
}
