/*
 * Runs the interactive editing of a wheel proxy operation. It builds a five-tab properties window
 * and decides, for each input state, which document objects the user may hover or pick. In binding
 * states it writes the picked geometry into the shared public fields currentCenterPoint,
 * currentDirection, currentFixDirection and BindingEntity. Setting InputState or
 * IndexOfActiveEntity refreshes selection highlighting, filters and menus. _wheelDialog and
 * _dialogHandler are created only in CreatePropertiesWindow, so the handlers that use them rely on
 * it having run first. OnOk regenerates the wheel: on success it ends the command and commits the
 * changes, otherwise it regenerates the stored operation and shows the errors.
 */
using System.Linq;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class WheelCommand : BaseProxyCommand
    {
        #region Поля и свойства

        /// <summary>
        /// Backing field of InputState. UpdateSelector reads it directly. Assign through the
        /// property so that the refresh calls run.
        /// </summary>
        private InputState _state;
        /// <summary>
        /// Backing field of IndexOfActiveEntity. Writing it directly skips the selection and menu
        /// refresh that the property setter performs.
        /// </summary>
        private int _indexOfActiveEntity;

        /// <summary>
        /// Keys of the five tabs that CreatePropertiesWindow appends, one per dialog page.
        /// </summary>
        private const string ModelGroupId = "TFlexGearsPluginWheelModel";
        private const string EditGeometryGroupId = "TFlexGearsPluginWheelEditGeometry";
        private const string GeneralSettingsGroupId = "TFlexGearsPluginWheelGeneralSettings";
        private const string PositioningPreviewGroupId = "TFlexGearsPluginWheelPositioningPreview";
        private const string LeadingBindingGroupId = "TFlexGearsPluginWheelLeadingBinding";

        private PropertiesWindow _propertiesWindow;

        private WheelDialog _wheelDialog;

        private WheelDialogHandler _dialogHandler;

        /// <summary>
        /// Records which kind of geometry OnSelect last recognised: LCS, RoundFace, RoundEdge or
        /// CylinderFace. It is assigned as soon as the object kind is known, before the
        /// leading-binding check, so it can change even for a pick that ends up rejected.
        /// </summary>
        public BindingEntity BindingEntity;
        /// <summary>
        /// The setter stores the state first, because UpdateSelector and OnSelect branch on it. It
        /// then refreshes the highlighted objects, the visible filters and the geometric filters,
        /// and rebuilds the automenu. Assigning the same value again still runs every step.
        /// </summary>
        public InputState InputState
        {
            get => _state;

            set
            {
                _state = value;
                UpdateSelection(Document);
                UpdateSelector();
                UpdateGeometricFilters();

                ReinitAutomenuAndButtons();
            }
        }

        /// <summary>
        /// Same refresh as InputState except UpdateSelector, since the visible filters depend only
        /// on the input state.
        /// </summary>
        public int IndexOfActiveEntity
        {
            get => _indexOfActiveEntity;

            set
            {
                _indexOfActiveEntity = value;
                UpdateSelection(Document);
                UpdateGeometricFilters();
                ReinitAutomenuAndButtons();
            }
        }

        /// <summary>
        /// Plain auto-property: unlike the two properties above, changing it triggers no refresh.
        /// </summary>
        public int IdOfActiveEntity { get; set; }

        /// <summary>
        /// Filled only in the HubConfig step from a picked cylinder face, as the radius converted
        /// to millimetres times two. For example, a radius of 12.5 mm gives 25.
        /// </summary>
        public double cylinderDiameter;

        protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.Wheel;

        protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;

        protected override Commands CommandId => Commands.Wheel;

        protected override bool CanExecutePreview => true;

        /// <summary>
        /// The as-cast yields null when ProxyOperation is not a WheelOperation. UpdateSelection
        /// guards against that; OnSelect, OnOk and OnCancel dereference it without a check.
        /// </summary>
        private WheelOperation WheelOperation => ProxyOperation as WheelOperation;

        /// <summary>
        /// Starting values of the binding geometry that OnSelect overwrites component by component.
        /// The main direction starts along X, and the fix and trailing directions start along Z.
        /// </summary>
        public Direction trailingBindingDirection = new Direction(0.0, 0.0, 1.0);
        public Direction currentDirection = new Direction(1.0, 0.0, 0.0);
        public Direction currentFixDirection = new Direction(0.0, 0.0, 1.0);
        public Point3D currentCenterPoint = new Point3D(0.0, 0.0, 0.0);
        /// <summary>
        /// Set by HandleGearExternalOperation on each gear pick, from the gear type chosen in the
        /// rim connections dialog.
        /// </summary>
        public bool isCylGearExternal = true;

        #endregion

        #region Конструктор

        /// <summary>
        /// Only hands the document and the external operation to the base command. The dialogs are
        /// built later in CreatePropertiesWindow.
        /// </summary>
        public WheelCommand(TFlex.Model.Document document, ExternalOperation externalOperation) : base(document, externalOperation)
        {
            
        }

        #endregion

        #region Переопределенные методы

        /// <summary>
        /// Sorts the current InputState into binding, hub-geometry or wheel-configuration steps,
        /// and lets each branch decide canSelect, which starts false. A filter rejection returns
        /// early. Every other path ends in the single assignment to e.Result, so states outside the
        /// three groups accept nothing.
        /// </summary>
        protected override void OnSelect(object sender, SelectEventArgs e)
        {
            base.OnSelect(sender, e);

            // Флаг, показывающий, подходит ли выбранный пользователем компонент 
            // для привязки (важен для вывода в редактор)
            var isSuitableGearChosen = false;
            // A non-zero SelfId means the wheel already has its own external operation. Gear and
            // connector picks are ignored until it does.
            bool isSelfExternalOperationExist = WheelOperation.Input.WheelOperationIds.SelfId != 0;


            // A gear can be picked either as the external operation itself or as a face or edge
            // reference inside one of its fragments. For a reference, the fragment's entity number
            // (0 or 1 from FindFragmentEntity) must equal the entity stored for the active rim
            // element before the owning operation is evaluated.
            void GearSelection()
            {
                if(e.Object is null || !isSelfExternalOperationExist )
                {
                    return;
                }

                if(e.Object is ExternalOperation externalOperation)
                {
                    HandleGearExternalOperation(externalOperation);
                } 

                if(e.Object.GroupType == ObjectType.TopolReference)
                {
                    if(e.Object is TopolReference topolReference)
                    {
                        ExternalOperation externOperation = topolReference.FindParentExternalOperation(Document, 0);
                        int targetEntityNumber = GetGearEntityNumber();
                        Fragment3D targetFragment = topolReference.Owner as Fragment3D;
                        int actualEntityNumber = FindFragmentEntity(externOperation, targetFragment);

                        if(targetEntityNumber == actualEntityNumber)
                        {
                            HandleGearExternalOperation(externOperation);
                        }
                    }
                }
            }


            void ConnectorSelection()
            {
                if(e.Object is ExternalOperation externalOperation && isSelfExternalOperationExist)
                {
                    HandleConnectorExternalOperation(externalOperation);
                }
            }


            // Returns -1 unless a rim element is active. Otherwise it reads the entity index
            // stored for the selected element and step from the rim input.
            int GetGearEntityNumber()
            {
                if (_dialogHandler.SelectionData.ActiveElementType != ActiveElementType.Rim)
                {
                    return -1;
                }

                return WheelOperation.Input.Rim.EntityIndexes.Get(_dialogHandler.SelectionData.Rim.SelectedElementIndex, _dialogHandler.SelectionData.Rim.SelectedElementStepIndex);
            }


            // Ignores this wheel's own operation. It takes the entity number from the combo box of
            // the gear type chosen in the rim connections dialog (0 if no case matches), then sets
            // the suitability flag and the external-gear flag for that type.
            void HandleGearExternalOperation(ExternalOperation externOperation)
            {
                if(externOperation?.ObjectId == WheelOperation.Input.WheelOperationIds.SelfId)
                {
                    return;
                }

                int gearEntity = 0;

                switch(_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum)
                {
                    case TypeOfGearOnRim.Cylindrical:
                        gearEntity = (int)_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.CylindricalGearEntitySelect.SelectedEnum;
                        break;
                    case TypeOfGearOnRim.Bevel:
                        gearEntity = (int)_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.BevelGearEntitySelect.SelectedEnum;
                        break;
                    case TypeOfGearOnRim.Worm:
                        gearEntity = (int)_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.WormGearEntitySelect.SelectedEnum;
                        break;
                }

                isSuitableGearChosen = GearingAndJointHelper.IsSuitable(_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum, externOperation, gearEntity);

                isCylGearExternal = GearingAndJointHelper.IsCylindricalGearExternal(_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum, externOperation);

                // A suitable cylindrical gear is still refused when entity 1 is requested and
                // IsCylindricalGearWithRack reports true for it.
                if (gearEntity == 1 && GearingAndJointHelper.IsCylindricalGearWithRack(_wheelDialog.EditGeometryDialog.RimDialog.RimConnectionsDialog.TypeOfGearOnRimSelect.SelectedEnum, externOperation))
                {
                    isSuitableGearChosen = false;
                }
            }


            void HandleConnectorExternalOperation(ExternalOperation externalOperation)
            {
                // Connector picks are always checked against entity 1 of the command type chosen
                // in the hub connections dialog.
                int gearEntity = 1;

                isSuitableGearChosen = GearingAndJointHelper.IsSuitable(_wheelDialog.EditGeometryDialog.HubDialog.HubConnectionsDialog.TypeOfCommandOnHubSelect.SelectedEnum, externalOperation, gearEntity);
            }


            // The three flags are mutually exclusive. HubConfig is its own group, and any state in
            // none of them leaves canSelect false.
            bool isBindingStep = InputState == InputState.WheelBinding || InputState == InputState.HubStartBinding ||
                                 InputState == InputState.HubEndBinding || InputState == InputState.RimStartBinding ||
                                 InputState == InputState.RimEndBinding || InputState == InputState.DiskBinding ||
                                 InputState == InputState.SpokeBinding;
            bool isHubGeometryStep = InputState == InputState.HubConfig;
            bool isWheelConfigStep = InputState == InputState.GearSelection || InputState == InputState.CommandSelection ||
                                     InputState == InputState.ShaftSelection || InputState == InputState.WheelSelection;
            bool canSelect = false;


            // The leading binding's centre, direction and axis are read once per call. The
            // co-axiality checks in the binding branch compare against them.
            Point3D leadingBindingCenterPoint = WheelOperation.Input.Model.BindingMaster.GetLeadingBindingCenterPoint();

            Direction leadingBindingDirection = WheelOperation.Input.Model.BindingMaster.GetLeadingBindingDirection();

            LeadingAxis leadingAxis = WheelOperation.Input.Model.BindingMaster.GetLeadingAxis();

            if (isBindingStep)
            {
                // Face and edge references are checked against the plane filter, so switching that
                // filter off blocks every topological pick in this step.
                if (!_selectionFilterState.CanSelect(this, e.GroupType == ObjectType.TopolReference ? ObjectType.SurfacePlane : e.GroupType))
                {
                    e.Result = false;
                    return;
                }

                // Если UI элемент уже выбран смотрим подошел ли он нам
                if (e.Mode == SelectEventArgs.SelectMode.TempActive)
                {
                    // Hover acceptance depends only on the object type; the geometric checks below
                    // run only for Active picks.
                    if (e.GroupType == ObjectType.TopolReference || e.GroupType == ObjectType.LCS || e.GroupType == ObjectType.NodeRefMesh)
                    {
                        canSelect = true;
                    }
                }

                // For an LCS, the origin is converted to millimetres and the main and fix
                // directions are taken from the axes that the leading axis selects.
                if (e.Mode == SelectEventArgs.SelectMode.Active && e.Object is not null)
                {
                    if (e.Object is LCS selectedLCS)
                    {
                        BindingEntity = BindingEntity.LCS;

                        currentCenterPoint.X = selectedLCS.Geometry.Origin.X.ConvertToMillimeters();
                        currentCenterPoint.Y = selectedLCS.Geometry.Origin.Y.ConvertToMillimeters();
                        currentCenterPoint.Z = selectedLCS.Geometry.Origin.Z.ConvertToMillimeters();

                        SelectDirectionUsingCurrentAxis(selectedLCS, leadingAxis);

                        // With a leading binding present, the candidate must share its axis:
                        // parallel direction and centre on the leading line. For example, with a
                        // leading axis (0,0,1) through the origin, a centre at (5,0,40) gives an
                        // offset that is not parallel to the axis and is rejected.
                        if (WheelOperation.Input.Model.BindingMaster.HasLeadingBinding())
                        {
                            if (currentDirection.Colinear(leadingBindingDirection)
                                && IsBindingOnSameAxis(leadingBindingDirection, leadingBindingCenterPoint, currentCenterPoint))
                            {
                                canSelect = true;
                            }
                        }
                        else
                        {
                            canSelect = true;
                        }
                    }

                    // A node is accepted only when a leading binding already exists. No geometry
                    // is copied from it.
                    if (e.Object is Node3D)
                    {
                        canSelect = WheelOperation.Input.Model.BindingMaster.HasLeadingBinding();
                    }
                    else if (e.Object.GroupType == ObjectType.TopolReference && e.Object is TopolReference selectedTopolReference)
                    {
                        // Круглые плоскости и ребра элемента рабочего вала
                        if (selectedTopolReference?.Topol is ModelFace { Surface: PlaneSurface } selectedModelFace)
                        {
                            // A circular edge of a plane face gives the centre and the fix
                            // direction. The search stops at the first circular edge that is
                            // accepted, so its values are what remains.
                            foreach (ModelEdge modelEdge in selectedModelFace.Edges)
                            {
                                if (modelEdge?.Curve is CircleCurve selectedCircleCurve)
                                {
                                    BindingEntity = BindingEntity.RoundFace;

                                    // The axis comes from the plane's own direction rather than
                                    // the circle normal. Missing face geometry gives zero
                                    // components.
                                    currentDirection.X = selectedModelFace?.Geometry?.Direction?.X ?? 0;
                                    currentDirection.Y = selectedModelFace?.Geometry?.Direction?.Y ?? 0;
                                    currentDirection.Z = selectedModelFace?.Geometry?.Direction?.Z ?? 0;

                                    currentCenterPoint.X = selectedCircleCurve.Center.X.ConvertToMillimeters();
                                    currentCenterPoint.Y = selectedCircleCurve.Center.Y.ConvertToMillimeters();
                                    currentCenterPoint.Z = selectedCircleCurve.Center.Z.ConvertToMillimeters();

                                    // The fix direction points from the circle centre to the edge
                                    // midpoint. Both the centre and MiddlePoint are converted to
                                    // millimetres.
                                    currentFixDirection.X = modelEdge.Geometry.MiddlePoint.X.ConvertToMillimeters() - currentCenterPoint.X;
                                    currentFixDirection.Y = modelEdge.Geometry.MiddlePoint.Y.ConvertToMillimeters() - currentCenterPoint.Y;
                                    currentFixDirection.Z = modelEdge.Geometry.MiddlePoint.Z.ConvertToMillimeters() - currentCenterPoint.Z;

                                    // Each circular edge is tested separately. A rejected edge
                                    // leaves its values in the fields and the loop moves on to the
                                    // next one.
                                    if (WheelOperation.Input.Model.BindingMaster.HasLeadingBinding())
                                    {
                                        if (currentDirection.Colinear(leadingBindingDirection)
                                            && IsBindingOnSameAxis(leadingBindingDirection, leadingBindingCenterPoint, currentCenterPoint))
                                        {
                                            canSelect = true;
                                        }
                                    }
                                    else
                                    {
                                        canSelect = true;
                                    }

                                    if (canSelect)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Цилиндрическая грань элемента рабочего вала
                        if (selectedTopolReference?.Topol is ModelFace { Surface: CylinderSurface }) 
                        {
                            // A cylindrical face is accepted without the co-axiality check and
                            // without writing any geometry or BindingEntity.
                            canSelect = true;
                        }

                        // This test repeats the same reference, but only acts when the topology is
                        // an edge, so it never overlaps the face cases above.
                        if (e.Object.GroupType == ObjectType.TopolReference && e.Object is TopolReference selectedTopolReferenceEdge)
                        {
                            if (selectedTopolReferenceEdge?.Topol is ModelEdge selectedModelEdge)
                            {
                                if (selectedModelEdge?.Curve is CircleCurve selectedEdgeCircleCurve)
                                {
                                    BindingEntity = BindingEntity.RoundEdge;

                                    // The normal is used as is, while the centre is converted to
                                    // millimetres. A direction has no length unit.
                                    currentDirection.X = selectedEdgeCircleCurve.Normal.X;
                                    currentDirection.Y = selectedEdgeCircleCurve.Normal.Y;
                                    currentDirection.Z = selectedEdgeCircleCurve.Normal.Z;

                                    currentCenterPoint.X = selectedEdgeCircleCurve.Center.X.ConvertToMillimeters();
                                    currentCenterPoint.Y = selectedEdgeCircleCurve.Center.Y.ConvertToMillimeters();
                                    currentCenterPoint.Z = selectedEdgeCircleCurve.Center.Z.ConvertToMillimeters();

                                    // The fix direction is not normalised. For example, a centre
                                    // at (0,0,0) mm and an edge midpoint at (10,0,0) mm give
                                    // (10,0,0).
                                    currentFixDirection.X = selectedModelEdge.Geometry.MiddlePoint.X.ConvertToMillimeters() - currentCenterPoint.X;
                                    currentFixDirection.Y = selectedModelEdge.Geometry.MiddlePoint.Y.ConvertToMillimeters() - currentCenterPoint.Y;
                                    currentFixDirection.Z = selectedModelEdge.Geometry.MiddlePoint.Z.ConvertToMillimeters() - currentCenterPoint.Z;

                                    if (WheelOperation.Input.Model.BindingMaster.HasLeadingBinding())
                                    {
                                        if (currentDirection.Colinear(leadingBindingDirection)
                                            && IsBindingOnSameAxis(leadingBindingDirection, leadingBindingCenterPoint, currentCenterPoint))
                                        {
                                            canSelect = true;
                                        }
                                    }
                                    else
                                    {
                                        canSelect = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // External operations are judged by TypeID in every mode, outside the Active-only
                // block. For TypeID 102, this wheel's own operation is excluded.
                if (e.Object is not null)
                {
                    if (e.Object is ExternalOperation selectedExternalOperation)
                    {
                        if (selectedExternalOperation.TypeID == 103)
                        {
                            canSelect = true;
                        }
                        else if (selectedExternalOperation.TypeID == 102 && selectedExternalOperation.ObjectId != WheelOperation.Input.WheelOperationIds.SelfId)
                        {
                            canSelect = true;
                        }
                    }
                }
            }
            else if (isHubGeometryStep)
            {
                // Same filter mapping and early rejection as in the binding branch.
                if (!_selectionFilterState.CanSelect(this, e.GroupType == ObjectType.TopolReference ? ObjectType.SurfacePlane : e.GroupType))
                {
                    e.Result = false;
                    return;
                }

                if (e.Mode == SelectEventArgs.SelectMode.TempActive)
                {
                    if (isBindingStep && e.GroupType == ObjectType.TopolReference)
                    {
                        canSelect = true;
                    }
                }

                // Only an Active pick of a cylindrical face counts in this step. It records
                // CylinderFace and the diameter.
                if (e.Mode == SelectEventArgs.SelectMode.Active && e.Object is not null && e.Object.GroupType == ObjectType.TopolReference)
                {
                    if (e.Object is TopolReference selectedCylinderTopolReference)
                    {
                        if (selectedCylinderTopolReference?.Topol is ModelFace { Surface: CylinderSurface } selectedCylinderModelFace)
                        {
                            BindingEntity = BindingEntity.CylinderFace;

                            canSelect = true;
                            cylinderDiameter = ((CylinderSurface)selectedCylinderModelFace.Surface).Radius.ConvertToMillimeters() * 2;
                        }
                    }
                }
            }
            else if (isWheelConfigStep)
            {
                // Only GearSelection and CommandSelection run a helper. In ShaftSelection and
                // WheelSelection, isSuitableGearChosen stays false and nothing is accepted.
                if (InputState == InputState.GearSelection)
                {
                    GearSelection();
                }
                else if (InputState == InputState.CommandSelection)
                {
                    ConnectorSelection();
                }

                if (isSuitableGearChosen)
                {
                    canSelect = true;
                }
            }

            e.Result = canSelect;
        }

        /// <summary>
        /// Returns 0 when the fragment is the first member of the pair (pinion or worm), 1 when it
        /// is the second (gear or wheel), and -1 for null input, another pair type or no match. The
        /// object ids of the fragments are compared.
        /// </summary>
        public int FindFragmentEntity(ExternalOperation gearExternalOperation, Fragment3D candidateFragment)
        {
            if (gearExternalOperation is null || candidateFragment is null)
            {
                return -1;
            }

            if (gearExternalOperation.ConstObject is GearPair gearPair)
            {
                if (gearPair.Pinion.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 0;
                }

                if (gearPair.Gear.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 1;
                }
            }

            if(gearExternalOperation.ConstObject is BevelGearPair bevelGearPair)
            {
                if(bevelGearPair.PinionFragment.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 0;
                }

                if(bevelGearPair.WheelFragment.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 1;
                }
            }

            if(gearExternalOperation.ConstObject is WormGearPair wormGearPair)
            {
                if(wormGearPair.WormFragment.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 0;
                }

                if(wormGearPair.WheelFragment.Value?.ObjectId == candidateFragment.ObjectId)
                {
                    return 1;
                }
            }

            return -1;
        }


        /// <summary>
        /// After the base handling, the dialog handler processes the pick and recalculates with all
        /// three flags set. The menus are then rebuilt so that they reflect the new state.
        /// </summary>
        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);
            _dialogHandler.OnObjectSelected(selectedObject);
            _dialogHandler.RunIntermediateRecalculation(true, true, true);

            ReinitAutomenuAndButtons();
        }

        /// <summary>
        /// Runs the same full intermediate recalculation once at start-up so that the dialog shows
        /// current values.
        /// </summary>
        protected override void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandInitialize(sender, e);
            _dialogHandler.RunIntermediateRecalculation(true, true, true);
        }

        /// <summary>
        /// The handler is built with this command, the proxy operation, the dialog and the
        /// document, and is stored for the overridden handlers. The tabs appear in the order
        /// appended. Only the positioning preview tab passes true for both flags.
        /// </summary>
        protected override PropertiesWindow CreatePropertiesWindow()
        {
            _wheelDialog = new WheelDialog();
            _dialogHandler = new WheelDialogHandler(this, ProxyOperation, _wheelDialog, Document);

            _propertiesWindow = new PropertiesWindow();

            _propertiesWindow.AppendTab(ModelGroupId, _wheelDialog.ModelDialog.Parent, Gears.Plugin.Properties.Resources.IDS_Wheel_Model_Title, false, false);
            _propertiesWindow.AppendTab(EditGeometryGroupId, _wheelDialog.EditGeometryDialog.Parent, Gears.Plugin.Properties.Resources.IDS_Wheel_EditGeometry_Title, false, false);
            _propertiesWindow.AppendTab(GeneralSettingsGroupId, _wheelDialog.GeneralSettingsDialog.Parent, Gears.Plugin.Properties.Resources.IDS_Wheel_GeneralSettings_Title, false, false);
            _propertiesWindow.AppendTab(PositioningPreviewGroupId, _wheelDialog.PositioningPreviewDialog.Parent, Gears.Plugin.Properties.Resources.IDS_Wheel_PositioningPreview_Title, true, true);
            _propertiesWindow.AppendTab(LeadingBindingGroupId, _wheelDialog.LeadingBindingDialog.Parent, Gears.Plugin.Properties.Resources.IDS_Wheel_Binding_Title, false, false);

            return _propertiesWindow;
        }

        /// <summary>
        /// After the base cancel, the header-button flag is set and the document changes begun for
        /// the operation are rolled back.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            ClosedUsingHeaderButtons = true;
            WheelOperation.DocumentChangeHandler.CancelChanges();
        }

        /// <summary>
        /// Opens a change block, then regenerates the wheel from the edited operation. Success is
        /// judged only by the runtime error list that the generator leaves in the input.
        /// </summary>
        protected override void OnOk()
        {
            WheelOperation.DocumentChangeHandler?.BeginChanges();

            EditorOptions editorOptions = new EditorOptions(Document, ExternalOperation, WheelOperation);

            WheelGenerator wheelGenerator = new WheelGenerator(editorOptions);
            wheelGenerator.Run(false);

            bool successfullyCreated = !WheelOperation.Input.RuntimeErrors.HasErrors();

            // Assign fills a separate RuntimeErrors from this run's errors before the old
            // operation is regenerated. That separate object is what ShowRuntimeErrors receives.
            var runtimeErrors = new RuntimeErrors();
            runtimeErrors.Assign(WheelOperation.Input.RuntimeErrors);

            if (successfullyCreated)
            {
                // The command is terminated before the change block is closed against the external
                // operation. The document's file links are then refreshed.
                base.Terminate();
                WheelOperation.DocumentChangeHandler?.EndChanges(editorOptions.ExternalOperation);
                WheelOperation.DocumentChangeHandler?.Document?.FileLinks.RefreshAll();
                return;
            }

            // Перегенерируем экстерны, чтоб они вернулись в последнее рабочее состояние
            if (ExternalOperation != null)
            {
                // The operation stored in ConstObject, not the edited WheelOperation, drives this
                // regeneration.
                var oldWheelOperation = ExternalOperation.ConstObject as WheelOperation;
                var oldWheelEditorOptions = new EditorOptions(Document, ExternalOperation, oldWheelOperation);
                var oldWheelGenerator = new WheelGenerator(oldWheelEditorOptions);
                oldWheelGenerator.Run(false);
            }

            _dialogHandler.ShowRuntimeErrors(runtimeErrors);
        }

        /// <summary>
        /// Adds no condition of its own, so OK is available whenever the base command allows it.
        /// </summary>
        protected override bool CanExecuteOk()
        {
            if (!base.CanExecuteOk()) return false;

            return true;
        }

        /// <summary>
        /// Clears the whole document selection, then highlights every object the operation reports
        /// as selectable. Each object is selected through SafeSelectObject. Nothing beyond the base
        /// update happens without a WheelOperation.
        /// </summary>
        protected override void UpdateSelection(TFlex.Model.Document doc)
        {
            base.UpdateSelection(doc);

            if (WheelOperation == null)
            {
                return;
            }

            Document.Selection.DeselectAll();

            foreach (var o in WheelOperation.GetSelectableObjects(doc))
            {
                SafeSelectObject(o);
            }
        }

        /// <summary>
        /// Wheel, rim, disk and spoke binding steps show LCS, mesh-face and plane filters; hub
        /// bindings also show external operations. HubConfig shows only planes, and gear or command
        /// selection only external operations. Every other state shows no filters.
        /// </summary>
        protected override void UpdateSelector()
        {
            base.UpdateSelector();

            if (_state == InputState.WheelBinding
                || _state == InputState.RimStartBinding 
                || _state == InputState.RimEndBinding
                || _state == InputState.DiskBinding
                || _state == InputState.SpokeBinding)
            {
                SetVisibleFilters(this, new[] { ObjectType.LCS, ObjectType.FaceRefMesh, ObjectType.SurfacePlane });
                return;
            }

            if (_state == InputState.HubStartBinding || 
                _state == InputState.HubEndBinding)
            {
                SetVisibleFilters(this, new[] { ObjectType.LCS, ObjectType.FaceRefMesh, ObjectType.SurfacePlane, ObjectType.ExternalOperation });
                return;
            }

            if (_state == InputState.HubConfig)
            {
                SetVisibleFilters(this, new[] { ObjectType.SurfacePlane });
                return;
            }

            if (_state == InputState.GearSelection || _state == InputState.CommandSelection)
            {
                SetVisibleFilters(this, new[] { ObjectType.ExternalOperation });
                return;
            }

            SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
        }

        /// <summary>
        /// Empty override: the calls from the property setters do nothing here.
        /// </summary>
        protected override  void UpdateGeometricFilters() { }

        #endregion

        #region Вспомогательные методы

        // Лежат ли оба центра на одной прямой
        public bool IsBindingOnSameAxis(Direction masterDirection, Point3D masterCenterPoint, Point3D slaveCenterPoint)
        {
            // Builds the vector from the slave centre to the master centre, normalises it and
            // tests whether it is parallel to the master direction. A slave centre off the master
            // line fails.
            BaseDirection normalizedLCSDirectionBaseVector = new Direction(masterCenterPoint.X - slaveCenterPoint.X, masterCenterPoint.Y - slaveCenterPoint.Y, masterCenterPoint.Z - slaveCenterPoint.Z);
            normalizedLCSDirectionBaseVector.NormalizedVector();

            return normalizedLCSDirectionBaseVector.Colinear(masterDirection);
        }

        /// <summary>
        /// Main and fix directions are paired cyclically: X with Z, Y with X, Z with Y. Any other
        /// axis value leaves both fields unchanged.
        /// </summary>
        public void SelectDirectionUsingCurrentAxis(LCS currentLCS, LeadingAxis currentLeadingAxis)
        {
            switch (currentLeadingAxis)
            {
                case LeadingAxis.X:
                    currentDirection.X = currentLCS.Geometry.DirectionX.X;
                    currentDirection.Y = currentLCS.Geometry.DirectionX.Y;
                    currentDirection.Z = currentLCS.Geometry.DirectionX.Z;

                    currentFixDirection.X = currentLCS.Geometry.DirectionZ.X;
                    currentFixDirection.Y = currentLCS.Geometry.DirectionZ.Y;
                    currentFixDirection.Z = currentLCS.Geometry.DirectionZ.Z;
                    break;
                case LeadingAxis.Y:
                    currentDirection.X = currentLCS.Geometry.DirectionY.X;
                    currentDirection.Y = currentLCS.Geometry.DirectionY.Y;
                    currentDirection.Z = currentLCS.Geometry.DirectionY.Z;

                    currentFixDirection.X = currentLCS.Geometry.DirectionX.X;
                    currentFixDirection.Y = currentLCS.Geometry.DirectionX.Y;
                    currentFixDirection.Z = currentLCS.Geometry.DirectionX.Z;
                    break;
                case LeadingAxis.Z:
                    currentDirection.X = currentLCS.Geometry.DirectionZ.X;
                    currentDirection.Y = currentLCS.Geometry.DirectionZ.Y;
                    currentDirection.Z = currentLCS.Geometry.DirectionZ.Z;

                    currentFixDirection.X = currentLCS.Geometry.DirectionY.X;
                    currentFixDirection.Y = currentLCS.Geometry.DirectionY.Y;
                    currentFixDirection.Z = currentLCS.Geometry.DirectionY.Z;
                    break;
            }
        }

        /// <summary>
        /// Copies the LCS axis named by leadingAxis into a new direction. Any other axis value
        /// returns the zero vector.
        /// </summary>
        public static Direction GetLeadingDirection(PointsLCS pointsLCS, LeadingAxis leadingAxis)
        {
            Direction requiredLCSDirection = new Direction(0.0, 0.0, 0.0);
            switch (leadingAxis)
            {
                case LeadingAxis.X:
                    requiredLCSDirection.X = pointsLCS.Geometry.DirectionX.X;
                    requiredLCSDirection.Y = pointsLCS.Geometry.DirectionX.Y;
                    requiredLCSDirection.Z = pointsLCS.Geometry.DirectionX.Z;
                    break;
                case LeadingAxis.Y:
                    requiredLCSDirection.X = pointsLCS.Geometry.DirectionY.X;
                    requiredLCSDirection.Y = pointsLCS.Geometry.DirectionY.Y;
                    requiredLCSDirection.Z = pointsLCS.Geometry.DirectionY.Z;
                    break;
                case LeadingAxis.Z:
                    requiredLCSDirection.X = pointsLCS.Geometry.DirectionZ.X;
                    requiredLCSDirection.Y = pointsLCS.Geometry.DirectionZ.Y;
                    requiredLCSDirection.Z = pointsLCS.Geometry.DirectionZ.Z;
                    break;
            }

            return requiredLCSDirection;
        }

        public static double CurrentBindingCenterPointDistanceToLeadingCenter(Point3D currentPoint, Point3D originPoint, Direction originDirection)
        {
            // Returns the distance between the points, made negative when the offset from the
            // origin does not point the same way as originDirection. For example, with origin
            // (0,0,0), direction (0,0,1) and current point (0,0,-30), the result is -30.
            Direction lengthDirection = new Direction(currentPoint.X - originPoint.X,
                currentPoint.Y - originPoint.Y,
                currentPoint.Z - originPoint.Z);

            double sign = 1.0;

            if (!AreSameDirection(lengthDirection, originDirection))
            {
                sign = -1.0;
            }

            return sign * originPoint.Distance(currentPoint);
        }

        public static bool AreSameDirection(Direction firstDirection, Direction secondDirection)
        {
            // Both vectors are normalised before comparison, so their lengths do not matter. The
            // comparison itself is the == defined for BaseDirection.
            return (BaseDirection)firstDirection.NormalizedVector() == (BaseDirection)secondDirection.NormalizedVector();
        }

        #endregion

    }
}
