/*
 * Generates a shaft's model from its proxy operation and keeps the surrounding assembly
 * consistent. Run checks edge bindings to other shafts and wheels, then calculates the model data.
 * It then prepares a prototype document path and builds the fragments from that path. While the
 * document change handler is active, it also places the fragment, refreshes neighbouring proxies
 * and syncs the external operation. Calculation and ShaftPath are shared state: DoCalculation and
 * PrepareShaftPath fill them, and the fragment editor reads them, so calculation and path
 * preparation must come before fragment building.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using Document = TFlex.Model.Document;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftGenerator : IProxyOperEditor
    {
        /// <summary>
        /// Collects newly created fragments so they can be moved into their folder together with
        /// the document's other building elements.
        /// </summary>
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
        private readonly Logger _logger;
        private readonly EditorOptions _options;

        /// <summary>
        /// Set to null at the start of each DoCalculation and replaced by RunCalculation;
        /// RefreshFragments reuses whatever value the last calculation left here.
        /// </summary>
        internal ShaftModelDataCalculation Calculation;

        /// <summary>
        /// Filled by PrepareShaftPath even when preparation fails; the fragment editor and
        /// InsertInAssembly read the path from it.
        /// </summary>
        internal PrototypePath ShaftPath;

        internal ShaftGenerator(EditorOptions options)
        {
            _options = options;
            // The cast yields null when the editor options carry a proxy operation of another
            // type.
            Shaft = _options.ProxyOperation as ProxyObjects.ShaftOperation;
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(_options.Document);
            _logger = new Logger(false);
        }

        internal Document Document => _options.Document;

        internal TFlex.Gears.Plugin.ProxyObjects.ShaftOperation Shaft { get; private set; }

        /// <summary>
        /// Reads and writes go straight to the editor options, so an operation created in
        /// InsertInAssembly is visible to whoever owns those options.
        /// </summary>
        private TFlex.Model.Model3D.ExternalOperation Operation
        {
            get => _options.ExternalOperation;
            set => _options.ExternalOperation = value;
        }

        #region Запуск генератора проксиковского редуктора

        internal bool Run()
        {
            // Change tracking is opened before any binding is touched, so the binding updates and
            // the later ApplyChanges calls happen inside one change session.
            Shaft.DocumentChangeHandler?.BeginChanges();
            ShaftStepEdgeBindingManager.CheckBindObjectExists(Shaft);
            ShaftStepEdgeBindingManager.UpdateNodeBinding(Shaft);
            Shaft?.UpdateReferences(Document);

            // Stale bindings to shafts or wheels that no longer exist are reset before
            // calculating, so the calculation never follows a dangling reference.
            CheckBindedShaftsOrWheels(Document);

            var result = true;

            try
            {
                // Any exception from the build is swallowed and the result is set to false, so the
                // run fails even when no error was recorded in the logger.
                result = RunInternal();
            }
            catch (Exception)
            {
                result = false;
            }

            // Logged codes are turned into readable text through the generator error enumeration
            // before printing; a General error is then added whenever any error was recorded.
            _logger.PrintMessages((code) => WheelEnumNames.GetDescription((GeneratorErrorCode)code));
            if (_logger.HasErrors)
                _logger.LogError((int)GeneratorErrorCode.General);

            _options.ExternalOperation = Operation;
            // The run succeeds only if the build returned true and nothing was logged, even a
            // non-fatal message from an earlier step.
            return result && !_logger.HasErrors;
        }

        private bool RunInternal()
        {
            // Операция пересоздаётся -> нужно выполнить полный пересчёт редуктора, аналогичный тому, которые выполняется
            // для команды "Обновить"
            var docHandler = Shaft.DocumentChangeHandler;
            // While changes are being tracked, the whole node set and the shaft location are
            // refreshed and applied before the calculation reads them.
            if (docHandler?.IsChanging == true)
            {
                ShaftStepEdgeBindingManager.UpdateAllNodes(Shaft.Input);
                ShaftBindingManager.UpdateShaftLocation(Shaft, docHandler);
                docHandler?.ApplyChanges();
            }

            var calculationResult = DoCalculation();

            // Step coordinates are refreshed for both flag values before the result is checked, so
            // they are updated even when the calculation fails.
            Shaft.UpdateStepCoodinates(Document, true);
            Shaft.UpdateStepCoodinates(Document, false);

            if (!calculationResult)
            {
                return false;
            }

            // A calculation may report success while Calculation stays null, for example when the
            // constructor in RunCalculation throws, so the fragment editor is never given a null
            // calculation.
            if (Calculation == null)
            {
                return false;
            }

            if (!PrepareShaftPath())
            {
                return false;
            }

            //Построение фрагментов корпуса и сохранение их в документ
            var shaftEditor = new ShaftFragmentEditor(ShaftPath, Shaft, Calculation, _options);
            if (!RunShaftGenerator(shaftEditor))
            {
                return false;
            }

            //Нужно обновить привязку при генерации редуктора после изменения его текущих параметров,
            //чтобы это нуждающиеся объекты увидели, что родительская платформа обновилась
            if (docHandler?.IsChanging == true)
            {
                // After the fragments are rebuilt, the base coordinate system and the shaft
                // position are refreshed first, and only then are dependent proxies recalculated,
                // so they see the updated parent placement.
                Shaft.UpdateShaftBaseLCS(Document, docHandler);
                ShaftBindingManager.RelocateShaft(Document, Shaft);
                RecalcAnotherProxiesGeometry();
            }

            if (!InsertInAssembly())
            {
                _logger.LogError((int)GeneratorErrorCode.General);
                return false;
            }

            // Transformations of proxy fragments are recalculated only after the assembly fragment
            // exists and has its base transformation group.
            shaftEditor?.RecalculateTransformationsOfProxyFragments();

            // Binding info on every step is notified after the build so temporary nodes added
            // during binding are cleared.
            RemoveAllAuxilaryNodes();

            // A second ApplyChanges commits everything changed since the first one: geometry,
            // location, references and removed nodes.
            docHandler?.ApplyChanges();

            return true;
        }

        private void RemoveAllAuxilaryNodes()
        {
            // Both outer and inner steps are handled, and each step's start and end bindings are
            // updated.
            Shaft.Input.Geometry.OuterShaftSteps.List.ForEach(it =>
            {
                it.Body.StartBindingInfo.UpdateByRemoveOrChanging();
                it.Body.EndBindingInfo.UpdateByRemoveOrChanging();
            });
            Shaft.Input.Geometry.InternalShaftSteps.List.ForEach(it =>
            {
                it.Body.StartBindingInfo.UpdateByRemoveOrChanging();
                it.Body.EndBindingInfo.UpdateByRemoveOrChanging();
            });
        }

        private bool InsertInAssembly()
        {
            var handler = Shaft.DocumentChangeHandler;
            // Outside an active change session nothing is inserted and the method reports success.
            if (handler?.IsChanging != true)
            {
                return true;
            }

            // A fragment is created only once; later runs reuse the referenced fragment and only
            // rebuild its transformations.
            if (Shaft.ShaftFragment.Value == null)
            {
                var newFragment = new Fragment3D(ShaftPath.Path, Document)
                {
                    IncludeInNewBom = IncludeInBom.No
                };
                Shaft.ShaftFragment.SetReference(newFragment);

                ShaftBindingManager.UpdateShaftLocation(Shaft, handler);
                _buildingElementsGroupHandler.Fragments.Add(newFragment);
                _buildingElementsGroupHandler.MoveObjectsToFolder();
            }

            var fragment3D = Shaft.ShaftFragment.Value;

            // All base transformation groups are removed and exactly one is added, named after the
            // fragment, so repeated runs do not pile up groups.
            fragment3D.Transformations.DeleteAllBaseTransfGroups();
            fragment3D.Transformations.AddBaseTransfGroup().Name =
                string.Format(
                    Resources.IDS_Shaft_Geometry_TransformationName,
                    fragment3D.Name);

            ShaftBindingManager.UpdateShaftLocation(Shaft, handler);
            Shaft.UpdateShaftBaseLCS(Document, handler);

            // The external operation is created on the first insertion and reused afterwards.
            if (Operation == null)
            {
                Operation = new ExternalOperation(Shaft, Document, LorroRex.CurrentInstance);
            }

            // The volatile copy gets its references and holders initialised before DeepAssign
            // copies the current shaft data into it.
            if (Operation.VolatileObject is ProxyObjects.ShaftOperation proxyOperBase)
            {
                proxyOperBase.UpdateReferences(Document);
                proxyOperBase.Input.InitializeHolders(proxyOperBase);
                proxyOperBase.DeepAssign(Shaft, true);
            }

            return true;
        }

        #endregion

        #region Методы интерфейса IProxyOperEditor

        public void OnBeforeCalculation()
        {
        }

        #endregion

        #region Валидация и проверка

        /// <returns>Истина, если не было ошибок и конструкция редуктора не нарушена.</returns>
        public bool DoCalculation()
        {
            // Clearing first makes a failed or throwing calculation leave no stale data behind for
            // the fragment editor.
            Calculation = null;
            try
            {
                var result = RunCalculation();
                if (result)
                {
                    Shaft.UpdateReferences(Document);
                    // Geometry is recalculated only after references are refreshed; a lock flag
                    // raised by this recalculation turns a successful calculation into a failure.
                    Shaft.Input.Geometry.Recalculate();

                    result = !Shaft.Input.Geometry.HintsAndLimits.IsLockCalculation;
                }

                return result;
            }
            catch (Exception)
            {
                //Диагностируем любую ошибку как ошибку валидации. Внутреннюю ошибку системы не ожидаем.
                _logger.LogError((int)GeneratorErrorCode.Calculation);
                return false;
            }
        }

        /// <returns>Истина, если не было ошибок и конструкция редуктора не нарушена.</returns>
        internal bool RunCalculation()
        {
            Calculation = new ShaftModelDataCalculation(Shaft, Document);
            return Calculation.Run();
        }

        #endregion

        /// <summary>
        /// Проверяет привязанные колеса и валы, которые привязаны ступицей к ступицам данного редуктора.
        /// </summary>
        /// <param name="doc">Текущий документ.</param>
        internal void CheckBindedShaftsOrWheels(Document doc)
        {
            void Check(StepLocation location)
            {
                // Each step's start and end binding is checked; bindings with no displayed object
                // or of the Empty type are skipped.
                foreach (var step in Shaft.Input.Geometry.SelectHandledList(location)?.List)
                {
                    foreach (var edgeBindingInfo in new[]
                             {
                                 step.Body.StartBindingInfo, step.Body.EndBindingInfo
                             })
                    {
                        if (edgeBindingInfo.DisplayedObjectId == 0 || edgeBindingInfo.Type == EdgeBindType.Empty)
                            continue;

                        switch (edgeBindingInfo)
                        {
                            // A shaft-step binding is kept only while the referenced external
                            // operation is still a shaft that has a step with the stored location
                            // and id.
                            case ShaftEdgeBindingInfo_ToShaftStep info:
                            {
                                var op = (Document.GetObjectById(info.ShaftExternalOperationId) as ExternalOperation)
                                    ?.ConstObject as ProxyObjects.ShaftOperation;
                                if (op == null || !op.HasStep(info.SelectedStepLocation, info.SelectedStepId))
                                {
                                    edgeBindingInfo.Reset();
                                }
                                break;
                            }
                            // A wheel-hub binding is kept only while the referenced operation is
                            // still a wheel with the stored hub index; any other binding type is
                            // left unchanged.
                            case ShaftEdgeBindingInfo_ToWheelHub info:
                            {
                                var op = (Document.GetObjectById(info.WheelExternalOperationId) as ExternalOperation)
                                    ?.ConstObject as ProxyObjects.WheelOperation;
                                if (op == null || !op.HasHub(info.SelectedHubIndex))
                                {
                                    edgeBindingInfo.Reset();
                                }
                                break;
                            }
                        }
                    }
                }
            }


            Check(StepLocation.Internal);
            Check(StepLocation.External);
        }


        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            try
            {
                // Runs the full machinery recalculation for the current external operation; any
                // exception it throws is swallowed.
                new MachineryFullRecalculation(Operation, Document, docHandler).Run();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Обновляет внеш. операцию редуктора.
        /// </summary>
        public void RefreshExternalOperation(MainProgress progress)
        {
            // Only the external operation and fragment placement are refreshed here; no
            // calculation or fragment rebuild takes place.
            if (!InsertInAssembly())
            {
                _logger.LogError((int)GeneratorErrorCode.General);
                return;
            }
        }

        /// <summary>
        /// Обновляет модельные данные у константного и волатильного объектов проксика.
        /// </summary>
        public void RefreshModelData()
        {
            // The constant object's data is deep-copied into a fresh operation, and the copy's
            // regeneration flags are cleared before it is handed on.
            var currentOperationData = new TFlex.Gears.Plugin.ProxyObjects.ShaftOperation();
            var constData = _options.ExternalOperation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.ShaftOperation;
            currentOperationData.DeepAssign(constData, true);
            currentOperationData.CheckVariablesChanged(true);
            currentOperationData.ClearRegenerationFlags();

            // The volatile object receives that cleaned copy, not the constant object itself, and
            // the fragments are moved to the machinery folder afterwards.
            if (_options.ExternalOperation.VolatileObject is TFlex.Gears.Plugin.ProxyObjects.ShaftOperation volatileOperationData)
            {
                volatileOperationData.Input.InitializeHolders(volatileOperationData);
                volatileOperationData.DeepAssign(currentOperationData, true);
                MoveFragmentsToFolder();
            }
        }

        /// <summary>
        /// Обновляет внутренние фрагменты редуктора.
        /// </summary>
        public void RefreshFragments(MainProgress progress)
        {
            // References are refreshed before path preparation, because the preparer reads the
            // shaft's document info.
            Shaft.UpdateReferences(Document);

            if (!PrepareShaftPath())
            {
                _logger.LogError((int)GeneratorErrorCode.General);
                return;
            }

            //Построение фрагментов корпуса и сохранение их в документ
            var shaftEditor = new ShaftFragmentEditor(ShaftPath, Shaft, Calculation, _options);
            if (!RunShaftGenerator(shaftEditor))
            {
                _logger.LogError((int)GeneratorErrorCode.General);
                return;
            }

            shaftEditor?.RecalculateTransformationsOfProxyFragments();
        }

        /// <summary>
        /// Выполняет перенос деталей редуктора в группу "Детали редукторов".
        /// </summary>
        public void MoveFragmentsToFolder()
        {
            Utils.MoveFragmentsToMachineryFolder(Utils.GetMachineryGroup(Document), Shaft.ShaftFragment.Value);
        }

        /// <summary>
        /// Подготавливает модельную часть данных для клиента.
        /// </summary>
        internal bool PrepareShaftPath()
        {
            // The preparer is given the shaft, the document and the shaft's document info; its
            // prototype path is stored whether or not preparation succeeds.
            var fragmentPreparer = new MachineryFragmentPreparerByDocumentCreation(Shaft, Document,
                Shaft.Input.ShaftDocumentInfo, false);

            ShaftPath = fragmentPreparer.PrototypePath;

            return fragmentPreparer.IsSuccess;
        }

        private bool RunShaftGenerator(ShaftFragmentEditor editor = null)
        {
            // A missing editor is created from the current path, shaft, calculation and options.
            editor ??= new ShaftFragmentEditor(ShaftPath, Shaft, Calculation, _options);
            //Построение фрагментов корпуса и сохранение их в документ
            if (!editor.Run())
                return false;
            return true;
        }

        /// <summary>
        /// Определяет геометрию ступеней у привязанных ступиц шестерне или валу. Эти привязки предусмотрены для того,
        /// чтобы шестерни и валы могли обновиться при регистрации нового уникального значения длиы у ступени данного вала.
        /// Вызов метода осуществляется для случая, когда была изменена какая-либо позиция у расчётного вала.
        /// </summary>
        internal void RecalcAnotherProxiesGeometry()
        {
            // External steps are processed before internal ones.
            RecalcSteps(StepLocation.External);
            RecalcSteps(StepLocation.Internal);
        }

        private void RecalcSteps(StepLocation location)
        {
            var geometryInput = Shaft.Input.Geometry;

            var steps = location == StepLocation.External
                ? geometryInput.OuterShaftSteps.List
                : geometryInput.InternalShaftSteps.List;


            foreach (var step in steps)
            {
                // Steps whose connected id does not resolve to an external operation, or whose
                // modification is empty, are skipped.
                if (Document.GetObjectById(step.Modification.ConnectedProxyObjectId)
                    is not ExternalOperation { } op ||
                    step.Modification.IsEmpty())
                {
                    continue;
                }
                var modification = step.Modification;
                // The relation is read before the owner geometry and input are recalculated, and
                // this early value decides the binding coordinate-system update below.
                var isGearRelationExist = modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft;

                // Publishing objects are set on the modification before its input is recalculated
                // from the connected operation.
                GearingAndJointHelper.UpdateOwnerGeometry(step, op, location); // установим новые объекты-издатели

                modification.RecalculateInput(op);

                // иначе пересчитывать извне смысла не имеет, так как связь односторонняя и перестроение произойдёт только
                // при обновлении колеса по колёсному проксику
                if (GearingAndJointHelper.GetParentInformationToBuild(op, modification.EntityNumber) != null &
                    isGearRelationExist)
                    GearingAndJointHelper.HandleBindingLCS(Shaft, op, Document, step);


                // обновляем ступицу
                if (modification.ConnectedProxyObjectId == 0 ||
                    modification.RelationByBindingAlongAxis != ShaftGearRelations.BindGearToShaft) continue;

                var startBindingInfo = step.Body.StartBindingInfo;
                var endBindingInfo = step.Body.EndBindingInfo;

                /* Обновление объектов модификации (ШПОНОЧНАЯ КАНАВКА, МКНО, МКНЗ),
                 * привязанных к ступице, идёт не самой модификацией, а ступицей
                 */
                startBindingInfo.Update();
                // Both edge bindings are updated, because objects tied to the hub, such as a
                // keyway, are refreshed through the hub bindings and not through the modification.
                endBindingInfo.Update();
            }
        }

    }
}
