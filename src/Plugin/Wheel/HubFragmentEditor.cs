/*
 * Edits the single hub part of a wheel and fits its shaft–hub joint part into the assembly.
 * PrepareInput builds a generator input for the hub at HubIndex and registers it, RunGenerator
 * edits that hub, InsertInAssembly places the hub fragment and any joint fragment, and
 * ApplyBoolean unites the two. The Hub property is filled in PrepareInput and read by the other
 * steps, so they rely on it having run first. Joint fragment ids are kept in
 * _wheelOperation.Input.Hub.ConnectorEntityIds, keyed by hub index and step slot 0. That lets
 * later calls find a fragment that was already inserted instead of adding a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using Resources = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Класс, отвечающий за редактирование одиночной детали.
    /// </summary>
    internal class HubFragmentEditor : FragmentEditorBase
    {
        #region Класс объявления поля
        /// <summary>
        /// Ссылка на ступицу.
        /// </summary>
        private GeneratorInput.Hub Hub { get; set; }

        /// <summary>
        /// Текущий индекс команды ступицы.
        /// </summary>
        private int CurrentCommandIndex { get; set; }

        /// <summary>
        /// Имя преобразования.
        /// </summary>
        protected static readonly string TransfGroupName = Resources.IDS_Wheel_HubFragmentTransfName;

        /// <summary>
        /// Тип внешней операции шлицевого соединения.
        /// </summary>
        private const int SplineJointTypeId = 100;

        /// <summary>
        /// Тип внешней операции шпоночного соединения.
        /// </summary>
        private const int KeyJointTypeId = 101;

        /// <summary>
        /// Тип внешней операции посадки с натягом.
        /// </summary>
        private const int FitJointTypeId = 130;
        #endregion

        #region Класс автосвойства
        /// <summary>
        /// Индекс заготовки ступицы.
        /// </summary>
        private int HubIndex { get; set; } = -1;
        #endregion

        #region Класс конструктор
        /// <summary>
        /// Конструктор редактора ступицы.
        /// </summary>
        /// <param name="path">Путь генератора.</param>
        /// <param name="wheelOperation">Внешняя операция колеса.</param>
        /// <param name="calculation">Расчёт колеса.</param>
        /// <param name="editorOptions">Параметры редактора.</param>
        /// <param name="masterDocument">Мастер документ.</param>
        /// <param name="hubIndex">Индекс заготовки ступицы.</param>
        public HubFragmentEditor(PrototypePath path, 
            WheelOperation wheelOperation,
            WheelModelDataCalculation calculation,
            EditorOptions editorOptions,
            Document masterDocument,
            int hubIndex)
            : base(path, wheelOperation, calculation, editorOptions, masterDocument)
        {
            // The index selects the hub in the wheel assembly's hub list. It is also the first key
            // of every per-hub lookup below (entity ids, reversal flags, lengths, model data), so
            // all per-hub data stays aligned by this one number.
            HubIndex = hubIndex;
        }
        #endregion

        #region Класс базовый метод
        /// <summary>
        /// Подготовка входных параметров для генераторов.
        /// </summary>
        /// <param name="document">Документ, в котором строится генератор.</param>
        /// <returns>Возвращает <see langword="true"/>, если успешно.</returns>
        protected override bool PrepareInput(Document document)
        {
            // Returns an empty DetailID when the index is outside the list, so a hub with no
            // stored fragment id gets a fresh one instead of throwing. For example, with two
            // stored ids and index 2, a new DetailID is returned.
            DetailID GetSafeId(List<DetailID> idsHubs, int index)
            {
                if (!Utils.IsValidIndex(idsHubs, index))
                    return new DetailID();
                return idsHubs[index];
            }

            // Without a calculation or a target document nothing can be built, and that is
            // reported as failure.
            if (_calculation == null || document == null)
                return false;

            WheelAssembly wheelAssembly = _calculation.WheelAssembly_wA;
            WheelOperationIds ids = _wheelOperation.Input.WheelOperationIds;
            // Only the fragment id lookup is range-guarded. The ElementAt and indexer lookups into
            // wheelAssembly.Hubs need HubIndex to be a valid index into that list.
            Hub = new GeneratorInput.Hub()
            {
                WheelEntity = WheelEntity.Hub,
                EntityIndex = HubIndex,
                Id = wheelAssembly.Hubs.ElementAt(HubIndex).Id,
                Input = wheelAssembly.Hubs.ElementAt(HubIndex).Parameters,
                HubSubAssemblyIndex = wheelAssembly.Hubs[HubIndex].IndexOfMasterHubSubAssembly,
                FragmentId = GetSafeId(ids.Hubs, HubIndex),
            };
            // The hub prototype path and fragment prefix are set on Hub before it is registered,
            // using the target document.
            SetupPrototypePath(Hub, Resources.IDS_Wheel_FragmentPrefix_Hub, Resources.IDS_Constants_Wheel_HubPrototypePath, document);
            // Adding Hub to _input.Hubs makes it part of the generator input held by the base
            // editor.
            _input.Hubs.Add(Hub);
            return true;
        }
        #endregion

        #region Класс переопределение метода редактирования 3D модели
        /// <summary>
        /// Запуск генератора.
        /// </summary>
        /// <returns>Возвращает <see langword="true"/>, если успешно.</returns>
        protected override bool RunGenerator()
        {
            // The generator works on the same Hub object prepared earlier. Its result is not
            // checked, so this step reports success unless Edit throws.
            HubGenerator generator = new HubGenerator(Hub);
            generator.Edit();
            return true;
        }
        #endregion

        #region Класс Внедрение и преобразования деталей присоединений в основную сборку
        /// <summary>
        /// Inserts the joint part file for one hub as a fragment, at most once. If the stored id
        /// still resolves to a Fragment3D, nothing is done. For key joints, entity index 0 picks
        /// the shaft keyway path and any other value picks the hub keyway path.
        /// </summary>
        internal void InsertConnectorFragment(int connectorIndex, ExternalOperation connectorExternalOperation, int connectorEntityIndex, Document document)
        {
            string connFullPath = string.Empty;
            // Only step slot 0 is used for connector data in this class.
            int stepIndex = 0;
            Fragment3D connFragment = null;
            if (connectorExternalOperation == null)
                return;

            // A stored id of 0 means no fragment has been recorded yet, so the document lookup is
            // skipped.
            ulong connectorEntityId = _wheelOperation.Input.Hub.ConnectorEntityIds.Get(connectorIndex, stepIndex);
            if (connectorEntityId != 0)
            {
                connFragment = document.GetObjectById(connectorEntityId) as Fragment3D;
                if (connFragment != null)
                    return;
            }
      
            // The joint type decides which file is inserted. Fit joints choose no file path.
            switch (connectorExternalOperation.TypeID)
            {
                case KeyJointTypeId:
                    KeyJoint keyJoint = connectorExternalOperation.ConstObject as KeyJoint;
                    connFullPath = connectorEntityIndex == 0 ? keyJoint.Input.CommonParameters.ShaftKeywayPath : keyJoint.Input.CommonParameters.HubKeywayPath;
                    break;

                case SplineJointTypeId:
                    // For spline joints, the fragment path is stored relative to the document, so
                    // it is combined with document.FilePath.
                    ParentInformation parentInformation = GearingAndJointHelper.GetParentInformationToBuild((connectorExternalOperation.ConstObject as SplineJoint).Input, connectorEntityIndex);
                    connFullPath = Path.Combine(document.FilePath, parentInformation.FragmentData.RelativePath);
                    break;

                case FitJointTypeId:
                    break;

                default:
                    // Any other external operation type is rejected, with the type id as the
                    // parameter name and value.
                    throw new ArgumentOutOfRangeException(connectorExternalOperation.TypeID.ToString(), connectorExternalOperation.TypeID, null);
            }

            // The parent information is marked as built before the path and file checks run. It is
            // therefore marked even when no fragment ends up inserted.
            if (_wheelOperation.DocumentChangeHandler != null)
                GearingAndJointHelper.GetParentInformationToBuild(connectorExternalOperation, connectorEntityIndex).IsGeometryBuild = true;
            // A key joint with no keyway path set ends here without inserting anything.
            if (connFullPath == null)
                return;

            // No fragment is created and no id is stored unless the file exists at its full path.
            // A later call will therefore try again.
            if (!DoesDocumentExist(GetFullPath(connFullPath)))
                return;

            connFragment = new Fragment3D(connFullPath, document);

            // Storing the new ObjectId is what makes the early return above work on the next call.
            _wheelOperation.Input.Hub.ConnectorEntityIds.Set(connectorIndex, stepIndex, connFragment.ObjectId);
        }

        /// <summary>
        /// Positions the hub's joint fragment along X, plus a half turn for reversed hubs with key
        /// joints. All base transformation groups are deleted and one named group is rebuilt, so
        /// repeated calls replace the moves instead of stacking them.
        /// </summary>
        internal void TransformConnectorFragment(int connectorIndex, ExternalOperation connectorExternalOperation, int elementIndex, Document document)
        {
            int stepIndex = 0;
            if (connectorExternalOperation == null)
                return;

            ulong connectorEntityId = _wheelOperation.Input.Hub.ConnectorEntityIds.Get(connectorIndex, stepIndex);
            // An id of 0, or an id whose object is gone, yields null and leaves the document
            // untouched.
            Fragment3D connFragment = document.GetObjectById(connectorEntityId) as Fragment3D;
            if (connFragment == null)
                return;

            connFragment.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transfGroup = connFragment.Transformations.AddBaseTransfGroup();
            transfGroup.Name = TransfGroupName;
            // This value is subtracted from the X move. It stays 0 for an unreversed
            // non-cylindrical key and for left-edge or other bindings of an unreversed cylindrical
            // key.
            double keyOwerLenght = 0;
            switch (connectorExternalOperation.TypeID)
            {
                // Spline fragments are moved only to the hub origin X value taken from this hub's
                // model data.
                case SplineJointTypeId:
                    transfGroup.AddMoveTransf(TransformationCoordinate.X, _calculation.ModelData.HubModelDatas[connectorIndex].HubOriginXValue);
                    break;

                case KeyJointTypeId:
                    KeyJoint keyJoint = connectorExternalOperation.ConstObject as KeyJoint;
                    // At this point the old groups are already gone, so the fragment keeps only
                    // the empty named group.
                    if (keyJoint == null)
                        return;
                    // Reversed hub with a cylindrical key: right-edge binding gives length minus
                    // additional offset, and any other binding gives the additional offset. A
                    // non-cylindrical key gives the full length. Example: with length 50 and
                    // additional offset 10, right-edge binding gives 40.
                    if (_wheelOperation.Input.Hub.IsHubReversed.Get(connectorIndex, stepIndex))
                    {
                        if (keyJoint.Input.CommonParameters.KeyType == Key.KeyType.Cylindrical)
                        {
                            switch (_wheelOperation.Input.Hub.BindingOptions.Get(connectorIndex, stepIndex))
                            {
                                case BindingOptions.ToRightEdge:
                                    keyOwerLenght = _wheelOperation.Input.Hub.Lengths.Parameters[connectorIndex] - _wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(connectorIndex, stepIndex).AdditionalOffsetAlongAxis;
                                    break;
                                default:
                                    keyOwerLenght = _wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(connectorIndex, stepIndex).AdditionalOffsetAlongAxis;
                                    break;
                            }
                        }
                        else
                            keyOwerLenght = _wheelOperation.Input.Hub.Lengths.Parameters[connectorIndex];
                    }
                    else
                    {
                        // Unreversed hub with a cylindrical key: only right-edge binding gives a
                        // nonzero value, namely minus length plus additional offset. Example: −50
                        // + 10 = −40.
                        if (keyJoint.Input.CommonParameters.KeyType == Key.KeyType.Cylindrical)
                        {
                            switch (_wheelOperation.Input.Hub.BindingOptions.Get(connectorIndex, stepIndex))
                            {
                                case BindingOptions.ToLeftEdge:
                                    break;
                                case BindingOptions.ToRightEdge:
                                    keyOwerLenght = -_wheelOperation.Input.Hub.Lengths.Parameters[connectorIndex] + _wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(connectorIndex, stepIndex).AdditionalOffsetAlongAxis;
                                    break;
                                default:
                                    keyOwerLenght = 0;
                                    break;
                            }
                        }
                    }
                    // X move = OffsetAlongAxis + HubOriginX − keyOwerLenght. Example: with offset
                    // 5, origin 100 and keyOwerLenght 40 (the reversed case), the move is 65. With
                    // −40 (the unreversed right-edge case), it is 145.
                    transfGroup.AddMoveTransf(TransformationCoordinate.X, _wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(connectorIndex, stepIndex).OffsetAlongAxis + 
                        _calculation.ModelData.HubModelDatas[connectorIndex].HubOriginXValue - 
                        keyOwerLenght);
                    // The 180° turn about Z is added after the move in the same group, only for
                    // reversed hubs.
                    if (_wheelOperation.Input.Hub.IsHubReversed.Get(connectorIndex, stepIndex))
                        transfGroup.AddRotateTransf(TransformationCoordinate.Z, 180);

                    break;

                default:
                    throw new ArgumentOutOfRangeException(connectorExternalOperation.TypeID.ToString(), connectorExternalOperation.TypeID, null);
            }
        }

        /// <summary>
        /// Метод подготавливает входные данные для внешних операций соединений ступицы и вала.
        /// </summary>
        /// <param name="connectorExternalOperation">Внешняя операция соединения.</param>
        /// <param name="hubIndex">Индекс ступицы.</param>
        /// <param name="stepIndex">Индекс шага.</param>
        private bool PrepareConnectorFragment(ExternalOperation connectorExternalOperation, int hubIndex, int stepIndex)
        {
            // Hands the joint's external operation to a JointUpdater with the matching Prepare
            // callback, so the joint is rebuilt against this hub. A null operation is reported as
            // failure.
            if (connectorExternalOperation == null)
                return false;

            var jointUpdater = new JointUpdater();
            DocumentChangesHandler documentChangeHandler = _wheelOperation.DocumentChangeHandler;
            // The Prepare callbacks read CurrentCommandIndex for SetSelectedId, so it must be set
            // before the updater calls them.
            CurrentCommandIndex = hubIndex;

            // A joint already connected to this hub, or a run that does not ask to recalculate
            // connected proxies, needs no update. Both cases count as success.
            if (_wheelOperation.Input.Hub.IsConnectorConnected.Get(hubIndex, stepIndex) || !_wheelOperation.Input.HasToRecalculateConnectedProxies)
                return true;

            // The joint type picks both the updater call and the Prepare callback that is passed
            // to it.
            switch (connectorExternalOperation.TypeID)
            {
                case KeyJointTypeId:
                    if ((connectorExternalOperation.ConstObject as KeyJoint).Input.CommonParameters.KeyCreationInfo.Hub ==
                        GearingCreationMode.OnPluginDetail && _wheelOperation.Input.Hub.IsConnectorConnected.Get(hubIndex, stepIndex))
                        return true;

                    jointUpdater.UpdateKeyJointConnector(PrepareKeyJoint, connectorExternalOperation, _editorOptions.Document, documentChangeHandler);
                    break;

                case SplineJointTypeId:
                    if ((connectorExternalOperation.ConstObject as SplineJoint).Input.SplineCreationInfo.Hub ==
                        GearingCreationMode.OnPluginDetail && _wheelOperation.Input.Hub.IsConnectorConnected.Get(hubIndex, stepIndex))
                        return true;

                    jointUpdater.UpdateSplineJointConnector(PrepareSplineJoint, connectorExternalOperation, _editorOptions.Document, documentChangeHandler);
                    break;

                case FitJointTypeId:
                    // Fit joints go to the updater without a prior creation-mode check.
                    jointUpdater.UpdateFitJointConnector(PrepareFitJoint, connectorExternalOperation, _editorOptions.Document, documentChangeHandler);
                    break;

                default:
                    // Unknown joint types throw, in the same way as in the other connector
                    // switches.
                    throw new ArgumentOutOfRangeException(connectorExternalOperation.TypeID.ToString(), connectorExternalOperation.TypeID, null);
            }

            return true;
        }

        /// <summary>
        /// Метод подготавливает шпоночное соединение к построению на ступице.
        /// </summary>
        /// <param name="keyJoint">Шпоночное соединение.</param>
        public void PrepareKeyJoint(KeyJoint keyJoint)
        {
            // The external operation comes from the editor options, not from a parameter. It is
            // written into the key joint as the hub-side entity.
            ExternalOperation connectorExternalOperation = _editorOptions.ExternalOperation;
            ParentInformation parentInformation = keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent;

            // A key built only as a key part would give no keyway in the hub, so key-only mode is
            // turned off and a shaft-only keyway is set to both.
            if (keyJoint.Input.ParallelKey.Model.CreateOnlyKey)
            {
                keyJoint.Input.ParallelKey.Model.CreateOnlyKey = false;
            }

            if (keyJoint.Input.ParallelKey.Model.KeywaysToCreate == Key.KeywaysToCreate.ShaftKeyway)
            {
                keyJoint.Input.ParallelKey.Model.KeywaysToCreate = Key.KeywaysToCreate.Both;
            }

            // The hub-side entity is pointed at the connector external operation by ObjectId and
            // name, using the first list index and selection.
            ConnectedPluginEntity connectedPluginEntity = keyJoint.Input.CommonParameters.ConnectedHubPluginEntity;
            connectedPluginEntity.IndexInList = 0;
            connectedPluginEntity.Id = connectorExternalOperation.ObjectId;
            connectedPluginEntity.Name = connectorExternalOperation.Name;
            connectedPluginEntity.SelectedIndex = 0;
            keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.LocationTag = MachineryLocationTagValues.Hub;
            keyJoint.Input.CommonParameters.KeyCreationInfo.SetData(connectorExternalOperation, 1);
            // The hub parent refers back to the key joint through the joint's own SelfId.
            keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.JointProxyId = keyJoint.Input.CommonParameters.SelfId;
            keyJoint.Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
            // Wheel data is copied into the key joint only when the operation holds a
            // WheelOperation. Otherwise this step is skipped.
            WheelOperation connOperation = connectorExternalOperation.ConstObject as WheelOperation;

            if (connOperation != null)
                keyJoint.SetWheelData(connOperation, _editorOptions.Document);

            // Both the flag and the creation mode mark the hub keyway as built on the plugin's own
            // detail.
            keyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
            keyJoint.Input.CommonParameters.HubKeywayCreationMode = Key.KeywayCreationMode.OnPluginDetail;
            KeyJoint.SetLeadingEntityDataToKey(keyJoint, connectorExternalOperation, keyJoint.GetKeyLeadingEntity(), _editorOptions.Document, 0);
            keyJoint?.UpdateChangeHandler(_wheelOperation.DocumentChangeHandler);
            // parentInformation is the same HubParent object changed above. Its selected id
            // becomes the hub index stored by PrepareConnectorFragment.
            parentInformation.SetData(connectorExternalOperation);
            parentInformation.SetSelectedId(CurrentCommandIndex);
        }

        /// <summary>
        /// Метод подготавливает шлицевое соединение к построению на ступице.
        /// </summary>
        /// <param name="splineJoint">Шлицевое соединение.</param>
        public void PrepareSplineJoint(ref SplineJoint splineJoint)
        {
            // Follows the same pattern as PrepareKeyJoint: the operation comes from the editor
            // options and is written into the joint's hub parent.
            ExternalOperation connectorExternalOperation = _editorOptions.ExternalOperation;
            ParentInformation parentInformation = (splineJoint).Input.SplineCreationInfo.HubParent;

            // A spline joint chosen for the shaft only is widened to shaft and hub so that the hub
            // side is built.
            if (splineJoint.Input.FaceSelectionInput.JointPart == PartOfConnection.Shaft)
            {
                splineJoint.Input.FaceSelectionInput.JointPart = PartOfConnection.ShaftAndHub;
            }

            // The hub side of the spline is built on the plugin detail. The selected id is set
            // from CurrentCommandIndex as for key joints.
            splineJoint.Input.SplineCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
            splineJoint?.UpdateChangeHandler(_wheelOperation.DocumentChangeHandler);
            parentInformation.SetData(connectorExternalOperation);
            parentInformation.SetSelectedId(CurrentCommandIndex);
        }

        /// <summary>
        /// Метод подготавливает посадку с натягом к построению на ступице.
        /// </summary>
        /// <param name="fitJoint">Посадка с натягом.</param>
        public void PrepareFitJoint(FitJointOperation fitJoint)
        {
            ExternalOperation connectorExternalOperation = _editorOptions.ExternalOperation;
            ParentInformation parentInformation = (fitJoint).Input.FitCreationInfo.HubParent;

            // Fit joints get the same hub-side settings as splines, without any change to the
            // joint part.
            fitJoint.Input.FitCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
            fitJoint?.UpdateChangeHandler(_wheelOperation.DocumentChangeHandler);
            parentInformation.SetData(connectorExternalOperation);
            parentInformation.SetSelectedId(CurrentCommandIndex);
        }
        #endregion

        #region Базовый метод вставки шаблона
        /// <summary>
        /// Добавление полученного документа в сборку и выполнения всех возможных преобразований.
        /// </summary>
        /// <param name="document">Документ, в котором строится генератор.</param>
        /// <returns>Успешно ли прошло добавление.</returns>
        protected override bool InsertInAssembly(Document document)
        {
            // All Fragment3D objects are captured before anything is inserted. ClearUp later
            // deletes every captured fragment that was not kept, so fragments inserted during this
            // call are never candidates for deletion.
            int stepIndex = 0;
            List<Fragment3D> actualFragmentsInDocument = new List<Fragment3D>();
            List<ModelObject> allModelObjectsInDocument = document.GetObjects().Where(o => o is Fragment3D).ToList();
            ObjectArray arrayToDelete = new ObjectArray();
            // The visibility variable is read once and later used as the suppression of the joint
            // fragment.
            Variable visibilityVariable = GetVisibilityVariable(document);

            // The hub fragment is always kept.
            InsertMainFragment(document, Hub);
            actualFragmentsInDocument.Add(Hub.Fragment);

            // The stored hub id is filled in only when its slot exists and is still 0. A nonzero
            // id is never overwritten.
            if (Utils.IsValidIndex(_wheelOperation.Input.WheelOperationIds.Hubs, HubIndex) &&
                _wheelOperation.Input.WheelOperationIds.Hubs.ElementAt(HubIndex).Id == 0)
                _wheelOperation.Input.WheelOperationIds.Hubs.ElementAt(HubIndex).Id = Hub.FragmentId.Id;

            // A null operation means this hub has no joint, so any joint fragment left from
            // earlier becomes stale.
            ExternalOperation connectorExternalOperation = _wheelOperation.GetConnectorExternalOperation(_masterDocument, HubIndex, stepIndex);
            if (connectorExternalOperation != null)
            {
                // Preparation and input recalculation run only with a change handler and while the
                // joint is not yet connected. Only key and spline joints get a recalculation here.
                if (_wheelOperation.DocumentChangeHandler != null &&
                    !_wheelOperation.Input.Hub.IsConnectorConnected.Get(HubIndex, stepIndex))
                {
                    PrepareConnectorFragment(connectorExternalOperation, HubIndex, stepIndex);
                    if (connectorExternalOperation.ConstObject is KeyJoint)
                        new WheelPartModificationInput().RecalculateKeyJointInput(connectorExternalOperation, _wheelOperation, document);
                    if (connectorExternalOperation.ConstObject is SplineJoint)
                        new WheelPartModificationInput().RecalculateSplineJointInput(connectorExternalOperation, _wheelOperation, document);
                }
                // The joint fragment is inserted and placed whether or not preparation ran.
                AddConnectorFragments();
            }
            else
            {
                AddToDeleteUnusedConnectorFragments();
            }

            // Stale joint fragments and unlisted fragments are gathered first and then deleted in
            // a single call, before file links are refreshed.
            ClearUp();
            document.DeleteObjects(arrayToDelete, new DeleteOptions(true));
            document.FileLinks.RefreshNonActual();
            return true;

            void AddConnectorFragments()
            {
                // The active connector index decides which part of the joint is inserted, for
                // example the shaft keyway (0) or the hub keyway.
                int entityIndex = _wheelOperation.Input.Hub.GetActiveConnectorIndex(HubIndex);
                InsertConnectorFragment(HubIndex, connectorExternalOperation, entityIndex, document);
                // Reading the fragment back by its stored id covers both a fragment inserted just
                // now and one found from an earlier run.
                Fragment3D connFragment = document.GetObjectById(_wheelOperation.Input.Hub.ConnectorEntityIds.Get(HubIndex, stepIndex)) as Fragment3D;
                if (connFragment != null)
                {
                    actualFragmentsInDocument.Add(connFragment);
                    // Sets the integer attribute named by
                    // ShaftBooleansManager.FragmentAttributeNameBase on the joint fragment, with
                    // value 0.
                    MachineryFragmentManager.SetAndReturnIntAttribute(ref connFragment, 
                        ShaftBooleansManager.FragmentAttributeNameBase, 
                        0,
                        string.Empty);
                    // The joint fragment's visibility is tied to the document's visibility
                    // variable.
                    connFragment.Suppression = new Suppression(visibilityVariable);
                    // The placement is rebuilt on every insert pass, so changed lengths or offsets
                    // take effect.
                    TransformConnectorFragment(HubIndex, connectorExternalOperation, entityIndex, document);
                }
            }

            // Queues the old joint fragment for deletion and resets its stored id to 0. A later
            // InsertConnectorFragment call will then insert a new one.
            void AddToDeleteUnusedConnectorFragments()
            {
                ModelObject connFragmentToDelete = document.GetObjectById(_wheelOperation.Input.Hub.ConnectorEntityIds.Get(HubIndex, stepIndex));
                if ((connectorExternalOperation == null) && (connFragmentToDelete != null))
                {
                    arrayToDelete.Add(document.GetObjectById(_wheelOperation.Input.Hub.ConnectorEntityIds.Get(HubIndex, stepIndex)));
                    _wheelOperation.Input.Hub.ConnectorEntityIds.Set(HubIndex, stepIndex, 0);
                }
            }

            // Every captured fragment that is neither the hub fragment nor in the kept list is
            // queued for deletion. Example: if the document holds the hub, the current joint and a
            // leftover fragment, only the leftover is deleted.
            void ClearUp()
            {
                foreach (var modelObject in allModelObjectsInDocument)
                {
                    Fragment3D fragment = modelObject as Fragment3D;
                    if (fragment == null || ReferenceEquals(fragment, Hub.Fragment) || actualFragmentsInDocument.Contains(fragment))
                        continue;
                    arrayToDelete.Add(fragment);
                }
            }
        }
        #endregion

        #region Класс переопределение метода вставки шаблона
        /// <summary>
        /// Применение результатов выполнения команд к фрагменту(вырезание, присоединение).
        /// </summary>
        /// <param name="document">Документ, в котором выполняется генератор.</param>
        /// <returns>Успешно ли прошли операции.</returns>
        protected override bool ApplyBoolean(Document document)
        {
            // Unites the hub fragment with its joint fragment. When the hub has no joint, there is
            // nothing to unite and the call succeeds.
            int stepIndex = 0;
            BooleanCommandHandler handler = new BooleanCommandHandler(document);

            ExternalOperation connectorExternalOperation = _wheelOperation.GetConnectorExternalOperation(_masterDocument, HubIndex, stepIndex);
            if (connectorExternalOperation == null)
                return true;

            Fragment3D connFragment = document.GetObjectById(_wheelOperation.Input.Hub.ConnectorEntityIds.Get(HubIndex, stepIndex)) as Fragment3D;
            // The hub id comes first and the joint id second. This is why index 1 is removed when
            // connected entities are not in full mode, and the joint fragment is suppressed in
            // that case.
            List<ulong> ids = new List<ulong> { Hub.FragmentId.Id, _wheelOperation.Input.Hub.ConnectorEntityIds.Get(HubIndex, stepIndex) };
            if (!_wheelOperation.Input.Model.AreConnectedEntitiesInFullMode)
            {
                ids.RemoveAt(1);
                if (connFragment != null)
                    connFragment.Suppression = true;
            }

            AddExtraFragment(document, ids, connFragment != null);
            // Calls the base overload with a Unite operation and no fitting, stored under
            // ConnectorBoolId at HubIndex. A failure there is passed on as false.
            if (!ApplyBoolean(document, handler, _wheelOperation.Input.WheelOperationIds.ConnectorBoolId,
                              HubIndex, ids, BooleanOperation.FunctionType.Unite, BooleanOperation.FittingType.NoFitting, 
                              0, true))
            {
                return false;
            }

            // Changes are applied before the diagnostics are read. Any diagnostic on this hub's
            // boolean operation counts as failure, and unused commands are then left in place.
            document.ApplyChanges();
            if (document.Diagnostics.Where(it => it.Object.ObjectId == _wheelOperation.Input.WheelOperationIds.ConnectorBoolId.ElementAt(HubIndex).Id).FirstOrDefault() != null)
                return false;

            // Unused boolean commands are removed only after a successful check.
            handler.DeleteUnusedCommands(document);
            return true;
        }
        #endregion
    }
}
