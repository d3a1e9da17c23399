/*
 * Drives the interactive command for a worm gear pair: it creates the WormGearPair being edited,
 * builds a tabbed properties window over a WormDialog and its WormDialogHandler, and filters what
 * the user may pick while binding geometry is chosen. Setting State ties these parts together: it
 * reselects the pair's objects in the document, changes the visible selection filters and passes
 * the state code to the label generator. OnSelect answers each locate and select event by checking
 * the selection filter, the kind of geometry, whether the object is a detail object and whether
 * the resulting worm and wheel bindings form a valid geometry. Derived commands supply the pair
 * through CreateNewObject and perform the build in OnOk.
 */
namespace TFlex.Gears.Plugin.Worm
{
    using System.Linq;
    using TFlex.Command;
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using TFlex.Gears.Plugin.Machinery;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using static TFlex.Command.SelectEventArgs;

    /// <summary>
    /// Базовая команда для червячной передачи.
    /// </summary>
    internal class BaseWormGearingCommand : BaseCommand
    {
        /// <summary>
        /// Backing field for State; writing it directly, as on command exit, skips the reselection,
        /// filter and label updates that the setter performs.
        /// </summary>
        private InputState _state;

#region Tab GroupID
        private const string GeometricParametersGroupId = "TFlexGearsPluginWormGeometricParameters";
        private const string MainGeometryParentGroupId = "TFlexGearsPluginWormMainGeometry";
        private const string NominalParametersParentGroupId = "TFlexGearsPluginWormNominal";
        private const string StandardizedParametersParentGroupId = "TFlexGearsPluginWormStandardized";
        private const string ToolParametersParentGroupId = "TFlexGearsPluginWormTool";
        private const string BindingParametersParentGroupId = "TFlexGearsPluginWormBinding";
        private const string CorrectionParamsParentGroupId = "TFlexGearsPluginWormCorrection";
        private const string PrecisionParamsParentGroupId = "TFlexGearsPluginWormPrecision";
        private const string AccuracyParentGroupId = "TFlexGearsPluginWormAccuracy";
        private const string OperatingParentGroupId = "TFlexGearsPluginWormOperating";
        private const string StrengthParamsParentGroupId = "TFlexGearsPluginWormStrength";
        private const string StandardControllParamParentGroupId = "TFlexGearsPluginWormStandardControll";
#endregion

        protected WormDialog _wormDialog;
        protected WormDialogHandler _dialogHandler;

        /// <summary>
        /// Получает или задает состояние ввода.
        /// </summary>
        public InputState State
        {
            get => _state;
            set
            {
                _state = value;

                // Each change reselects the pair's objects, switches the visible filters for the
                // new state and hands the label generator the numeric enum value, for example 2
                // for WheelBinding.
                UpdateSelection(Document);
                UpdateSelector();
                UpdateLabelGeneratorStateCode((int)_state);
            }
        }

        /// <summary>
        /// Возвращает описание команды построения червячной передачи.
        /// </summary>
        public WormGearPair Object { get; protected set; }

        /// <summary>
        /// Reads _dialogHandler without a null check, so it can only be used after
        /// CreatePropertiesWindow has created the handler.
        /// </summary>
        private GearingOrJointLabelGenerator LabelGenerator => _dialogHandler.LabelGenerator;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseWormGearingCommand"/>.
        /// </summary>
        /// <param name="gearsPlugin">Плагин интерфейса построения передачи.</param>
        /// <param name="document">Документ построения передачи.</param>
        internal BaseWormGearingCommand(LorroRex gearsPlugin, Document document) : base(gearsPlugin, document)
        {
            // Routes every locate and select event through OnSelect, which accepts or rejects the
            // object by setting e.Result.
            Select += OnSelect;
        }

