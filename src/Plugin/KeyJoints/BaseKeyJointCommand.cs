/*
 * Drives the interactive selection stage shared by creating and editing a key joint. The current
 * InputState decides which object types the selection filter shows and which picks OnSelect
 * accepts, and every state change re-runs the selection, filter, automenu and label updates.
 * OnSelect accepts faces of shaft or wheel operations, plain cylindrical, conical or
 * circular-edged planar faces, whole external operations and coordinate systems, depending on the
 * state, and shows parent-selection labels while a side has no head element yet. Object, a
 * KeyJoint seeded from plugin key settings, is created before CreatePropertiesWindow builds the
 * dialog around Object.Input and asks the subclass for its handler.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    using System;
    using System.Linq;
    using TFlex.Model.Model3D.Geometry;
    using ProxyObjects;
    using SplineJoints;
    using Command;
    using Connector.Wheel;
    using Key;
    using Machinery;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using Shaft;

    /// <summary>
    /// Base command of joint keys.
    /// </summary>
    internal abstract class BaseKeyJointCommand : BaseCommand
    {
        /// <summary>
        /// Selection step the command is in. ShaftEnd, ShaftCylinder, HubEnd, HubCylinder,
        /// ShaftParentInfo and HubParentInfo count as parent-information picks in OnSelect. The two
        /// PluginEntity states pick an external operation, ZeroAngleLCS picks a coordinate system,
        /// and Default accepts nothing from the user.
        /// </summary>
        internal enum InputState
        {
            Default,
            ShaftEnd,
            ShaftCylinder,
            HubEnd,
            HubCylinder,
            ShaftPluginEntity,
            HubPluginEntity,
            ShaftParentInfo,
            HubParentInfo,
            ZeroAngleLCS,
        }

        /// <summary>
        /// Dialog built by CreatePropertiesWindow from Object.Input and handed to the handler
        /// created right after it.
        /// </summary>
        protected KeyJointDialog _dialog;
        /// <summary>
        /// Handler created by the subclass; it is null until CreatePropertiesWindow runs, which is
        /// why most uses go through the null-conditional operator.
        /// </summary>
        protected KeyJointDialogHandler _dialogHandler;

        /// <summary>
        /// Backing field of State; it is assigned only in the State setter, so selection and
        /// filters are refreshed on every change.
        /// </summary>
        private InputState _state;

        protected abstract KeyJointDialogHandler CreateDialogHandler();

        /// <summary>
        /// Command identifier; neither subclass overrides it, so create and edit share it.
        /// </summary>
        public override int ID => 101;

        /// <summary>
        /// Key joint edited by the dialog. It is assigned in OnCommandPreInitialize through
        /// CreateNewObject and, in subcommand mode, replaced by the owner's ConstObject in the
        /// subclasses' OnOk.
        /// </summary>
        public KeyJoint Object
        {
            get; 
            protected set;
        }

        /// <summary>
        /// Sizes with defaults of shaft outer 50, hub outer 70, hub inner 50, both lengths 100 and
        /// shaft inner 0; EditKeyJointCommand.SetInputDataForSubcommand overwrites all six from its
        /// input data.
        /// </summary>
        public double ShaftOuterDiameter
        {
            get;
            set;
        } = 50.0;
        
        public double ShaftInnerDiameter
        {
            get;
            set;
        } 
        
        public double HubOuterDiameter
        {
            get;
            set;
        } = 70;
        
        public double HubInnerDiameter
        {
            get;
            set;
        } = 50;
        
        public double ShaftLength
        {
            get;
            set;
        } = 100.0;
        
        public double HubLength
        {
            get;
            set;
        } = 100.0;

        /// <summary>
        /// True unless the subcommand input names a side other than EntitySide.Inner.
        /// </summary>
        public bool IsConnectedInnerSide
        {
            get;
            set;
        } = true;

        public int ChosenPartIndex
        {
            get;
            set;
        }

        public PointsLCS PointsLCS
        {
            get;
            set;
        }

        public LeadingAxis LeadingAxis
        {
            get;
            set;
        }
        
        /// <summary>
        /// Set to true by SetInputDataForSubcommand; nothing in this class resets it.
        /// </summary>
        public bool IsInSubcommandMode
        {
            get;
            set;
        }

        public InputState State
        {
            get => _state;

            // The value is stored first because UpdateSelector and the label code read the new
            // state. Then the selection is cleared and reapplied, the visible filters are
            // switched, the automenu is rebuilt and the numeric state code goes to the label
            // generator. For example, State = InputState.ZeroAngleLCS leaves only the PointsLCS
            // filter visible.
            set
            {
                _state = value;

                UpdateSelection(Document);
                UpdateSelector();
                ReinitAutomenuAndButtons();
                UpdateLabelGeneratorStateCode((int)_state);
            }
        }

        /// <summary>
        /// Hooks OnSelect into the Select event, so every candidate pick passes through the
        /// state-dependent checks below.
        /// </summary>
        protected BaseKeyJointCommand(Document document) 
            : base(LorroRex.CurrentInstance, document)
        {
            Select += OnSelect;
        }

        /// <summary>
        /// Does nothing while the dialog handler or its label generator is missing. This happens
        /// when CreateKeyJointCommand sets State in its constructor, before any dialog exists.
        /// </summary>
        protected override void UpdateLabelGeneratorStateCode(int code)
        {
            var labelGenerator = _dialogHandler?.LabelGenerator;
            if (labelGenerator == null)
                return;

            labelGenerator.CommandSelectionStateCode = code;
        }
        
        /// <summary>
        /// Decides e.Result for each candidate object. A selection-filter rejection ends the check
        /// at once. Predefined picks are accepted by state alone, while user picks are checked
        /// against the object's geometry or operation type. Any state or object that no branch
        /// handles leaves the result false.
        /// </summary>
        private void OnSelect(object sender, SelectEventArgs e)
        {
            // Runs the parent lookup with index 0 and then with index 1. Both lookups are made,
            // but a hit for index 0 wins, and null comes back when neither finds an operation.
            ExternalOperation GetShaftWheelOperation(TopolReference topolObject)
            {
                var shaftOperation = GearingAndJointHelper.FindParentExternalOperation(topolObject, Document, 0);
                var wheelOperation = GearingAndJointHelper.FindParentExternalOperation(topolObject, Document, 1);

                if (shaftOperation != null)
                    return shaftOperation;

                if (wheelOperation != null)
                    return wheelOperation;

                return null;
            }

            bool IsExternalOperationShaftOrWheel(ExternalOperation externalOperation)
            {
                return externalOperation.ConstObject is ShaftOperation
                       || externalOperation.ConstObject is WheelOperation;
            }

            // Accepts every coordinate system, so in the ZeroAngleLCS state any picked PointsLCS
            // is taken.
            bool IsZeroAngleLCSSuitable(PointsLCS pointsLCS)
            {
                return true;
            }

            // Index 0 checks the shaft side and 1 the hub side. The parent-info states and all
            // others leave it at -1, so they always return false. The shaft side refuses an
            // operation that is already the hub's parent and needs at least one outer step without
            // a modification. The hub side refuses the shaft's parent and needs an internal step
            // that is unmodified and has non-zero diameters. For example, a shaft whose internal
            // steps all have zero diameters is never accepted as a hub.
            bool IsShaftOperationSuitable(ExternalOperation externalOperation)
            {
                var constObject = externalOperation.ConstObject as ShaftOperation;
                var chosenCylinderStepIndex = -1; 
                if(_state == InputState.ShaftEnd || _state == InputState.ShaftCylinder)
                    chosenCylinderStepIndex = 0;
                if (_state == InputState.HubEnd || _state == InputState.HubCylinder)
                    chosenCylinderStepIndex = 1;

                if (constObject == null)
                    return false;

                // References are updated before Operation.ObjectId is read for the comparisons
                // with the stored parent ids.
                constObject.UpdateReferences(Document);
                var proxyId = (ulong)constObject.Operation.ObjectId;
                if (chosenCylinderStepIndex == 0)
                {
                    if (Object.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId == proxyId)
                        return false;

                    foreach (var step in constObject.Input.Geometry.OuterShaftSteps.List)
                    {
                        if (step.Modification.IsEmpty())
                            return true;
                    }
                }

                if (chosenCylinderStepIndex == 1)
                {
                    if (Object.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId == proxyId)
                        return false;

                    foreach (var step in constObject.Input.Geometry.InternalShaftSteps.List)
                    {
                        if (step.Modification.IsEmpty() && !step.Body.AreDiametersZero())
                            return true;
                    }
                }

                return false;
            }

            // Wheels never qualify in the shaft states. Otherwise a wheel qualifies if at least
            // one hub has connected command id 0 at index 0. For example, with two hubs whose ids
            // are 7 and 0, the second hub makes it true.
            bool IsWheelOperationSuitable(ExternalOperation externalOperation)
            {
                const int hubIndex = 0;
                var constObject = externalOperation.ConstObject as WheelOperation;

                if (_state == InputState.ShaftEnd || _state == InputState.ShaftCylinder)
                    return false;

                if (constObject == null)
                    return false;

                for (int i = 0; i < constObject.Input.Hub.Count; ++i)
                {
                    if (constObject.Input.Hub.CurrentConnectedCommandIds.Get(i, hubIndex) == 0)
                        return true;
                }

                return false;
            }

            // The three flags split the non-default states into entity placing, LCS placing, and
            // everything else as parent information.
            bool isForEntityPlacing = 
                State == InputState.ShaftPluginEntity ||
                State == InputState.HubPluginEntity;
            
            bool isLCSPlacing = State == InputState.ZeroAngleLCS;
            
            bool isForParentInformation = 
                State != InputState.Default &&
                !isForEntityPlacing &&
                !isLCSPlacing;
            
            var result = false;
            // Topological references are checked against the filter as faces, so the Face filter
            // governs both kinds of pick.
            var selectedObjectType = e.GroupType == ObjectType.TopolEntityReference
                ? ObjectType.Face
                : e.GroupType;

            // Entity number for the KeyCreationInfo lookups. The three hub states listed switch it
            // to Hub; every other state keeps Shaft.
            var checkedJointPart = JointPart.Shaft;
            if (State == InputState.HubEnd ||
                State == InputState.HubCylinder ||
                State == InputState.HubParentInfo)
                checkedJointPart = JointPart.Hub;

            if (!_selectionFilterState.CanSelect(this, selectedObjectType))
            {
                e.Result = false;
                return;
            }

            // Predefined picks are accepted without inspecting the object. Parent-info states take
            // only topological references, while the placing states take anything.
            if (e.Mode == SelectEventArgs.SelectMode.Predefined)
            {
                if (isForParentInformation && e.GroupType == ObjectType.TopolEntityReference)
                    result = true;

                if (isForEntityPlacing)
                    result = true;

                if (isLCSPlacing)
                    result = true;
            }

            if (e.Mode == SelectEventArgs.SelectMode.UserSelect && e.Object != null)
            {
                if (isForParentInformation)
                {
                    if (e.Object.GroupType == ObjectType.TopolEntityReference)
                    {
                        /*фильтруем выделение пользователя в режиме ввода головного элемента*/
                        if (e.Object is TopolReference topolObject)
                        {
                            if (topolObject.Topol is ModelFace face)
                            {
                                var operation = GetShaftWheelOperation(topolObject);
                                bool isShaftOrWheelOperation = operation != null &&
                                                               IsExternalOperationShaftOrWheel(operation);
                                if (isShaftOrWheelOperation)
                                {
                                    // Labels for choosing this operation as parent are shown only
                                    // under three conditions: this side has no parent id yet, it
                                    // has no built geometry, and the operation is not already the
                                    // other side's parent. Despite its name, otherPartProxyId
                                    // holds the id of the selected operation.
                                    var headInformation = Object.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber((int)checkedJointPart);
                                    var otherPartNumber = GearingAndJointHelper.GetAnotherEntityNumber((int)checkedJointPart);
                                    var otherPartProxyId = TFlexUtils.GetObjectId(operation);
                                    var otherPartHeadNumber = Object.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber(otherPartNumber).ParentProxyId;
                                    var isCurrentPartHeadOtherPart = otherPartHeadNumber == otherPartProxyId;

                                    if (headInformation.ParentProxyId == 0UL && !headInformation.IsGeometryBuild && !isCurrentPartHeadOtherPart)
                                    {
                                        _dialogHandler.LabelGenerator.ShowParentSelectableLabels(
                                            operation,
                                            Object.Input,
                                            headInformation);
                                    }

                                    // A shaft match is returned immediately; otherwise the wheel
                                    // check supplies the result.
                                    result = IsShaftOperationSuitable(operation);
                                    if (result)
                                    {
                                        e.Result = result;
                                        return;
                                    }

                                    result = IsWheelOperationSuitable(operation);
                                }
                                else
                                {
                                    // Faces not owned by a shaft or wheel operation are judged by
                                    // their surface. Planes count only in the End states and only
                                    // with at least one circular edge. Cylinders count in the
                                    // Cylinder states, and cones count in the Cylinder states only
                                    // for parallel or Woodruff keys. A cone picked in
                                    // ShaftCylinder with a taper key is therefore rejected.
                                    if (face.Surface is PlaneSurface)
                                        result = (State == InputState.ShaftEnd || State == InputState.HubEnd) &&
                                                 face.Edges.OfType<ModelEdge>().Any(edge => edge.Curve is CircleCurve);
                                    else if (face.Surface is CylinderSurface)
                                        result = State == InputState.ShaftCylinder ||
                                                 State == InputState.HubCylinder;
                                    else if (face.Surface is ConeSurface)
                                    {
                                        result = (State == InputState.ShaftCylinder || State == InputState.HubCylinder)
                                                 && (Object.Input.CommonParameters.KeyType == KeyType.Parallel 
                                                     || Object.Input.CommonParameters.KeyType == KeyType.Woodruff);
                                    }
                                }
                            }
                        }
                    }

                    // An external operation picked directly is routed by TypeID: 103 goes to the
                    // shaft check and 102 to the wheel check. Other type ids leave the result as
                    // it was.
                    if (e.Object != null)
                    {
                        /*фильтруем выделение пользователя в режиме ввода головного элемента*/
                        if (e.Object is ExternalOperation operation)
                        {
                            if (operation.TypeID == 103)
                            {
                                result = IsShaftOperationSuitable(operation);
                            }
                            else if (operation.TypeID == 102)
                            {
                                result = IsWheelOperationSuitable(operation);
                            }
                        }
                    }
                }
                else if (isForEntityPlacing)
                {
                    if (e.Object != null)
                    {
                        if (e.Object is ExternalOperation operation)
                        {
                            var headInformation = Object.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber((int)checkedJointPart);
                            var otherPartNumber = GearingAndJointHelper.GetAnotherEntityNumber((int)checkedJointPart);
                            var otherPartProxyId = TFlexUtils.GetObjectId(operation);
                            var otherPartHeadNumber = Object.Input.CommonParameters.KeyCreationInfo.GetParentInformationByEntityNumber(otherPartNumber).ParentProxyId;
                            var isCurrentPartHeadOtherPart = otherPartHeadNumber == otherPartProxyId;
                            
                            // ShaftPluginEntity takes TypeID 103 and HubPluginEntity takes 102,
                            // the same ids the parent-info branch routes to the shaft and wheel
                            // checks.
                            switch (State)
                            {
                                case InputState.ShaftPluginEntity:
                                {
                                    result = operation.TypeID == 103;
                                    break;
                                }
                                case InputState.HubPluginEntity:
                                {
                                    result = operation.TypeID == 102;
                                    break;
                                }
                            }

                            // Labels are offered under the same no-parent condition as in the face
                            // branch, whether or not the TypeID matched.
                            if (headInformation.ParentProxyId == 0UL && !headInformation.IsGeometryBuild && !isCurrentPartHeadOtherPart)
                            {
                                _dialogHandler.LabelGenerator.ShowParentSelectableLabels(
                                    operation,
                                    Object.Input,
                                    headInformation);
                            }
                        }
                    }
                }
                else if (isLCSPlacing)
                {
                    if (e.Object != null)
                    {
                        if (e.Object is PointsLCS lcs)
                        {
                            result = IsZeroAngleLCSSuitable(lcs);
                        }
                    }
                }
            }

            e.Result = result;
        }

        /// <summary>
        /// The null-conditional calls let the command exit even if no dialog was built; the
        /// selection filter state is saved on every exit.
        /// </summary>
        protected override void OnCommandExit(object sender, ExitEventArgs e)
        {
            base.OnCommandExit(sender, e);
            _dialogHandler?.Cleanup();

            _selectionFilterState.SaveState(this);
            _dialogHandler?.LabelGenerator?.Dispose();
        }
        
        /// <summary>
        /// Dereferences _dialogHandler without a null check, so it expects the properties window to
        /// have been created.
        /// </summary>
        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);

            _dialogHandler.OnObjectSelected(selectedObject);
            ReinitAutomenuAndButtons();
        }
        
        /// <summary>
        /// Object is created here because CreatePropertiesWindow and the subclasses'
        /// CreateDialogHandler read it.
        /// </summary>
        protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandPreInitialize(sender, e);
            Object = CreateNewObject();
        }

        /// <summary>
        /// Nested initializers without new assign into the sub-objects the KeyJoint already holds.
        /// They set the key type, each key kind's standard and each strength calculation method
        /// from Settings.Instance.KeySettings.
        /// </summary>
        protected virtual KeyJoint CreateNewObject()
        {
            var keySettings = Settings.Instance.KeySettings;
            
            return new KeyJoint
            {
                Input =
                {
                    CommonParameters =
                    {
                        KeyType = keySettings.KeyType
                    },
                    ParallelKey =
                    {
                        Model =
                        {
                            StandardForParallelKey = keySettings.ParallelKeyStandard
                        }
                    },
                    Woodruff =
                    {
                        Model =
                        {
                            Standard = keySettings.WoodruffKeyStandard
                        }
                    },
                    Taper =
                    {
                        Model =
                        {
                            Standard = keySettings.TaperKeyStandard
                        }
                    },
                    Tangential =
                    {
                        Model =
                        {
                            StandardForTangentialKey = keySettings.TangentialKeyStandard
                        }
                    },
                    Cylindrical =
                    {
                        Model =
                        {
                            Standard = keySettings.CylindricalKeyStandard
                        }
                    },
                    Strength =
                    {
                        CalculationMethodForParallelKey = keySettings.ParallelKeyCalc,
                        CalculationMethodForWoodruffKey = keySettings.WoodruffKeyCalc,
                        CalculationMethodForTaperKey = keySettings.TaperKeyCalc,
                        CalculationMethodForTangentialKey = keySettings.TangentialKeyCalc,
                        CalculationMethodForCylindrical = keySettings.CylindricalKeyCalc
                    }
                },
            };
        }
        
        /// <summary>
        /// The old handler is cleaned up before a new one replaces it. CreateDialogHandler runs
        /// while _dialogHandler still holds the old handler, so the subclasses carry its Context
        /// over into the new one.
        /// </summary>
        protected override PropertiesWindow CreatePropertiesWindow()
        {
            _dialog = KeyJointDialog.NewDialog(Object.Input);
            _dialogHandler?.Cleanup();
            _dialogHandler = CreateDialogHandler();
            var properties = new PropertiesWindow();
            _dialog.SetupPropertiesWindow(properties);
            return properties;
        }

        /// <summary>
        /// Reads the second entry of Plugin.CommandsQueue. Wheel and Shaft map to their masters;
        /// anything else, including a queue with fewer than two entries, gives None.
        /// </summary>
        private KeyJointMaster GetMaster()
        {
            var masterCommandType = Plugin.CommandsQueue.Skip(1).FirstOrDefault();

            switch (masterCommandType)
            {
                case Commands.Wheel:
                    return KeyJointMaster.Wheel;
                case Commands.Shaft:
                    return KeyJointMaster.Shaft;
                default:
                    return KeyJointMaster.None;
            }
        }

        /// <summary>
        /// Clears the document selection before the handler reapplies its own, so picks from the
        /// previous state are not kept.
        /// </summary>
        protected override void UpdateSelection(Document doc)
        {
            base.UpdateSelection(doc);
            Document.Selection.DeselectAll();
            _dialogHandler?.UpdateSelection();
        }

        /// <summary>
        /// Base conditions must pass first. With no dialog handler, both checks default to true.
        /// With a handler, unmet start conditions give false and otherwise IsCorrect decides.
        /// </summary>
        protected override bool CanExecuteOk()
        {
            if (!base.CanExecuteOk())
                return false;

            if (_dialogHandler?.KeyModelData.GeneralModelData.AreStartConditionsAccomplished ?? true)
                return _dialogHandler?.IsCorrect() ?? true;
            return false;
        }

        /// <summary>
        /// Face and operation filters for the end and cylinder states, operations only for the
        /// plugin-entity states, coordinate systems for ZeroAngleLCS, and no visible filters for
        /// Default and the two parent-info states.
        /// </summary>
        private void UpdateSelector()
        {
            if (_state == InputState.ShaftCylinder || _state == InputState.ShaftEnd
                                                   || _state == InputState.HubCylinder || _state == InputState.HubEnd)
            {
                SetVisibleFilters(this, ObjectType.Face, ObjectType.ExternalOperation);
            }
            else if (_state == InputState.ShaftPluginEntity || _state == InputState.HubPluginEntity)
            {
                SetVisibleFilters(this, ObjectType.ExternalOperation);
            }
            else if (_state == InputState.ZeroAngleLCS)
            {
                SetVisibleFilters(this, ObjectType.PointsLCS);
            }
            else
            {
                SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
            }
        }
        
        /// <summary>
        /// Expects the dialog handler to exist, since ReloadDialog is called on it without a null
        /// check.
        /// </summary>
        public void ReloadDialog()
        {
            CanExecuteOk();
            _dialogHandler.ReloadDialog();
        }

        /// <summary>
        /// Records in KeyCreationInfo whether the command ran as a subcommand, cleans up the dialog
        /// handler and terminates. The subclasses still read _dialogHandler.Context after this
        /// returns.
        /// </summary>
        protected override void OnOk()
        {
            Object.Input.CommonParameters.KeyCreationInfo.UpdateIfSubcommand(IsSubcommand);
            _dialogHandler?.Cleanup();                
            Terminate();
        }
        
        /// <summary>
        /// Changes started through the document change handler are cancelled after the base cancel;
        /// this is skipped when Object has no handler.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            Object.DocumentChangeHandler?.CancelChanges();
        }
    }
}
