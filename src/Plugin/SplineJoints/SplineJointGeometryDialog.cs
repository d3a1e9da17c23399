/*
 * Builds the geometry section of a spline joint command's properties window and keeps it in step
 * with the joint's input data in both directions. SplineJointGeometryDialog creates seven groups:
 * face selection, main parameters, tool, standardized dimensions, result dimensions, chamfers and
 * precision. It gives each group the same DialogEvents so their controls report changes, and it
 * appends tabs for all of them except the precision group. On each refresh UpdateData passes one
 * SplineJointDialogHandler to every group in a fixed order, and its IsSaved flag sets the
 * direction: true copies control state into dialogHandler.Input, false loads Input into the
 * controls and recomputes visibility and enabled states. Later groups read values that earlier
 * groups have just written, so the call order matters; ranges and hints come from
 * Input.HintsAndLimitsGeometry, and user-parameter checks come from Input.GetParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Dialog class that owns the geometry-related groups of the spline joint command. It builds
    /// them once, forwards every refresh to them, and mounts their root controls as tabs of the
    /// properties window.
    /// </summary>
    internal class SplineJointGeometryDialog : SplineJointDialog
    {
        /// <summary>
        /// Every interactive group gets the same DialogEvents instance, so all of their controls
        /// report changes through one channel. SplineResultGeomParams takes no DialogEvents because
        /// its controls are created disabled and are never subscribed.
        /// </summary>
        internal SplineJointGeometryDialog()
        {
            FaceSelection = new SplineJointFaceSelectionGroup(DialogEvents);
            ParametersGroup = new SplineJointMainParametersGroup(DialogEvents);
            _toolGroup = new SplineJointToolGroup(DialogEvents);
            GeomParams = new SplineJointGeomParams(DialogEvents);
            _resultGeomParams = new SplineResultGeomParams();
            _chamferGroup = new SplineJointChamferGroup(DialogEvents);
            _precisionDialog = new PrecisionDialog(DialogEvents);
        }

        /// <summary>
        /// Refreshes the base first and then each group in a fixed order. FaceSelection must run
        /// before _toolGroup because it writes FaceSelectionInput.JointPart, which the tool group
        /// reads to hide its controls. ParametersGroup must also run before _toolGroup because it
        /// writes the involute Bottom that decides whether the two extra tool geometry items
        /// appear. The dimension groups come after the main group, so they read SplineType and
        /// Geometry as the main group has just left them.
        /// </summary>
        internal override void UpdateData(SplineJointDialogHandler dialogHandler)
        {
            base.UpdateData(dialogHandler);
            FaceSelection.UpdateData(dialogHandler);
            ParametersGroup.UpdateData(dialogHandler);
            _toolGroup.UpdateData(dialogHandler);
            GeomParams.UpdateData(dialogHandler);
            _resultGeomParams.UpdateData(dialogHandler);
            _chamferGroup.UpdateData(dialogHandler);
            _precisionDialog.UpdateData(dialogHandler);
        }

        /// <summary>
        /// The face, main-parameter and standardized-dimension groups are exposed as get-only
        /// properties; the tool, chamfer, result and precision groups stay private and are reached
        /// only through UpdateData and SetupPropertiesWindow.
        /// </summary>
        public SplineJointFaceSelectionGroup FaceSelection { get; }
        public SplineJointMainParametersGroup ParametersGroup { get; }
        public SplineJointGeomParams GeomParams { get; }

        private readonly SplineJointToolGroup _toolGroup;
        private readonly SplineJointChamferGroup _chamferGroup;
        /// <summary>
        /// Get-only auto property assigned once in the constructor, so in practice it behaves like
        /// the readonly fields next to it.
        /// </summary>
        SplineResultGeomParams _resultGeomParams { get; }
        private readonly PrecisionDialog _precisionDialog;

        /// <summary>
        /// Calls the base setup and then appends one tab per group in the order written here: main
        /// parameters, binding faces, standardized dimensions, nominal results, tool and chamfers.
        /// Each tab is keyed by an id constant and titled from a resource string. The precision
        /// group is refreshed in UpdateData but gets no tab in this method.
        /// </summary>
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);
            window.AppendTab(MainParametersGroupId, ParametersGroup.Parent, Plugin.Properties.Resources.IDS_GeomParamsDlg);
            window.AppendTab(FaceSelectionGroupId, FaceSelection.Parent, Plugin.Properties.Resources.IDS_Shaft_Geometry_BindingTabLabel);
            window.AppendTab(GeomParamsGroupId, GeomParams.Parent, Plugin.Properties.Resources.IDS_StandartizedParameters);
            window.AppendTab(ResultGeomeryDimensionsId, _resultGeomParams.Parent, Plugin.Properties.Resources.IDS_NominalGeneralParams);
            window.AppendTab(ToolParamsGroupId, _toolGroup.Parent, Plugin.Properties.Resources.IDS_SplineJoint_Tool_Title);
            window.AppendTab(ChamferGroupId, _chamferGroup.Parent, Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Title);
        }

        /// <summary>
        /// Holds the controls that choose which part of the connection is built and how each part
        /// is bound. A native frame selects an end face and a cylinder in the model, and a parent
        /// frame attaches to an existing plugin object. Both frames exist for shaft and for hub,
        /// and TopologySelectionFrameUpdate decides which of them is visible.
        /// </summary>
        internal class SplineJointFaceSelectionGroup
        {
            public GroupControl Parent { get; }
            public PartOfConnectionSelect PartOfConnectionSelect { get; }
            public JointNativeModeFrame NativeShaftFrame { get; }
            public JointNativeModeFrame NativeHubFrame { get; }
            public NumericInputControl AngleNumeric { get; }
            public GearingJointParentFrame SplineParentShaftFrame { get; }
            public GearingJointParentFrame SplineParentHubFrame { get; }

            /// <summary>
            /// Builds the controls in display order: part selector, shaft native frame, shaft
            /// parent frame, hub native frame, hub parent frame, and then the angle input. The
            /// frames are never rebuilt later; they are only shown and hidden.
            /// </summary>
            public SplineJointFaceSelectionGroup(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                // The selector is added to Parent and subscribed, so changing the part raises a
                // change that leads to another UpdateData pass.
                PartOfConnectionSelect = Parent.Add(new PartOfConnectionSelect());
                dialogEvents.SubscribeToChanges(PartOfConnectionSelect);

                NativeShaftFrame = new JointNativeModeFrame(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft);
                Parent.Add(NativeShaftFrame.Parent);

                SplineParentShaftFrame = new GearingJointParentFrame(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft);
                Parent.Add(SplineParentShaftFrame.Parent);

                NativeHubFrame = new JointNativeModeFrame(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub);
                Parent.Add(NativeHubFrame.Parent);

                SplineParentHubFrame = new GearingJointParentFrame(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub);
                Parent.Add(SplineParentHubFrame.Parent);

                // Angle input measured in degrees. Its value goes to and from
                // FaceSelectionInput.Angle in UpdateData.
                AngleNumeric = Parent.Add(new NumericInputControl
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Angle,
                    Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
                    AllowVariable = true
                });
                dialogEvents.SubscribeToChanges(AngleNumeric, false);
            }

            /// <summary>
            /// Syncs the joint part and the angle, moves native topology references between the
            /// frames and the context, and then recomputes frame visibility and which part items
            /// may be chosen. The enabled states of the selector items are assigned at the very
            /// end, so they reflect every flag computed before them.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var faceSelection = dialogHandler.Input.FaceSelectionInput;
                // A part counts as being edited when its fragment already has a value. These flags
                // keep that part treated as natively bound even when no topology references are
                // stored.
                bool isHubEditing = dialogHandler.SplineJoint.HubFragment.HasValue();
                bool isShaftEditing = dialogHandler.SplineJoint.ShaftFragment.HasValue();
                // macroIndex starts at 0 for the shaft parent, and the pre-increment passes 1 for
                // the hub parent. These are the same indexes that TopologySelectionFrameUpdate
                // passes directly.
                var macroIndex = 0;
                var parentInfoShaft = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.SplineJoint.Input, macroIndex);
                var parentInfoHub = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.SplineJoint.Input, ++macroIndex);
                var varparam = dialogHandler.Input.SplineCreationInfo;
                bool isSubcommand = dialogHandler.IsSubcommand;
                bool isSaved = dialogHandler.IsSaved;
                var geometry = dialogHandler.Input.GeometricProperties.Geometry;

                // The joint part is synced first, and SplineCreationInfo is updated from it right
                // away, so the later reads of SplineCreationInfo in this pass see the current part
                // choice.
                faceSelection.JointPart = PartOfConnectionSelect.UpdateData(faceSelection.JointPart, isSaved);
                varparam.UpdateByPartConnection(faceSelection.JointPart);

                // In edit mode the selector is enabled unless both the shaft and the hub fragments
                // already exist. IsEnabled is assigned again from isSubcommand further down, and
                // that later value is the one that remains.
                if (dialogHandler.IsEditMode)
                {
                    PartOfConnectionSelect.IsEnabled = !isShaftEditing || !isHubEditing;
                }

                // Both flags stay false when there is no context. In that case only the parent
                // proxy ids decide whether the first two part items are enabled.
                bool isHubNative = false;
                bool isShaftNative = false;

                var context = dialogHandler.Context;
                if (context != null)
                {
                    // On save, the face and cylinder currently picked in each native frame are
                    // stored in the context. Otherwise the stored references are loaded back into
                    // the selectors, so a selection survives a refresh of the dialog.
                    if (isSaved)
                    {
                        context.ShaftTopolRefs.End = NativeShaftFrame.EndSelect.GetTopolReference();
                        context.ShaftTopolRefs.Cylinder = NativeShaftFrame.CylinderSelect.GetTopolReference();
                        context.HubTopolRefs.End = NativeHubFrame.EndSelect.GetTopolReference();
                        context.HubTopolRefs.Cylinder = NativeHubFrame.CylinderSelect.GetTopolReference();
                    }
                    else
                    {
                        NativeShaftFrame.EndSelect.LoadTopolReference(context.ShaftTopolRefs.End);
                        NativeShaftFrame.CylinderSelect.LoadTopolReference(context.ShaftTopolRefs.Cylinder);
                        NativeHubFrame.EndSelect.LoadTopolReference(context.HubTopolRefs.End);
                        NativeHubFrame.CylinderSelect.LoadTopolReference(context.HubTopolRefs.Cylinder);
                    }

                    // A part is native only when both its end reference and its cylinder reference
                    // are set, or when its fragment already exists. For example, a hub with an end
                    // set, a null cylinder and no hub fragment gives isHubNative false.
                    isHubNative = (context.HubTopolRefs.End != null && context.HubTopolRefs.Cylinder != null) || isHubEditing;
                    isShaftNative = (context.ShaftTopolRefs.End != null && context.ShaftTopolRefs.Cylinder != null) || isShaftEditing;
                }

                // The angle goes through the same isSaved convention: on save it is taken from the
                // control, otherwise it is shown from the input.
                AngleNumeric.UpdateData(faceSelection.Angle, isSaved);

                IsJointPartEnable(dialogHandler);
                // While running as a subcommand the part selector cannot be changed at all.
                PartOfConnectionSelect.IsEnabled = !isSubcommand;
                // The native and parent frames receive index 0 for the shaft and 1 for the hub,
                // matching the indexes used for the parent lookups above.
                NativeShaftFrame.UpdateData(dialogHandler, 0);
                NativeHubFrame.UpdateData(dialogHandler, 1);
                SplineParentShaftFrame.Update(dialogHandler, 0);
                SplineParentHubFrame.Update(dialogHandler, 1);
                TopologySelectionFrameUpdate(dialogHandler);
                // The first item is selectable only when the hub has no parent object
                // (ParentProxyId 0) and is not natively bound, and the second item depends on the
                // shaft in the same way. For example, a shaft parent proxy id of 42 disables the
                // second item. The third item is always selectable.
                PartOfConnectionSelect.Items[0].IsEnabled = parentInfoHub.ParentProxyId == 0 && !isHubNative;
                PartOfConnectionSelect.Items[1].IsEnabled = parentInfoShaft.ParentProxyId == 0 && !isShaftNative;
                PartOfConnectionSelect.Items[2].IsEnabled = true;
            }

            /// <summary>
            /// Picks one binding frame per part from its creation mode. Any mode other than
            /// OnPluginDetail and Subcommand shows the native frame; those two modes show the
            /// parent frame. The result is then narrowed by the joint part and by the parent proxy
            /// id.
            /// </summary>
            private void TopologySelectionFrameUpdate(SplineJointDialogHandler dialogHandler)
            {
                GearingCreationMode shaftMode = dialogHandler.Input.SplineCreationInfo.Shaft;
                GearingCreationMode hubMode = dialogHandler.Input.SplineCreationInfo.Hub;
                var joint = dialogHandler.Input.FaceSelectionInput.JointPart;
                var shaftParentInfo = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.SplineJoint.Input, 0);
                var hubParentInfo = GearingAndJointHelper.GetParentInformationToBuild(dialogHandler.SplineJoint.Input, 1);

                // hasShaft holds for ShaftAndHub and Shaft, and hasHub, computed below, holds for
                // ShaftAndHub and Hub. With joint part Hub only, both shaft frames end up hidden.
                bool hasShaft = joint == PartOfConnection.ShaftAndHub || joint == PartOfConnection.Shaft;
                if ((shaftMode != GearingCreationMode.OnPluginDetail) && (shaftMode != GearingCreationMode.Subcommand))
                {
                    NativeShaftFrame.Parent.IsVisible = true;
                    SplineParentShaftFrame.Parent.IsVisible = false;
                }
                else
                {
                    NativeShaftFrame.Parent.IsVisible = false;
                    SplineParentShaftFrame.Parent.IsVisible = true;
                }

                bool hasHub = joint == PartOfConnection.ShaftAndHub || joint == PartOfConnection.Hub;
                if ((hubMode != GearingCreationMode.OnPluginDetail) && (hubMode != GearingCreationMode.Subcommand))
                {
                    NativeHubFrame.Parent.IsVisible = true;
                    SplineParentHubFrame.Parent.IsVisible = false;
                }
                else
                {
                    NativeHubFrame.Parent.IsVisible = false;
                    SplineParentHubFrame.Parent.IsVisible = true;
                }

                // The &= operator can only turn visibility off. A parent frame also needs its part
                // present and a nonzero parent proxy id. For example, if hub mode is
                // OnPluginDetail but the hub's ParentProxyId is 0, the parent frame becomes
                // visible above and is hidden here, and the native frame is already false, so the
                // hub shows no frame.
                SplineParentHubFrame.Parent.IsVisible &= hasHub && hubParentInfo.ParentProxyId != 0;
                SplineParentShaftFrame.Parent.IsVisible &= hasShaft && shaftParentInfo.ParentProxyId != 0;
                NativeHubFrame.Parent.IsVisible &= hasHub;
                NativeShaftFrame.Parent.IsVisible &= hasShaft;
            }

            /// <summary>
            /// Sets the enabled state of the first two part items from whether the creation modes
            /// read below are Subcommand. The four if/else branches cover every combination of the
            /// two Subcommand tests.
            /// </summary>
            private void IsJointPartEnable(SplineJointDialogHandler dialogHandler)
            {
                var shaftMode = dialogHandler.Input.SplineCreationInfo.Shaft;
                var hubMode = dialogHandler.Input.SplineCreationInfo.Shaft;

                if (shaftMode == GearingCreationMode.Subcommand && hubMode != GearingCreationMode.Subcommand)
                {
                    PartOfConnectionSelect.Items[0].IsEnabled = false;
                }

                if (shaftMode == GearingCreationMode.Subcommand && hubMode != GearingCreationMode.Subcommand)
                {
                    PartOfConnectionSelect.Items[0].IsEnabled = true;
                    PartOfConnectionSelect.Items[1].IsEnabled = false;
                }
                else if (shaftMode != GearingCreationMode.Subcommand && hubMode == GearingCreationMode.Subcommand)
                {
                    PartOfConnectionSelect.Items[0].IsEnabled = false;
                    PartOfConnectionSelect.Items[1].IsEnabled = true;
                }
                else if (shaftMode == GearingCreationMode.Subcommand && hubMode == GearingCreationMode.Subcommand)
                {
                    PartOfConnectionSelect.Items[0].IsEnabled = false;
                    PartOfConnectionSelect.Items[1].IsEnabled = false;
                }
                else if (shaftMode != GearingCreationMode.Subcommand && hubMode != GearingCreationMode.Subcommand)
                {
                    PartOfConnectionSelect.Items[0].IsEnabled = true;
                    PartOfConnectionSelect.Items[1].IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Enum selector for PartOfConnection whose item texts come from
        /// SplineJointsNames.GetDescription. The face group addresses its items by index 0, 1 and
        /// 2, so those indexes depend on the order of the items in this selector.
        /// </summary>
        internal class PartOfConnectionSelect : EnumSelectControl<PartOfConnection>
        {
            public PartOfConnectionSelect() : base(it => SplineJointsNames.GetDescription(it))
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_ConnectedPart;
            }
        }

        /// <summary>
        /// Holds the spline type selector and every type-specific standard, version, module and
        /// size control, together with the spline length inputs. All of them live in one group, and
        /// visibility decides which ones the user sees for the current spline type and standard.
        /// </summary>
        internal class SplineJointMainParametersGroup
        {
            public GroupControl Parent { get; }

            internal SplineTypeSelect SplineTypeSelect { get; }
            public StrSplineStandardSelect StraightStandardSelect { get; }
            public StraightSplineGostIsoVersionSelect StraightGostIsoVersionSelect { get; }
            public StraightSplineDin5464VersionSelect StraightDin5464VersionSelect { get; }
            public StraightSplineDin5471Or72VersionSelect StraightDin5471Or72VersionSelect { get; }
            public StraightGost1139Iso14SeriesSelect StraightGost1139Iso14SeriesSelect { get; }
            public InvoluteSplineStandardSelect InvoluteStandardSelect { get; }
            internal ToggleControl ShowAllTypeSizesToggle { get; }
            internal InvoluteSplineBottomSelect InvoluteSplineBottomSelect { get; }
            internal CenteringTypeSelect InvoluteCenteringTypeSelect { get; }
            internal RangeNumberSelect DiameterRangeNumberSelect { get; }
            internal RangeNumberSelect ModuleRangeNumberSelect { get; }
            internal ToggleControl RecomendedSizesToggle { get; }
            internal ModuleIso4156Select ModuleIso4156Select { get; }
            internal ModuleDIN5480Select ModuleDIN5480Select { get; }
            internal ModuleOst086Select ModuleOst086Select { get; }
            internal ToggleControl DoubleToothToggle { get; }
            public ModuleGOST6033Select ModuleGOST6033 { get; }
            public SerrationSplineStandardSelect SerrationStandardSelect { get; }
            public SerrationSplineVersionSelect SerrationVersionSelect { get; }
            internal SerrationShaftSectionSelect SerrationShaftSectionSelect { get; }
            public SplineJointNominalSizeSelect NominalSizeSelect { get; }
            public NumericInputControl ShaftSplineLengthNumeric { get; }
            public NumericInputControl HubSplineLengthNumeric { get; }
            public NumericInputControl ShaftEndLengthNumeric { get; }
            public StrSplineCenteringSelect StraightCentering { get; }
            public GeometryBuildSelect GeometryBuild { get; }

            /// <summary>
            /// Creates the controls for every spline type at once and adds each to Parent right
            /// after creating it, so the order of the Add calls is the display order. SetVisibility
            /// and the type branches of UpdateData then hide whatever does not apply.
            /// </summary>
            public SplineJointMainParametersGroup(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                SplineTypeSelect = Parent.Add(new SplineTypeSelect());
                dialogEvents.SubscribeToChanges(SplineTypeSelect);

                StraightStandardSelect = Parent.Add(new StrSplineStandardSelect());
                dialogEvents.SubscribeToChanges(StraightStandardSelect);

                StraightGost1139Iso14SeriesSelect = Parent.Add(new StraightGost1139Iso14SeriesSelect());
                dialogEvents.SubscribeToChanges(StraightGost1139Iso14SeriesSelect);

                InvoluteStandardSelect = Parent.Add(new InvoluteSplineStandardSelect());
                dialogEvents.SubscribeToChanges(InvoluteStandardSelect);

                SerrationStandardSelect = Parent.Add(new SerrationSplineStandardSelect());
                dialogEvents.SubscribeToChanges(SerrationStandardSelect);

                NominalSizeSelect = Parent.Add(new SplineJointNominalSizeSelect());
                dialogEvents.SubscribeToChanges(NominalSizeSelect);

                // Toggle for showing every type size. It is shown only under the conditions set in
                // UpdateData, and on save its state goes to UserOptions.ShowAll.
                ShowAllTypeSizesToggle = Parent.Add(new ToggleControl { Text = Constants.MainParameters.AllDimensions.Name });
                dialogEvents.SubscribeToChanges(ShowAllTypeSizesToggle);

                InvoluteSplineBottomSelect = Parent.Add(new InvoluteSplineBottomSelect());
                dialogEvents.SubscribeToChanges(InvoluteSplineBottomSelect);
                // The third bottom item is hidden from the start. Nothing in this class makes it
                // visible again.
                InvoluteSplineBottomSelect.Items[2].IsVisible = false;

                InvoluteCenteringTypeSelect = Parent.Add(new CenteringTypeSelect());
                dialogEvents.SubscribeToChanges(InvoluteCenteringTypeSelect);

                StraightCentering = Parent.Add(new StrSplineCenteringSelect());
                dialogEvents.SubscribeToChanges(StraightCentering);

                ModuleGOST6033 = Parent.Add(new ModuleGOST6033Select());
                dialogEvents.SubscribeToChanges(ModuleGOST6033);

                DiameterRangeNumberSelect = Parent.Add(new RangeNumberSelect { Label = Constants.MainParameters.DiameterRange.Name });
                dialogEvents.SubscribeToChanges(DiameterRangeNumberSelect);

                ModuleRangeNumberSelect = Parent.Add(new RangeNumberSelect { Label = Constants.MainParameters.ModuleRange.Name });
                dialogEvents.SubscribeToChanges(ModuleRangeNumberSelect);

                RecomendedSizesToggle = Parent.Add(new ToggleControl { Text = Constants.MainParameters.RecomendedByTeethNumber.Name });
                dialogEvents.SubscribeToChanges(RecomendedSizesToggle);

                ModuleIso4156Select = Parent.Add(new ModuleIso4156Select());
                dialogEvents.SubscribeToChanges(ModuleIso4156Select);

                ModuleDIN5480Select = Parent.Add(new ModuleDIN5480Select());
                dialogEvents.SubscribeToChanges(ModuleDIN5480Select);

                ModuleOst086Select = Parent.Add(new ModuleOst086Select());
                dialogEvents.SubscribeToChanges(ModuleOst086Select);

                StraightGostIsoVersionSelect = Parent.Add(new StraightSplineGostIsoVersionSelect());
                dialogEvents.SubscribeToChanges(StraightGostIsoVersionSelect);

                StraightDin5464VersionSelect = Parent.Add(new StraightSplineDin5464VersionSelect());
                dialogEvents.SubscribeToChanges(StraightDin5464VersionSelect);

                StraightDin5471Or72VersionSelect = Parent.Add(new StraightSplineDin5471Or72VersionSelect());
                dialogEvents.SubscribeToChanges(StraightDin5471Or72VersionSelect);

                SerrationVersionSelect = Parent.Add(new SerrationSplineVersionSelect());
                dialogEvents.SubscribeToChanges(SerrationVersionSelect);

                SerrationShaftSectionSelect = Parent.Add(new SerrationShaftSectionSelect());
                dialogEvents.SubscribeToChanges(SerrationShaftSectionSelect);

                // The shaft and hub length inputs are bound to GeometricProperties in UpdateData.
                // Their lock toggles are configured later by SetShaftAutoLength and
                // SetHubAutoLength.
                ShaftSplineLengthNumeric = Parent.Add(new NumericInputControl()
                {
                    Label = Constants.MainParameters.ShaftLength.Name,
                    Unit = Constants.MainParameters.ShaftLength.Unit,
                    AllowVariable = true
                });
                dialogEvents.SubscribeToChanges(ShaftSplineLengthNumeric, false);

                HubSplineLengthNumeric = Parent.Add(new NumericInputControl()
                {
                    Label = Constants.MainParameters.HubLength.Name,
                    Unit = Constants.MainParameters.HubLength.Unit,
                    AllowVariable = true
                });
                dialogEvents.SubscribeToChanges(HubSplineLengthNumeric, false);

                ShaftEndLengthNumeric = Parent.Add(new NumericInputControl()
                {
                    Label = Constants.MainParameters.ShaftLength.Name,
                    Unit = Constants.MainParameters.ShaftLength.Unit,
                    AllowVariable = true
                });
                dialogEvents.SubscribeToChanges(ShaftEndLengthNumeric, false);
                ShaftEndLengthNumeric.IsVisible = false;

                // This toggle is created outside Parent.Add and then added on the next statement.
                // Its checked and enabled states are driven from the involute data in UpdateData.
                DoubleToothToggle = new ToggleControl { Text = Plugin.Properties.Resources.IDS_SplineJoint_Strength_Geometry_DoubleTooth };
                Parent.Add(DoubleToothToggle);
                dialogEvents.SubscribeToChanges(DoubleToothToggle);
                GeometryBuild = Parent.Add(new GeometryBuildSelect());
                dialogEvents.SubscribeToChanges(GeometryBuild);
            }

            /// <summary>
            /// Syncs the spline type, runs the branch for the active geometry class, and then
            /// handles the nominal size, the spline lengths, the automatic length lookup, the
            /// geometry build mode, and finally the parameter checks and ranges. In the non-save
            /// direction the visibility set by SetVisibility is refined further by each branch.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                // Enabled states of the length inputs come first. They depend only on the joint
                // part stored on the spline joint's input.
                SetEnable(dialogHandler);
                var input = dialogHandler.Input;
                var gprops = input.GeometricProperties;
                var isSaved = dialogHandler.IsSaved;
                // SplineType is synced before anything else, because SetVisibility and the
                // geometry switch below both depend on it.
                gprops.SplineType = SplineTypeSelect.UpdateData(gprops.SplineType, isSaved);

                // showAll captures the toggle's current state before any code touches the toggle.
                // The non-save branch later writes this same value back under SuppressEvents, so
                // the user's last choice is kept.
                var showAll = ShowAllTypeSizesToggle.IsChecked == true;
                bool hasSizeTypeTableFiltered = dialogHandler.IntermediateCalculation.TypeSizeData.SizeTableFiltered;
                // ShowAllTypeSizesToggle.IsVisible is assigned several times in this method. The
                // last assignment, from hubIsEngaged near the end, is the one that holds when the
                // method returns.
                ShowAllTypeSizesToggle.IsVisible = hasSizeTypeTableFiltered;

                bool hubIsEngaged = input.SplineCreationInfo.ShaftParent.IsEngaged;
                bool shaftIsEngaged = input.SplineCreationInfo.HubParent.IsEngaged;

                // SetVisibility sets the baseline for the whole type family. The switch below then
                // hides individual controls inside the active family according to its standard.
                SetVisibility(gprops.SplineType);
                // The switch is on the runtime class of Geometry. Only the matching case runs, and
                // the controls of the other families keep the hidden state that SetVisibility gave
                // them.
                switch (dialogHandler.Input.GeometricProperties.Geometry)
                {
                    case StraightGeometricProperties straight:
                        var isStraightEnabled = true;

                        // Each selector returns the value to store, and the result is written back
                        // into the straight properties. Which side wins depends on isSaved, as in
                        // every UpdateData call in this dialog.
                        straight.Standard = StraightStandardSelect.UpdateData(straight.Standard, isSaved);
                        straight.GostIsoVersion = StraightGostIsoVersionSelect.UpdateData(straight.GostIsoVersion, isSaved);
                        straight.Din5464Version = StraightDin5464VersionSelect.UpdateData(straight.Din5464Version, isSaved);
                        straight.Din5471Or5472Version = StraightDin5471Or72VersionSelect.UpdateData(straight.Din5471Or5472Version, isSaved);
                        straight.Gost1139Iso14SplineSeries = StraightGost1139Iso14SeriesSelect.UpdateData(straight.Gost1139Iso14SplineSeries, isSaved);
                        straight.Centering = StraightCentering.UpdateData(straight.Centering, isSaved);

                        // The Version1 item of the GOST/ISO version selector is enabled or
                        // disabled individually, using the rule in IsGostIsoVersion1Enabled for
                        // the current handler state.
                        var isGostIsoEnabled = straight.IsGostIsoVersion1Enabled(dialogHandler);
                        StraightGostIsoVersionSelect.SetEnumItemEnabled(StrtSplineVersGOSTISO.Version1, isGostIsoEnabled);

                        // Version and series selectors appear only for their own standards.
                        // GOST1139 and ISODIN14 show the GOST/ISO version and the series, DIN5464
                        // shows its version, and DIN5471 and DIN5472 share one version selector.
                        // For example, Standard DIN5472 leaves only
                        // StraightDin5471Or72VersionSelect visible among these four.
                        StraightGostIsoVersionSelect.IsVisible = (isStraightEnabled && (straight.Standard == StrSplineStandard.GOST1139 || straight.Standard == StrSplineStandard.ISODIN14));
                        StraightDin5464VersionSelect.IsVisible = (isStraightEnabled && straight.Standard == StrSplineStandard.DIN5464);
                        StraightDin5471Or72VersionSelect.IsVisible = (isStraightEnabled && (straight.Standard == StrSplineStandard.DIN5471 || straight.Standard == StrSplineStandard.DIN5472));
                        StraightGost1139Iso14SeriesSelect.IsVisible = (isStraightEnabled && (straight.Standard == StrSplineStandard.GOST1139 || straight.Standard == StrSplineStandard.ISODIN14));
                        break;
                    case InvoluteGeometricProperties involute:
                        bool isInvoluteEnabled = true;

                        // The involute selectors are synced in this order, with the standard last.
                        // isGost6033 is computed from the synced standard, so both directions use
                        // the current value.
                        involute.Bottom = InvoluteSplineBottomSelect.UpdateData(involute.Bottom, isSaved);
                        involute.Centering = InvoluteCenteringTypeSelect.UpdateData(involute.Centering, isSaved);
                        involute.DiameterRange = DiameterRangeNumberSelect.UpdateData(involute.DiameterRange, isSaved);
                        involute.ModuleRange = ModuleRangeNumberSelect.UpdateData(involute.ModuleRange, isSaved);
                        involute.ModuleIso = ModuleIso4156Select.UpdateData(involute.ModuleIso, isSaved);
                        involute.ModuleOst = ModuleOst086Select.UpdateData(involute.ModuleOst, isSaved);
                        involute.ModuleDin = ModuleDIN5480Select.UpdateData(involute.ModuleDin, isSaved);
                        involute.ModuleGost6033 = ModuleGOST6033.UpdateData(involute.ModuleGost6033, isSaved);
                        involute.Standard = InvoluteStandardSelect.UpdateData(involute.Standard, isSaved);
                        // RecomendedSizes is read from the toggle in both directions. In the
                        // non-save branch the toggle is then loaded from this same value, so the
                        // value round-trips unchanged.
                        involute.RecomendedSizes = RecomendedSizesToggle.IsChecked == true;
                        var isGost6033 = involute.Standard == InvoluteSplineStandard.GOST6033;

                        // The non-save branch recomputes the visibility and enabled states of the
                        // involute controls. The save branch below only copies the two toggle
                        // states into the input.
                        if (!isSaved)
                        {
                            ShowAllTypeSizesToggle.IsVisible = hasSizeTypeTableFiltered;
                            InvoluteSplineBottomSelect.IsVisible = isInvoluteEnabled;
                            InvoluteCenteringTypeSelect.IsVisible = isInvoluteEnabled & isGost6033;

                            // The lock state is set inside SuppressEvents, so loading it from the
                            // input is not reported as a user change. SelectGostByModule true maps
                            // to Unchecked, and on save Unchecked maps back to true, which keeps
                            // the round trip consistent.
                            using (ModuleGOST6033.SuppressEvents())
                            {
                                ModuleGOST6033.LockState = involute.SelectGostByModule ? CheckState.Unchecked : CheckState.Checked;
                            }
                            // isModuleGost6033Checked is true exactly when the lock is Unchecked,
                            // which is the state that corresponds to SelectGostByModule being
                            // true.
                            bool isModuleGost6033Checked = ModuleGOST6033.LockState == CheckState.Unchecked;
                            using (RecomendedSizesToggle.SuppressEvents())
                            {
                                RecomendedSizesToggle.IsChecked = involute.RecomendedSizes;
                            }
                            // The recommended-sizes toggle is shown only for GOST6033 and only
                            // while the module lock is not Unchecked.
                            RecomendedSizesToggle.IsVisible = isInvoluteEnabled & isGost6033 && !isModuleGost6033Checked;
                            // With a filtered size table, the toggle is enabled exactly when
                            // showAll is on. Without filtering, it is enabled only while the
                            // module lock is not Unchecked. For example, filtered and showAll off
                            // gives disabled; unfiltered with the lock Checked gives enabled.
                            RecomendedSizesToggle.IsEnabled = hasSizeTypeTableFiltered ? showAll : !hasSizeTypeTableFiltered && !isModuleGost6033Checked;
                            DiameterRangeNumberSelect.IsVisible = isInvoluteEnabled & isGost6033;
                            // The range selectors follow the same pattern. A filtered table ties
                            // them to showAll; otherwise they are enabled unless the module lock
                            // is Unchecked.
                            DiameterRangeNumberSelect.IsEnabled = hasSizeTypeTableFiltered ? showAll : !isModuleGost6033Checked;
                            ModuleRangeNumberSelect.IsVisible = isInvoluteEnabled & isGost6033;
                            ModuleRangeNumberSelect.IsEnabled = hasSizeTypeTableFiltered ? showAll : !isModuleGost6033Checked;
                            // Each module selector is visible only for its own standard. It can be
                            // edited freely unless the size table is filtered and showAll is off.
                            ModuleIso4156Select.IsVisible = isInvoluteEnabled && involute.Standard == InvoluteSplineStandard.ISO4156;
                            ModuleIso4156Select.IsEnabled = hasSizeTypeTableFiltered ? showAll : true;
                            ModuleDIN5480Select.IsVisible = isInvoluteEnabled && involute.Standard == InvoluteSplineStandard.DIN5480;
                            ModuleDIN5480Select.IsEnabled = hasSizeTypeTableFiltered ? showAll : true;
                            ModuleOst086Select.IsVisible = isInvoluteEnabled && involute.Standard == InvoluteSplineStandard.OST1_00086;
                            ModuleOst086Select.IsEnabled = hasSizeTypeTableFiltered ? showAll : true;
                            ModuleGOST6033.IsVisible = isInvoluteEnabled && involute.Standard == InvoluteSplineStandard.GOST6033;

                            // The double-tooth toggle is offered only for DIN5480, and it is
                            // enabled only for an even number of teeth. For example, 24 teeth
                            // enables it and 25 disables it.
                            using (DoubleToothToggle.SuppressEvents())
                            {
                                DoubleToothToggle.IsChecked = involute.DoubleTooth;
                                DoubleToothToggle.IsVisible = involute.Standard == InvoluteSplineStandard.DIN5480;
                                DoubleToothToggle.IsEnabled = involute.TeethNumber % 2 == 0;
                            }
                        }
                        else
                        {
                            // On save only the double-tooth flag and the module lock are copied
                            // back. The inverted mapping of the lock matches the load branch
                            // above.
                            involute.DoubleTooth = DoubleToothToggle.IsChecked == true;
                            involute.SelectGostByModule = ModuleGOST6033.LockState == CheckState.Unchecked;
                        }
                        break;
                    case SerrationGeometricProperties serration:
                        // For serration the three selectors are synced and then made visible.
                        // Unlike the other branches, their visibility does not depend on the
                        // standard.
                        bool isSerration = true;

                        serration.Standard = SerrationStandardSelect.UpdateData(serration.Standard, isSaved);
                        serration.Version = SerrationVersionSelect.UpdateData(serration.Version, isSaved);
                        serration.ShaftSection = SerrationShaftSectionSelect.UpdateData(serration.ShaftSection, isSaved);

                        new BaseControl[] { SerrationStandardSelect, SerrationVersionSelect, SerrationShaftSectionSelect }
                            .ToList().ForEach(it => it.IsVisible = isSerration);
                        break;
                }

                // The nominal size list is refreshed after the type branch, because the size items
                // it lists depend on the type and standard chosen above.
                NominalSizeSelect.UpdateData(dialogHandler);
                // When the list has a selection, its text is stored as NominalTypeName. With an
                // empty list the previous name is left unchanged.
                if (NominalSizeSelect.SelectedItem != null)
                    gprops.Geometry.NominalTypeName = NominalSizeSelect.SelectedItem.Text.ToString();

                // On save, the show-all choice goes to UserOptions. Each length's UseValue flag
                // becomes true when its lock is Unchecked.
                if (isSaved)
                {
                    input.UserOptions.ShowAll = ShowAllTypeSizesToggle.IsChecked == true;
                    gprops.ShaftSplineLengthUseValue = ShaftSplineLengthNumeric.LockState == CheckState.Unchecked;
                    gprops.HubSplineLengthUseValue = HubSplineLengthNumeric.LockState == CheckState.Unchecked;
                }
                else
                {
                    // In the load direction each toggle and lock is set under SuppressEvents, so
                    // restoring them does not trigger another change cycle.
                    using (ShowAllTypeSizesToggle.SuppressEvents())
                    {
                        ShowAllTypeSizesToggle.IsChecked = showAll;
                    }
                    using (ShaftSplineLengthNumeric.SuppressEvents())
                    {
                        ShaftSplineLengthNumeric.LockState = gprops.ShaftSplineLengthUseValue ? CheckState.Unchecked : CheckState.Checked;
                        // A length input is shown only when its part has a creation mode other
                        // than None.
                        ShaftSplineLengthNumeric.IsVisible = input.SplineCreationInfo.Shaft != GearingCreationMode.None;
                    }
                    using (HubSplineLengthNumeric.SuppressEvents())
                    {
                        HubSplineLengthNumeric.LockState = gprops.HubSplineLengthUseValue ? CheckState.Unchecked : CheckState.Checked;
                        HubSplineLengthNumeric.IsVisible = input.SplineCreationInfo.Hub != GearingCreationMode.None;
                    }
                }

                // The length values are synced after their lock states have been prepared. The
                // lock state decides the early return in the auto-length updates that follow.
                ShaftSplineLengthNumeric.UpdateData(gprops.ShaftSplineLength, isSaved);
                HubSplineLengthNumeric.UpdateData(gprops.HubSplineLength, isSaved);
                // The hub auto length is handled before the shaft. Both run after the numeric
                // controls were synced, so any length they compute is written into the input after
                // those controls read it.
                SetHubAutoLength(dialogHandler.SplineJoint, dialogHandler.Context, dialogHandler.Document);
                SetShaftAutoLength(dialogHandler.SplineJoint, dialogHandler.Context, dialogHandler.Document);

                // Final visibility of the show-all toggle: it is hidden whenever hubIsEngaged is
                // true, whatever the filtering state.
                ShowAllTypeSizesToggle.IsVisible = !(hubIsEngaged);

                gprops.Geometry.GeometryBuild = GeometryBuild.UpdateData(gprops.Geometry.GeometryBuild, isSaved);
                // The parameter checks and ranges run last, so they see the values that were just
                // synced.
                CheckParameters(dialogHandler);
                SetRanges(dialogHandler);
            }

            /// <summary>
            /// The hub length can be edited only when the joint part includes the hub, and the
            /// shaft length only when it includes the shaft. For example, Hub enables only
            /// HubSplineLengthNumeric.
            /// </summary>
            private void SetEnable(SplineJointDialogHandler dialogHandler)
            {
                var jointPart = dialogHandler.SplineJoint.Input.FaceSelectionInput.JointPart;
                HubSplineLengthNumeric.IsEnabled = jointPart == PartOfConnection.Hub || jointPart == PartOfConnection.ShaftAndHub;
                ShaftSplineLengthNumeric.IsEnabled = jointPart == PartOfConnection.Shaft || jointPart == PartOfConnection.ShaftAndHub;
            }

            /// <summary>
            /// Resets visibility for all three families from the spline type, so exactly one family
            /// is visible. The switch in UpdateData then narrows it by standard.
            /// </summary>
            private void SetVisibility(SplineType type)
            {
                var isStraight = type == SplineType.Straight;
                StraightStandardSelect.IsVisible = isStraight;
                StraightGostIsoVersionSelect.IsVisible = isStraight;
                StraightDin5464VersionSelect.IsVisible = isStraight;
                StraightDin5471Or72VersionSelect.IsVisible = isStraight;
                StraightGost1139Iso14SeriesSelect.IsVisible = isStraight;
                StraightCentering.IsVisible = isStraight;

                var isInvolute = type == SplineType.Involute;
                InvoluteStandardSelect.IsVisible = isInvolute;

                InvoluteSplineBottomSelect.IsVisible = isInvolute;
                InvoluteCenteringTypeSelect.IsVisible = isInvolute;
                DiameterRangeNumberSelect.IsVisible = isInvolute;
                ModuleRangeNumberSelect.IsVisible = isInvolute;
                RecomendedSizesToggle.IsVisible = isInvolute;
                ModuleIso4156Select.IsVisible = isInvolute;
                ModuleDIN5480Select.IsVisible = isInvolute;
                ModuleOst086Select.IsVisible = isInvolute;
                DoubleToothToggle.IsVisible = isInvolute;
                ModuleGOST6033.IsVisible = isInvolute;

                var isSerration = type == SplineType.Serration;
                SerrationStandardSelect.IsVisible = isSerration;
                SerrationVersionSelect.IsVisible = isSerration;
                SerrationShaftSectionSelect.IsVisible = isSerration;
            }

            /// <summary>
            /// Gives each length control the InputParameter that Input.GetParameter returns for it.
            /// What the check displays is decided inside CheckUserParameter.
            /// </summary>
            private void CheckParameters(SplineJointDialogHandler dialogHandler)
            {
                var shaftSplineLengthParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftSplineLength);
                var hubSplineLengthParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubSplineLength);

                ShaftSplineLengthNumeric.CheckUserParameter(shaftSplineLengthParameter);
                HubSplineLengthNumeric.CheckUserParameter(hubSplineLengthParameter);
            }

            /// <summary>
            /// Copies the allowed ranges for both spline lengths from HintsAndLimitsGeometry into
            /// the numeric controls.
            /// </summary>
            private void SetRanges(SplineJointDialogHandler dialogHandler)
            {
                var ranges = dialogHandler.Input.HintsAndLimitsGeometry;
                var shaftSplineLengthResult = ranges.GetCalculation(SplineGeometryParameters.ShaftSplineLength);
                var hubSplineLengthResult = ranges.GetCalculation(SplineGeometryParameters.HubSplineLength);

                ShaftSplineLengthNumeric.Range = shaftSplineLengthResult.Range;
                HubSplineLengthNumeric.Range = hubSplineLengthResult.Range;
            }

            /// <summary>
            /// Shows the shaft length lock as a toggle when the shaft is OnPluginDetail, or when it
            /// is in native mode with a ParentObjectType equal to 103. The lock starts Unchecked
            /// when ShaftSplineLengthUseValue is set. In every other case ResetShaftAutoLength
            /// hides the lock. UpdateShaftAutoLength runs on both paths.
            /// </summary>
            internal void SetShaftAutoLength(SplineJoint spline, BaseSplineJointContext context, Document doc)
            {
                var input = spline.Input;

                bool hasParentShaft = (input.SplineCreationInfo.ShaftParent.ParentObjectType == 103);
                bool isNativeMode = (input.SplineCreationInfo.Shaft == GearingCreationMode.UsingNativeCommand);

                if (input.SplineCreationInfo.Shaft == GearingCreationMode.OnPluginDetail || (isNativeMode && hasParentShaft))
                {
                    using (ShaftSplineLengthNumeric.SuppressEvents())
                    {
                        ShaftSplineLengthNumeric.LockMode = ToolVisibility.Visible;
                        ShaftSplineLengthNumeric.LockState = input.GeometricProperties.ShaftSplineLengthUseValue ? CheckState.Unchecked : CheckState.Checked;
                        ShaftSplineLengthNumeric.LockBehavior = ControlLockBehavior.Toggle;
                    }
                }
                else
                    ResetShaftAutoLength(spline);

                UpdateShaftAutoLength(spline, context, doc);
            }

            /// <summary>
            /// The hub counterpart of SetShaftAutoLength. It compares the parent object type with
            /// 102 instead of 103 and reads HubSplineLengthUseValue for the initial lock state.
            /// </summary>
            internal void SetHubAutoLength(SplineJoint spline, BaseSplineJointContext context, Document doc)
            {
                var input = spline.Input;

                bool hasParentHub = (input.SplineCreationInfo.HubParent.ParentObjectType == 102);
                bool isNativeMode = (input.SplineCreationInfo.Hub == GearingCreationMode.UsingNativeCommand);

                // noMode is true in the same two cases that show the lock: OnPluginDetail, or
                // native mode with a matching parent type.
                bool noMode = (input.SplineCreationInfo.Hub == GearingCreationMode.OnPluginDetail || (isNativeMode && hasParentHub));

                if (noMode)
                {
                    using (HubSplineLengthNumeric.SuppressEvents())
                    {
                        HubSplineLengthNumeric.LockMode = ToolVisibility.Visible;
                        HubSplineLengthNumeric.LockState = spline.Input.GeometricProperties.HubSplineLengthUseValue ? CheckState.Unchecked : CheckState.Checked;
                        HubSplineLengthNumeric.LockBehavior = ControlLockBehavior.Toggle;
                    }
                }
                else ResetHubAutoLength(spline);

                UpdateHubAutoLength(spline, context, doc);
            }

            /// <summary>
            /// Tests the same condition again and acts only outside the case handled by
            /// SetShaftAutoLength. It hides the lock and sets its state from
            /// ShaftSplineLength.UseValue, where any value other than true gives Checked.
            /// </summary>
            private void ResetShaftAutoLength(SplineJoint spline)
            {
                var input = spline.Input;
                bool hasParentShaft = (input.SplineCreationInfo.ShaftParent.ParentObjectType == 103);
                bool isNativeMode = (input.SplineCreationInfo.Shaft == GearingCreationMode.UsingNativeCommand);

                if (input.SplineCreationInfo.Shaft != GearingCreationMode.OnPluginDetail && !(isNativeMode && hasParentShaft))
                {
                    using (ShaftSplineLengthNumeric.SuppressEvents())
                    {
                        ShaftSplineLengthNumeric.LockMode = ToolVisibility.NotVisible;
                        ShaftSplineLengthNumeric.LockState = spline.Input.GeometricProperties.ShaftSplineLength.UseValue == true ? CheckState.Unchecked : CheckState.Checked;
                    }
                }
            }

            /// <summary>
            /// The hub counterpart of ResetShaftAutoLength. It uses parent type 102 and
            /// HubSplineLength.UseValue.
            /// </summary>
            private void ResetHubAutoLength(SplineJoint spline)
            {
                var input = spline.Input;
                bool hasParentHub = (input.SplineCreationInfo.HubParent.ParentObjectType == 102);
                bool isNativeMode = (input.SplineCreationInfo.Hub == GearingCreationMode.UsingNativeCommand);

                if (input.SplineCreationInfo.Hub != GearingCreationMode.OnPluginDetail && !(isNativeMode && hasParentHub))
                {
                    using (HubSplineLengthNumeric.SuppressEvents())
                    {
                        HubSplineLengthNumeric.LockMode = ToolVisibility.NotVisible;
                        HubSplineLengthNumeric.LockState = spline.Input.GeometricProperties.HubSplineLength.UseValue == true ? CheckState.Unchecked : CheckState.Checked;
                    }
                }
            }

            /// <summary>
            /// Fills the shaft length from the parent shaft object. It returns at once when the
            /// lock is Unchecked, and it does nothing further unless the mode is OnPluginDetail,
            /// the parent type is 103 and UseValue is false.
            /// </summary>
            internal void UpdateShaftAutoLength(SplineJoint spline, BaseSplineJointContext context, Document doc)
            {
                var input = spline.Input;
                var parentInfo = spline.Input.SplineCreationInfo.ShaftParent;
                var mode = input.SplineCreationInfo.Shaft;
                bool isAutoMode = (input.SplineCreationInfo.Shaft == GearingCreationMode.OnPluginDetail);
                bool hasParentShaft = (input.SplineCreationInfo.ShaftParent.ParentObjectType == 103);

                var properties = input.GeometricProperties;

                if (ShaftSplineLengthNumeric.LockState == CheckState.Unchecked)
                    return;

                if (isAutoMode && hasParentShaft)
                {
                    if (properties.ShaftSplineLength.UseValue == false)
                    {
                        // The parent is looked up by ParentProxyId and must be an
                        // ExternalOperation whose ConstObject is a ShaftOperation. Any other
                        // object leaves the length untouched.
                        if ((doc.GetObjectById((ObjectId)parentInfo.ParentProxyId) as TFlex.Model.Model3D.ExternalOperation)?.ConstObject is ShaftOperation shaftOp)
                        {
                            // The outer shaft step is chosen by SelectedId. Its body Length is
                            // converted to millimetres. If the step, its body or its length is
                            // missing, the value falls back to 100 and the unit to Millimeter. For
                            // example, a 45 mm step stores 45.
                            RealParameter parameter = shaftOp.Input.Geometry.OuterShaftSteps.GetById(parentInfo.SelectedId)?.Body?.Length;

                            properties.ShaftSplineLength.Value = parameter?.In_mm() ?? 100;
                            properties.ShaftSplineLength.Unit = parameter?.Unit ?? TFlex.Model.Units.StandardUnits.Length.Millimeter;
                        }
                    }
                }
            }

            /// <summary>
            /// Fills the hub length automatically unless the lock is Unchecked. Native mode uses
            /// the binding's end-to-end distance, while OnPluginDetail reads the parent object.
            /// </summary>
            internal void UpdateHubAutoLength(SplineJoint spline, BaseSplineJointContext context, Document doc)
            {
                var input = spline.Input;
                var parentInfo = spline.Input.SplineCreationInfo.HubParent;

                bool isNativeMode = (input.SplineCreationInfo.Hub == GearingCreationMode.UsingNativeCommand);
                bool isAutoMode = (input.SplineCreationInfo.Hub == GearingCreationMode.OnPluginDetail);

                var parentType = input.SplineCreationInfo.HubParent.ParentObjectType;
                var properties = input.GeometricProperties;

                if (HubSplineLengthNumeric.LockState == CheckState.Unchecked)
                    return;

                // In native mode with a Checked lock, the length is the hub's EndToEndDistance
                // from the context binding info. It falls back to 100 when the hub binding is
                // null, and the unit is always Millimeter.
                if (isNativeMode && HubSplineLengthNumeric.LockState == CheckState.Checked)
                {
                    var bindingInfo = context.BindingInfo;
                    properties.HubSplineLength.Value = context.BindingInfo.Hub?.EndToEndDistance ?? 100.0;
                    properties.HubSplineLength.Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter;
                }
                else if (isAutoMode)
                {
                    // For OnPluginDetail the parent object is used only when UseValue is not true.
                    // A WheelOperation supplies a hub length by SelectedId, and a ShaftOperation
                    // supplies an internal step's body length. Missing parameters fall back to 100
                    // mm.
                    if (properties.HubSplineLength.UseValue != true)
                    {
                        if (doc.GetObjectById((ObjectId)parentInfo.ParentProxyId) is TFlex.Model.Model3D.ExternalOperation op)
                        {
                            if (op.ConstObject is WheelOperation wheelOp)
                            {
                                var parameter = wheelOp.Input.Hub.Lengths.GetParameter(parentInfo.SelectedId);
                                properties.HubSplineLength.Value = parameter?.Value ?? 100.0;
                                properties.HubSplineLength.Unit = parameter?.Unit ?? TFlex.Model.Units.StandardUnits.Length.Millimeter;
                            }
                            else if (op.ConstObject is ShaftOperation shaftOp)
                            {
                                var parameter = shaftOp.Input.Geometry.InternalShaftSteps.GetById(parentInfo.SelectedId)?.Body?.Length;
                                properties.HubSplineLength.Value = parameter?.Value ?? 100.0;
                                properties.HubSplineLength.Unit = parameter?.Unit ?? TFlex.Model.Units.StandardUnits.Length.Millimeter;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spline type selector whose items are limited to the sequence that
        /// EnumItemUtils.GetSplineType returns, labelled through SplineJointsNames.
        /// </summary>
        internal class SplineTypeSelect : EnumSelectControl<SplineType>
        {
            public SplineTypeSelect() : base(it => SplineJointsNames.GetDescription(it), EnumItemUtils.GetSplineType())
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_SplineType;
            }
        }

        /// <summary>
        /// Tool geometry selector. The tool group addresses its items by index 2 and 3, so the
        /// order of its items matters.
        /// </summary>
        private class ToolGeometrySelect : EnumSelectControl<ToolGeometry>
        {
            public ToolGeometrySelect() : base(it => SplineJointsNames.GetDescription(it))
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_Tool_ToolGeometry;
            }
        }

        internal class StraightSplineGostIsoVersionSelect : EnumSelectControl<StrtSplineVersGOSTISO>
        {
            public StraightSplineGostIsoVersionSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Straight_VersionGostIso;
            }
        }

        internal class StraightSplineDin5464VersionSelect : EnumSelectControl<StraightSplineStandardDIN5464>
        {
            public StraightSplineDin5464VersionSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Straight_VersionDin5464;
            }
        }

        internal class StraightSplineDin5471Or72VersionSelect : EnumSelectControl<StrtSplineVersDIN5471_72>
        {
            public StraightSplineDin5471Or72VersionSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72;
            }
        }

        /// <summary>
        /// Involute standard selector. Its items come from GetNames, so the list order is fixed
        /// once, when the control is constructed.
        /// </summary>
        internal class InvoluteSplineStandardSelect : EnumSelectControl<InvoluteSplineStandard>
        {
            public InvoluteSplineStandardSelect() : base(SplineJointsNames.GetDescription, GetNames())
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Standard;
            }

            /// <summary>
            /// Returns the same four standards in one of two orders, chosen by
            /// LorroRex.CurrentInstance.IsRussianVersion. GOST6033 comes first in one order and
            /// ISO4156 in the other.
            /// </summary>
            static private IEnumerable<InvoluteSplineStandard> GetNames()
            {
                return LorroRex.CurrentInstance.IsRussianVersion ?

                    new[] {
                        InvoluteSplineStandard.GOST6033,
                        InvoluteSplineStandard.OST1_00086,
                        InvoluteSplineStandard.DIN5480,
                        InvoluteSplineStandard.ISO4156
                    }
                    :
                    new[] {
                        InvoluteSplineStandard.ISO4156,
                        InvoluteSplineStandard.DIN5480,
                        InvoluteSplineStandard.GOST6033,
                        InvoluteSplineStandard.OST1_00086
                    };
            }
        }

        internal class SerrationSplineStandardSelect : EnumSelectControl<SerrSplineStandard>
        {
            public SerrationSplineStandardSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Serration_Standard;
            }
        }

        internal class SerrationSplineVersionSelect : EnumSelectControl<SerrationVersions>
        {
            public SerrationSplineVersionSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Serration_Version;
            }
        }

        /// <summary>
        /// Type-size selector whose items are rebuilt from IntermediateCalculation.SizeItems on
        /// every load pass. The stored selection is kept both by index and by item id.
        /// </summary>
        internal class SplineJointNominalSizeSelect : EnumerableSelectControl
        {
            internal SplineJointNominalSizeSelect()
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_TypeSize;
            }

            /// <summary>
            /// The warning icon is loaded once, at 16 by 16 pixels, and shared by every instance
            /// and every rebuild.
            /// </summary>
            static readonly Icon _warningIcon = GeneralUtils.Utils.LoadIcon("warning", 16, 16);

            /// <summary>
            /// On save, stores the selected index, the selected item's id (from its int Tag, or -1
            /// when nothing is selected) and the size source type. On load, rebuilds the list,
            /// reselects by id and marks items whose diameter differs from the bound shaft. In both
            /// directions the search diameter may then be refreshed from the stored index.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var geomProps = dialogHandler.Input.GeometricProperties;
                var geomGeomProps = geomProps.Geometry;
                var calc = dialogHandler.IntermediateCalculation;
                bool select_item = false;
                double nominalDiameter = 0.0;
                if (dialogHandler.IsSaved)
                {
                    geomGeomProps.NominalSizeItemIndex = SelectedIndex;
                    geomGeomProps.NominalSizeItemId = (SelectedItem?.Tag as int?) ?? -1;
                    geomProps.NominalSizeSourceType = calc.SizeSourceType;
                }
                else
                {
                    // Diameter warnings are enabled only when the stored index lies within
                    // SizeItems and the bound shaft cylinder diameter is not zero. With 3 items,
                    // an index of 3 or -1 disables them.
                    if (0 <= geomGeomProps.NominalSizeItemIndex && geomGeomProps.NominalSizeItemIndex < calc.SizeItems.Count)
                    {
                        nominalDiameter = dialogHandler.Context.BindingInfo.ShaftCylinderDiam;
                        select_item = !GeneralUtils.Utils.DoublesAreEqual(0.0, nominalDiameter);
                    }

                    using (SuppressEvents())
                    {
                        // The stored id is read before Items.Clear, so the selection can be
                        // restored by id even when the list order changes.
                        var currentItemId = geomGeomProps.NominalSizeItemId;

                        Items.Clear();
                        foreach (var item in calc.SizeItems)
                        {
                            Items.Add(new SelectControlItem
                            {
                                Text = item.Name,
                                Tag = item.Id,
                                HintText = string.Format(Plugin.Properties.Resources.IDS_SplineJoint_MainParams_TypeSize_ItemHint, item.ShaftTipDiam)
                            });
                            // Items whose ShaftTipDiam differs from the bound diameter get the
                            // warning icon. For example, with a bound diameter of 30 and items of
                            // 28, 30 and 32, the items of 28 and 32 are marked.
                            if (select_item && !GeneralUtils.Utils.DoublesAreEqual(nominalDiameter, item.ShaftTipDiam))
                            {
                                Items.Last().Icon = _warningIcon;
                            }
                            // An item is selected as it is added when its id equals the stored id.
                            if (currentItemId == item.Id)
                            {
                                Items.Last().Select();
                            }
                        }

                        // When no id matched and the list is not empty, the first item is
                        // selected. An empty list keeps SelectedIndex at -1.
                        if (SelectedIndex == -1 && Items.Any())
                        {
                            SelectedIndex = 0;
                        }
                    }
                }

                // When the current shaft diameter is not used for the search, the search diameter
                // comes from the stored size. It is taken only when the stored index is valid for
                // SizeItems.
                if (!(geomProps.UseCurrentShaftDiameterForSearch))
                {
                    var sizes = dialogHandler.IntermediateCalculation.SizeItems;
                    var sizeIndex = geomGeomProps.NominalSizeItemIndex;
                    if (0 <= sizeIndex && sizeIndex < sizes.Count)
                        geomGeomProps.CurrentSelectionDiameter = sizes[sizeIndex].ShaftTipDiam;
                }
            }
        }

        internal class InvoluteSplineBottomSelect : EnumSelectControl<InvoluteSplineBottom>
        {
            public InvoluteSplineBottomSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Bottom;
            }
        }

        internal class CenteringTypeSelect : EnumSelectControl<CenteringType>
        {
            public CenteringTypeSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_CenteringType;
            }
        }

        /// <summary>
        /// Range selector without its own label. The main group sets the label when it creates the
        /// diameter-range and module-range instances.
        /// </summary>
        internal class RangeNumberSelect : EnumSelectControl<RangeNumber>
        {
            public RangeNumberSelect() : base(SplineJointsNames.GetDescription)
            {
            }
        }

        internal class ModuleIso4156Select : EnumSelectControl<ModuleIso4156>
        {
            public ModuleIso4156Select() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Module;
            }
        }

        /// <summary>
        /// Module selector for GOST6033 that carries a visible toggle lock. The main group uses
        /// that lock's state as the SelectGostByModule switch.
        /// </summary>
        internal class ModuleGOST6033Select : EnumSelectControl<ModuleGOST6033>
        {
            public ModuleGOST6033Select() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Module;

                LockBehavior = ControlLockBehavior.Toggle;
                LockMode = ToolVisibility.Visible;
            }
        }

        internal class ModuleDIN5480Select : EnumSelectControl<ModuleDIN5480>
        {
            public ModuleDIN5480Select() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Module;
            }
        }

        internal class ModuleOst086Select : EnumSelectControl<ModuleOst086>
        {
            public ModuleOst086Select() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Involute_Module;
            }
        }

        internal class SerrationShaftSectionSelect : EnumSelectControl<SerratShaftSection>
        {
            public SerrationShaftSectionSelect() : base(SplineJointsNames.GetDescription)
            {
                Label = Plugin.Properties.Resources.IDS_SplineJoint_MainParams_Serration_ShaftSection;
            }
        }

        /// <summary>
        /// Tool group: a geometry selector and six numeric inputs. Which of the inputs are visible
        /// depends on the selected tool geometry and on the joint part.
        /// </summary>
        private class SplineJointToolGroup
        {
            public GroupControl Parent;
            public ToolGeometrySelect ToolGeometrySelect;
            public NumericInputControl ToolDiameter;
            public NumericInputControl WorkDiameterPinion;
            public NumericInputControl DaCutter;
            public NumericInputControl CutterCenterDistance;
            public NumericInputControl TetaCutter;
            public NumericInputControl RackRounding;

            public SplineJointToolGroup(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                ToolGeometrySelect = Parent.Add(new ToolGeometrySelect());
                // Items 2 and 3 start hidden. UpdateData shows them only for involute geometry
                // with a flat bottom.
                ToolGeometrySelect.Items[2].IsVisible = false;
                ToolGeometrySelect.Items[3].IsVisible = false;
                dialogEvents.SubscribeToChanges(ToolGeometrySelect);

                ToolDiameter = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Tool_ToolDiameter,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                WorkDiameterPinion = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_WorkingDiameter,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                DaCutter = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_WormGearing_Nominal_Diameter_TipDiameter,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                CutterCenterDistance = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_CenterDistanceInputItem,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                TetaCutter = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Tool_TetaCutter,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                RackRounding = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Type_Rounding,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true
                });
                // The six numeric inputs are subscribed together in one call, after they have all
                // been added to Parent.
                dialogEvents.SubscribeControlsToChanges(ToolDiameter, CutterCenterDistance, WorkDiameterPinion,
                                                       DaCutter, TetaCutter, RackRounding);
            }


            /// <summary>
            /// Syncs the tool geometry and all tool inputs. In the load direction it hides the
            /// geometry selector and the diameter input when only the hub is built, then sets
            /// per-item and per-input visibility.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var input = dialogHandler.Input;
                var toolout = input.ToolInput;
                bool isSaved = dialogHandler.IsSaved;

                toolout.ToolGeometry = ToolGeometrySelect.UpdateData(toolout.ToolGeometry, isSaved);

                if (!isSaved)
                {
                    // With joint part Hub only, the tool geometry selector is hidden. This is set
                    // only in the load direction.
                    ToolGeometrySelect.IsVisible = dialogHandler.Input.FaceSelectionInput.JointPart != PartOfConnection.Hub;
                }

                ToolDiameter.UpdateData(toolout.ToolDiameter, isSaved);

                if (!dialogHandler.IsSaved)
                {
                    // The tool diameter is shown only when a tool geometry other than None is
                    // chosen and the joint part is not Hub only.
                    ToolDiameter.IsVisible = toolout.ToolGeometry != ToolGeometry.None && dialogHandler.Input.FaceSelectionInput.JointPart != PartOfConnection.Hub;
                }

                bool isInvoluteBottomFlat = false;
                if (dialogHandler.Input.GeometricProperties.Geometry is InvoluteGeometricProperties inv)
                {
                    isInvoluteBottomFlat = inv.Bottom == InvoluteSplineBottom.Flat;
                }
                var geomtype = dialogHandler.Input.GeometricProperties.Geometry.Type;
                // The two extra geometry items are visible only for involute splines with a Flat
                // bottom. For example, an involute spline with another bottom hides both items.
                ToolGeometrySelect.Items[2].IsVisible = dialogHandler.Input.GeometricProperties.Geometry.Type == SplineType.Involute && isInvoluteBottomFlat;
                ToolGeometrySelect.Items[3].IsVisible = dialogHandler.Input.GeometricProperties.Geometry.Type == SplineType.Involute && isInvoluteBottomFlat;

                WorkDiameterPinion.UpdateData(toolout.GearCutterWorkDiameter, isSaved);
                DaCutter.UpdateData(toolout.DaCutter, isSaved);

                CutterCenterDistance.UpdateData(toolout.CutterCenterDistance, isSaved);
                TetaCutter.UpdateData(toolout.TetaCutter, isSaved);
                RackRounding.UpdateData(toolout.RackRounding, isSaved);
                SetEnable(toolout);


            }

            /// <summary>
            /// Shows the input set that belongs to the chosen tool: Rack shows only the rounding,
            /// and GearWheelCutterGroove shows the four cutter inputs. Any other tool hides all
            /// five.
            /// </summary>
            private void SetEnable(ToolInput toolout)
            {
                var toolType = toolout.ToolGeometry;
                RackRounding.IsVisible = toolType == ToolGeometry.Rack;
                TetaCutter.IsVisible = toolType == ToolGeometry.GearWheelCutterGroove;
                CutterCenterDistance.IsVisible = toolType == ToolGeometry.GearWheelCutterGroove;
                DaCutter.IsVisible = toolType == ToolGeometry.GearWheelCutterGroove;
                WorkDiameterPinion.IsVisible = toolType == ToolGeometry.GearWheelCutterGroove;
            }
        }

        /// <summary>
        /// Standardized dimension group with one sub-group per spline type and a warning text. The
        /// warning is shown when the user has taken over any dimension of the active type.
        /// </summary>
        public class SplineJointGeomParams
        {
            public GroupControl Parent;
            public StraightDimensions Straight;
            public InvoluteDimensions Involute;
            public SerrationDimensions Serration;
            internal StaticTextControl NonStatandardWarning;

            public SplineJointGeomParams(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                Straight = new StraightDimensions(dialogEvents);
                Parent.Add(Straight.Parent);

                Involute = new InvoluteDimensions(dialogEvents);
                Parent.Add(Involute.Parent);

                Serration = new SerrationDimensions(dialogEvents);
                Parent.Add(Serration.Parent);

                NonStatandardWarning = new StaticTextControl()
                {
                    Text = Plugin.Properties.Resources.IDS_SplineJoint_NonStandardDimensionsWarning,
                    Icon = ShaftCommandIcons.WarningIcon16,
                    IsVisible = false
                };
                Parent.Add(NonStatandardWarning);
            }

            /// <summary>
            /// Each sub-group returns early when Geometry is not its own type, so calling all three
            /// is harmless. Afterwards only the sub-group that matches Geometry.Type stays visible.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                Straight.UpdateData(dialogHandler);
                Involute.UpdateData(dialogHandler);
                Serration.UpdateData(dialogHandler);

                var geometry = dialogHandler.Input.GeometricProperties.Geometry;
                Straight.Parent.IsVisible = geometry.Type == SplineType.Straight;
                Involute.Parent.IsVisible = geometry.Type == SplineType.Involute;
                Serration.Parent.IsVisible = geometry.Type == SplineType.Serration;

                // IsStandardDimensionsChanged is computed only from the sub-group of the active
                // type. For example, an involute geometry with its module lock Unchecked gives
                // true, even if straight controls are also Unchecked.
                geometry.IsStandardDimensionsChanged = (geometry.Type == SplineType.Straight && Straight.IsAnyDimensionChanged())
                                                       || (geometry.Type == SplineType.Involute && Involute.IsAnyDimensionChanged())
                                                       || (geometry.Type == SplineType.Serration && Serration.IsAnyDimensionChanged());

                NonStatandardWarning.IsVisible = geometry.IsStandardDimensionsChanged;
            }

            /// <summary>
            /// Editable straight dimensions. TeethNumber sits above a tab control with a shaft tab
            /// and a hub tab, and an accuracy button sits below them.
            /// </summary>
            internal class StraightDimensions
            {
                public GroupControl Parent { get; }
                public NumericInputControl ShaftTipDiameter { get; }
                public NumericInputControl HubRootDiameter { get; }
                public NumericInputControl ShaftRootDiameter { get; }
                public NumericInputControl HubTipDiameter { get; }
                public NumericInputControl TeethNumber { get; }
                public NumericInputControl GrooveBottomDiameter { get; }
                public NumericInputControl DistanceH { get; }
                public NumericInputControl WidthM { get; }
                public NumericInputControl ShaftToothThickness { get; }
                public NumericInputControl HubGrooveWidth { get; }
                public NumericInputControl GrooveWidth { get; }
                public NumericInputControl HeightN { get; }
                public NumericInputControl RoundingR2 { get; }

                /// <summary>
                /// Button aligned to the right through a compact grid. It is subscribed through
                /// DialogEvents like the other controls.
                /// </summary>
                internal ButtonControl ParamsButton { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();
                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();

                public StraightDimensions(DialogEvents dialogEvents)
                {
                    Parent = new GroupControl();

                    // AddNumeric only creates and subscribes each control. The placement into
                    // Parent or into a tab happens further down, so creation order and display
                    // order differ.
                    ShaftTipDiameter = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter);
                    ShaftRootDiameter = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter);
                    HubRootDiameter = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter);
                    HubTipDiameter = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_HubTipDiameter);
                    TeethNumber = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber);
                    TeethNumber.HasUpDown = true;
                    TeethNumber.IsIntegral = true;

                    ShaftToothThickness = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothThickness.Name);
                    HubGrooveWidth = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothGrooveWidth.Name);

                    GrooveBottomDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.GrooveBottomDiameter.Name);

                    GrooveWidth = AddNumeric(dialogEvents, Constants.StandardDimensions.GrooveWidth_a.Name);

                    DistanceH = AddNumeric(dialogEvents, Constants.StandardDimensions.DistanceH.Name);

                    WidthM = AddNumeric(dialogEvents, Constants.StandardDimensions.WidthM.Name);

                    HeightN = AddNumeric(dialogEvents, Constants.StandardDimensions.HeightN.Name);

                    RoundingR2 = AddNumeric(dialogEvents, Constants.StandardDimensions.RoundingR2.Name);

                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftRootDiameter);
                    _shaftTabParrent.Add(ShaftToothThickness);
                    _shaftTabParrent.Add(GrooveWidth);
                    _shaftTabParrent.Add(DistanceH);
                    _shaftTabParrent.Add(WidthM);
                    _shaftTabParrent.Add(HeightN);
                    _shaftTabParrent.Add(RoundingR2);
                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;

                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubRootDiameter);
                    _hubTabParrent.Add(HubGrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(TeethNumber);
                    Parent.Add(_mainTab);

                    ParamsButton = new ButtonControl()
                    {
                        Text = Plugin.Properties.Resources.IDS_SplineJoint_AccuracyButton
                    };
                    Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Right;
                    dialogEvents.SubscribeToChanges(ParamsButton);
                }

                /// <summary>
                /// Reports whether any of the thirteen straight dimension controls has an Unchecked
                /// lock, which is the state that marks the dimensions as non-standard in
                /// SplineJointGeomParams.
                /// </summary>
                internal bool IsAnyDimensionChanged()
                {
                    var list = new List<NumericInputControl>()
                        {
                            ShaftTipDiameter,
                            HubRootDiameter,
                            ShaftRootDiameter,
                            HubTipDiameter,
                            TeethNumber,
                            GrooveBottomDiameter,
                            DistanceH,
                            WidthM,
                            ShaftToothThickness,
                            HubGrooveWidth,
                            GrooveWidth,
                            HeightN,
                            RoundingR2,
                        };
                    return list.Any(it => it.LockState == CheckState.Unchecked);
                }

                /// <summary>
                /// Creates a numeric input with a visible toggle lock, subscribes it, and returns
                /// it without adding it anywhere.
                /// </summary>
                private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
                {
                    var control = new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = ControlLockBehavior.Toggle,
                        LockMode = ToolVisibility.Visible,
                        AllowVariable = true
                    };

                    dialogEvents.SubscribeToChanges(control, false);

                    return control;
                }

                /// <summary>
                /// Returns early for non-straight geometry. It then syncs every straight dimension,
                /// adjusts the lock visibility of the two dimensions that may not use a value,
                /// shows the four extra dimensions only for DIN5471 and DIN5472, and finishes with
                /// the checks, the ranges and the tolerance defaults.
                /// </summary>
                public void UpdateData(SplineJointDialogHandler dialogHandler)
                {
                    var straight = dialogHandler.Input.GeometricProperties.Geometry as StraightGeometricProperties;
                    if (straight == null) return;

                    var isSaved = dialogHandler.IsSaved;
                    if (!isSaved)
                        Parent.IsVisible = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Straight;
                    ShaftTipDiameter.UpdateData(straight.ShaftToothTipDiameter, isSaved);
                    ShaftRootDiameter.UpdateData(straight.ShaftToothRootDiameter, isSaved);
                    TeethNumber.UpdateData(straight.TeethNumber, isSaved);
                    GrooveBottomDiameter.UpdateData(straight.GrooveBottomDiameter, isSaved);
                    // The lock of the groove bottom diameter is shown only when
                    // CanGrooveBottomDiameterUseValue allows a user value. Otherwise it is set to
                    // Invisible.
                    GrooveBottomDiameter.LockMode = straight.CanGrooveBottomDiameterUseValue ? ToolVisibility.Visible : ToolVisibility.Invisible;
                    HubTipDiameter.UpdateData(straight.HubToothTipDiameter, isSaved);
                    HubRootDiameter.UpdateData(straight.HubToothRootDiameter, isSaved);

                    ShaftToothThickness.UpdateData(straight.ShaftToothThickness, isSaved);
                    HubGrooveWidth.UpdateData(straight.HubToothGrooveWidth, isSaved);

                    GrooveWidth.UpdateData(straight.ShaftBottomGrooveWidth, isSaved);
                    GrooveWidth.LockMode = straight.CanGrooveWidthUseValue ? ToolVisibility.Visible : ToolVisibility.Invisible;

                    DistanceH.UpdateData(straight.DistanceH, isSaved);

                    // DistanceH, WidthM, HeightN and RoundingR2 are synced for every standard but
                    // visible only for DIN5471 and DIN5472.
                    bool areDin5471or3472 = straight.Standard == StrSplineStandard.DIN5471 || straight.Standard == StrSplineStandard.DIN5472;
                    WidthM.UpdateData(straight.WidthM, isSaved);
                    HeightN.UpdateData(straight.HeightN, isSaved);
                    RoundingR2.UpdateData(straight.RoundingR2, isSaved);

                    RoundingR2.IsVisible = areDin5471or3472;
                    HeightN.IsVisible = areDin5471or3472;
                    WidthM.IsVisible = areDin5471or3472;
                    DistanceH.IsVisible = areDin5471or3472;

                    CheckParameters(dialogHandler);
                    SetRanges(dialogHandler);

                    // In the load direction the tolerance data is given its defaults from the
                    // current straight properties after the dimensions were synced.
                    if (!isSaved)
                        straight.ToleranceData.SetDefaultValues(straight);
                }

                internal void SetVisibility(bool isVisible)
                {

                }

                /// <summary>
                /// The second argument of every check is true when the spline type is not Straight.
                /// Only eight of the thirteen controls are checked here.
                /// </summary>
                private void CheckParameters(SplineJointDialogHandler dialogHandler)
                {
                    var owner = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Straight;
                    InputParameter shaftToothTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightShaftToothTipDiameter);
                    InputParameter shaftToothRootDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightShaftToothRootDiameter);
                    InputParameter hubToothTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightHubToothTipDiameter);
                    InputParameter hubToothRootDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightHubToothRootDiameter);
                    InputParameter rootDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightRootDiameter);
                    InputParameter teethNumberParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightTeethNumber);
                    InputParameter shaftTeethWidthParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightShaftTeethWidth);
                    InputParameter widthParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightWidth);

                    ShaftTipDiameter.CheckUserParameter(shaftToothTipDiameterParameter, !owner);
                    ShaftRootDiameter.CheckUserParameter(shaftToothRootDiameterParameter, !owner);
                    HubTipDiameter.CheckUserParameter(hubToothTipDiameterParameter, !owner);
                    HubRootDiameter.CheckUserParameter(hubToothRootDiameterParameter, !owner);
                    GrooveBottomDiameter.CheckUserParameter(rootDiameterParameter, !owner);
                    TeethNumber.CheckUserParameter(teethNumberParameter, !owner);
                    ShaftToothThickness.CheckUserParameter(shaftTeethWidthParameter, !owner);
                    GrooveWidth.CheckUserParameter(widthParameter, !owner);
                }

                /// <summary>
                /// Calculations marked with the first Russian heading set both Range and HintText
                /// on their controls. The two hub diameters receive only a hint and no Range.
                /// </summary>
                private void SetRanges(SplineJointDialogHandler dialogHandler)
                {
                    var ranges = dialogHandler.Input.HintsAndLimitsGeometry;

                    //лимиты
                    var shaftToothTipDiameter = ranges.GetCalculation(SplineGeometryParameters.StraightShaftToothTipDiameter);
                    var shaftToothRootDiameter = ranges.GetCalculation(SplineGeometryParameters.StraightShaftToothRootDiameter);
                    var rootDiameter = ranges.GetCalculation(SplineGeometryParameters.StraightRootDiameter);
                    var teethNumber = ranges.GetCalculation(SplineGeometryParameters.StraightTeethNumber);
                    var shaftTeethWidth = ranges.GetCalculation(SplineGeometryParameters.StraightShaftTeethWidth);
                    var width = ranges.GetCalculation(SplineGeometryParameters.StraightWidth);

                    //подсказки
                    var hubToothTipDiameter = ranges.GetCalculation(SplineGeometryParameters.StraightHubToothTipDiameter);
                    var hubToothRootDiameter = ranges.GetCalculation(SplineGeometryParameters.StraightHubToothRootDiameter);

                    ShaftTipDiameter.Range = shaftToothTipDiameter.Range;
                    ShaftRootDiameter.Range = shaftToothRootDiameter.Range;
                    GrooveBottomDiameter.Range = rootDiameter.Range;
                    TeethNumber.Range = teethNumber.Range;
                    ShaftToothThickness.Range = shaftTeethWidth.Range;
                    GrooveWidth.Range = width.Range;

                    HubTipDiameter.HintText = hubToothTipDiameter.Hint;
                    HubRootDiameter.HintText = hubToothRootDiameter.Hint;
                    GrooveBottomDiameter.HintText = rootDiameter.Hint;
                    TeethNumber.HintText = teethNumber.Hint;
                    ShaftToothThickness.HintText = shaftTeethWidth.Hint;
                    GrooveWidth.HintText = width.Hint;
                }
            }

            /// <summary>
            /// Editable involute dimensions. The module, teeth number, pressure angle and profile
            /// shift sit at the top, followed by shaft and hub tabs and the accuracy button.
            /// </summary>
            internal class InvoluteDimensions
            {
                private void CheckParameters(SplineJointDialogHandler dialogHandler)
                {
                    // Every check receives true as its second argument when the spline type is not
                    // Involute. All eight controls that have parameters are checked.
                    var owner = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Involute;
                    InputParameter involuteModuleParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteModule);
                    InputParameter involuteTeethNumberParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteTeethNumber);
                    InputParameter involuteHubRootDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteHubRootDiameter);
                    InputParameter involuteHubTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteHubTipDiameter);
                    InputParameter involuteOffsetParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteOffset);
                    InputParameter involutePressureAngleParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvolutePressureAngle);
                    InputParameter involuteShaftRootDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteShaftRootDiameter);
                    InputParameter involuteShaftTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.InvoluteShaftTipDiameter);

                    InvoluteModule.CheckUserParameter(involuteModuleParameter, !owner);
                    TeethNumber.CheckUserParameter(involuteTeethNumberParameter, !owner);
                    HubRootDiameter.CheckUserParameter(involuteHubRootDiameterParameter, !owner);
                    HubTipDiameter.CheckUserParameter(involuteHubTipDiameterParameter, !owner);
                    ProfilShift.CheckUserParameter(involuteOffsetParameter, !owner);
                    PressureAngle.CheckUserParameter(involutePressureAngleParameter, !owner);
                    ShaftRootDiameter.CheckUserParameter(involuteShaftRootDiameterParameter, !owner);
                    ShaftTipDiameter.CheckUserParameter(involuteShaftTipDiameterParameter, !owner);
                }

                /// <summary>
                /// Each of the eight controls receives both the Range and the Hint of its
                /// calculation, with no hint-only entries as in the straight group.
                /// </summary>
                private void SetRanges(SplineJointDialogHandler dialogHandler)
                {
                    var ranges = dialogHandler.Input.HintsAndLimitsGeometry;
                    var involuteModule = ranges.GetCalculation(SplineGeometryParameters.InvoluteModule);
                    var involuteTeethNumber = ranges.GetCalculation(SplineGeometryParameters.InvoluteTeethNumber);
                    var involuteHubRootDiameter = ranges.GetCalculation(SplineGeometryParameters.InvoluteHubRootDiameter);
                    var involuteHubTipDiameter = ranges.GetCalculation(SplineGeometryParameters.InvoluteHubTipDiameter);
                    var involuteOffset = ranges.GetCalculation(SplineGeometryParameters.InvoluteOffset);
                    var involutePressureAngle = ranges.GetCalculation(SplineGeometryParameters.InvolutePressureAngle);
                    var involuteShaftRootDiameter = ranges.GetCalculation(SplineGeometryParameters.InvoluteShaftRootDiameter);
                    var involuteShaftTipDiameter = ranges.GetCalculation(SplineGeometryParameters.InvoluteShaftTipDiameter);

                    InvoluteModule.Range = involuteModule.Range;
                    TeethNumber.Range = involuteTeethNumber.Range;
                    HubRootDiameter.Range = involuteHubRootDiameter.Range;
                    HubTipDiameter.Range = involuteHubTipDiameter.Range;
                    ProfilShift.Range = involuteOffset.Range;
                    PressureAngle.Range = involutePressureAngle.Range;
                    ShaftRootDiameter.Range = involuteShaftRootDiameter.Range;
                    ShaftTipDiameter.Range = involuteShaftTipDiameter.Range;

                    InvoluteModule.HintText = involuteModule.Hint;
                    TeethNumber.HintText = involuteTeethNumber.Hint;
                    HubRootDiameter.HintText = involuteHubRootDiameter.Hint;
                    HubTipDiameter.HintText = involuteHubTipDiameter.Hint;
                    ProfilShift.HintText = involuteOffset.Hint;
                    PressureAngle.HintText = involutePressureAngle.Hint;
                    ShaftRootDiameter.HintText = involuteShaftRootDiameter.Hint;
                    ShaftTipDiameter.HintText = involuteShaftTipDiameter.Hint;
                }

                internal NumericInputControl ShaftTipDiameter { get; }
                internal NumericInputControl ShaftRootDiameter { get; }
                internal NumericInputControl HubTipDiameter { get; }
                internal NumericInputControl HubRootDiameter { get; }
                internal NumericInputControl ShaftToothThickness { get; }
                internal NumericInputControl HubGrooveWidth { get; }
                internal NumericInputControl PressureAngle { get; }
                internal NumericInputControl TeethNumber { get; }
                internal NumericInputControl InvoluteModule { get; }
                internal NumericInputControl ProfilShift { get; }
                internal ButtonControl ParamsButton { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();

                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();
                /// <summary>
                /// Parent is created in its field initializer, so it already exists when the
                /// constructor begins adding controls to it.
                /// </summary>
                internal GroupControl Parent = new GroupControl();

                internal InvoluteDimensions(DialogEvents dialogEvents)
                {
                    // Every dimension is created with hasLock true, so each one shows a toggle
                    // lock the user can release.
                    PressureAngle = AddNumeric(dialogEvents, Constants.StandardDimensions.PressureAngle.Name, hasLock: true);
                    TeethNumber = AddNumeric(dialogEvents, Constants.StandardDimensions.TeethNumber.Name, hasLock: true);
                    TeethNumber.IsIntegral = true;
                    TeethNumber.HasUpDown = true;
                    InvoluteModule = AddNumeric(dialogEvents, Constants.StandardDimensions.InvoluteModule.Name, hasLock: true);
                    ShaftTipDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.ShaftTipDiameter.Name, hasLock: true);
                    ShaftRootDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.ShaftRootDiameter.Name, hasLock: true);
                    HubTipDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.HubTipDiameter.Name, hasLock: true);
                    HubRootDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.HubRootDiameter.Name, hasLock: true);
                    ShaftToothThickness = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothThickness.Name, hasLock: true);
                    HubGrooveWidth = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothGrooveWidth.Name, hasLock: true);
                    ProfilShift = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift, hasLock: true);

                    // The four general dimensions are added to Parent before the tab control, so
                    // they appear above the shaft and hub tabs.
                    Parent.Add(InvoluteModule);
                    Parent.Add(TeethNumber);
                    Parent.Add(PressureAngle);
                    Parent.Add(ProfilShift);
                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftRootDiameter);
                    _shaftTabParrent.Add(ShaftToothThickness);

                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;
                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubRootDiameter);
                    _hubTabParrent.Add(HubGrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;
                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(_mainTab);

                    ParamsButton = new ButtonControl()
                    {
                        Text = Plugin.Properties.Resources.IDS_SplineJoint_AccuracyButton
                    };
                    Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Right;
                    dialogEvents.SubscribeToChanges(ParamsButton);
                }

                internal bool IsAnyDimensionChanged()
                {

                    var list = new List<NumericInputControl>()
                        {
                            ShaftTipDiameter,
                            HubRootDiameter,
                            ShaftRootDiameter,
                            HubTipDiameter,
                            TeethNumber,
                            PressureAngle,
                            InvoluteModule,
                            ProfilShift,
                            ShaftToothThickness,
                            HubGrooveWidth
                        };
                    return list.Any(it => it.LockState == CheckState.Unchecked);
                }

                /// <summary>
                /// hasLock chooses both the behaviour and the visibility of the lock. Without it
                /// the control has no lock behaviour and its lock is hidden.
                /// </summary>
                private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
                {
                    var control = new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = hasLock ? ControlLockBehavior.Toggle : ControlLockBehavior.None,
                        LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.NotVisible,
                        AllowVariable = true
                    };

                    dialogEvents.SubscribeToChanges(control, false);

                    return control;
                }

                /// <summary>
                /// Returns early for non-involute geometry. It then syncs all ten dimensions, sets
                /// the tolerance defaults for all four standards in the load direction, and
                /// finishes with the checks and ranges.
                /// </summary>
                internal void UpdateData(SplineJointDialogHandler handler)
                {
                    var involute = handler.Input.GeometricProperties.Geometry as InvoluteGeometricProperties;
                    if (involute == null) return;

                    var isSaved = handler.IsSaved;
                    if (!isSaved)
                    {
                        Parent.IsVisible = handler.Input.GeometricProperties.SplineType == SplineType.Involute;
                    }

                    ShaftTipDiameter.UpdateData(involute.ShaftTipDiameter, isSaved);
                    ShaftRootDiameter.UpdateData(involute.ShaftRootDiameter, isSaved);
                    HubTipDiameter.UpdateData(involute.HubTipDiameter, isSaved);
                    HubRootDiameter.UpdateData(involute.HubRootDiameter, isSaved);
                    PressureAngle.UpdateData(involute.PressureAngle, isSaved);
                    TeethNumber.UpdateData(involute.TeethNumber, isSaved);
                    // The shaft tooth thickness and hub groove width controls are bound to
                    // RangePitchToothThick and RangePitchGrooveWidth.
                    ShaftToothThickness.UpdateData(involute.RangePitchToothThick, isSaved);
                    HubGrooveWidth.UpdateData(involute.RangePitchGrooveWidth, isSaved);
                    InvoluteModule.UpdateData(involute.Module, isSaved);
                    ProfilShift.UpdateData(involute.ProfileShift_xm, isSaved);

                    if (!isSaved)
                    {
                        // The defaults are applied for every involute standard, not only for the
                        // selected one.
                        involute.ToleranceGOST6033.SetDefaultValues(involute);
                        involute.ToleranceDIN5480.SetDefaultValues(involute);
                        involute.ToleranceISO4156.SetDefaultValues(involute);
                        involute.ToleranceOST.SetDefaultValues(involute);
                    }
                    CheckParameters(handler);
                    SetRanges(handler);
                }
            }

            /// <summary>
            /// Editable serration dimensions. The DIN5481 involute data is shown read-only, and
            /// shaft or hub items are hidden when that part is not built.
            /// </summary>
            internal class SerrationDimensions
            {
                public GroupControl Parent;

                public NumericInputControl Module { get; }
                public NumericInputControl TeethNumber { get; }
                public NumericInputControl HubTeethAngle { get; }
                public NumericInputControl ShaftTeethAngle { get; }

                public NumericInputControl HubTipDiameter { get; }
                internal NumericInputControl ShaftToothThickness { get; }
                internal NumericInputControl HubGrooveWidth { get; }
                public NumericInputControl ShaftTipDiameter { get; }
                public NumericInputControl HubGrooveRoundDiameter { get; }
                public NumericInputControl ShaftGrooveRoundDiameter { get; }
                public StaticTextControl InvoluteProfileText { get; }
                public NumericInputControl InvoluteModule { get; }
                public NumericInputControl InvoluteToothWidth { get; }
                public NumericInputControl PressureAngle { get; }
                public NumericInputControl ProfilShift { get; }

                internal ButtonControl ParamsButton { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();

                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();

                public SerrationDimensions(DialogEvents dialogEvents)
                {
                    Parent = new GroupControl();

                    // Most dimensions take a visible lock. The involute module and the pressure
                    // angle use the default hasLock false.
                    Module = AddNumeric(dialogEvents, Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_Module, hasLock: true);
                    TeethNumber = AddNumeric(dialogEvents, Constants.StandardDimensions.TeethNumber.Name, hasLock: true);
                    TeethNumber.IsIntegral = true;

                    ShaftTeethAngle = AddNumeric(dialogEvents, Constants.StandardDimensions.ShaftTeethAngle.Name, hasLock: true);
                    HubTeethAngle = AddNumeric(dialogEvents, Constants.StandardDimensions.HubTeethAngle.Name, hasLock: true);
                    ShaftTipDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.ShaftTipDiameter.Name, hasLock: true);
                    HubTipDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.HubTipDiameter.Name, hasLock: true);
                    HubGrooveRoundDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.HubGrooveRoundDiameter.Name, hasLock: true);
                    ShaftGrooveRoundDiameter = AddNumeric(dialogEvents, Constants.StandardDimensions.ShaftGrooveRoundDiameter.Name, hasLock: true);
                    ShaftToothThickness = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothThickness.Name, hasLock: true);
                    HubGrooveWidth = AddNumeric(dialogEvents, Constants.StandardDimensions.ToothGrooveWidth.Name, hasLock: true);
                    ProfilShift = AddNumeric(dialogEvents, Constants.StandardDimensions.ProfileShift.Name, hasLock: true);

                    // The static text is added to Parent directly, before the numeric inputs. It
                    // therefore appears first in the group even though it comes after several
                    // controls in creation order.
                    InvoluteProfileText = Parent.Add(new StaticTextControl() { Text = Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_ShaftWithInvoluteProfile + ":" });
                    // These three inputs start hidden. UpdateData makes them visible only for
                    // DIN5481.
                    InvoluteModule = AddNumeric(dialogEvents, Constants.StandardDimensions.InvoluteModule.Name);
                    InvoluteModule.IsVisible = false;
                    InvoluteToothWidth = AddNumeric(dialogEvents, Constants.StandardDimensions.InvoluteModule.Name, hasLock: false);
                    InvoluteToothWidth.IsVisible = false;
                    PressureAngle = AddNumeric(dialogEvents, Constants.StandardDimensions.PressureAngle.Name);
                    PressureAngle.IsVisible = false;


                    Parent.Add(Module);
                    Parent.Add(TeethNumber);
                    Parent.Add(PressureAngle);
                    Parent.Add(ProfilShift);

                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftGrooveRoundDiameter);
                    _shaftTabParrent.Add(ShaftTeethAngle);
                    _shaftTabParrent.Add(ShaftToothThickness);
                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;
                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubGrooveRoundDiameter);
                    _hubTabParrent.Add(HubTeethAngle);
                    _hubTabParrent.Add(HubGrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;
                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(_mainTab);

                    ParamsButton = new ButtonControl()
                    {
                        Text = Plugin.Properties.Resources.IDS_SplineJoint_AccuracyButton
                    };
                    Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Right;
                    dialogEvents.SubscribeToChanges(ParamsButton);
                }

                /// <summary>
                /// Every serration input gets toggle behaviour and up-down arrows. hasLock only
                /// decides whether the lock is visible.
                /// </summary>
                private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label, bool hasLock = false)
                {
                    var control = new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = ControlLockBehavior.Toggle,
                        AllowVariable = true,
                        HasUpDown = true
                    };

                    if (hasLock)
                        control.LockMode = ToolVisibility.Visible;
                    else
                        control.LockMode = ToolVisibility.NotVisible;

                    dialogEvents.SubscribeToChanges(control, false);

                    return control;
                }


                /// <summary>
                /// Returns early for non-serration geometry. It syncs the dimensions, shows the
                /// shaft or hub items only when FaceSelectionInput has that part, and shows the
                /// read-only involute data only for DIN5481. It then runs the checks and ranges
                /// and, when loading, sets the tolerance defaults.
                /// </summary>
                public void UpdateData(SplineJointDialogHandler dialogHandler)
                {
                    var serration = dialogHandler.Input.GeometricProperties.Geometry as SerrationGeometricProperties;
                    if (serration == null) return;
                    bool isSaved = dialogHandler.IsSaved;
                    if (!isSaved)
                        Parent.IsVisible = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Serration;

                    Module.UpdateData(serration.Module, isSaved);
                    TeethNumber.UpdateData(serration.TeethNumber, isSaved);
                    // For example, a connection without a hub hides the hub angle, the hub tip
                    // diameter and the hub groove-round diameter.
                    bool shaftApplicable = dialogHandler.Input.FaceSelectionInput.HasShaft;
                    bool hubApplicable = dialogHandler.Input.FaceSelectionInput.HasHub;
                    HubTeethAngle.UpdateData(serration.HubTeethAngle, isSaved);
                    HubTeethAngle.IsVisible = hubApplicable;
                    ShaftTeethAngle.UpdateData(serration.ShaftTeethAngle, isSaved);
                    ShaftToothThickness.UpdateData(serration.TeethThickness, isSaved);
                    HubGrooveWidth.UpdateData(serration.GrooveWidth, isSaved);
                    ShaftGrooveRoundDiameter.UpdateData(serration.ShaftGrooveRoundDiameter, isSaved);
                    ShaftTeethAngle.IsVisible = shaftApplicable;
                    HubTipDiameter.UpdateData(serration.HubTipDiameter, isSaved);
                    HubTipDiameter.IsVisible = hubApplicable;
                    ShaftTipDiameter.UpdateData(serration.ShaftTipDiameter, isSaved);
                    ShaftTipDiameter.IsVisible = shaftApplicable;
                    HubGrooveRoundDiameter.UpdateData(serration.HubGrooveRoundDiameter, isSaved);
                    HubGrooveRoundDiameter.IsVisible = hubApplicable;

                    bool din5481Version = serration.Standard == SerrSplineStandard.DIN5481;
                    InvoluteProfileText.IsVisible = din5481Version;
                    InvoluteModule.UpdateData(serration.InvoluteModule, isSaved);
                    InvoluteModule.IsVisible = din5481Version;
                    // The involute module, tooth width and pressure angle are only displayed here
                    // and stay disabled even when visible.
                    InvoluteModule.IsEnabled = false;
                    InvoluteToothWidth.UpdateData(serration.InvoluteToothWidth, isSaved);
                    InvoluteToothWidth.IsVisible = din5481Version;
                    InvoluteToothWidth.IsEnabled = false;
                    PressureAngle.UpdateData(serration.PressureAngle, isSaved);
                    ProfilShift.UpdateData(serration.ToothShift, isSaved);
                    PressureAngle.IsVisible = din5481Version;
                    PressureAngle.IsEnabled = false;



                    CheckParameters(dialogHandler);
                    SetRanges(dialogHandler);

                    if(!isSaved)
                    {
                        // Tolerance defaults are set for both serration tolerance sets in the load
                        // direction, after the checks and ranges.
                        serration.ToleranceDIN.SetDefaultValues(serration);
                        serration.ToleranceOST.SetDefaultValues(serration);
                    }
                }

                /// <summary>
                /// Only five controls are checked. The second argument is true when the spline type
                /// is not Serration.
                /// </summary>
                private void CheckParameters(SplineJointDialogHandler dialogHandler)
                {
                    var owner = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Serration;
                    InputParameter serrationHubTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationHubTipDiameter);
                    InputParameter serrationModuleParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationModule);
                    InputParameter serrationShaftTipDiameterParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationShaftTipDiameter);
                    InputParameter serrationShaftToothAngleParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationShaftToothAngle);
                    InputParameter serrationTeethNumberParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationTeethNumber);
                    InputParameter serrationToothToothThicknessParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.SerrationToothToothThickness);
                    InputParameter straightHubGroveWidthParameter = dialogHandler.Input.GetParameter(SplineGeometryParameters.StraightHubGrooveWidth);

                    Module.CheckUserParameter(serrationModuleParameter, !owner);
                    TeethNumber.CheckUserParameter(serrationTeethNumberParameter, !owner);
                    HubTipDiameter.CheckUserParameter(serrationHubTipDiameterParameter, !owner);
                    ShaftTipDiameter.CheckUserParameter(serrationShaftTipDiameterParameter, !owner);
                    PressureAngle.CheckUserParameter(serrationShaftToothAngleParameter, !owner);
                }

                /// <summary>
                /// HubGrooveRoundDiameter takes its range and hint from the by-rounding hub root
                /// diameter calculation.
                /// </summary>
                private void SetRanges(SplineJointDialogHandler dialogHandler)
                {
                    var ranges = dialogHandler.Input.HintsAndLimitsGeometry;

                    //подсказки
                    var serrationHubRootDiameterByRounding = ranges.GetCalculation(SplineGeometryParameters.SerrationHubRootDiameterByRounding);
                    var serrationHubTipDiameter = ranges.GetCalculation(SplineGeometryParameters.SerrationHubTipDiameter);
                    //лимиты
                    var serrationModule = ranges.GetCalculation(SplineGeometryParameters.SerrationModule);
                    var serrationShaftTipDiameter = ranges.GetCalculation(SplineGeometryParameters.SerrationShaftTipDiameter);
                    var serrationShaftToothAngle = ranges.GetCalculation(SplineGeometryParameters.SerrationShaftToothAngle);
                    var serrationTeethNumber = ranges.GetCalculation(SplineGeometryParameters.SerrationTeethNumber);

                    Module.Range = serrationModule.Range;
                    TeethNumber.Range = serrationTeethNumber.Range;
                    HubGrooveRoundDiameter.Range = serrationHubRootDiameterByRounding.Range;
                    HubTipDiameter.Range = serrationHubTipDiameter.Range;
                    ShaftTipDiameter.Range = serrationShaftTipDiameter.Range;
                    ShaftTeethAngle.Range = serrationShaftToothAngle.Range;

                    Module.HintText = serrationModule.Hint;
                    TeethNumber.HintText = serrationTeethNumber.Hint;
                    HubGrooveRoundDiameter.HintText = serrationHubRootDiameterByRounding.Hint;
                    HubTipDiameter.HintText = serrationHubTipDiameter.Hint;
                    ShaftTipDiameter.HintText = serrationShaftTipDiameter.Hint;
                    ShaftTeethAngle.HintText = serrationShaftToothAngle.Hint;
                }

                /// <summary>
                /// Reports true when any of the fourteen serration controls has an Unchecked lock.
                /// </summary>
                internal bool IsAnyDimensionChanged()
                {

                    var list = new List<NumericInputControl>()
                        {
                            Module,
                            HubTeethAngle,
                            ShaftTeethAngle,
                            HubTipDiameter,
                            TeethNumber,
                            PressureAngle,
                            InvoluteModule,
                            ProfilShift,
                            ShaftTipDiameter,
                            HubGrooveRoundDiameter,
                            ShaftGrooveRoundDiameter,
                            InvoluteToothWidth,
                            ShaftToothThickness,
                            HubGrooveWidth
                        };
                    return list.Any(it => it.LockState == CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// Read-only display of the resulting dimensions for each spline type. In the save
        /// direction there is nothing to copy back, so UpdateData returns at once.
        /// </summary>
        public class SplineResultGeomParams
        {
            public GroupControl Parent;
            public StraightDimensions Straight;
            public InvoluteDimensions Involute;
            public SerrationDimensions Serration;

            public SplineResultGeomParams()
            {
                Parent = new GroupControl();

                Straight = new StraightDimensions();
                Parent.Add(Straight.Parent);

                Involute = new InvoluteDimensions();
                Parent.Add(Involute.Parent);

                Serration = new SerrationDimensions();
                Parent.Add(Serration.Parent);
            }

            /// <summary>
            /// On load, each sub-group fills itself when Geometry is its type. Then only the
            /// sub-group that matches Geometry.Type is left visible.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                if (dialogHandler.IsSaved) return;

                Straight.UpdateData(dialogHandler);
                Involute.UpdateData(dialogHandler);
                Serration.UpdateData(dialogHandler);

                var geometry = dialogHandler.Input.GeometricProperties.Geometry;
                Straight.Parent.IsVisible = geometry.Type == SplineType.Straight;
                Involute.Parent.IsVisible = geometry.Type == SplineType.Involute;
                Serration.Parent.IsVisible = geometry.Type == SplineType.Serration;
            }

            /// <summary>
            /// Read-only straight results. The shaft and hub diameters and the tooth widths are
            /// taken from the Toleranced values rather than the nominal ones.
            /// </summary>
            internal class StraightDimensions
            {
                public GroupControl Parent { get; }
                public NumericInputControl ShaftTipDiameter { get; }
                public NumericInputControl HubRootDiameter { get; }
                public NumericInputControl ShaftRootDiameter { get; }
                public NumericInputControl HubTipDiameter { get; }
                public NumericInputControl TeethNumber { get; }
                public NumericInputControl GrooveBottomDiameter { get; }
                public NumericInputControl DistanceH { get; }
                public NumericInputControl WidthM { get; }
                public NumericInputControl ToothThickness { get; }
                public NumericInputControl ToothGrooveWidth { get; }
                public NumericInputControl BottomGrooveWidth { get; }
                public NumericInputControl HeightN { get; }
                public NumericInputControl RoundingR2 { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();

                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();
                public StraightDimensions()
                {
                    Parent = new GroupControl();

                    ShaftTipDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter);
                    ShaftRootDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter);
                    HubRootDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubRootDiameter);
                    HubTipDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_HubTipDiameter);
                    TeethNumber = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Straight_TeethNumber);
                    TeethNumber.IsIntegral = true;

                    ToothThickness = AddNumeric(Constants.StandardDimensions.ToothThickness.Name);
                    ToothGrooveWidth = AddNumeric(Constants.StandardDimensions.ToothGrooveWidth.Name);

                    GrooveBottomDiameter = AddNumeric(Constants.StandardDimensions.GrooveBottomDiameter.Name);
                    BottomGrooveWidth = AddNumeric(Constants.StandardDimensions.GrooveWidth_a.Name);
                    DistanceH = AddNumeric(Constants.StandardDimensions.DistanceH.Name);
                    WidthM = AddNumeric(Constants.StandardDimensions.WidthM.Name);
                    HeightN = AddNumeric(Constants.StandardDimensions.HeightN.Name);
                    RoundingR2 = AddNumeric(Constants.StandardDimensions.RoundingR2.Name);

                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftRootDiameter);
                    _shaftTabParrent.Add(ToothThickness);
                    _shaftTabParrent.Add(BottomGrooveWidth);
                    _shaftTabParrent.Add(DistanceH);
                    _shaftTabParrent.Add(WidthM);
                    _shaftTabParrent.Add(HeightN);
                    _shaftTabParrent.Add(RoundingR2);
                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;

                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubRootDiameter);
                    _hubTabParrent.Add(ToothGrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;

                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(TeethNumber);
                    Parent.Add(_mainTab);
                }

                /// <summary>
                /// Result controls are created disabled with a hidden lock and are not subscribed,
                /// so they never raise change notifications.
                /// </summary>
                private NumericInputControl AddNumeric(string label)
                {
                    return new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = ControlLockBehavior.Toggle,
                        LockMode = ToolVisibility.NotVisible,
                        IsEnabled = false
                    };
                }

                /// <summary>
                /// Returns for non-straight geometry and in the save direction. Otherwise it gives
                /// the tolerance data its defaults before displaying the toleranced values, and
                /// shows the four DIN-only values only for DIN5471 and DIN5472.
                /// </summary>
                public void UpdateData(SplineJointDialogHandler dialogHandler)
                {
                    var straight = dialogHandler.Input.GeometricProperties.Geometry as StraightGeometricProperties;
                    if (straight == null) return;

                    bool isSaved = dialogHandler.IsSaved;
                    if (isSaved) return;

                    straight.ToleranceData.SetDefaultValues(straight);

                    Parent.IsVisible = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Straight;

                    ShaftTipDiameter.UpdateData(straight.Toleranced.ShaftTipDiam, isSaved);
                    ShaftRootDiameter.UpdateData(straight.Toleranced.ShaftRootDiam, isSaved);
                    TeethNumber.UpdateData(straight.TeethNumber, isSaved);
                    GrooveBottomDiameter.UpdateData(straight.GrooveBottomDiameter, isSaved);
                    HubTipDiameter.UpdateData(straight.Toleranced.HubTipDiam, isSaved);
                    HubRootDiameter.UpdateData(straight.Toleranced.HubRootDiam, isSaved);

                    ToothThickness.UpdateData(straight.Toleranced.ShaftToothThick, isSaved);
                    ToothGrooveWidth.UpdateData(straight.Toleranced.HubToothWidth, isSaved);

                    BottomGrooveWidth.UpdateData(straight.ShaftBottomGrooveWidth, isSaved);

                    DistanceH.UpdateData(straight.DistanceH, isSaved);


                    bool areDin5471or3472 = straight.Standard == StrSplineStandard.DIN5471 || straight.Standard == StrSplineStandard.DIN5472;
                    WidthM.UpdateData(straight.WidthM, isSaved);
                    HeightN.UpdateData(straight.HeightN, isSaved);
                    RoundingR2.UpdateData(straight.RoundingR2, isSaved);

                    RoundingR2.IsVisible = areDin5471or3472;
                    HeightN.IsVisible = areDin5471or3472;
                    WidthM.IsVisible = areDin5471or3472;
                    DistanceH.IsVisible = areDin5471or3472;
                }
            }

            /// <summary>
            /// Read-only involute results. The general values sit above the shaft and hub tabs,
            /// which add fillet, height, addendum and dedendum data.
            /// </summary>
            internal class InvoluteDimensions
            {
                internal NumericInputControl RangeDiameter { get; }
                internal NumericInputControl ShaftTipDiameter { get; }
                internal NumericInputControl ShaftRootDiameter { get; }
                internal NumericInputControl HubTipDiameter { get; }
                internal NumericInputControl HubRootDiameter { get; }
                internal NumericInputControl PressureAngle { get; }
                internal NumericInputControl TeethNumber { get; }
                internal NumericInputControl InvoluteModule { get; }
                internal NumericInputControl CircularPitch { get; }
                internal NumericInputControl PitchDiameter { get; }
                internal NumericInputControl BaseCircleDiameter { get; }
                internal NumericInputControl ShaftToothHeight { get; }
                internal NumericInputControl ShaftAddendum { get; }
                internal NumericInputControl ShaftDedendum { get; }
                internal NumericInputControl HubToothHeight { get; }
                internal NumericInputControl HubAddendum { get; }
                internal NumericInputControl HubDedendum { get; }
                internal NumericInputControl FilletSurfaceRadii { get; }
                internal NumericInputControl RangePitchToothThick { get; }
                internal NumericInputControl RangePitchGrooveWidth { get; }
                internal NumericInputControl BottomClearance { get; }
                internal NumericInputControl ShaftFilletStartDiameter { get; }
                internal NumericInputControl HubFilletStartDiameter { get; }
                internal NumericInputControl ProfilShift { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();

                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();

                /// <summary>
                /// Parent is created in its field initializer, so the constructor can add controls
                /// to it immediately.
                /// </summary>
                internal GroupControl Parent = new GroupControl();

                internal InvoluteDimensions()
                {
                    RangeDiameter = AddNumeric(Constants.StandardDimensions.RangeDiameter.Name);
                    PressureAngle = AddNumeric(Constants.StandardDimensions.PressureAngle.Name);
                    TeethNumber = AddNumeric(Constants.StandardDimensions.TeethNumber.Name);
                    TeethNumber.IsIntegral = true;
                    InvoluteModule = AddNumeric(Constants.StandardDimensions.InvoluteModule.Name);
                    PitchDiameter = AddNumeric(Constants.StandardDimensions.PitchDiameter.Name);
                    BaseCircleDiameter = AddNumeric(Constants.StandardDimensions.BaseCircleDiameter.Name);
                    ShaftTipDiameter = AddNumeric(Constants.StandardDimensions.ShaftTipDiameter.Name);
                    ShaftRootDiameter = AddNumeric(Constants.StandardDimensions.ShaftRootDiameter.Name);
                    HubTipDiameter = AddNumeric(Constants.StandardDimensions.HubTipDiameter.Name);
                    HubRootDiameter = AddNumeric(Constants.StandardDimensions.HubRootDiameter.Name);
                    ProfilShift = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift);
                    CircularPitch = AddNumeric(Constants.StandardDimensions.CircularPitch.Name);
                    FilletSurfaceRadii = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_FilletSurfaceRadii);
                    ShaftFilletStartDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_ShaftFilletStartDiameter);
                    HubFilletStartDiameter = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Involute_HubFilletStartDiameter);
                    ShaftToothHeight = AddNumeric(Constants.StandardDimensions.ShaftToothHeight.Name);
                    ShaftAddendum = AddNumeric(Constants.StandardDimensions.ShaftAddendum.Name);
                    ShaftDedendum = AddNumeric(Constants.StandardDimensions.ShaftDedendum.Name);
                    HubToothHeight = AddNumeric(Constants.StandardDimensions.HubToothHeight.Name);
                    HubAddendum = AddNumeric(Constants.StandardDimensions.HubAddendum.Name);
                    HubDedendum = AddNumeric(Constants.StandardDimensions.HubDedendum.Name);
                    RangePitchToothThick = AddNumeric(Constants.StandardDimensions.RangePitchToothThick.Name);
                    RangePitchGrooveWidth = AddNumeric(Constants.StandardDimensions.RangePitchGrooveWidth.Name);
                    BottomClearance = AddNumeric(Constants.StandardDimensions.BottomClearance.Name);

                    Parent.Add(RangeDiameter);
                    Parent.Add(PitchDiameter);
                    Parent.Add(InvoluteModule);
                    Parent.Add(TeethNumber);
                    Parent.Add(PressureAngle);
                    Parent.Add(BaseCircleDiameter);
                    Parent.Add(ProfilShift);
                    Parent.Add(CircularPitch);
                    Parent.Add(FilletSurfaceRadii);
                    Parent.Add(BottomClearance);


                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftRootDiameter);
                    _shaftTabParrent.Add(ShaftFilletStartDiameter);
                    _shaftTabParrent.Add(ShaftToothHeight);
                    _shaftTabParrent.Add(ShaftAddendum);
                    _shaftTabParrent.Add(ShaftDedendum);
                    _shaftTabParrent.Add(RangePitchToothThick);
                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;
                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubRootDiameter);
                    _hubTabParrent.Add(HubFilletStartDiameter);
                    _hubTabParrent.Add(HubToothHeight);
                    _hubTabParrent.Add(HubAddendum);
                    _hubTabParrent.Add(HubDedendum);
                    _hubTabParrent.Add(RangePitchGrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;
                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(_mainTab);

                }

                private NumericInputControl AddNumeric(string label)
                {
                    var control = new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = ControlLockBehavior.None,
                        LockMode = ToolVisibility.NotVisible,
                        AllowVariable = true,
                        IsEnabled = false
                    };
                    return control;
                }

                /// <summary>
                /// Fills the result controls only in the load direction and only for involute
                /// geometry. The diameters, tooth widths and profile shift come from Toleranced,
                /// and the remaining values come from the involute properties directly.
                /// </summary>
                internal void UpdateData(SplineJointDialogHandler handler)
                {
                    var involute = handler.Input.GeometricProperties.Geometry as InvoluteGeometricProperties;
                    if (involute == null) return;

                    bool isSaved = handler.IsSaved;
                    if (isSaved) return;

                    if (!isSaved)
                    {
                        Parent.IsVisible = handler.Input.GeometricProperties.SplineType == SplineType.Involute;
                    }
                    RangeDiameter.UpdateData(involute.RangeDiameter, isSaved);
                    ShaftTipDiameter.UpdateData(involute.Toleranced.ShaftTipDiam, isSaved);
                    ShaftRootDiameter.UpdateData(involute.Toleranced.ShaftRootDiam, isSaved);
                    HubTipDiameter.UpdateData(involute.Toleranced.HubTipDiam, isSaved);
                    HubRootDiameter.UpdateData(involute.Toleranced.HubRootDiam, isSaved);
                    PressureAngle.UpdateData(involute.PressureAngle, isSaved);
                    TeethNumber.UpdateData(involute.TeethNumber, isSaved);
                    InvoluteModule.UpdateData(involute.Module, isSaved);
                    CircularPitch.UpdateData(involute.CircularPitch, isSaved);
                    PitchDiameter.UpdateData(involute.PitchDiameter, isSaved);
                    BaseCircleDiameter.UpdateData(involute.BaseCircleDiameter, isSaved);
                    ShaftToothHeight.UpdateData(involute.ShaftToothHeight, isSaved);
                    ShaftAddendum.UpdateData(involute.ShaftAddendum, isSaved);
                    ShaftDedendum.UpdateData(involute.ShaftDedendum, isSaved);
                    HubToothHeight.UpdateData(involute.HubToothHeight, isSaved);
                    HubAddendum.UpdateData(involute.HubAddendum, isSaved);
                    HubDedendum.UpdateData(involute.HubDedendum, isSaved);
                    FilletSurfaceRadii.UpdateData(involute.FilletSurfaceRadii, isSaved);
                    RangePitchToothThick.UpdateData(involute.Toleranced.ShaftToothThick, isSaved);
                    RangePitchGrooveWidth.UpdateData(involute.Toleranced.HubToothWidth, isSaved);
                    BottomClearance.UpdateData(involute.BottomClearance, isSaved);
                    ShaftFilletStartDiameter.UpdateData(involute.ShaftFilletStartDiameter, isSaved);
                    HubFilletStartDiameter.UpdateData(involute.HubFilletStartDiameter, isSaved);
                    ProfilShift.UpdateData(involute.Toleranced.ProfileShift, isSaved);
                }
            }

            /// <summary>
            /// Read-only serration results, with shaft and hub tabs. The separator and the
            /// involute-profile heading stay hidden.
            /// </summary>
            internal class SerrationDimensions
            {
                public GroupControl Parent;

                public NumericInputControl Module { get; }
                public NumericInputControl TeethNumber { get; }
                public NumericInputControl ToothThickness { get; }
                public NumericInputControl GrooveWidth { get; }
                public NumericInputControl ReferenceDiameter { get; }
                public NumericInputControl HubTeethAngle { get; }
                public NumericInputControl ShaftTeethAngle { get; }

                public NumericInputControl HubTipDiameter { get; }
                public NumericInputControl ShaftTipDiameter { get; }
                public NumericInputControl HubGrooveRoundDiameter { get; }
                public NumericInputControl ShaftGrooveRoundDiameter { get; }
                public NumericInputControl HubIntersectDiameter { get; }
                public NumericInputControl ShaftIntersectDiameter { get; }
                public NumericInputControl HubRoundStartDiameter { get; }
                public NumericInputControl ShaftRoundStartDiameter { get; }

                public StaticTextControl InvoluteProfileText { get; }
                public NumericInputControl InvoluteModule { get; }
                public NumericInputControl InvoluteToothWidth { get; }
                public NumericInputControl PressureAngle { get; }
                public NumericInputControl BaseDiameter { get; }
                public NumericInputControl ProfileShift { get; }

                TabControl _mainTab = new TabControl();
                Tab _shaftTab = new Tab();
                Tab _hubTab = new Tab();

                GroupControl _shaftTabParrent = new GroupControl();
                GroupControl _hubTabParrent = new GroupControl();
                SeparatorControl _separator = new SeparatorControl();
                public SerrationDimensions()
                {
                    Parent = new GroupControl();

                    Module = AddNumeric(Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_Module);
                    TeethNumber = AddNumeric(Constants.StandardDimensions.TeethNumber.Name);
                    TeethNumber.IsIntegral = true;

                    GrooveWidth = AddNumeric(Constants.StandardDimensions.ToothGrooveWidth.Name);
                    ToothThickness = AddNumeric(Constants.StandardDimensions.ToothThickness.Name);
                    ReferenceDiameter = AddNumeric(Constants.StandardDimensions.ReferenceDiameter.Name);
                    ShaftTeethAngle = AddNumeric(Constants.StandardDimensions.ShaftTeethAngle.Name);
                    HubTeethAngle = AddNumeric(Constants.StandardDimensions.HubTeethAngle.Name);
                    ShaftTipDiameter = AddNumeric(Constants.StandardDimensions.ShaftTipDiameter.Name);
                    ShaftRoundStartDiameter = AddNumeric(Constants.StandardDimensions.ShaftRoundStartDiameter.Name);
                    ShaftGrooveRoundDiameter = AddNumeric(Constants.StandardDimensions.ShaftGrooveRoundDiameter.Name);
                    ShaftIntersectDiameter = AddNumeric(Constants.StandardDimensions.ShaftIntersectDiameter.Name);
                    HubTipDiameter = AddNumeric(Constants.StandardDimensions.HubTipDiameter.Name);
                    HubRoundStartDiameter = AddNumeric(Constants.StandardDimensions.HubRoundStartDiameter.Name);
                    HubGrooveRoundDiameter = AddNumeric(Constants.StandardDimensions.HubGrooveRoundDiameter.Name);
                    HubIntersectDiameter = AddNumeric(Constants.StandardDimensions.HubIntersectDiameter.Name);
                    ProfileShift = AddNumeric(Constants.StandardDimensions.ProfileShift.Name);

                    // The involute heading is created here but added to Parent further down, after
                    // ReferenceDiameter and the separator.
                    InvoluteProfileText = new StaticTextControl() { Text = Plugin.Properties.Resources.IDS_SplineJoint_GeomParams_Serration_ShaftWithInvoluteProfile + ":" };
                    InvoluteModule = AddNumeric(Constants.StandardDimensions.InvoluteModule.Name);
                    InvoluteToothWidth = AddNumeric(Constants.StandardDimensions.HubIntersectDiameter.Name);
                    PressureAngle = AddNumeric(Constants.StandardDimensions.PressureAngle.Name);
                    BaseDiameter = AddNumeric(Constants.StandardDimensions.BaseDiameter.Name);


                    Parent.Add(Module);
                    Parent.Add(TeethNumber);
                    Parent.Add(PressureAngle);
                    Parent.Add(ProfileShift);
                    Parent.Add(BaseDiameter);
                    Parent.Add(ReferenceDiameter);
                    Parent.Add(_separator);
                    Parent.Add(InvoluteProfileText);
                    Parent.Add(InvoluteModule);
                    Parent.Add(InvoluteToothWidth);


                    _shaftTabParrent.Add(ShaftTipDiameter);
                    _shaftTabParrent.Add(ShaftRoundStartDiameter);
                    _shaftTabParrent.Add(ShaftGrooveRoundDiameter);
                    _shaftTabParrent.Add(ShaftIntersectDiameter);
                    _shaftTabParrent.Add(ShaftTeethAngle);
                    _shaftTabParrent.Add(ToothThickness);
                    _shaftTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft;
                    _hubTabParrent.Add(HubTipDiameter);
                    _hubTabParrent.Add(HubRoundStartDiameter);
                    _hubTabParrent.Add(HubGrooveRoundDiameter);
                    _hubTabParrent.Add(HubIntersectDiameter);
                    _hubTabParrent.Add(HubTeethAngle);
                    _hubTabParrent.Add(GrooveWidth);
                    _hubTabParrent.Label = Plugin.Properties.Resources.IDS_SplineJoint_FaceSelection_Hub;
                    _shaftTab.Control = _shaftTabParrent;
                    _hubTab.Control = _hubTabParrent;

                    _mainTab.Tabs.Add(_shaftTab);
                    _mainTab.Tabs.Add(_hubTab);

                    Parent.Add(_mainTab);
                }

                private NumericInputControl AddNumeric(string label)
                {
                    return new NumericInputControl()
                    {
                        Label = label,
                        LockBehavior = ControlLockBehavior.Toggle,
                        AllowVariable = true,
                        IsEnabled = false,
                        LockMode = ToolVisibility.NotVisible
                    };
                }

                /// <summary>
                /// Fills the serration result controls only in the load direction. InvoluteModule
                /// is shown only when the shaft section is Involute, and the tooth width, separator
                /// and heading are always hidden.
                /// </summary>
                public void UpdateData(SplineJointDialogHandler dialogHandler)
                {
                    var serration = dialogHandler.Input.GeometricProperties.Geometry as SerrationGeometricProperties;
                    if (serration == null) return;

                    bool isSaved = dialogHandler.IsSaved;
                    if (isSaved) return;

                    Parent.IsVisible = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Serration;
                    // modern is true for the Involute shaft section. It controls only the
                    // visibility of InvoluteModule.
                    bool modern = serration.ShaftSection == SerratShaftSection.Involute;

                    Module.UpdateData(serration.Module, isSaved);
                    TeethNumber.UpdateData(serration.TeethNumber, isSaved);
                    ToothThickness.UpdateData(serration.Toleranced.ShaftToothThick, isSaved);
                    GrooveWidth.UpdateData(serration.Toleranced.HubToothWidth, isSaved);
                    ReferenceDiameter.UpdateData(serration.PitchDiameter, isSaved);

                    bool shaftApplicable = dialogHandler.Input.FaceSelectionInput.HasShaft;
                    bool hubApplicable = dialogHandler.Input.FaceSelectionInput.HasHub;

                    HubTeethAngle.UpdateData(serration.HubTeethAngle, isSaved);
                    ShaftTeethAngle.UpdateData(serration.ShaftTeethAngle, isSaved);
                    HubTipDiameter.UpdateData(serration.Toleranced.HubTipDiam, isSaved);
                    ShaftTipDiameter.UpdateData(serration.Toleranced.ShaftTipDiam, isSaved);
                    HubGrooveRoundDiameter.UpdateData(serration.Toleranced.HubRootDiam, isSaved);
                    ShaftGrooveRoundDiameter.UpdateData(serration.Toleranced.ShaftRootDiam, isSaved);
                    var din5481Version = serration.Standard == SerrSplineStandard.DIN5481;
                    HubRoundStartDiameter.UpdateData(serration.HubRoundStartDiameter, isSaved);
                    ShaftRoundStartDiameter.UpdateData(serration.ShaftRoundStartDiameter, isSaved);
                    InvoluteModule.UpdateData(serration.InvoluteModule, isSaved);

                    InvoluteModule.IsVisible = modern;
                    InvoluteToothWidth.IsVisible = false;
                    _separator.IsVisible = false;
                    InvoluteProfileText.IsVisible = false;

                    InvoluteToothWidth.UpdateData(serration.Toleranced.HubToothWidth, isSaved);
                    PressureAngle.UpdateData(serration.PressureAngle, isSaved);
                    BaseDiameter.UpdateData(serration.InvoluteBaseDiameter, isSaved);

                    HubIntersectDiameter.UpdateData(serration.HubIntersectDiameter, isSaved);
                    ShaftIntersectDiameter.UpdateData(serration.ShaftIntersectDiameter, isSaved);

                    ProfileShift.UpdateData(serration.Toleranced.ToothShift, isSaved);
                }
            }
        }

        /// <summary>
        /// Chamfer group arranged as nested tabs. The outer tabs are shaft and hub, and each of
        /// those holds a tip tab followed by a root tab, every tab containing one chamfer or
        /// rounding element.
        /// </summary>
        class SplineJointChamferGroup
        {
            public TabControl Parent { get; }
            public SplineJointChamferRoundingElement ShaftRoot { get; }
            public SplineJointChamferRoundingElement ShaftTip { get; }
            public SplineJointChamferRoundingElement HubRoot { get; }
            public SplineJointChamferRoundingElement HubTip { get; }

            public SplineJointChamferGroup(DialogEvents dialogEvents)
            {
                Parent = new TabControl();

                // The nested object initializer sets Label on the element's existing Parent
                // instead of replacing the Parent.
                ShaftRoot = new SplineJointChamferRoundingElement(dialogEvents)
                {
                    Parent = { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_ToothRoot }
                };
                ShaftTip = new SplineJointChamferRoundingElement(dialogEvents)
                {
                    Parent = { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_ToothTip }
                };
                HubRoot = new SplineJointChamferRoundingElement(dialogEvents)
                {
                    Parent = { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_ToothRoot }
                };
                HubTip = new SplineJointChamferRoundingElement(dialogEvents)
                {
                    Parent = { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_ToothTip }
                };

                var shaftParent = new TabControl() { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Shaft };
                shaftParent.Tabs.Add(new Tab { Control = ShaftTip.Parent });
                shaftParent.Tabs.Add(new Tab { Control = ShaftRoot.Parent });

                var hubParent = new TabControl() { Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Hub };
                hubParent.Tabs.Add(new Tab { Control = HubTip.Parent });
                hubParent.Tabs.Add(new Tab { Control = HubRoot.Parent });

                Parent.Tabs.Add(new Tab { Control = shaftParent });
                Parent.Tabs.Add(new Tab { Control = hubParent });
            }


            /// <summary>
            /// In the load direction it first decides which elements are enabled from the parts
            /// present, the geometry, the tool and the serration version. It then syncs the four
            /// elements and sets ranges before the checks, because the checks read the enabled
            /// states.
            /// </summary>
            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var input = dialogHandler.Input.ChamferInput;
                bool isSaved = dialogHandler.IsSaved;
                if (!isSaved)
                {
                    var geometry = dialogHandler.Input.GeometricProperties.Geometry;
                    var faceSel = dialogHandler.Input.FaceSelectionInput;
                    // The shaft tip element is enabled only when the connection includes a shaft.
                    // Straight geometry changes no other element here.
                    ShaftTip.IsEnabled = faceSel.HasShaft;
                    switch (geometry)
                    {
                        case InvoluteGeometricProperties involute:
                            var toolType = dialogHandler.Input.ToolInput.ToolGeometry;
                            // For involute geometry the root elements are enabled only for tool
                            // None or WheelCutter. For example, Rack disables both roots.
                            var hasRadiusOrOffsetParams = toolType == ToolGeometry.None || toolType == ToolGeometry.WheelCutter;
                            ShaftRoot.IsEnabled = hasRadiusOrOffsetParams;
                            HubRoot.IsEnabled = hasRadiusOrOffsetParams;
                            break;
                        case SerrationGeometricProperties serration:
                            var hasBottomRounding = faceSel.HasHub;
                            // For serration the roots start enabled only when a hub is present,
                            // and they are disabled for the HalfCircleBottom and RoundedBottom
                            // versions whatever the parts.
                            if (serration.Version == SerrationVersions.HalfCircleBottom || serration.Version == SerrationVersions.RoundedBottom)
                            {
                                hasBottomRounding = false;
                            }
                            HubRoot.IsEnabled = hasBottomRounding;
                            ShaftRoot.IsEnabled = hasBottomRounding;
                            HubTip.IsEnabled = faceSel.HasHub;
                            break;
                    }
                }

                // All four elements are synced in both directions, including disabled ones, so
                // their stored values are kept.
                ShaftRoot.UpdateData(input.ShaftToothRoot, isSaved);
                ShaftTip.UpdateData(input.ShaftToothTip, isSaved);
                HubRoot.UpdateData(input.HubToothRoot, isSaved);
                HubTip.UpdateData(input.HubToothTip, isSaved);

                SetRanges(dialogHandler);
                CheckParameters(dialogHandler);
            }

            /// <summary>
            /// Copies the range and the hint for the five parameters of each element from
            /// HintsAndLimitsGeometry. The length and angle, the two offsets and the rounding each
            /// have their own calculation.
            /// </summary>
            private void SetRanges(SplineJointDialogHandler dialogHandler)
            {
                var ranges = dialogHandler.Input.HintsAndLimitsGeometry;

                var shaftTipChamferAngle = ranges.GetCalculation(SplineGeometryParameters.ShaftTipChamferAngle);
                var shaftTipChamferLength1 = ranges.GetCalculation(SplineGeometryParameters.ShaftTipChamferLength1);
                var shaftTipChamferLength2 = ranges.GetCalculation(SplineGeometryParameters.ShaftTipChamferLength2);
                var shaftTipChamferLength = ranges.GetCalculation(SplineGeometryParameters.ShaftTipChamferLength);
                var shaftTipRounding = ranges.GetCalculation(SplineGeometryParameters.ShaftTipRounding);
                var shaftRootChamferAngle = ranges.GetCalculation(SplineGeometryParameters.ShaftRootChamferAngle);
                var shaftRootChamferLength1 = ranges.GetCalculation(SplineGeometryParameters.ShaftRootChamferLength1);
                var shaftRootChamferLength2 = ranges.GetCalculation(SplineGeometryParameters.ShaftRootChamferLength2);
                var shaftRootChamferLength = ranges.GetCalculation(SplineGeometryParameters.ShaftRootChamferLength);
                var shaftRootRounding = ranges.GetCalculation(SplineGeometryParameters.ShaftRootRounding);

                var hubTipChamferAngle = ranges.GetCalculation(SplineGeometryParameters.HubTipChamferAngle);
                var hubTipChamferLength1 = ranges.GetCalculation(SplineGeometryParameters.HubTipChamferLength1);
                var hubTipChamferLength2 = ranges.GetCalculation(SplineGeometryParameters.HubTipChamferLength2);
                var hubTipChamferLength = ranges.GetCalculation(SplineGeometryParameters.HubTipChamferLength);
                var hubTipRounding = ranges.GetCalculation(SplineGeometryParameters.HubTipRounding);
                var hubRootChamferAngle = ranges.GetCalculation(SplineGeometryParameters.HubRootChamferAngle);
                var hubRootChamferLength1 = ranges.GetCalculation(SplineGeometryParameters.HubRootChamferLength1);
                var hubRootChamferLength2 = ranges.GetCalculation(SplineGeometryParameters.HubRootChamferLength2);
                var hubRootChamferLength = ranges.GetCalculation(SplineGeometryParameters.HubRootChamferLength);
                var hubRootRounding = ranges.GetCalculation(SplineGeometryParameters.HubRootRounding);

                ShaftTip.Angle.Range = shaftTipChamferAngle.Range;
                ShaftTip.Length.Range = shaftTipChamferLength.Range;
                ShaftTip.FirstOffset.Range = shaftTipChamferLength1.Range;
                ShaftTip.SecondOffset.Range = shaftTipChamferLength2.Range;
                ShaftTip.Rounding.Range = shaftTipRounding.Range;

                ShaftRoot.Angle.Range = shaftRootChamferAngle.Range;
                ShaftRoot.Length.Range = shaftRootChamferLength.Range;
                ShaftRoot.FirstOffset.Range = shaftRootChamferLength1.Range;
                ShaftRoot.SecondOffset.Range = shaftRootChamferLength2.Range;
                ShaftRoot.Rounding.Range = shaftRootRounding.Range;

                HubTip.Angle.Range = hubTipChamferAngle.Range;
                HubTip.Length.Range = hubTipChamferLength.Range;
                HubTip.FirstOffset.Range = hubTipChamferLength1.Range;
                HubTip.SecondOffset.Range = hubTipChamferLength2.Range;
                HubTip.Rounding.Range = hubTipRounding.Range;

                HubRoot.Angle.Range = hubRootChamferAngle.Range;
                HubRoot.Length.Range = hubRootChamferLength.Range;
                HubRoot.FirstOffset.Range = hubRootChamferLength1.Range;
                HubRoot.SecondOffset.Range = hubRootChamferLength2.Range;
                HubRoot.Rounding.Range = hubRootRounding.Range;

                ShaftTip.Angle.HintText = shaftTipChamferAngle.Hint;
                ShaftTip.Length.HintText = shaftTipChamferLength.Hint;
                ShaftTip.FirstOffset.HintText = shaftTipChamferLength1.Hint;
                ShaftTip.SecondOffset.HintText = shaftTipChamferLength2.Hint;
                ShaftTip.Rounding.HintText = shaftTipRounding.Hint;

                ShaftRoot.Angle.HintText = shaftRootChamferAngle.Hint;
                ShaftRoot.Length.HintText = shaftRootChamferLength.Hint;
                ShaftRoot.FirstOffset.HintText = shaftRootChamferLength1.Hint;
                ShaftRoot.SecondOffset.HintText = shaftRootChamferLength2.Hint;
                ShaftRoot.Rounding.HintText = shaftRootRounding.Hint;

                HubTip.Angle.HintText = hubTipChamferAngle.Hint;
                HubTip.Length.HintText = hubTipChamferLength.Hint;
                HubTip.FirstOffset.HintText = hubTipChamferLength1.Hint;
                HubTip.SecondOffset.HintText = hubTipChamferLength2.Hint;
                HubTip.Rounding.HintText = hubTipRounding.Hint;

                HubRoot.Angle.HintText = hubRootChamferAngle.Hint;
                HubRoot.Length.HintText = hubRootChamferLength.Hint;
                HubRoot.FirstOffset.HintText = hubRootChamferLength1.Hint;
                HubRoot.SecondOffset.HintText = hubRootChamferLength2.Hint;
                HubRoot.Rounding.HintText = hubRootRounding.Hint;
            }

            /// <summary>
            /// The second argument is true when the element is disabled or its chamfer type does
            /// not use that field. For example, with a ShaftTip type of Rounding, Angle, Length and
            /// both offsets get true, while Rounding gets false if the element is enabled.
            /// </summary>
            private void CheckParameters(SplineJointDialogHandler dialogHandler)
            {
                var st = dialogHandler.Input.ChamferInput.ShaftToothTip.ChamferRoundingType;
                InputParameter parameter1 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftTipChamferAngle);
                InputParameter parameter2 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftTipChamferLength1);
                InputParameter parameter3 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftTipChamferLength2);
                InputParameter parameter4 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftTipChamferLength);
                InputParameter parameter5 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftTipRounding);

                var sr = dialogHandler.Input.ChamferInput.ShaftToothRoot.ChamferRoundingType;
                InputParameter parameter6 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftRootChamferAngle);
                InputParameter parameter7 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftRootChamferLength1);
                InputParameter parameter8 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftRootChamferLength2);
                InputParameter parameter9 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftRootChamferLength);
                InputParameter parameter10 = dialogHandler.Input.GetParameter(SplineGeometryParameters.ShaftRootRounding);

                var ht = dialogHandler.Input.ChamferInput.HubToothTip.ChamferRoundingType;
                InputParameter parameter11 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubTipChamferAngle);
                InputParameter parameter12 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubTipChamferLength1);
                InputParameter parameter13 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubTipChamferLength2);
                InputParameter parameter14 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubTipChamferLength);
                InputParameter parameter15 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubTipRounding);

                var hr = dialogHandler.Input.ChamferInput.HubToothRoot.ChamferRoundingType;
                InputParameter parameter16 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubRootChamferAngle);
                InputParameter parameter17 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubRootChamferLength1);
                InputParameter parameter18 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubRootChamferLength2);
                InputParameter parameter19 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubRootChamferLength);
                InputParameter parameter20 = dialogHandler.Input.GetParameter(SplineGeometryParameters.HubRootRounding);

                ShaftTip.Angle.CheckUserParameter(parameter1, !ShaftTip.IsEnabled || (st != ChamferRoundingType.ChamferByLengthAngle));
                ShaftTip.FirstOffset.CheckUserParameter(parameter2, !ShaftTip.IsEnabled || (st != ChamferRoundingType.ChamferByOffsets));
                ShaftTip.SecondOffset.CheckUserParameter(parameter3, !ShaftTip.IsEnabled || (st != ChamferRoundingType.ChamferByOffsets));
                ShaftTip.Length.CheckUserParameter(parameter4, !ShaftTip.IsEnabled || (st != ChamferRoundingType.ChamferByLengthAngle));
                ShaftTip.Rounding.CheckUserParameter(parameter5, !ShaftTip.IsEnabled || (st != ChamferRoundingType.Rounding));

                ShaftRoot.Angle.CheckUserParameter(parameter6, !ShaftRoot.IsEnabled || (sr != ChamferRoundingType.ChamferByLengthAngle));
                ShaftRoot.FirstOffset.CheckUserParameter(parameter7, !ShaftRoot.IsEnabled || (sr != ChamferRoundingType.ChamferByOffsets));
                ShaftRoot.SecondOffset.CheckUserParameter(parameter8, !ShaftRoot.IsEnabled || (sr != ChamferRoundingType.ChamferByOffsets));
                ShaftRoot.Length.CheckUserParameter(parameter9, !ShaftRoot.IsEnabled || (sr != ChamferRoundingType.ChamferByLengthAngle));
                ShaftRoot.Rounding.CheckUserParameter(parameter10, !ShaftRoot.IsEnabled || (sr != ChamferRoundingType.Rounding));

                HubTip.Angle.CheckUserParameter(parameter11, !HubTip.IsEnabled || (ht != ChamferRoundingType.ChamferByLengthAngle));
                HubTip.FirstOffset.CheckUserParameter(parameter12, !HubTip.IsEnabled || (ht != ChamferRoundingType.ChamferByOffsets));
                HubTip.SecondOffset.CheckUserParameter(parameter13, !HubTip.IsEnabled || (ht != ChamferRoundingType.ChamferByOffsets));
                HubTip.Length.CheckUserParameter(parameter14, !HubTip.IsEnabled || (ht != ChamferRoundingType.ChamferByLengthAngle));
                HubTip.Rounding.CheckUserParameter(parameter15, !HubTip.IsEnabled || (ht != ChamferRoundingType.Rounding));

                HubRoot.Angle.CheckUserParameter(parameter16, !HubRoot.IsEnabled || (hr != ChamferRoundingType.ChamferByLengthAngle));
                HubRoot.FirstOffset.CheckUserParameter(parameter17, !HubRoot.IsEnabled || (hr != ChamferRoundingType.ChamferByOffsets));
                HubRoot.SecondOffset.CheckUserParameter(parameter18, !HubRoot.IsEnabled || (hr != ChamferRoundingType.ChamferByOffsets));
                HubRoot.Length.CheckUserParameter(parameter19, !HubRoot.IsEnabled || (hr != ChamferRoundingType.ChamferByLengthAngle));
                HubRoot.Rounding.CheckUserParameter(parameter20, !HubRoot.IsEnabled || (hr != ChamferRoundingType.Rounding));
            }
        }

        /// <summary>
        /// One chamfer or rounding setting: a type selector plus inputs for rounding, two offsets,
        /// and length with angle. UpdateData shows only the inputs the selected type uses.
        /// </summary>
        class SplineJointChamferRoundingElement
        {
            public GroupControl Parent { get; }
            public SplineJointChamferTypeSelect TypeSelect { get; }
            public NumericInputControl Rounding { get; }
            public NumericInputControl FirstOffset { get; }
            public NumericInputControl SecondOffset { get; }
            public NumericInputControl Length { get; }
            public NumericInputControl Angle { get; }

            /// <summary>
            /// IsEnabled forwards to Parent, so disabling the element disables its selector and all
            /// of its inputs together.
            /// </summary>
            public bool IsEnabled
            {
                get { return Parent.IsEnabled; }
                set { Parent.IsEnabled = value; }
            }

            public SplineJointChamferRoundingElement(DialogEvents dialogEvents)
            {
                Parent = new GroupControl();

                TypeSelect = Parent.Add(new SplineJointChamferTypeSelect());
                dialogEvents.SubscribeToChanges(TypeSelect);

                Rounding = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Radius,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true,
                });
                dialogEvents.SubscribeToChanges(Rounding, false);

                FirstOffset = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_FirstOffset,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true,
                });
                dialogEvents.SubscribeToChanges(FirstOffset, false);

                // The second offset starts hidden and is shown together with the first offset only
                // for ChamferByOffsets.
                SecondOffset = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_SecondOffset,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    IsVisible = false,
                    AllowVariable = true,
                });
                dialogEvents.SubscribeToChanges(SecondOffset, false);

                Length = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Length,
                    Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
                    AllowVariable = true,
                });
                dialogEvents.SubscribeToChanges(Length, false);

                // The chamfer angle is restricted to 10 to 80 degrees here. The chamfer group's
                // SetRanges later replaces the range with the calculated one.
                Angle = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Angle,
                    Unit = TFlex.Model.Units.StandardUnits.Angle.Degree,
                    Range = new Range(10, 80),
                    AllowVariable = true,
                });
                dialogEvents.SubscribeToChanges(Angle, false);
            }

            /// <summary>
            /// The type is synced first, so the visibility below follows the type just saved or
            /// loaded. All five values are then synced whatever their visibility, so hidden values
            /// are kept in the input.
            /// </summary>
            internal void UpdateData(ChamferElementInput input, bool isSaved)
            {
                if (isSaved)
                {
                    input.ChamferRoundingType = TypeSelect.SelectedEnum;
                }
                else
                {
                    TypeSelect.Load(input.ChamferRoundingType);
                }

                // Each type shows its own inputs: Rounding shows the radius, ChamferByOffsets
                // shows both offsets, and ChamferByLengthAngle shows length and angle. None shows
                // no input.
                bool isRounding = input.ChamferRoundingType == ChamferRoundingType.Rounding;
                Rounding.IsVisible = isRounding;
                Rounding.UpdateData(input.Rounding, isSaved);

                bool isOffset = input.ChamferRoundingType == ChamferRoundingType.ChamferByOffsets;
                FirstOffset.IsVisible = isOffset;
                SecondOffset.IsVisible = isOffset;
                FirstOffset.UpdateData(input.FirstOffset, isSaved);
                SecondOffset.UpdateData(input.SecondOffset, isSaved);

                bool isLengthAngle = input.ChamferRoundingType == ChamferRoundingType.ChamferByLengthAngle;
                Length.IsVisible = isLengthAngle;
                Angle.IsVisible = isLengthAngle;
                Length.UpdateData(input.Length, isSaved);
                Angle.UpdateData(input.Angle, isSaved);
            }
        }

        /// <summary>
        /// Icon-only type selector with four items, one per ChamferRoundingType value shown. Each
        /// item has an icon and a hint text.
        /// </summary>
        private class SplineJointChamferTypeSelect : EnumSelectControl<ChamferRoundingType>
        {
            public SplineJointChamferTypeSelect()
            {
                SetupIconOnlyMode();
                AddIconItem(ChamferRoundingType.None, SplineCommandIcons.NoneEdgeMod, Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Type_Rounding);
                AddIconItem(ChamferRoundingType.Rounding, SplineCommandIcons.CreateRoundingIcon, Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Type_Rounding);
                AddIconItem(ChamferRoundingType.ChamferByLengthAngle, SplineCommandIcons.ChamferLengthAngleEdgeIcon, Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Type_LengthAngle);
                AddIconItem(ChamferRoundingType.ChamferByOffsets, SplineCommandIcons.ChamferByOffsetsIcon, Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Type_Offsets);
            }
        }

        /// <summary>
        /// Precision settings for involute profiles: a slider for the number of points from 7 to
        /// 100 in steps of 1, and an integral spline degree of at least 3. Both are visible only
        /// for involute splines.
        /// </summary>
        class PrecisionDialog
        {
            internal SliderControl InvolutePointNumber { get; }
            internal NumericInputControl SplineDegree { get; }

            internal GroupControl Parent = new GroupControl();

            internal PrecisionDialog(DialogEvents dialogEvents)
            {
                InvolutePointNumber = Parent.Add(new SliderControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Precision_Involute_PointNumber,
                    Range = new Range(7, 100),
                    Step = 1
                });
                dialogEvents.SubscribeToChanges(InvolutePointNumber);

                SplineDegree = Parent.Add(new NumericInputControl()
                {
                    Label = Plugin.Properties.Resources.IDS_SplineJoint_Precision_Involute_SplineDegree,
                    Range = new Range(3, Range.AnyRealValue.Max),
                    IsIntegral = true,
                    HasUpDown = true,
                    AllowVariable = true
                });
                dialogEvents.SubscribeToChanges(SplineDegree, false);
            }

            public void UpdateData(SplineJointDialogHandler dialogHandler)
            {
                var precision = dialogHandler.Input.Precision;
                var isSaved = dialogHandler.IsSaved;
                // The spline degree is synced in both directions before the branch. The slider is
                // handled separately because it is not a numeric input control.
                SplineDegree.UpdateData(precision.SplineDegree, isSaved);
                if (isSaved)
                {
                    // The slider value is rounded to the nearest integer using Math.Round's
                    // default rounding, where a midpoint goes to the even number. For example,
                    // 12.6 gives 13 and 12.5 gives 12.
                    precision.InvolutePointNumber = (int)Math.Round(InvolutePointNumber.Value);
                }
                else
                {
                    // The point count is loaded into the slider, and both controls are shown only
                    // while the spline type is Involute.
                    InvolutePointNumber.Value = precision.InvolutePointNumber;
                    var isInvolute = dialogHandler.Input.GeometricProperties.SplineType == SplineType.Involute;
                    InvolutePointNumber.IsVisible = isInvolute;
                    SplineDegree.IsVisible = isInvolute;
                }
            }
        }

        /// <summary>
        /// Container for one ParameterTolerances value per shaft and hub diameter or width, plus a
        /// ToleranceOutput. Its empty constructor leaves every property at its default value.
        /// </summary>
        class ToleranceModalWindow
        {
            public ParameterTolerances ShaftTipDiam { get; set; }
            public ParameterTolerances ShaftRootDiam { get; set; }
            public ParameterTolerances ShaftToothThick { get; set; }
            public ParameterTolerances HubTipDiam { get; set; }
            public ParameterTolerances HubRootDiam { get; set; }
            public ParameterTolerances HubToothWidth { get; set; }
            public ToleranceOutput ToleranceDisplay { get; set; }

            public ToleranceModalWindow()
            {
            }
        }
    }
}