        private void OnSelect(object sender, SelectEventArgs e)
        {
            // Most checks below apply only while one of the two binding inputs is active; in
            // Default state an object is accepted only when it has a parent operation, is a detail
            // object and passes the filter check.
            var viewParentLabelsAvailable = State == InputState.WheelBinding || State == InputState.WormBinding;
            var value = false;
            var isDetail = false;

            // Any state other than WheelBinding, including Default, looks up the parent operation
            // on the worm side.
            var entity = State == InputState.WheelBinding ? WormGearEntity.Wheel : WormGearEntity.Worm;
            // When a parent operation is found, its labels are shown and a detail object is
            // accepted at once, while non-detail geometry still goes through the checks below.
            var parentOperation = GearingAndJointHelper.FindParentExternalOperation(e.Object, Document, (int)entity);
            if (parentOperation != null)
            {  // не по всем выбираемым геометрическим объектам может быть родительская передача
                isDetail = e.Object.IsDetailObject();
                value = isDetail;

                _dialogHandler.ShowParentLabels(parentOperation, entity);
            }

            // Объект, выбранный тык, обязательно должен быть из группы, разрешённой Selector
            if (e.GroupType != ObjectType.Element)
            {
                // Workplane picks are checked against the Face filter; Element picks skip the
                // filter check at this point.
                ObjectType objectType = e.GroupType == ObjectType.Workplane ? ObjectType.Face : e.GroupType;
                if (!_selectionFilterState.CanSelect(this, objectType))
                {
                    e.Result = false;
                    return;
                }
            }

            // On final selection during binding, workplanes, edges and elements are accepted
            // without the binding geometry test, which runs only for Located events below.
            if (e.Mode == SelectMode.Selected && viewParentLabelsAvailable)
            {
                if (e.GroupType == ObjectType.Workplane || e.GroupType == ObjectType.Edge || e.GroupType == ObjectType.Element)
                {
                    value = true;

                    // For an element pick the detail flag is recomputed and the parent labels are
                    // shown again for the active side.
                    if (e.GroupType == ObjectType.Element && State != InputState.Default)
                    {
                        isDetail = e.Object.IsDetailObject();
                        _dialogHandler.ShowParentLabels(parentOperation, entity);
                    }
                }
            }

            // For a located object in a binding state, edges pass, faces pass when they are
            // cylinders or planes with at least one circular edge, and elements pass only when
            // they are detail objects.
            if (e.Mode == SelectMode.Located && e.Object != null)
            {
                if (viewParentLabelsAvailable)
                {
                    if (e.Object.GroupType == ObjectType.Edge)
                    {
                        value = true;
                    }
                    else if (e.Object.GroupType == ObjectType.Workplane)
                    {
                        if (e.Object is TopolReference topolReference)
                        {
                            if (topolReference.Topol is ModelFace face)
                            {
                                var surface = face.Surface;
                                switch (surface)
                                {
                                    case PlaneSurface _:
                                        // A planar face qualifies only if one of its edges is a
                                        // circle; a plane bounded only by straight or other curves
                                        // is rejected.
                                        value = face.Edges.OfType<ModelEdge>().Any(edge => edge.Curve is CircleCurve);
                                        break;
                                    case CylinderSurface _:
                                        value = true;
                                        break;
                                }
                            }
                        }
                    }

                    // An element is taken only if the filter allows elements and it is a detail
                    // object; setting isDetail to the same value then skips the binding geometry
                    // test below.
                    if (e.Object.GroupType == ObjectType.Element && _selectionFilterState.CanSelect(this, e.Object.GroupType))
                    {
                        value = e.Object.IsDetailObject();
                        isDetail = value;
                    }
                }

                // A non-detail candidate is tried in the binding it would fill, and the other
                // binding is kept from the current pair. For example, in WheelBinding the worm
                // binding stays Object.WormBinding.Value and the wheel binding becomes the located
                // object. IsCorrect on that trial geometry gives the final answer.
                if (value && !isDetail)
                {
                    ModelObject wormBinding = Object.WormBinding.Value;
                    ModelObject wheelBinding = Object.WheelBinding.Value;

                    switch (State)
                    {
                        case InputState.WormBinding:
                            wormBinding = e.Object;
                            break;
                        case InputState.WheelBinding:
                            wheelBinding = e.Object;
                            break;
                    }

                    value = new WormBindingGeometry(wormBinding, wheelBinding, Document).IsCorrect();
                }
            }

            e.Result = value;
        }
#region BaseCommand

        /// <summary>
        /// Вызывается при отмене команды. Обрабатывает событие <see cref="BaseCommand.Cancel"/>.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            // Discards the document changes recorded by the pair's change handler, after the base
            // cancel has run.
            Object.DocumentChangeHandler.CancelChanges();
        }

        /// <summary>
        ///  Обновляет код состояния ввода для получения возможности анализа состояния из FCL скриптов.
        /// </summary>
        /// <param name="code"> Код состояния ввода (значения перечисления <see cref="InputState"/>).</param>
        protected override void UpdateLabelGeneratorStateCode(int code)
        {
            // The handler exists only after CreatePropertiesWindow, so state codes set earlier are
            // not forwarded.
            var labelGenerator = _dialogHandler?.LabelGenerator;
            if (labelGenerator == null)
                return;

            labelGenerator.CommandSelectionStateCode = code;
        }

        /// <summary>
        /// Вызывается при выходе из команды. Обрабатывает событие <see cref="BaseCommand.Exit"/>.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        protected override void OnCommandExit(object sender, ExitEventArgs e)
        {
            base.OnCommandExit(sender, e);
            // Persists the filter state for this command before the input state is reset.
            _selectionFilterState.SaveState(this);
            _dialogHandler?.Diagnostics.ClearMessages();

            // Assigns the field, not State, so no reselection or filter update runs while the
            // command exits.
            _state = InputState.Default;
        }

        /// <summary>
        /// Вызывается при выборе объекта пользователем. Обрабатывает событие <see cref="BaseCommand.ObjectSelected"/>.
        /// </summary>
        /// <param name="selectedObject">Выбранный объект.</param>
        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);
            _dialogHandler.OnObjectSelected(selectedObject);
            ReinitAutomenuAndButtons();
        }

        /// <summary>
        /// Вызывается перед инициализацией команды. Обрабатывает событие <see cref="BaseCommand.PreInitialize"/>.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandPreInitialize(sender, e);
            // CreatePropertiesWindow and OnSelect both use Object, so it must be created before
            // either of them runs.
            Object = CreateNewObject();
        }

        /// <summary>
        /// Создание нового объекта команды построения передачи.
        /// </summary>
        protected virtual WormGearPair CreateNewObject()
        {
            return new WormGearPair();
        }

        /// <summary>
        /// Создает и настраивает главное окно команды.
        /// </summary>
        /// <returns>Настроенное окно команды.</returns>
        protected override PropertiesWindow CreatePropertiesWindow()
        {
            _wormDialog = new WormDialog();

            // The handler is bound to this Object instance; replacing Object later requires a new
            // handler, as the create command's OnOk does.
            _dialogHandler = new WormDialogHandler(this, _wormDialog, Object, Document);

            // Copies the plugin's subcommand flag into the pair's input.
            Object.Input.IsInSubcommandMode = Plugin.IsSubcommand;

            var window = new PropertiesWindow();

            window.AppendTab(GeometricParametersGroupId, _wormDialog.GeometricParametersParent, Resources.IDS_WormGearing_Geometry_Title);
            window.AppendTab(MainGeometryParentGroupId, _wormDialog.MainGeometryParent, Resources.IDS_WormGearing_Main_Title);
            window.AppendTab(NominalParametersParentGroupId, _wormDialog.NominalParametersParent, Resources.IDS_WormGearing_Nominal, true);
            window.AppendTab(StandardizedParametersParentGroupId, _wormDialog.StandardizedParametersParent, Resources.IDS_WormGearing_Standardized);
            window.AppendTab(BindingParametersParentGroupId, _wormDialog.BindingParams.Parent, Resources.IDS_WormGearing_Binding);
            window.AppendTab(ToolParametersParentGroupId, _wormDialog.ToolParamsParent, Resources.IDS_WormGearing_Tool);
            window.AppendTab(CorrectionParamsParentGroupId, _wormDialog.CorrectionParamsParent, Resources.IDS_WormGearing_Correction);
            window.AppendTab(AccuracyParentGroupId, _wormDialog.AccuracyDialog.Parent, Resources.IDS_WormGearing_Accuracy);
            window.AppendTab(StandardControllParamParentGroupId, _wormDialog.StandardControllDialog.Parent, Resources.IDS_WormGearing_StandardControll);
            window.AppendTab(OperatingParentGroupId, _wormDialog.Operating.Parent, Resources.IDS_WormOperating_Title);
            window.AppendTab(StrengthParamsParentGroupId, _wormDialog.StrengthParams.Parent, Resources.IDS_WormGearing_Strength);
            window.AppendTab(PrecisionParamsParentGroupId, _wormDialog.PrecisionParamsParent, Resources.IDS_WormGearing_Precision);
            return window;
        }

        /// <summary>
        /// Обновляет выделение в документе проектирования.
        /// </summary>
        /// <param name="doc">Документ проектирования.</param>
        protected override void UpdateSelection(Document doc)
        {
            base.UpdateSelection(doc);

            // Clears the existing selection so that only the pair's selectable objects end up
            // selected.
            doc.Selection.DeselectAll();

            foreach (var obj in Object.GetSelectableObjects(doc))
            {
                SafeSelectObject(obj);
            }
        }

        /// <summary>
        /// Left empty; derived commands run the build.
        /// </summary>
        protected override void OnOk()
        {
        }

        protected override bool CanExecuteOk()
        {
            // OK is allowed before the handler exists; after that, the handler decides.
            return _dialogHandler?.CanOk() ?? true;
        }

        private void UpdateSelector()
        {
            // Binding states show the edge, face and element filters, which match the kinds
            // OnSelect can accept; other states show none.
            if (_state == InputState.WormBinding || _state == InputState.WheelBinding)
            {
                SetVisibleFilters(this, new[] { ObjectType.Edge, ObjectType.Face, ObjectType.Element });
            }
            else
            {
                SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
            }
        }
#endregion BaseCommand

        public void ReloadDialog()
        {
            // Refreshes the dialog from the handler only while the handler's IsSaved flag is
            // false.
            if (!_dialogHandler.IsSaved)
                _wormDialog.UpdateData(_dialogHandler, Document);
        }

        /// <summary>
        /// The numeric values 0, 1 and 2 are what UpdateLabelGeneratorStateCode passes to the label
        /// generator.
        /// </summary>
        internal enum InputState
        {
            Default,
            WormBinding,
            WheelBinding
        }
    }
}
