/*
 * Builds a load-flow diagram for the gear pairs, joints, shafts, wheels and mechanisms of an
 * assembly document, pushes loads along it, and prepares the data for a scheme view. The
 * constructor gathers the matching external operations and turns every bound side of each one into
 * a MachineryConnectObject with a running id. CreateWay then seeds start and merge loads from the
 * LoadsDiagramInput and repeats direction passes until the count of neutral objects stops
 * changing. It also links merge points and lays the walk from each start into numbered load lines
 * and a row/column grid. SetLoadAndCalculationObjects, CheckStrengthResults and
 * SetObjectsForSchemeWindow read that state, so they must follow CreateWay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.LoadsDiagram;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;


namespace TFlex.Gears
{
    /// <summary>
    /// Holds every list the diagram works on. The lists are public, so callers and the scheme view
    /// read the results directly. The lists share objects: a MachineryConnectObject reached through
    /// StartMachineryConnectItems is the same instance held in MachineryConnectItems, since the
    /// code sets its properties through the list indexer. Direction and load changes made through
    /// one list are therefore seen through the other.
    /// </summary>
    class LoadDiagram
    {
        /// <summary>
        /// Assembly document in which every part id (ulong) is resolved back to its
        /// ExternalOperation through GetObjectById. The same document is passed to each updater
        /// when loads are written back into operations.
        /// </summary>
        private Document _assembly;
        /// <summary>
        /// Shared input and output. It supplies the start, merge and intermediate load parameters
        /// and receives the invalid-strength name list and the alarm ids. Its _basePartID and
        /// _complexForceID fields are set just before every SetLoadByParam call, which then reads
        /// values through _input.GetParamByLoadTypes.
        /// </summary>
        private LoadsDiagramInput _input;

        /// <summary>
        /// Количество ветвлений
        /// </summary>
        public int BranchingNumber { get; set; }
        /// <summary>
        /// количество ветвей
        /// </summary>
        public int AllBranchNumber { get; set; }
        /// <summary>
        /// количество строк в структуре
        /// </summary>
        public int RowCount { get; set; }
        /// <summary>
        /// количество колонок в структуре
        /// </summary>
        public int ColumnCount { get; set; }
        /// <summary>
        /// количество строк во внешней структуре
        /// </summary>
        public int ExternalRowCount { get; set; }

        /// <summary>
        /// Список ID ТСС
        /// </summary>
        public List<ulong> ExternalOperationsID { get; private set; } = new List<ulong>();
        /// <summary>
        /// Список источников и TСС
        /// </summary>
        public List<MachineryObject> MachineryItems { get; private set; } = new List<MachineryObject>();
        /// <summary>
        /// Список стартовых TСС
        /// </summary>
        public List<MachineryObject> SortStartMachineryItems { get; private set; } = new List<MachineryObject>();
        /// <summary>
        /// Список слияний TСС
        /// </summary>
        public List<MachineryObject> SortMergeMachineryItems { get; private set; } = new List<MachineryObject>();
        /// <summary>
        /// Список деталей
        /// </summary>
        public List<MachineryObject> DetailItems { get; private set; } = new List<MachineryObject>();
        /// <summary>
        /// Список соединений
        /// </summary>
        public List<MachineryObject> JointItems { get; private set; } = new List<MachineryObject>();
        /// <summary>
        /// Список механизмов
        /// </summary>
        public List<MachineryObject> MechanismItems { get; private set; } = new List<MachineryObject>();

        /// <summary>
        /// Список условных элементов
        /// </summary>
        public List<MachineryConnectObject> MachineryConnectItems { get; private set; } = new List<MachineryConnectObject>();
        /// <summary>
        /// Список стартовых условных элементов
        /// </summary>
        public List<MachineryConnectObject> StartMachineryConnectItems { get; private set; } = new List<MachineryConnectObject>();
        /// <summary>
        /// Список условных элементов слияния
        /// </summary>
        public List<MachineryConnectObject> MergeMachineryConnectItems { get; private set; } = new List<MachineryConnectObject>();

        /// <summary>
        /// Список деталей (аналоги напиленных деталей)
        /// </summary>
        public List<MachineryVisualDetail> Details { get; private set; } = new List<MachineryVisualDetail>();
        /// <summary>
        /// Список механизмов (аналоги напиленных деталей)
        /// </summary>
        public List<MachineryVisualDetail> Mechanisms { get; private set; } = new List<MachineryVisualDetail>();

        /// <summary>
        /// Список стартовых тС
        /// </summary>
        public List<ComplexLoadInput_Gearing> StartLoads { get; set; } = new List<ComplexLoadInput_Gearing>();
        /// <summary>
        /// Спсиок тС слияния
        /// </summary>
        public List<ComplexLoadInput_Gearing> MergeLoads { get; set; } = new List<ComplexLoadInput_Gearing>();
        /// <summary>
        /// Спсиок тС завершения
        /// </summary>
        public List<ComplexLoadInput_Gearing> EndLoads { get; set; } = new List<ComplexLoadInput_Gearing>();

        /// <summary>
        /// Список ТСС слияния, созднаных плагином
        /// </summary>
        public List<ulong> RandomMergerObj { get; set; } = new List<ulong>();
        /// <summary>
        /// Спсиок ТСС слияния, созднаных пользователем
        /// </summary>
        public List<ulong> UserMergerObj { get; set; } = new List<ulong>();

        /// <summary>
        /// Список стартовых ТСС
        /// </summary>
        public List<ulong> StartParentProxyIdList { get; set; } = new List<ulong>();
        /// <summary>
        /// Список промежуточных ТСС
        /// </summary>
        public List<MachineryObjectID> IntermediateMachineryList { get; set; } = new List<MachineryObjectID>();
        /// <summary>
        /// Спсиок промежуточных ТСС представленных структурой списка
        /// </summary>
        public List<List<MachineryObjectID>> IntermediateMachineryStructList { get; set; } = new List<List<MachineryObjectID>>();
        /// <summary>
        /// Список структуры промежуточных ТСС
        /// </summary>
        public List<List<MachineryExternalObjectID>> IntermediateExternalStructList { get; set; } = new List<List<MachineryExternalObjectID>>();
        /// <summary>
        /// Список завершающих ТСС
        /// </summary>
        public List<ulong> EndParentProxyIdList { get; set; } = new List<ulong>();

        /// <summary>
        /// Список имен не валидных демонстраторов
        /// </summary>
        public List<string> StrengthInValidResultsObjName { get; set; } = new List<string>();

        /// <summary>
        /// Список ТС со смещениями
        /// </summary>
        public List<MachineryLoadLine> LoadDiagramDetailSchemeObjects { get; set; } = new List<MachineryLoadLine>();
        /// <summary>
        /// Список объединенных ТС
        /// </summary>
        public List<MachineryLoadLine> CombinedDetailSchemeObjects { get; set; } = new List<MachineryLoadLine>();

        /// <summary>
        /// Список ветвлений
        /// </summary>
        public List<List<int>> Branches { get; set; } = new List<List<int>>();
        /// <summary>
        /// Список объединений
        /// </summary>
        public List<List<int>> Merges { get; set; } = new List<List<int>>();
        
        /// <summary>
        /// Reads the document once. It collects the supported operations, wraps them as
        /// MachineryObject items, sorts them into details, joints and mechanisms, then creates one
        /// connect object per bound side. Nothing is directed or loaded yet; CreateWay does that
        /// later from this state.
        /// </summary>
        public LoadDiagram(Document assembly, LoadsDiagramInput input)
        {
            _assembly = assembly;
            _input = input;
            // Reset here so that strength names gathered later by RewriteAndCalculationOdj and
            // CheckStrengthResults start from an empty list for this diagram.
            StrengthInValidResultsObjName.Clear();
            // Must run first: it fills ExternalOperationsID, which the loop below turns into
            // MachineryItems.
            SetProxyItems();

            MachineryItems.Clear();
            if (ExternalOperationsID.Count() > 0)
            {
                // Numbers start at 1 and grow only for ids that still resolve to an
                // ExternalOperation. With ids a, b, c where b no longer resolves, a gets 1 and c
                // gets 2.
                int externalOperationID = 0;
                foreach (var item in ExternalOperationsID)
                {
                    var op = _assembly.GetObjectById(item) as ExternalOperation;
                    if (op is not null)
                    {
                        externalOperationID++;
                        // GetProxyObjectsId on the operation's object decides the ProxyObjectsType
                        // that every later type check in this class relies on.
                        MachineryItems.Add(new MachineryObject(item, externalOperationID, GeneralUtils.Utils.GetProxyObjectsId(op.ConstObject)));
                    }

                }
            }

            DetailItems.Clear();
            JointItems.Clear();
            MechanismItems.Clear();

            if (MachineryItems.Count() > 0)
            {
                foreach (var item in MachineryItems)
                {
                    // The three type sets are disjoint, so each item lands in at most one of
                    // DetailItems, JointItems and MechanismItems. CreateVisualDetail needs both
                    // details and joints to build anything.
                    if (item.ProxyObjectsType == TFProxyObjectsId.Shaft || item.ProxyObjectsType == TFProxyObjectsId.Wheel)//Детали
                    {
                        DetailItems.Add(item);
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.Gearing || item.ProxyObjectsType == TFProxyObjectsId.BevelGearing || item.ProxyObjectsType == TFProxyObjectsId.WormGearing || item.ProxyObjectsType == TFProxyObjectsId.SplineJoint || item.ProxyObjectsType == TFProxyObjectsId.KeyJoint || item.ProxyObjectsType == TFProxyObjectsId.FitJoint)//Соединения
                    {
                        JointItems.Add(item);
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.ThreePinionChain || item.ProxyObjectsType == TFProxyObjectsId.SingleRowPlanetaryGear)//Механизмы
                    {
                        MechanismItems.Add(item);
                    }
                }
            }

            MachineryConnectItems.Clear();

            if (MachineryItems.Count() > 0)
            {
                // One counter for the whole loop, passed by ref, so connect-object ids are unique
                // across all operations and run 1, 2, 3 in creation order. 0 is never issued,
                // which lets later code treat a target id of 0 as having no further object.
                int currentIdentificator = 0;

                foreach (var item in MachineryItems)
                {
                    // Each gear-pair or joint operation yields up to two connect objects: the
                    // pinion or shaft side as FirstOrOuterFace and the gear or hub side as
                    // SecondOrInnerFace. A side is added only when its ParentProxyId is non-zero,
                    // so a gear pair bound on the pinion side only gives one object.
                    if (item.ProxyObjectsType == TFProxyObjectsId.Gearing)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemPair = op.ConstObject as GearPair;
                            if (itemPair is not null)
                            {
                                if (itemPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Parameters.OnPluginBindingParam.PinionParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Parameters.OnPluginBindingParam.GearParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.BevelGearing)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemPair = op.ConstObject as BevelGearPair;
                            if (itemPair is not null)
                            {
                                if (itemPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Parameters.OnPluginBindingParam.PinionParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Parameters.OnPluginBindingParam.GearParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    // Worm pairs keep their binding under Input rather than Parameters; the face
                    // mapping is the same as for the other gear pairs.
                    if (item.ProxyObjectsType == TFProxyObjectsId.WormGearing)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemPair = op.ConstObject as WormGearPair;
                            if (itemPair is not null)
                            {
                                if (itemPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Input.OnPluginBindingParam.PinionParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemPair.Input.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemPair.Input.OnPluginBindingParam.GearParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    // Spline, key and fit joints use the shaft parent as the outer face and the
                    // hub parent as the inner face, read from their own creation info.
                    if (item.ProxyObjectsType == TFProxyObjectsId.SplineJoint)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemObj = op.ConstObject as SplineJoint;
                            if (itemObj is not null)
                            {
                                if (itemObj.Input.SplineCreationInfo.ShaftParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.SplineCreationInfo.ShaftParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemObj.Input.SplineCreationInfo.HubParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.SplineCreationInfo.HubParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.KeyJoint)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemObj = op.ConstObject as KeyJoint;
                            if (itemObj is not null)
                            {
                                if (itemObj.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.CommonParameters.KeyCreationInfo.ShaftParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemObj.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.CommonParameters.KeyCreationInfo.HubParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.FitJoint)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemObj = op.ConstObject as FitJointOperation;
                            if (itemObj is not null)
                            {
                                if (itemObj.Input.FitCreationInfo.ShaftParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.FitCreationInfo.ShaftParent, MachineryObjectEntity.FirstOrOuterFace/*Shaft*/, ref currentIdentificator);
                                }
                                if (itemObj.Input.FitCreationInfo.HubParent.ParentProxyId != 0)
                                {
                                    SetMachineryConnectObj(item, itemObj.Input.FitCreationInfo.HubParent, MachineryObjectEntity.SecondOrInnerFace/*Hub*/, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.Shaft)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemObj = op.ConstObject as ShaftOperation;
                            if (itemObj is not null)
                            {
                                // References are refreshed before the steps are read, so that
                                // ConnectedProxyObjectId reflects the current state of the
                                // document.
                                itemObj.UpdateReferences(_assembly);

                                // Only steps whose modification is connected to another object
                                // take part. Outer steps become outer-face contacts and internal
                                // steps become inner-face contacts. A shaft with four outer steps,
                                // two of which carry connected modifications, gives two outer
                                // contacts.
                                var outerShaftStepModifications = itemObj.Input.Geometry.OuterShaftSteps.List.Select(it => it.Modification).Where(it => it.ConnectedProxyObjectId != 0).ToList();
                                var internalShaftStepModifications = itemObj.Input.Geometry.InternalShaftSteps.List.Select(it => it.Modification).Where(it => it.ConnectedProxyObjectId != 0).ToList();
                                foreach (var outerItem in outerShaftStepModifications)
                                {
                                    // The modification is converted to the same ParentInformation
                                    // form that the joint sides use, so every connect object
                                    // carries one kind of contacting part.
                                    SetMachineryConnectObj(item, GeneralUtils.Utils.ShaftStepModificationInputToParentInformation(outerItem), MachineryObjectEntity.FirstOrOuterFace, ref currentIdentificator);
                                }
                                foreach (var internalItem in internalShaftStepModifications)
                                {
                                    SetMachineryConnectObj(item, GeneralUtils.Utils.ShaftStepModificationInputToParentInformation(internalItem), MachineryObjectEntity.SecondOrInnerFace, ref currentIdentificator);
                                }
                            }
                        }
                    }
                    if (item.ProxyObjectsType == TFProxyObjectsId.Wheel)
                    {
                        var op = _assembly.GetObjectById(item.ExternalOperationID) as ExternalOperation;
                        if (op is not null)
                        {
                            var itemObj = op.ConstObject as WheelOperation;
                            if (itemObj is not null)
                            {
                                // Every hub row is checked at its start and end creation info, in
                                // column 0 only. Each bound JointParent becomes an inner-face
                                // contact, so one hub row can add two contacts.
                                for (int rowIndex = 0; rowIndex < itemObj.Input.Hub.Count; rowIndex++)
                                {
                                    for (int columnIndex = 0; columnIndex < 1; columnIndex++)
                                    {
                                        if (itemObj.Input.Hub.HubStartCreationInfos.Get(rowIndex, columnIndex).JointParent.JointProxyId != 0)
                                        {
                                            SetMachineryConnectObj(item, itemObj.Input.Hub.HubStartCreationInfos.Get(rowIndex, columnIndex).JointParent, MachineryObjectEntity.SecondOrInnerFace, ref currentIdentificator);
                                        }
                                        if (itemObj.Input.Hub.HubEndCreationInfos.Get(rowIndex, columnIndex).JointParent.JointProxyId != 0)
                                        {
                                            SetMachineryConnectObj(item, itemObj.Input.Hub.HubEndCreationInfos.Get(rowIndex, columnIndex).JointParent, MachineryObjectEntity.SecondOrInnerFace, ref currentIdentificator);
                                        }
                                    }
                                }
                                // Rim rows are handled the same way through GearParent and become
                                // outer-face contacts.
                                for (int rowIndex = 0; rowIndex < itemObj.Input.Rim.Count; rowIndex++)
                                {
                                    for (int columnIndex = 0; columnIndex < 1; columnIndex++)
                                    {
                                        if (itemObj.Input.Rim.RimStartCreationInfos.Get(rowIndex, columnIndex).GearParent.JointProxyId != 0)
                                        {
                                            SetMachineryConnectObj(item, itemObj.Input.Rim.RimStartCreationInfos.Get(rowIndex, columnIndex).GearParent, MachineryObjectEntity.FirstOrOuterFace, ref currentIdentificator);
                                        }
                                        if (itemObj.Input.Rim.RimEndCreationInfos.Get(rowIndex, columnIndex).GearParent.JointProxyId != 0)
                                        {
                                            SetMachineryConnectObj(item, itemObj.Input.Rim.RimEndCreationInfos.Get(rowIndex, columnIndex).GearParent, MachineryObjectEntity.FirstOrOuterFace, ref currentIdentificator);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Создание соединительного объекта с очередным идентификатором
        /// </summary>
        private void SetMachineryConnectObj(MachineryObject machineryObject, ParentInformation contactingPart, MachineryObjectEntity objectEntity, ref int currentId)
        {
            // Pre-increment: the first call turns 0 into 1, so the first connect object gets id 1.
            currentId++;
            // The running id is handed to the new object. The rest of the class looks objects up
            // by MachineryID and acts only when it finds exactly one match.
            MachineryConnectItems.Add(new MachineryConnectObject(_assembly, machineryObject, contactingPart, objectEntity, currentId));
        }

        /// <summary>
        /// Keeps only operations whose object is one of the ten supported kinds. The
        /// null-conditional checks drop operations without an object instead of throwing. Only ids
        /// are stored, and each is resolved again with GetObjectById when it is needed.
        /// </summary>
        private void SetProxyItems()
        {
            ExternalOperationsID.Clear();
            var externalOps = Document3D.GetExternalOperations(_assembly)
                .Where(op => op?.ConstObject is GearPair
                || op?.ConstObject is BevelGearPair
                || op?.ConstObject is WormGearPair
                || op?.ConstObject is KeyJoint
                || op?.ConstObject is SplineJoint
                || op?.ConstObject is FitJointOperation
                || op?.ConstObject is WheelOperation
                || op?.ConstObject is ShaftOperation
                || op?.ConstObject is ThreePinionChain
                || op?.ConstObject is SingleRowPlanetaryGear)//Фильтр
                .ToList();

            foreach (var item in externalOps)
            {
                ExternalOperationsID.Add(item.GetObjectId());
            }
            externalOps.Clear();
        }
        /// <summary>
        /// Очистка всех нагрузок соединенных ТСС
        /// </summary>
        private void ResetConnectObjectLoad()
        {
            // Clears the load held by each contacting part so that CreateWay starts from no loads.
            // Directions, links and connection types are not touched here.
            foreach (var item in MachineryConnectItems)
            {
                item.ContactingPart.ResetLoad();
            }
        }
        /// <summary>
        /// Создание путей для нагрузок для стартовых элементов
        /// </summary>
        private bool InitialStartConnectObject()
        {
            // Seeds the start points. For every start MachineryObject with exactly one connect
            // object, it builds a load from the start parameters, marks the object as an Output
            // start and records how it connects. A start operation with zero or several bound
            // sides is skipped, for example a gear pair bound on both sides. Returns true whenever
            // SortStartMachineryItems is non-empty, even if nothing was seeded.
            StartLoads.Clear();
            StartMachineryConnectItems.Clear();

            if (SortStartMachineryItems.Count > 0)
            {
                // indexNumber advances for every start item, matched or not, and picks the
                // LoadParametersStart entry at the same position. The two line up only while
                // SetStartObjectType found an item for every parameter.
                int indexNumber = 0;
                foreach (var item in SortStartMachineryItems)
                {
                    List<MachineryConnectObject> foundItems = MachineryConnectItems.Where(it => it.BaseMachineryObject.MachineryObjectID == item.MachineryObjectID).ToList();
                    if (foundItems.Count == 1)
                    {
                        //Нагрузка


                        var complexLoad = new ComplexLoadInput_Gearing();

                        // A start item without a parameter entry at its position gets no load and
                        // is not added to StartMachineryConnectItems.
                        if (_input.LoadParametersStart.Count > indexNumber)
                        {
                            // These two fields on _input are set right before SetLoadByParam,
                            // which reads through _input.GetParamByLoadTypes, so the order of
                            // these three calls must stay.
                            _input._basePartID = _input.LoadParametersStart[indexNumber].BasePartID;
                            _input._complexForceID = _input.LoadParametersStart[indexNumber].SetSelectLoadIdGetComplexForceID(_input, 0);

                            SetLoadByParam(complexLoad);

                            StartLoads.Add(complexLoad);

                            // The start load is also copied into the contacting part and marked as
                            // defined in the assembly. That flag is what lets
                            // SetLoadAndCalculationObjects treat this object as its first source.
                            foundItems[0].ContactingPart.OwnerLoad.Assign(complexLoad);
                            foundItems[0].ContactingPart.OwnerLoad.IsDefineInAssembly = true;//Считаем определенной в документе
                            foundItems[0].IsStartObject = true;//Задаем это стартовым объектом
                            // The start object lists its own id as its source, giving it one entry
                            // in ConnectingMachineryID_From. The part-id source list stays empty,
                            // which SetLoadAndCalculationObjects checks.
                            foundItems[0].ConnectingMachineryID_From.Add(foundItems[0].MachineryID);
                            // Output is set both on the connect object and on its load; the
                            // direction passes spread outward from Output objects to their
                            // partners.
                            foundItems[0].LoadDirection = LoadDirectionType.Output;
                            foundItems[0].ContactingPart.OwnerLoad.LoadDirection = LoadDirectionType.Output;

                            //Стартовые позиции
                            if (item.ProxyObjectsType == TFProxyObjectsId.Shaft || item.ProxyObjectsType == TFProxyObjectsId.Wheel)//Детали
                            {
                                // ConnectionType follows the kind of start operation: details
                                // connect ByDetail, joints and gear pairs ByModidfication, and
                                // mechanisms ByMechanism. SetLoadAndCalculationObjects computes a
                                // start only for the first two kinds.
                                foundItems[0].ConnectionType = MachineryConnectionType.ByDetail;
                            }
                            if (item.ProxyObjectsType == TFProxyObjectsId.Gearing ||
                                item.ProxyObjectsType == TFProxyObjectsId.BevelGearing ||
                                item.ProxyObjectsType == TFProxyObjectsId.WormGearing || item.ProxyObjectsType == TFProxyObjectsId.KeyJoint ||
                                item.ProxyObjectsType == TFProxyObjectsId.SplineJoint ||
                                item.ProxyObjectsType == TFProxyObjectsId.FitJoint)//Соединения
                            {
                                foundItems[0].ConnectionType = MachineryConnectionType.ByModidfication;
                            }
                            if (item.ProxyObjectsType == TFProxyObjectsId.ThreePinionChain || item.ProxyObjectsType == TFProxyObjectsId.SingleRowPlanetaryGear)//Механизмы
                            {
                                foundItems[0].ConnectionType = MachineryConnectionType.ByMechanism;
                            }

                            // Only fully seeded starts are listed. SetLoadRoutes opens one load
                            // line for each target of each of these.
                            StartMachineryConnectItems.Add(foundItems[0]);
                        }
                    }
                    indexNumber++;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Создание путей для нагрузок для элементов слияния
        /// </summary>
        private void InitialMergeConnectObject()
        {
            // Builds merge loads. For each merge MachineryObject, every shaft or wheel connect
            // object on that operation is flagged IsPartOfMergeObject and gets a load built from
            // the LoadParametersMerge entry at the same position. A merge shaft with three
            // contacts adds three loads, all from one parameter entry. The loads go only to
            // MergeLoads; they are not assigned to the contacting parts here.
            MergeLoads.Clear();
            MergeMachineryConnectItems.Clear();

            int indexNumber = 0;
            foreach (var item in SortMergeMachineryItems)
            {
                foreach (var foundItem in MachineryConnectItems.Where(it => it.BaseMachineryObject.ExternalOperationID == item.ExternalOperationID).ToList())
                {
                    // Only detail contacts count. Joint sides on a merge operation are left as
                    // they are, so IsPartOfMergeObject stays false for them.
                    if (foundItem.ProxyObjectsType == TFProxyObjectsId.Shaft||
                        foundItem.ProxyObjectsType == TFProxyObjectsId.Wheel)//Деталь
                    {
                        // LoadParametersMerge is indexed by position in SortMergeMachineryItems,
                        // so it needs at least as many entries as there are matched merge items.
                        _input._basePartID = _input.LoadParametersMerge[indexNumber].BasePartID;
                        _input._complexForceID = _input.LoadParametersMerge[indexNumber].SetSelectLoadIdGetComplexForceID(_input, 0);

                        var complexLoad = new ComplexLoadInput_Gearing();
                        SetLoadByParam(complexLoad);
                        MergeLoads.Add(complexLoad);

                        // SetDirection reads this flag and then does not apply the usual
                        // Input/Output swap to this object.
                        foundItem.IsPartOfMergeObject = true;
                        MergeMachineryConnectItems.Add(foundItem);
                    }
                }
                indexNumber++;
            }
        }

        /// <summary>
        /// Every component is marked as transferred further, so SetLoadParameters will later pass
        /// all five components on. The nominal values come from _input for the part and force ids
        /// that the caller set just before.
        /// </summary>
        private void SetLoadByParam(ComplexLoadInput_Gearing load)
        {
            load.Rotation.IsTransferedFurther = true;
            load.Torque.IsTransferedFurther = true;
            load.AxialLoad.IsTransferedFurther = true;
            load.RadialLoad.IsTransferedFurther = true;
            load.BendingMoment.IsTransferedFurther = true;

            load.Rotation.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Rotation));
            load.Torque.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Torque));
            load.AxialLoad.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.AxialForce));
            load.RadialLoad.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.RadialForce));
            load.BendingMoment.NominalLoadValue.Set(_input.GetParamByLoadTypes(LoadTypes.Moment));
        }
        /// <summary>
        /// Установить путь по соединительным объектам
        /// </summary>
        private void SetDirectionByJointObject()
        {
            // Propagates direction across the two sides of one joint or gear pair, since objects
            // sharing a BasePartID belong to the same operation. When one side already has a
            // direction and the other is still undefined and Neutral or Merge, SetDirection gives
            // the other side the opposite role. The pair is then tied as ByConnection and linked.
            // Example: pinion side Output and gear side Neutral makes the gear side Input.
            var itemJoints = MachineryConnectItems.Where(it => it.ProxyObjectsType == TFProxyObjectsId.Gearing ||
                                                          it.ProxyObjectsType == TFProxyObjectsId.BevelGearing ||
                                                          it.ProxyObjectsType == TFProxyObjectsId.WormGearing || it.ProxyObjectsType == TFProxyObjectsId.KeyJoint ||
                                                          it.ProxyObjectsType == TFProxyObjectsId.SplineJoint ||
                                                          it.ProxyObjectsType == TFProxyObjectsId.FitJoint)//Соединения.
                                                          .ToList();
            foreach (var item in itemJoints)
            {
                // The search covers joint objects only, so shaft or wheel contacts never match
                // here even when they name the same part.
                var foundItems = itemJoints.Where(it => it.BasePartID == item.BasePartID).ToList(); //Тут только объекты соединения
                foreach (var foundItem in foundItems)
                {
                    if (foundItem.ConnectionType == MachineryConnectionType.Undefined)
                    {
                        if (foundItem.LoadDirection == LoadDirectionType.Neutral || foundItem.LoadDirection == LoadDirectionType.Merge)
                        {
                            if (item.LoadDirection != LoadDirectionType.Neutral)
                            {
                                // A Merge partner is not changed by SetDirection, but it is still
                                // marked ByConnection and linked below.
                                SetDirection(item, foundItem);

                                // Marking the partner as connected stops later passes from
                                // reworking it, which is what lets the loop in CreateWay settle.
                                foundItem.ConnectionType = MachineryConnectionType.ByConnection;

                                // For a pair, both base part ids are the same operation, so the
                                // source side's ConnectingPartID_To names its own joint operation.
                                // SetLoadAndCalculationObjects relies on this to find the receiver
                                // on the same joint.
                                SetConnectID(item, foundItem);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Устанавливаем путь по Пластинчатой цепи
        /// </summary>
        private void SetDirectionByMechanism()
        {
            var objs = MachineryConnectItems.Where(it => it.ProxyObjectsType == TFProxyObjectsId.ThreePinionChain || it.ProxyObjectsType == TFProxyObjectsId.SingleRowPlanetaryGear).ToList();
            
        }
        /// <summary>
        ///Установить путь по родительским объектам
        /// </summary>
        private void SetDirectionByParentObject()
        {
            // Propagates direction through a part. For each shaft or wheel, contacts already Input
            // or Output are paired with contacts still Neutral or Merge on the same part, and
            // SetDirection gives the neutral one the opposite role. Example: a shaft with an Input
            // contact at a gear and a Neutral contact at a key turns the key contact into Output,
            // so the load leaves through it.
            var objects = MachineryConnectItems.Where(it => it.ProxyObjectsType == TFProxyObjectsId.Shaft || it.ProxyObjectsType == TFProxyObjectsId.Wheel)
                                               .ToList();//Тут все соединения

            foreach (var currenDetail in DetailItems)
            {
                // A contact belongs to the detail when its BasePartID equals the detail's
                // operation id.
                var parentsOfDetail = objects.Where(it => it.BasePartID == currenDetail.ExternalOperationID)
                                             .ToList();

                if (parentsOfDetail.Count > 0)//Найдены соединения с этой деталью
                {
                    var loadNeutralDirectionObjects = parentsOfDetail.Where(it => it.LoadDirection == LoadDirectionType.Neutral || it.LoadDirection == LoadDirectionType.Merge).ToList();
                    var inputObjs = parentsOfDetail.Where(it => it.LoadDirection == LoadDirectionType.Input).ToList();
                    var outputObjs = parentsOfDetail.Where(it => it.LoadDirection == LoadDirectionType.Output).ToList();

                    // Input objects come before Output objects. The first defined contact that
                    // passes the check decides the neutral contact's direction, because
                    // SetDirection only changes a Neutral target. Every passing defined contact is
                    // still linked to it and the contact is marked ByDetail.
                    var loadDefinitionObjects = inputObjs.Concat(outputObjs).ToList();

                    if (loadDefinitionObjects.Count > 0 && loadNeutralDirectionObjects.Count > 0)
                    {
                        int index = 0;
                        bool isFound = false;
                        if (index == 0 && isFound == false)
                        {
                            if (loadDefinitionObjects.Count > 0 && loadNeutralDirectionObjects.Count > 0)
                            {
                                foreach (var neutralItem in loadNeutralDirectionObjects)
                                {
                                    foreach (var item in loadDefinitionObjects)
                                    {
                                        var isCorrectX = true;
                                        // The check refuses a link when the defined contact
                                        // already sends load to a part that feeds the neutral
                                        // contact, which keeps load from being routed straight
                                        // back. When the neutral contact has no sources yet, the
                                        // loop body does not run and the link is made.
                                        foreach (var x in neutralItem.ConnectingPartID_From)
                                        {
                                            if (item.ConnectingPartID_To.Intersect(neutralItem.ConnectingPartID_From).ToList().Count() > 0)
                                            {
                                                isCorrectX = false;
                                            }
                                        }
                                        if (isCorrectX)
                                        {
                                            // isCheckMerge is true only here. This lets
                                            // SetDirection turn a neutral contact to Output when
                                            // the source is a Merge contact on the same merge
                                            // part.
                                            SetDirection(item, neutralItem, true);

                                            // Unlike the joint and modification passes, this pass
                                            // does not require the partner's ConnectionType to be
                                            // Undefined before marking it.
                                            neutralItem.ConnectionType = MachineryConnectionType.ByDetail;

                                            SetConnectID(item, neutralItem);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Установить путь по модификвациям
        /// </summary>
        private void SetDirectionByModidfication()
        {
            // Propagates direction between two operations that name each other. It pairs a contact
            // whose ConnectingPartID is item's part with item's own ConnectingPartID being that
            // contact's part, such as a shaft step bound to a key joint and the key joint's shaft
            // side bound to that shaft. Only an Output source acts: the undefined Neutral or Merge
            // partner becomes Input, is marked ByModidfication and is linked.
            foreach (var item in MachineryConnectItems)
            {
                var foundItems = MachineryConnectItems.Where(it => it.ConnectingPartID == item.BasePartID &&
                                                                   it.BasePartID == item.ConnectingPartID)
                                               .ToList();

                foreach (var foundItem in foundItems)
                {
                    var isModification = false;

                    if (foundItem.ConnectionType == MachineryConnectionType.Undefined)
                    {
                        if (foundItem.LoadDirection == LoadDirectionType.Neutral || foundItem.LoadDirection == LoadDirectionType.Merge)
                        {
                            if (item.LoadDirection == LoadDirectionType.Output)
                            {
                                foundItem.LoadDirection = LoadDirectionType.Input;

                                isModification = true;
                            }
                        }
                        // isModification becomes true only right after the partner is set to Input
                        // while item is Output, so the two direction tests also hold whenever it
                        // is true.
                        if (isModification && foundItem.LoadDirection != LoadDirectionType.Neutral && item.LoadDirection != LoadDirectionType.Neutral)
                        {
                            foundItem.ConnectionType = MachineryConnectionType.ByModidfication;

                            SetConnectID(item, foundItem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Устанавливаем ID предпологаемых объектов, для которых могут рассчитаться нагрузки
        /// </summary>
        private void SetConnectID(MachineryConnectObject item, MachineryConnectObject foundItem)
        {
            // Links are stored as four parallel lists. Entry k of ConnectingPartID_To and entry k
            // of ConnectingMachineryID_To describe the same target, and the same holds for the
            // From lists. SetLoadRoutes and SetMergeObject read them by a shared index, so the two
            // lists of a pair must always be appended together. Duplicates are not filtered.
            item.ConnectingPartID_To.Add(foundItem.BasePartID);
            foundItem.ConnectingPartID_From.Add(item.BasePartID);

            item.ConnectingMachineryID_To.Add(foundItem.MachineryID);
            foundItem.ConnectingMachineryID_From.Add(item.MachineryID);
        }

        /// <summary>
        /// Changes only a Neutral target and only from a non-Neutral source. Outside merge objects
        /// it gives the opposite role: Input makes the target Output, Output makes it Input, and
        /// Merge leaves it Neutral. When either side belongs to a merge object, the swap is not
        /// done. The one case handled there is a Merge source on the same merge part with
        /// isCheckMerge set, which makes the target Output.
        /// </summary>
        private void SetDirection(MachineryConnectObject item, MachineryConnectObject foundItem, Boolean isCheckMerge = false)
        {
            if (foundItem.LoadDirection == LoadDirectionType.Neutral && item.LoadDirection != LoadDirectionType.Neutral)
            {
                if (foundItem.IsPartOfMergeObject || item.IsPartOfMergeObject)
                {
                    if (item.IsPartOfMergeObject && item.BasePartID == foundItem.BasePartID && isCheckMerge && item.LoadDirection == LoadDirectionType.Merge)
                    {
                        foundItem.LoadDirection = LoadDirectionType.Output;
                        return;
                    }
                }
                else
                {
                    if (item.LoadDirection == LoadDirectionType.Input)
                    {
                        foundItem.LoadDirection = LoadDirectionType.Output;
                    }
                    if (item.LoadDirection == LoadDirectionType.Output)
                    {
                        foundItem.LoadDirection = LoadDirectionType.Input;
                    }
                    if (item.LoadDirection == LoadDirectionType.Merge)
                    {
                        foundItem.LoadDirection = LoadDirectionType.Neutral;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers the contacts of each grid cell's part 0, 1, 2 in ascending LoadDirection order,
        /// keeping list order for ties since OrderBy is stable. FindLoadObjectList sorts the same
        /// way, so its list index equals CellNumber. CheckRewriteObj uses that number to match a
        /// load object to its contact. A part that appears in several cells gets the same numbers
        /// each time.
        /// </summary>
        private void SetStructNumberForConnectObj()
        {
            int columnNumber = 0;

            foreach (var column in IntermediateExternalStructList)
            {
                int rowsNumber = 0;

                foreach (var row in column)
                {
                    int cellNumber = 0;

                    List<MachineryConnectObject> items = MachineryConnectItems.OrderBy(it => it.LoadDirection)
                                                           .Where(it => it.BasePartID == IntermediateExternalStructList[columnNumber][rowsNumber].BasePartID)
                                                           .ToList();

                    foreach (var item in items)
                    {
                        item.CellNumber = cellNumber;
                        cellNumber++;
                    }
                    rowsNumber++;
                }
                columnNumber++;
            }
        }

        /// <summary>
        /// Устанавливаем объект слияния
        /// </summary>
        private void SetMergeObject()
        {
            /// <summary>
            /// Установление связей по сессионному
            /// </summary>
            /// <param name="connectObject"></param>
            /// <param name="machineryID_To"></param>
            /// <param name="externalID_To"></param>
            void SetByMachinery(MachineryConnectObject connectObject, int machineryID_To, ulong externalID_To)
            {
                // Adds machineryID_To and its part id to the two From lists together, keeping them
                // aligned, and skips the pair when that machinery id is already a source. The part
                // id enters RandomMergerObj at most once.
                if (connectObject.ConnectingMachineryID_From.Where(it => it == machineryID_To).ToList().Count == 0)
                {
                    connectObject.ConnectingMachineryID_From.Add(machineryID_To);
                    connectObject.ConnectingPartID_From.Add(externalID_To);
                }
                if (RandomMergerObj.Where(it => it == externalID_To).ToList().Count == 0)
                {
                    RandomMergerObj.Add(externalID_To);
                }
            }

            // Finds parts reached by two Input contacts. For every ordered pair of distinct
            // connect objects and every pair of their targets, the first target gains the second
            // as a source when both resolve to one object each, sit on the same part and are both
            // Input. Example: contacts A and B feed Input contacts P and Q on shaft S; P records Q
            // and S, Q records P and S, and S enters RandomMergerObj once.
            RandomMergerObj.Clear();

            foreach (var item in MachineryConnectItems)
            {
                foreach (var connect_To in item.ConnectingMachineryID_To)
                {
                    foreach (var itemSecond in MachineryConnectItems)
                    {
                        if (item.MachineryID != itemSecond.MachineryID)
                        {
                            for (int i = 0; i < itemSecond.ConnectingMachineryID_To.Count; i++)
                            {
                                if (connect_To != 0 || connect_To != -1)
                                {
                                    if (itemSecond.ConnectingMachineryID_To[i] != 0 || itemSecond.ConnectingMachineryID_To[i] != -1)
                                    {
                                        var foundFirsts = MachineryConnectItems.Where(it => it.MachineryID == connect_To).ToList();
                                        var foundSeconds = MachineryConnectItems.Where(it => it.MachineryID == itemSecond.ConnectingMachineryID_To[i]).ToList();

                                        if (foundFirsts.Count == 1 && foundSeconds.Count == 1)
                                        {
                                            if (foundFirsts[0].BasePartID == foundSeconds[0].BasePartID)//не важно, какое направление
                                            {
                                                // Guards the shared index into the two parallel To
                                                // lists before the part id is read.
                                                if (itemSecond.ConnectingMachineryID_To.Count > i && itemSecond.ConnectingPartID_To.Count > i)
                                                {
                                                    if (foundFirsts[0].LoadDirection == LoadDirectionType.Input && foundSeconds[0].LoadDirection == LoadDirectionType.Input)
                                                    {
                                                        SetByMachinery(foundFirsts[0], itemSecond.ConnectingMachineryID_To[i], itemSecond.ConnectingPartID_To[i]);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Подсчет количества ветвлений
        /// </summary>
        private void CountDivaricationObject()
        {
            // Counts connect objects with more than one target; SetLoadRoutes opens a separate
            // load line for each target of such an object.
            foreach (var item in MachineryConnectItems)
            {
                if (item.ConnectingMachineryID_To.Count() > 1)
                {
                    BranchingNumber++;
                }
            }
        }
        /// <summary>
        /// Построение линий нагрузок от стартовых объектов и их структуры
        /// </summary>
        private void SetLoadRoutes()
        {
            // Turns the link graph into numbered load lines. Each target of each start contact
            // opens a line at GeneralRow 1. The walk then moves one step per round: a plain object
            // continues its line one row lower, a branch point opens a new line per target, and a
            // merge point opens one merge line that later arrivals join. Lines are then grouped by
            // number into IntermediateMachineryStructList and collapsed per part into
            // IntermediateExternalStructList, while RowCount and ExternalRowCount keep the largest
            // sizes seen.
            var startLines = new List<MachineryObjectID>();
            int loadLineNumber = 0;

            foreach (var startItem in StartMachineryConnectItems)
            {
                int index = 0;
                foreach (var connect_To in startItem.ConnectingMachineryID_To)
                {
                    loadLineNumber++;
                    // Start lines take numbers 1, 2 and onward in start order, so a start with two
                    // targets uses two numbers. ProxyID_To pairs with connect_To through the
                    // shared index of the parallel To lists.
                    var startID = new MachineryObjectID(loadLineNumber)
                    {
                        IsStartObject = true,
                        MachineryID = startItem.MachineryID,
                        MachineryID_From = 0,
                        MachineryID_To = connect_To,
                        ProxyID_From = 0,
                        ProxyID_To = startItem.ConnectingPartID_To[index],
                        BasePartID = startItem.BasePartID,
                        BasePartname = startItem.BaseProxyObjectName,
                        GeneralRow = 1,
                    };
                    // A target id of 0 cannot be a real connect object, since ids start at 1, so
                    // such a line ends at its start.
                    if (connect_To == 0)
                    {
                        startID.IsEndObject = true;
                    }
                    // A start line lists itself as its own source. The scheme code reads
                    // SourceLoadLineNumber[0], so start lines carry a source equal to their own
                    // number.
                    startID.SourceLoadLineNumber.Add(loadLineNumber);
                    IntermediateMachineryList.Add(startID);
                    startLines.Add(startID);
                    index++;
                }
            }

            CountDivaricationObject();

            // AllBranchNumber is the limit on load line numbers: each branching counts for two
            // lines and each merge object for one, plus the start lines. Example: one start line,
            // one branching with two targets and no merges gives 2·1 + 0 + 0 + 1 = 3, and the
            // lines used are 1, 2 and 3. Load line numbers above this limit are not collected into
            // the grid below.
            AllBranchNumber = 2 * BranchingNumber + UserMergerObj.Count + RandomMergerObj.Count + loadLineNumber;
            // Columns are counted as the start lines plus one extra per branching.
            ColumnCount = BranchingNumber + loadLineNumber;

            // currentLines starts as the same list instance as startLines. Clearing it each round
            // also empties startLines, which is not read again.
            var currentLines = startLines;
            var nextLines = new List<MachineryObjectID>();

            // Runs at most one round more than there are connect objects, which is enough for a
            // path that visits each object once. Rounds after every line has ended find nothing to
            // do.
            for (int step = 0; step <= MachineryConnectItems.Count(); step++)
            {
                foreach (var current in currentLines)
                {
                    if (!current.IsEndObject)
                    {
                        // Looks up the object that the line points at; the line's MachineryID_To
                        // must match exactly one connect object.
                        var nextItem = GetMachineryConnectObject(MachineryConnectItems, current.MachineryID_To);
                        // A pass-through object keeps the current load line number and moves one
                        // row lower. Its From and To fields are filled only from single-entry
                        // lists; otherwise the defaults of -1 and 0 stay.
                        if (nextItem.ConnectingMachineryID_From.Count <= 1 && nextItem.ConnectingMachineryID_To.Count <= 1)
                        {
                            var nextID = SetMachineryObjectID(current.LoadLineNumber, current, nextItem);
                            if (nextItem.ConnectingMachineryID_From.Count == 1)
                            {
                                nextID.MachineryID_From = nextItem.ConnectingMachineryID_From[0];
                            }
                            if (nextItem.ConnectingMachineryID_To.Count == 1)
                            {
                                nextID.MachineryID_To = nextItem.ConnectingMachineryID_To[0];
                            }
                            if (nextItem.ConnectingPartID_From.Count == 1)
                            {
                                nextID.ProxyID_From = nextItem.ConnectingPartID_From[0];
                            }
                            if (nextItem.ConnectingPartID_To.Count == 1)
                            {
                                nextID.ProxyID_To = nextItem.ConnectingPartID_To[0];
                            }
                            nextID.SourceLoadLineNumber.Add(current.LoadLineNumber);
                            // The line ends when the object has no target or its first target id
                            // is 0.
                            if (nextItem.ConnectingMachineryID_To.Count == 0 || nextItem.ConnectingMachineryID_To[0] == 0)
                            {
                                nextID.IsEndObject = true;
                            }
                            nextLines.Add(nextID);
                        }
                        else
                        {
                            // An object that is both a branch point and a merge point ends this
                            // round at once. break leaves the loop over currentLines, so lines
                            // after it in this round are not advanced.
                            if (nextItem.ConnectingMachineryID_To.Count > 1 && nextItem.ConnectingMachineryID_From.Count > 1)
                            {
                                break;
                            }
                            if (nextItem.ConnectingMachineryID_To.Count > 1 && nextItem.ConnectingMachineryID_From.Count == 1)//Ветвление
                            {
                                int toIndex = 0;
                                foreach (var machineryID_To in nextItem.ConnectingMachineryID_To)
                                {
                                    loadLineNumber++;
                                    var branchID = SetMachineryObjectID(loadLineNumber, current, nextItem);
                                    branchID.IsBranchLoadLine = true;
                                    if (nextItem.ConnectingMachineryID_From.Count == 1)
                                    {
                                        branchID.MachineryID_From = nextItem.ConnectingMachineryID_From[0];
                                    }
                                    branchID.MachineryID_To = machineryID_To;
                                    if (nextItem.ConnectingPartID_From.Count == 1)
                                    {
                                        branchID.ProxyID_From = nextItem.ConnectingPartID_From[0];
                                    }
                                    branchID.ProxyID_To = nextItem.ConnectingPartID_To[toIndex];
                                    branchID.SourceLoadLineNumber.Add(current.LoadLineNumber);
                                    nextLines.Add(branchID);
                                    toIndex++;
                                }
                            }
                            // At a merge point with one target, only one merge line is opened per
                            // target. It is found by searching both the committed lines and this
                            // round's lines for a merge line aiming at the same target. Its
                            // GeneralRow restarts at 1. When the merge line already exists, the
                            // arriving line's number is added to its sources instead.
                            if (nextItem.ConnectingMachineryID_From.Count > 1 && nextItem.ConnectingMachineryID_To.Count == 1)//Слияние
                            {
                                int fromIndex = 0;
                                foreach (var machineryID_From in nextItem.ConnectingMachineryID_From)
                                {
                                    var mergeLines = IntermediateMachineryList.Concat(nextLines).Where(it => it.IsMergeLoadLine && it.MachineryID_To == nextItem.ConnectingMachineryID_To[0]).ToList();
                                    if (mergeLines.Count == 0)
                                    {
                                        loadLineNumber++;
                                        var mergeID = SetMachineryObjectID(loadLineNumber, current, nextItem);
                                        mergeID.IsMergeLoadLine = true;
                                        mergeID.GeneralRow = 1;
                                        mergeID.MachineryID_From = nextItem.ConnectingMachineryID_From[fromIndex];
                                        if (nextItem.ConnectingMachineryID_To.Count == 1)
                                        {
                                            mergeID.MachineryID_To = nextItem.ConnectingMachineryID_To[0];
                                        }
                                        mergeID.ProxyID_From = nextItem.ConnectingPartID_From[fromIndex];
                                        if (nextItem.ConnectingPartID_To.Count == 1)
                                        {
                                            mergeID.ProxyID_To = nextItem.ConnectingPartID_To[0];
                                        }
                                        mergeID.SourceLoadLineNumber.Add(current.LoadLineNumber);
                                        nextLines.Add(mergeID);
                                    }
                                    if (mergeLines.Count == 1)
                                    {
                                        mergeLines[0].SourceLoadLineNumber.Add(current.LoadLineNumber);
                                    }
                                    fromIndex++;
                                }
                            }
                        }
                    }
                }

                // Lines created this round are committed to IntermediateMachineryList and become
                // the lines walked in the next round.
                currentLines.Clear();
                foreach (var nextID in nextLines)
                {
                    IntermediateMachineryList.Add(nextID);
                    currentLines.Add(nextID);
                }
                nextLines.Clear();
            }

            // Each column holds one load line number, with its entries in GeneralRow order.
            // Numbers with no entries are skipped, so the columns are dense.
            for (int lineNumber = 1; lineNumber <= AllBranchNumber; lineNumber++)
            {
                var line = IntermediateMachineryList.Where(it => it.LoadLineNumber == lineNumber).ToList()
                                                    .OrderBy(it => it.GeneralRow)
                                                    .ToList();
                if (line.Count > 0)
                {
                    IntermediateMachineryStructList.Add(line);
                }
            }

            // Collapses runs of entries on the same part into one external row. Example: a column
            // with parts S, S, G, K at GeneralRow 1, 2, 3, 4 gives external rows S at 1, G at 2
            // and K at 3; generalRow ends at 4 and the column length is 3.
            int generalRow = 0;
            int externalRowCount = 0;
            for (int indexCol = 0; indexCol < IntermediateMachineryStructList.Count; indexCol++)
            {
                var externalLine = new List<MachineryExternalObjectID>();
                for (int indexRow = 0; indexRow < IntermediateMachineryStructList[indexCol].Count; indexRow++)
                {
                    if (indexRow == 0)
                    {
                        generalRow = IntermediateMachineryStructList[indexCol][0].GeneralRow;
                        externalLine.Add(SetMachineryExternalObjectID(IntermediateMachineryStructList[indexCol][0], generalRow));
                        generalRow++;
                    }
                    else if (IntermediateMachineryStructList[indexCol][indexRow].BasePartID != IntermediateMachineryStructList[indexCol][indexRow - 1].BasePartID)
                    {
                        externalLine.Add(SetMachineryExternalObjectID(IntermediateMachineryStructList[indexCol][indexRow], generalRow));
                        generalRow++;
                    }
                }
                IntermediateExternalStructList.Add(externalLine);

                // RowCount keeps the largest generalRow reached, which is one past the last row
                // number used in any column.
                if (RowCount < generalRow)
                {
                    RowCount = generalRow;
                }
                externalRowCount = externalLine.Count;
                // ExternalRowCount keeps the length of the longest collapsed column.
                if (ExternalRowCount < externalRowCount)
                {
                    ExternalRowCount = externalRowCount;
                }
            }
        }

        /// <summary>
        /// Sets every MachineryItem back to Undefined. SetStartObjectType and SetMergeObjectType
        /// overwrite only the items they find, so this clears roles left from earlier runs.
        /// </summary>
        public void ResetMachineryObjectBoundary()
        {
            foreach (var item in MachineryItems)
            {
                item.ObjectLoadType = MachineryObjectLoadType.Undefined;
            }
        }

        public void SetStartObjectType()
        {
            // Marks the MachineryItem named by each start parameter as Start and lists it in
            // SortStartMachineryItems in parameter order. A parameter whose BasePartID matches no
            // item, or matches more than one, is skipped. InitialStartConnectObject pairs list
            // positions, so it assumes every parameter was matched.
            SortStartMachineryItems.Clear();

            _input.LoadParametersStart.OrderBy(it => it.GeneralRow);
            foreach (var item in _input.LoadParametersStart)
            {
                var foundObjects = MachineryItems.Where(it => it.ExternalOperationID == item.BasePartID).ToList();
                if (foundObjects.Count() == 1)
                {
                    // The role is written onto the shared MachineryObject;
                    // SetParentProxyIdListsByType and SetOutputLoad read it later.
                    foundObjects.ElementAt(0).ObjectLoadType = MachineryObjectLoadType.Start;

                    SortStartMachineryItems.Add(foundObjects.ElementAt(0));
                }
            }
        }
        public void SetMergeObjectType()
        {
            // Same matching as SetStartObjectType, applied to merge parameters, marking items as
            // Merge for InitialMergeConnectObject.
            SortMergeMachineryItems.Clear();

            _input.LoadParametersMerge.OrderBy(it => it.GeneralRow);
            foreach (var item in _input.LoadParametersMerge)
            {
                var foundObjects = MachineryItems.Where(it => it.ExternalOperationID == item.BasePartID).ToList();
                if (foundObjects.Count() == 1)
                {
                    foundObjects.ElementAt(0).ObjectLoadType = MachineryObjectLoadType.Merge;

                    SortMergeMachineryItems.Add(foundObjects.ElementAt(0));
                }
            }
        }
        /// <summary>
        /// Создать пути для нагрузок для каждого элемента
        /// </summary>
        public bool CreateWay()
        {
            // The order matters. Loads are cleared, roles set, and starts and merges seeded. Then
            // directions spread, merge points are linked, lines are built, end parts are found and
            // cells are numbered. With no start item, the method returns false right after
            // seeding, and none of the later state is built.
            ResetConnectObjectLoad();

            SetStartObjectType();

            SetMergeObjectType();

            if (InitialStartConnectObject())
            {
                InitialMergeConnectObject();

                // Direction passes repeat until the Neutral count equals the previous pass's
                // count, at most 1000 times. Example: counts 5, 2, 2 stop on the third pass, and a
                // first pass leaving 0 stops at once because previousValue starts at 0. Each pass
                // spreads through joints, mechanisms, details and modifications in that order, so
                // one pass can carry a direction several steps.
                int previousValue = 0;
                int newValue = 1000;
                for (int i = 0; i < 1000; i++)
                {
                    SetDirectionByJointObject();

                    SetDirectionByMechanism();

                    SetDirectionByParentObject();

                    SetDirectionByModidfication();

                    // Only Neutral objects are counted; objects still in Merge state do not keep
                    // the loop going.
                    newValue = MachineryConnectItems.Where(it => it.LoadDirection == LoadDirectionType.Neutral).ToList().Count();
                    if (previousValue == newValue)
                    {
                        break;
                    }
                    previousValue = newValue;
                }

                // Runs after the directions settle, since it only links contacts that are already
                // marked Input.
                SetMergeObject();

                // Needs the links and RandomMergerObj from SetMergeObject. Its line grid is what
                // SetStructNumberForConnectObj and the scheme window read.
                SetLoadRoutes();

                // Marks the End and Intermediate roles, which SetOutputLoad and
                // CheckStrengthResults read later.
                SetParentProxyIdListsByType();

                SetStructNumberForConnectObj();

                return true;
            }
            return false;
        }
        /// <summary>
        /// Визуальное отображение деталей и механизмов
        /// </summary>
        public bool CreateVisualDetail()
        {
            // Builds one MachineryVisualDetail per detail that has contacts, numbered from 1, and
            // only when the document has both details and joints. Returns true when any detail was
            // built or any mechanism exists; mechanisms count toward the result without adding to
            // Details.
            if (DetailItems.Count() > 0 && JointItems.Count() > 0)
            {
                int detailsNumber = 0;
                foreach (var item in DetailItems)
                {
                    // A contact belongs to a detail when its BasePartID equals the detail's
                    // operation id.
                    var collection = MachineryConnectItems.Where(it => it.BasePartID == item.ExternalOperationID).ToList();
                    if (collection.Count() > 0)
                    {
                        detailsNumber++;
                        Details.Add(new MachineryVisualDetail(collection, item.ProxyObjectsType, detailsNumber));
                    }
                }
                if (MechanismItems.Count() > 0)
                {
                    foreach (var item in MechanismItems)
                    {

                    }
                }

                if (Details.Count() > 0 || MechanismItems.Count() > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public void CheckRewriteObj(List<List<LoadsInputDataObject>> loadParametersIntermediate)
        {
            // Applies user overrides from the intermediate grid. For each row object, its load
            // objects are matched by position to the contacts of row.BasePartID through
            // CellNumber, so they must be in the order SetStructNumberForConnectObj numbered them.
            // A position without exactly one matching contact is skipped.
            int rowsNumber = 0;
            foreach (var column in loadParametersIntermediate)
            {
                int cellNumber = 0;
                foreach (var row in column)
                {
                    int loadColNumber = 0;
                    foreach (var loadObject in row.LoadObjects)
                    {
                        List<MachineryConnectObject> items = FindConnectObjByNumbers(MachineryConnectItems, row.BasePartID, loadColNumber);
                        if (items.Count == 1)
                        {
                            // Only ticked values overwrite the nominal value, so unticked
                            // components keep what the diagram computed.
                            if (loadObject.Rotation.UseValue)
                            {
                                items[0].ContactingPart.OwnerLoad.Rotation.NominalLoadValue.Assign(loadObject.Rotation);
                            }
                            if (loadObject.Torque.UseValue)
                            {
                                items[0].ContactingPart.OwnerLoad.Torque.NominalLoadValue.Assign(loadObject.Torque);
                            }
                            if (loadObject.AxialForce.UseValue)
                            {
                                items[0].ContactingPart.OwnerLoad.AxialLoad.NominalLoadValue.Assign(loadObject.AxialForce);
                            }
                            if (loadObject.RadialLoad.UseValue)
                            {
                                items[0].ContactingPart.OwnerLoad.RadialLoad.NominalLoadValue.Assign(loadObject.RadialLoad);
                            }
                            if (loadObject.BendingMoment.UseValue)
                            {
                                items[0].ContactingPart.OwnerLoad.BendingMoment.NominalLoadValue.Assign(loadObject.BendingMoment);
                            }

                            // The transfer flags are always copied and are read by fixed position:
                            // 0 radial, 1 axial, 2 bending moment, 3 torque, 4 rotation.
                            // IsTransferedFurther therefore needs at least five entries.
                            items[0].ContactingPart.OwnerLoad.Rotation.IsTransferedFurther = loadObject.IsTransferedFurther[4];
                            items[0].ContactingPart.OwnerLoad.Torque.IsTransferedFurther = loadObject.IsTransferedFurther[3];
                            items[0].ContactingPart.OwnerLoad.AxialLoad.IsTransferedFurther = loadObject.IsTransferedFurther[1];
                            items[0].ContactingPart.OwnerLoad.RadialLoad.IsTransferedFurther = loadObject.IsTransferedFurther[0];
                            items[0].ContactingPart.OwnerLoad.BendingMoment.IsTransferedFurther = loadObject.IsTransferedFurther[2];
                        }
                        loadColNumber++;
                    }
                    cellNumber++;
                }
                rowsNumber++;
            }
        }
        /// <summary>
        ///  Очищаем данные о нагрузках в сопрягаемых деталях
        /// </summary>
        public void ClearLoadInMachineryConnectItems()
        {
            // Clears every contact's load, then marks all non-start contacts as not defined, so
            // the next SetLoadAndCalculationObjects call starts from the start contacts. Start
            // contacts are left out of the second pass.
            foreach (var item in MachineryConnectItems)
            {
                item.ContactingPart.OwnerLoad.Clear();
            }

            foreach (var item in MachineryConnectItems)
            {
                if (!item.IsStartObject)
                {
                    item.ContactingPart.OwnerLoad.IsDefineInAssembly = false;
                }
            }
        }
        /// <summary>
        /// Установить и посчитать объекты
        /// </summary>
        public Boolean SetLoadAndCalculationObjects(DocumentChangesHandler docHandler)
        {
            // Makes one pass in MachineryConnectItems order, with three steps per contact. It
            // computes a defined start contact's own operation, pushes a defined contact's load to
            // the contacts on its target parts, and computes a defined end contact's own
            // operation. A contact defined late in the pass does not feed contacts already
            // visited, and the method returns true only when every contact ends up defined.
            var isSuccess = true;

            foreach (var item in MachineryConnectItems)
            {
                // A start is computed only once, because IsLoadHimselfDefineInAssembly is set
                // after its own calculation. It also needs targets and no source part ids. The
                // self-reference added at seeding went only into the machinery id list, so it does
                // not count here.
                if (item.ContactingPart.OwnerLoad.IsDefineInAssembly && !item.IsLoadHimselfDefineInAssembly && item.IsStartObject &&
                    item.ConnectingPartID_To.Count > 0 && item.ConnectingPartID_From.Count == 0)//Если стартовая нагрузка определена
                {
                    if (item.ConnectionType == MachineryConnectionType.ByModidfication ||
                        item.ConnectionType == MachineryConnectionType.ByDetail)
                    {
                        if (item.LoadDirection == LoadDirectionType.Output)//Выходная нагрузка
                        {
                            // For a start, the operation looked up is the start contact's own
                            // operation.
                            var external = _assembly.GetObjectById(item.BasePartID) as ExternalOperation;
                            if (external != null)
                            {
                                // Computed without a partner: only offsets are written to the
                                // start's own load, and that load is written into its operation.
                                RewriteAndCalculationOdj(item, null, docHandler, external, item.ConnectionType, false);

                                item.IsLoadHimselfDefineInAssembly = true;
                                item.ContactingPart.OwnerLoad.LoadDirection = item.LoadDirection;
                                item.ContactingPart.OwnerLoad.IsDefineInAssembly = true;//Нагрузка этого элемента больше не меняется
                            }
                        }
                    }
                }

                // The push step runs for any defined contact with targets, including a start
                // computed just above.
                if (item.ContactingPart.OwnerLoad.IsDefineInAssembly && item.ConnectingPartID_To.Count > 0)//Определено
                {
                    for (int indexOf_To = 0; indexOf_To < item.ConnectingPartID_To.Count; indexOf_To++)
                    {
                        // Collects all contacts on one target part; the ones that list item's part
                        // as a source are the receivers.
                        var findObjects = MachineryConnectItems.Where(it => it.BasePartID == item.ConnectingPartID_To[indexOf_To]).ToList();//Все соединения у этого объекта

                        var collectionOfConnectObjects = new List<MachineryConnectObject>();
                        bool isFind = false;

                        // The search stops at the first source index where any contact of the
                        // target part records item's part. collectionOfConnectObjects then holds
                        // every contact whose source at that index is item's part.
                        foreach (var itemSource in findObjects)
                        {
                            for (int indexOf_From = 0; indexOf_From < itemSource.ConnectingPartID_From.Count; indexOf_From++)
                            {
                                collectionOfConnectObjects = findObjects.Where(it => it.ConnectingPartID_From[indexOf_From] == item.BasePartID).ToList();

                                if (collectionOfConnectObjects.Count >= 1)
                                {
                                    isFind = true;
                                    break;
                                }
                            }

                            if (isFind)
                            {
                                break;
                            }
                        }

                        if (isFind)
                        {
                            foreach (var connectItem in collectionOfConnectObjects)
                            {
                                // Across a joint (ByConnection), the receiver is computed only
                                // when item is the Input side and the receiver is the Output side.
                                // The joint operation is recalculated from item's load, and its
                                // results fill the receiver.
                                if (connectItem.ConnectionType == MachineryConnectionType.ByConnection)
                                {
                                    if (item.LoadDirection == LoadDirectionType.Input && connectItem.LoadDirection == LoadDirectionType.Output
                                        && !connectItem.ContactingPart.OwnerLoad.IsDefineInAssembly)//Перезаписываем
                                    {
                                        var external = _assembly.GetObjectById(item.BasePartID) as ExternalOperation;
                                        if (external != null)
                                        {
                                            // item's operation is the joint that links item to
                                            // connectItem, since SetDirectionByJointObject linked
                                            // both sides of one joint part.
                                            RewriteAndCalculationOdj(item, connectItem, docHandler, external, connectItem.ConnectionType);


                                            // Once defined, the receiver is not rewritten by later
                                            // contacts, because the test above requires it to be
                                            // undefined.
                                            connectItem.ContactingPart.OwnerLoad.LoadDirection = connectItem.LoadDirection;
                                            connectItem.ContactingPart.OwnerLoad.IsDefineInAssembly = true;//Нагрузка этого элемента больше не меняется
                                        }
                                    }
                                }
                                else if (connectItem.ConnectionType == MachineryConnectionType.ByModidfication ||
                                         connectItem.ConnectionType == MachineryConnectionType.ByDetail)
                                {
                                    // Along a part or a modification link the load passes
                                    // unchanged. It is copied with AssigWithExceptions and given
                                    // the receiver's own direction before both operations are
                                    // written.
                                    if (!connectItem.ContactingPart.OwnerLoad.IsDefineInAssembly)//Перезаписываем
                                    {
                                        var currentObj = _assembly.GetObjectById(item.BasePartID) as ExternalOperation;
                                        if (currentObj != null)
                                        {
                                            var secondExternal = _assembly.GetObjectById(connectItem.BasePartID) as ExternalOperation;
                                            if (secondExternal != null)
                                            {
                                                connectItem.ContactingPart.OwnerLoad.AssigWithExceptions(item.ContactingPart.OwnerLoad);
                                                connectItem.ContactingPart.OwnerLoad.LoadDirection = connectItem.LoadDirection;
                                                connectItem.ContactingPart.OwnerLoad.IsDefineInAssembly = true;//Нагрузка этого элемента больше не меняется

                                                // Both operations are rewritten without the
                                                // first-rewrite step, so only the bound side's
                                                // OwnerLoad changes in each, not the operation's own
                                                // operating load.
                                                RewriteLoadInVolatileObj(item, docHandler, currentObj, false);
                                                RewriteLoadInVolatileObj(connectItem, docHandler, secondExternal, false);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // End step: a defined contact with no targets and at least one source, of detail
                // or modification kind and Input, computes its own operation once. Unlike the
                // start step, its load direction and defined flag are not touched here.
                if (item.ContactingPart.OwnerLoad.IsDefineInAssembly && !item.IsLoadHimselfDefineInAssembly &&
                    item.ConnectingPartID_To.Count == 0 && item.ConnectingPartID_From.Count > 0)//Если нагрузка завершающего объекта определена
                {
                    if (item.ConnectionType == MachineryConnectionType.ByModidfication || item.ConnectionType == MachineryConnectionType.ByDetail)
                    {
                        if (item.LoadDirection == LoadDirectionType.Input)//Входная нагрузка
                        {
                            var external = _assembly.GetObjectById(item.BasePartID) as ExternalOperation;
                            if (external != null)
                            {
                                RewriteAndCalculationOdj(item, null, docHandler, external, item.ConnectionType, false);

                                item.IsLoadHimselfDefineInAssembly = true;
                            }
                        }
                    }
                }
            }

            // Success requires every contact to be defined; a single undefined contact gives
            // false.
            foreach (var item in MachineryConnectItems)
            {
                if (!item.ContactingPart.OwnerLoad.IsDefineInAssembly)
                {
                    isSuccess = false;
                    break;
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Собрать нагрузки завершающих элементов
        /// </summary>
        public void SetOutputLoad()
        {
            // Collects the loads of every End part's contacts into EndLoads, parts in
            // MachineryItems order and contacts per part in ascending LoadDirection order.
            EndLoads.Clear();

            var items = MachineryItems.Where(it => it.ObjectLoadType == MachineryObjectLoadType.End).ToList();
            foreach (var endObject in items)
            {
                var sortItems = MachineryConnectItems.Where(it => it.BasePartID == endObject.ExternalOperationID).ToList();
                // Sorting by LoadDirection gives a fixed order per part, the same order used for
                // cell numbers.
                var orderItems = sortItems.OrderBy(it => it.LoadDirection).ToList();
                foreach (var item in orderItems)
                {
                    EndLoads.Add(item.ContactingPart.OwnerLoad);
                }
            }
        }

        /// <summary>
        /// Refreshes every contact from the loads now stored in the operations, then rebuilds
        /// EndLoads from those contacts.
        /// </summary>
        public void SetLoadByExternal()
        {
            foreach (var item in MachineryConnectItems)
            {
                SetMachineryLoadByExternal(item);
            }
            SetOutputLoad();
        }


        private void SetMachineryLoadByExternal(MachineryConnectObject machineryObject)
        {
            // Loads are read only when the user's intermediate grid has the same shape and part
            // ids as the diagram's grid; otherwise the contact keeps its load. The check is
            // repeated for every contact. Each operation kind then copies the load of the side
            // that matches the contact's face.
            if (CompareListStruct(_input.LoadParametersIntermediate, IntermediateExternalStructList))
            {
                var external = _assembly.GetObjectById(machineryObject.BasePartID) as ExternalOperation;
                if (external is not null)
                {
                    var gearPair = external.ConstObject as GearPair;
                    if (gearPair is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(gearPair.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(gearPair.Parameters.OnPluginBindingParam.GearParent.OwnerLoad);
                        }
                    }
                    var bevelPair = external.ConstObject as BevelGearPair;
                    if (bevelPair is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(bevelPair.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(bevelPair.Parameters.OnPluginBindingParam.GearParent.OwnerLoad);
                        }
                    }
                    var wormPair = external.ConstObject as WormGearPair;
                    if (wormPair is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(wormPair.Input.OnPluginBindingParam.PinionParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(wormPair.Input.OnPluginBindingParam.GearParent.OwnerLoad);
                        }
                    }
                    var splineJoint = external.ConstObject as SplineJoint;
                    if (splineJoint is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(splineJoint.Input.SplineCreationInfo.ShaftParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(splineJoint.Input.SplineCreationInfo.HubParent.OwnerLoad);
                        }
                    }
                    var keyJoint = external.ConstObject as KeyJoint;
                    if (keyJoint is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.OwnerLoad);
                        }
                    }
                    var fitJoint = external.ConstObject as FitJointOperation;
                    if (fitJoint is not null)
                    {
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(fitJoint.Input.FitCreationInfo.ShaftParent.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(fitJoint.Input.FitCreationInfo.HubParent.OwnerLoad);
                        }
                    }
                    var shaft = external.ConstObject as ShaftOperation;
                    if (shaft is not null)
                    {
                        // Shaft contacts find their modification by the id of the object they are
                        // connected to.
                        var connectedModification = shaft.GetConnectedModification(machineryObject.ConnectingPartID);
                        if (connectedModification is not null)
                        {
                            machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(connectedModification.OwnerLoad);
                        }
                    }
                    var wheel = external.ConstObject as WheelOperation;
                    if (wheel is not null)
                    {
                        // A wheel contact may sit on a hub or on a rim; an EntityIndex of -1 means
                        // not found. Only the start creation info of column 0 is read, which is
                        // what RewriteLoadInVolatileObj writes.
                        var hubInfo = wheel.GetHubIndexForConnectedCommand(machineryObject.ConnectingPartID);
                        var rimInfo = wheel.GetRimIndexForConnectedGear(machineryObject.ConnectingPartID);
                        int columnIndex = 0;
                        if (hubInfo.EntityIndex != -1)
                        {
                            var connectedObject = wheel.Input.Hub.HubStartCreationInfos.Get(hubInfo.EntityIndex, columnIndex).JointParent.OwnerLoad;
                            if (connectedObject is not null)
                            {
                                machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(connectedObject);
                            }
                        }
                        if (rimInfo.EntityIndex != -1)
                        {
                            var connectedObject = wheel.Input.Rim.RimStartCreationInfos.Get(rimInfo.EntityIndex, columnIndex).GearParent.OwnerLoad;
                            if (connectedObject is not null)
                            {
                                machineryObject.ContactingPart.OwnerLoad.AssigWithExceptions(connectedObject);
                            }
                        }
                    }
                }
            }
        }

        public void CheckStrengthResults()
        {
            // Collects failed shafts by user name after refreshing their strength ranges. It then
            // rechecks key, spline and fit joints among the end parts that have exactly one
            // contact and stores each result on that contact. At the end _input refers to the same
            // name list.
            var shafts = MachineryItems.Where(it => it.ProxyObjectsType == TFProxyObjectsId.Shaft).ToList();
            foreach (var machineryObj in shafts)
            {
                var external = _assembly.GetObjectById(machineryObj.ExternalOperationID) as ExternalOperation;
                if (external is not null)
                {
                    var constObject = external.ConstObject as ShaftOperation;
                    if (constObject is not null)
                    {
                        constObject.Input.UpdateStrengthRanges(false);
                        if (!constObject.Input.Strength.AreAllStressesValid)
                        {
                            // The user-visible name is recorded in the same list that
                            // RewriteAndCalculationOdj adds contact names to.
                            StrengthInValidResultsObjName.Add(external.GetName(ModelObjectName.UserName));
                        }
                    }
                }
            }

            foreach (var outputObject in EndParentProxyIdList)
            {
                var items = MachineryConnectItems.Where(it => it.BasePartID == outputObject).ToList();
                if (items.Count == 1)
                {
                    var external = _assembly.GetObjectById(items[0].BaseMachineryObject.ExternalOperationID) as ExternalOperation;
                    if (external is not null)
                    {
                        var keyJoint = external.ConstObject as KeyJoint;
                        if (keyJoint is not null)
                        {
                            // Only end parts are rechecked here; the result overwrites the
                            // validity stored by the earlier calculation.
                            var keyCheckResult = KeyModelDataCalculation.RecalculateStrengthFromOutside(keyJoint.Input, true);
                            items[0].AreResultsValid = keyCheckResult.AreStrengthCalculationResultsOk;
                        }
                        var splineJoint = external.ConstObject as SplineJoint;
                        if (splineJoint is not null)
                        {
                            splineJoint.Input.StrengthInput.Run(splineJoint.Input);
                            items[0].AreResultsValid = splineJoint.Input.StrengthInput.CalculationMethod.AreResultsValid;
                        }
                        var fitJointObj = external.ConstObject as FitJointOperation;
                        if (fitJointObj is not null)
                        {
                            // Fit joints have no strength check here and always count as valid.
                            items[0].AreResultsValid = true;
                        }
                    }
                }
            }
            _input.StrengthInValidResultsObjName = StrengthInValidResultsObjName;
        }
        public void SetParentProxyIdListsByType()
        {
            // Start ids come from items already marked Start. An End part has an Input contact and
            // no Output or Merge contact on the same part, and its items are marked End. Every
            // item with no Start, End or Merge role becomes Intermediate, including items that
            // were Undefined.
            foreach (var item in MachineryItems.Where(it => it.ObjectLoadType == MachineryObjectLoadType.Start).ToList())
            {
                StartParentProxyIdList.Add(item.ExternalOperationID);
            }

            foreach (var inputTypeObject in MachineryConnectItems.Where(it => it.LoadDirection == LoadDirectionType.Input).ToList())
            {
                // Example: a shaft with contacts Input and Output is not an end, while a shaft
                // with contacts Input and Neutral is one, since Neutral does not count as load
                // leaving.
                if (MachineryConnectItems.Where(it => it.BasePartID == inputTypeObject.BasePartID && (it.LoadDirection == LoadDirectionType.Output || it.LoadDirection == LoadDirectionType.Merge)).ToList().Count == 0)
                {
                    EndParentProxyIdList.Add(inputTypeObject.BasePartID);

                    foreach (var endObject in MachineryItems)
                    {
                        if (endObject.ExternalOperationID == inputTypeObject.BasePartID)
                        {
                            endObject.ObjectLoadType = MachineryObjectLoadType.End;
                        }
                    }
                }
            }

            foreach (var endObject in MachineryItems)
            {
                if (endObject.ObjectLoadType != MachineryObjectLoadType.Start &&
                    endObject.ObjectLoadType != MachineryObjectLoadType.End &&
                    endObject.ObjectLoadType != MachineryObjectLoadType.Merge)
                {
                    endObject.ObjectLoadType = MachineryObjectLoadType.Intermediate;
                }
            }
        }

        private static MachineryConnectObject? GetMachineryConnectObject(List<MachineryConnectObject> machineryConnectItems, int previosID)
        {
            // Returns the one contact with the given id, or null when there is none or more than
            // one.
            var findObjs = machineryConnectItems.Where(it => it.MachineryID == previosID).ToList();
            if (findObjs.Count() == 1)
            {
                return findObjs[0];
            }
            return null;
        }
        /// <summary>
        /// Создаем объект МашинаАйди
        /// </summary>
        /// <param name="loadLineNumber"></param>
        /// <param name="previosID"></param>
        /// <param name="foundMachinery"></param>
        private static MachineryObjectID SetMachineryObjectID(int loadLineNumber, MachineryObjectID previosID, MachineryConnectObject foundMachinery)
        {
            // Creates a new line entry one row below the previous one on the same line, taking its
            // branch and merge flags; previous GeneralRow 2 gives 3. The link fields keep their
            // defaults of -1 and 0 until the caller sets them.
            return new MachineryObjectID(loadLineNumber)
            {
                MachineryID = foundMachinery.MachineryID,
                BasePartID = foundMachinery.BasePartID,
                BasePartname = foundMachinery.BaseProxyObjectName,
                GeneralRow = previosID.GeneralRow + 1,
                IsBranchLoadLine = previosID.IsBranchLoadLine,
                IsMergeLoadLine = previosID.IsMergeLoadLine,
            };
        }
        /// <summary>
        /// Создаем объект МашинаЭкстернал
        /// </summary>
        private static MachineryExternalObjectID SetMachineryExternalObjectID(MachineryObjectID machineryObjectID, int generalRow)
        {
            return new MachineryExternalObjectID()
            {
                BasePartID = machineryObjectID.BasePartID,
                MachineryPartID = machineryObjectID.MachineryID,
                BasePartName = machineryObjectID.BasePartname,
                LoadLineNumber = machineryObjectID.LoadLineNumber,
                GeneralRow = generalRow,
            };
        }
        /// <summary>
        /// Записываем смещения для нагрузок
        /// </summary>
        private static void SetLoadParameters(PointLoadInput rewritingPointLoad, double value, double offset, PointLoadInput sourcePointLoad)
        {
            if (sourcePointLoad.IsTransferedFurther.HasValue)
            {
                if (sourcePointLoad.IsTransferedFurther.Value)
                {
                    if (!rewritingPointLoad.NominalLoadValue.UseValue)
                    {
                        rewritingPointLoad.NominalLoadValue.Set(value);
                    }
                    rewritingPointLoad.RelativeCoordinate.Set(offset);
                }
            }
        }
        /// <summary>
        /// Same rules as the PointLoadInput form, applied to the rotation component.
        /// </summary>
        private static void SetLoadParameters(RotationLoadInput rewritingPointLoad, double value, double offset, RotationLoadInput sourcePointLoad)
        {
            if (sourcePointLoad.IsTransferedFurther.HasValue)
            {
                if (sourcePointLoad.IsTransferedFurther.Value)
                {
                    if (!rewritingPointLoad.NominalLoadValue.UseValue)
                    {
                        rewritingPointLoad.NominalLoadValue.Set(value);
                    }
                    rewritingPointLoad.RelativeCoordinate.Set(offset);
                }
            }
        }
        /// <summary>
        /// Offset-only form, used when a contact's own operation is computed: the value stays and
        /// only the position is written when the component is transferred.
        /// </summary>
        private static void SetLoadParameters(PointLoadInput rewritingPointLoad, double offset, PointLoadInput sourcePointLoad)
        {
            if (sourcePointLoad.IsTransferedFurther.HasValue)
            {
                if (sourcePointLoad.IsTransferedFurther.Value)
                {
                    rewritingPointLoad.RelativeCoordinate.Set(offset);
                }
            }
        }
        /// <summary>
        /// Rotation form of the offset-only write.
        /// </summary>
        private static void SetLoadParameters(RotationLoadInput rewritingPointLoad, double offset, RotationLoadInput sourcePointLoad)
        {
            if (sourcePointLoad.IsTransferedFurther.HasValue)
            {
                if (sourcePointLoad.IsTransferedFurther.Value)
                {
                    rewritingPointLoad.RelativeCoordinate.Set(offset);
                }
            }
        }
        /// <summary>
        /// Расчет объекта, представляющего объект ТСС
        /// </summary>
        private void RewriteAndCalculationOdj(MachineryConnectObject item, MachineryConnectObject? connectItem, DocumentChangesHandler docHandler,
                                                       ExternalOperation external, MachineryConnectionType connectionType, bool withConnectObj = true)
        {
            // connectItem must be non-null whenever withConnectObj is true.
            if (withConnectObj)
            {
                RewriteLoadInVolatileObj(item, docHandler, external);

                connectItem.ContactingPart.OwnerLoad.AssigWithExceptions(item.ContactingPart.OwnerLoad);
            }

            bool isInvalidStrength;

            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.Gearing)
            {
                var gearPair = external.ConstObject as GearPair;

                var calculatedGearData = new CalculatedGearData(gearPair, new MaterialLoader(external.Document));

                CalculationOptions options = new CalculationOptions();
                // The accuracy standard picks which accuracy analysis is forced; geometry and
                // strength are always computed, and plots are skipped.
                switch (gearPair.Parameters.AccuracyAnalysisParameters.Standard)//Расчет точности
                {
                    case PrecisionAnalysisStandard.Gost1643_81:
                        options.Current |= CalculationOption.ForceAccuracyGostAnalysis;
                        break;
                    case PrecisionAnalysisStandard.Gost10242:
                        options.Current |= CalculationOption.ForceAccuracyGostAnalysis;
                        break;
                    case PrecisionAnalysisStandard.Gost9178_81:
                        options.Current |= CalculationOption.ForceAccuracyGostAnalysis;
                        break;
                    case PrecisionAnalysisStandard.Iso1328_1:
                        options.Current |= CalculationOption.ForceAccuracyIsoAnalysis;
                        break;
                    case PrecisionAnalysisStandard.Din3962:
                        options.Current |= CalculationOption.ForceAccuracyDinAnalysis;
                        break;
                }
                options.Current |= CalculationOption.ComputeGeometricalAnalysis;
                options.Current |= CalculationOption.ComputeStrengthAnalysis;
                options.ComputePlots = false;

                calculatedGearData.Recalculate(options);

                // When the load is given on the pinion, the partner on the other side is the
                // wheel, so wheel speed, wheel torque and wheel offset are passed; otherwise the
                // pinion values are passed. Axial and radial forces use the same value for either
                // side.
                bool isObjectPinion = gearPair.Parameters.OperatingCharacteristics.LoadObject == LoadObjectType.ByPinion;

                // Strength results come from GostStrengthData when the operating standard is
                // Gost213254 and from IsoStrengthData otherwise; both branches write the same
                // fields.
                if (gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Gost213254)
                {
                    var calculationResult = calculatedGearData.ComputedData.GostStrengthData;
                    item.AreResultsValid = calculationResult.AreResultsValid;

                    if (withConnectObj)
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.RotationalSpeedWheel, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.TorqueWheel, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.AxialLoadFa, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RadialLoadFr, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.RotationalSpeedPinion, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.TorquePinion, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.AxialLoadFa, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RadialLoadFr, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                        }

                        // The partner is written back without the first rewrite, since the
                        // operation already received item's load; only the partner's bound side
                        // changes.
                        RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                    }
                    else
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        // Without a partner, the contact is written with the first rewrite, so the
                        // operation's own operating load is set from it.
                        RewriteLoadInVolatileObj(item, docHandler, external);
                    }
                }
                else
                {
                    var calculationResult = calculatedGearData.ComputedData.IsoStrengthData;
                    item.AreResultsValid = calculationResult.AreResultsValid;

                    if (withConnectObj)
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.RotationalSpeedWheel, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.TorqueWheel, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.AxialLoadFa, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RadialLoadFr, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);

                        }
                        else
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.RotationalSpeedPinion, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.TorquePinion, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.AxialLoadFa, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RadialLoadFr, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                    }
                    else
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(item, docHandler, external);
                    }
                }
            }
            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.BevelGearing)
            {
                var gearPair = external.ConstObject as BevelGearPair;

                // The document comes from docHandler and is null when docHandler is null.
                var calculatedGearData = new TFlex.Gears.Plugin.Bevel.CalculatedBevelGearData(gearPair, docHandler?.Document);

                calculatedGearData.Recalculate(TFlex.Gears.Plugin.Bevel.BevelCalcOptions.ForceIsoStrengthAnalysis |
                    TFlex.Gears.Plugin.Bevel.BevelCalcOptions.ForceGostAccuracyAnalysis |
                    TFlex.Gears.Plugin.Bevel.BevelCalcOptions.ForceDinAccuracyAnalysis |
                    TFlex.Gears.Plugin.Bevel.BevelCalcOptions.ForceIsoAccuracyAnalysis, false, true);

                // ISO strength results are used for bevel pairs regardless of any standard
                // setting.
                var calculationResult = calculatedGearData.ComputedBevelData.StrengthAnalysisIso;
                item.AreResultsValid = calculationResult.OutputParam.AreResultsValid;

                bool isObjectPinion = gearPair.Parameters.OperatingInput.LoadObject == LoadObjectType.ByPinion;

                if (withConnectObj)
                {
                    if (isObjectPinion)
                    {
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RotationalSpeedWheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.TorqueWheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.AxialForce_Fx.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RadialForce_Fr.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);
                    }
                    else
                    {
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RotationalSpeedPinion, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.TorquePinion, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.AxialForce_Fx.Pinion, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                        SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RadialForce_Fr.Pinion, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                    }
                    RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                }
                else
                {
                    if (isObjectPinion)
                    {
                        SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Rotation);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.Torque);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.AxialLoad);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetWheel, item.ContactingPart.OwnerLoad.RadialLoad);
                    }
                    else
                    {
                        SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Rotation);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.Torque);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.AxialLoad);
                        SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffsetPinion, item.ContactingPart.OwnerLoad.RadialLoad);
                    }
                    RewriteLoadInVolatileObj(item, docHandler, external);
                }
            }

            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.WormGearing)
            {
                var wormGearPair = external.ConstObject as WormGearPair;

                var calculatedWormGearData = new CalculatedWormGearData(wormGearPair, docHandler?.Document);

                var wormCalcOptions = WormCalculationOptions.AccuracyGost | WormCalculationOptions.AccuracyDin | WormCalculationOptions.StrengthIsoDin | WormCalculationOptions.GloboidAccuracyGost;

                var wormComputedData = calculatedWormGearData.Recalculate(wormCalcOptions, true);

                // Power input by the worm plays the pinion role, so the partner then gets the
                // wheel values.
                bool isObjectPinion = wormGearPair.Input.StrengthInput.PowerInputType == WormPowerInputType.ByWorm;

                // The AGMA standard reads the globoid result and other standards read the ISO/DIN
                // result. The field names differ, but the wheel/worm choice is the same.
                if (wormGearPair.Input.StrengthInput.Standard == WormStrengthStandard.AGMA6135A02)
                {
                    var calculationResult = wormComputedData.GloboidStrengthAGMA;
                    item.AreResultsValid = calculationResult.Result.AreResultsValid;

                    if (withConnectObj)
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.Result.RotationalSpeed_n.Wheel, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.Result.Torque_T.Wheel, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.Result.AxialForce_Fxm.Wheel, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.Result.RadialForce_Frm.Wheel, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.Result.RotationalSpeed_n.Worm, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.Result.Torque_T.Worm, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.Result.AxialForce_Fxm.Worm, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.Result.RadialForce_Frm.Worm, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                    }
                    else
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.Result.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.Result.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(item, docHandler, external);
                    }
                }
                else
                {
                    var calculationResult = wormComputedData.StrengthIsoDin;
                    item.AreResultsValid = calculationResult.AreResultsValid;

                    if (withConnectObj)
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.WormRotationalSpeed_n.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.Torque_T.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.TangentialForce_Fxm.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.TangentialForce_Frm.Wheel, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.WormRotationalSpeed_n.Worm, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.Torque_T.Worm, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.TangentialForce_Fxm.Worm, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.TangentialForce_Frm.Worm, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                    }
                    else
                    {
                        if (isObjectPinion)
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Wheel, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        else
                        {
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Rotation);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.Torque);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.AxialLoad);
                            SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, calculationResult.DynamicParam.ForceParam.RelativeLoadOffset.Worm, item.ContactingPart.OwnerLoad.RadialLoad);
                        }
                        RewriteLoadInVolatileObj(item, docHandler, external);
                    }
                }
            }

            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.SplineJoint)
            {
                var splineJoint = external.ConstObject as SplineJoint;
                // Spline strength is rerun here. The partner keeps item's own nominal values and
                // only gains the method's load offset for each component.
                splineJoint.Input.StrengthInput.Run(splineJoint.Input);
                item.AreResultsValid = splineJoint.Input.StrengthInput.CalculationMethod.AreResultsValid;
                if (withConnectObj)
                {
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, item.ContactingPart.OwnerLoad.Rotation.NominalLoadValue, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Rotation), item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, item.ContactingPart.OwnerLoad.Torque.NominalLoadValue, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Torque), item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, item.ContactingPart.OwnerLoad.AxialLoad.NominalLoadValue, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Axial), item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, item.ContactingPart.OwnerLoad.RadialLoad.NominalLoadValue, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Radial), item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                }
                else
                {
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Rotation), item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Torque), item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Axial), item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, splineJoint.Input.StrengthInput.CalculationMethod.GetLoadOffset(SchemeSplineLoadType.Radial), item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(item, docHandler, external);
                }
            }

            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.KeyJoint)
            {
                var keyJoint = external.ConstObject as KeyJoint;
                // Key strength is recalculated, and every component uses the force application
                // offset for the shaft.
                var result = KeyModelDataCalculation.RecalculateStrengthFromOutside(keyJoint.Input, true);
                item.AreResultsValid = result.AreStrengthCalculationResultsOk;

                if (withConnectObj)
                {
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, item.ContactingPart.OwnerLoad.Rotation.NominalLoadValue, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, item.ContactingPart.OwnerLoad.Torque.NominalLoadValue, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, item.ContactingPart.OwnerLoad.AxialLoad.NominalLoadValue, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, item.ContactingPart.OwnerLoad.RadialLoad.NominalLoadValue, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                }
                else
                {
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, result.ForceApplicationOffsetFromStartForShaft, item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(item, docHandler, external);
                }
            }

            if (item.BaseMachineryObject.ProxyObjectsType == TFProxyObjectsId.FitJoint)
            {
                var fitJoint = external.ConstObject as FitJointOperation;
                item.AreResultsValid = true;
                // Fit joints apply loads at mid active length, so an ActiveLength of 40 gives an
                // offset of 20. No strength is computed, so the results count as valid.
                double fitJointOffset = 0.5 * fitJoint.Input.MainParameters.ActiveLength;
                if (withConnectObj)
                {
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Rotation, item.ContactingPart.OwnerLoad.Rotation.NominalLoadValue, fitJointOffset, item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.Torque, item.ContactingPart.OwnerLoad.Torque.NominalLoadValue, fitJointOffset, item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.AxialLoad, item.ContactingPart.OwnerLoad.AxialLoad.NominalLoadValue, fitJointOffset, item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(connectItem.ContactingPart.OwnerLoad.RadialLoad, item.ContactingPart.OwnerLoad.RadialLoad.NominalLoadValue, fitJointOffset, item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(connectItem, docHandler, external, false);
                }
                else
                {
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Rotation, fitJointOffset, item.ContactingPart.OwnerLoad.Rotation);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.Torque, fitJointOffset, item.ContactingPart.OwnerLoad.Torque);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.AxialLoad, fitJointOffset, item.ContactingPart.OwnerLoad.AxialLoad);
                    SetLoadParameters(item.ContactingPart.OwnerLoad.RadialLoad, fitJointOffset, item.ContactingPart.OwnerLoad.RadialLoad);
                    RewriteLoadInVolatileObj(item, docHandler, external);
                }
            }

            // A failing part name is added only once, however many of its contacts fail.
            isInvalidStrength = StrengthInValidResultsObjName.Where(it => it == item.BaseProxyObjectName).ToList().Count > 0;
            if (!item.AreResultsValid && !isInvalidStrength)
            {
                StrengthInValidResultsObjName.Add(item.BaseProxyObjectName);
            }

            if (withConnectObj)
            {
                // The partner takes the validity of the operation the two contacts share.
                connectItem.AreResultsValid = item.AreResultsValid;
            }
        }
        /// <summary>
        /// Заменяем данные об нагрузках в соединительных объектах, передавая ТС из сопрягаемых объектов
        /// </summary>
        private void RewriteLoadInVolatileObj(MachineryConnectObject machineryObject, DocumentChangesHandler docHandler, ExternalOperation external, bool isFirstRewriteWithConnect = true)
        {
            // Writes a contact's load into its operation through the matching updater. For gear
            // pairs and joints nothing happens unless the operation takes its loads from the
            // diagram (IsByDiagram). With isFirstRewriteWithConnect, the operation's own operating
            // load is set from the contact; in every case the bound side's OwnerLoad is
            // overwritten.
            if (external.ConstObject is GearPair)
            {
                var gearUpdater = new GearUpdater();

                gearUpdater.UpdateCylindricalGear((ref GearPair gearPair) =>
                {
                    if (gearPair.Parameters.OperatingCharacteristics.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            // The face is cast by numeric value, so FirstOrOuterFace and
                            // SecondOrInnerFace must share their numbers with the pinion and gear
                            // members of LoadObjectType.
                            gearPair.Parameters.OperatingCharacteristics.SetLoadByComplexLoadAndRevolutions((LoadObjectType)machineryObject.ObjectEntity, machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            gearPair.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            gearPair.Parameters.OnPluginBindingParam.GearParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler);
            }
            if (external.ConstObject is BevelGearPair)
            {
                var gearUpdater = new GearUpdater();

                gearUpdater.UpdateBevelGear((ref BevelGearPair bevelPair) =>
                {
                    if (bevelPair.Parameters.OperatingInput.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            bevelPair.Parameters.OperatingInput.SetLoadByComplexLoadAndRevolutions((LoadObjectType)machineryObject.ObjectEntity, machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            bevelPair.Parameters.OnPluginBindingParam.PinionParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            bevelPair.Parameters.OnPluginBindingParam.GearParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler);
            }
            if (external.ConstObject is WormGearPair)
            {
                var gearUpdater = new GearUpdater();

                gearUpdater.UpdateWormGear((ref WormGearPair wormPair) =>
                {
                    if (wormPair.Input.StrengthInput.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            // Here the face is cast to WormPowerInputType by numeric value in the
                            // same way.
                            wormPair.Input.StrengthInput.SetLoadByComplexLoadAndRevolutions((WormPowerInputType)machineryObject.ObjectEntity, machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            wormPair.Input.OnPluginBindingParam.PinionParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            wormPair.Input.OnPluginBindingParam.GearParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }

                    }
                }, external, _assembly, docHandler);
            }

            if (external.ConstObject is SplineJoint)
            {
                var jointUpdater = new JointUpdater();

                jointUpdater.UpdateSplineJointConnector((ref SplineJoint splineJoint) =>
                {
                    if (splineJoint.Input.StrengthInput.CalculationMethod.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            splineJoint.Input.StrengthInput.SetComplexLoad(machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            splineJoint.Input.SplineCreationInfo.ShaftParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            splineJoint.Input.SplineCreationInfo.HubParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler);
            }

            if (external.ConstObject is KeyJoint)
            {
                var jointUpdater = new JointUpdater();

                jointUpdater.UpdateKeyJointConnector(keyJoint =>
                {
                    if (keyJoint.Input.OperatingCharacteristics.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            keyJoint.Input.OperatingCharacteristics.SetLoadByComplexLoadAndRevolutions(machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler);
            }
            if (external.ConstObject is FitJointOperation)
            {
                var jointUpdater = new JointUpdater();

                jointUpdater.UpdateFitJointConnector(fitJoint =>
                {
                    if (fitJoint.Input.OperatingCharacteristics.IsByDiagram)
                    {
                        if (isFirstRewriteWithConnect)
                        {
                            fitJoint.Input.OperatingCharacteristics.SetLoadByComplexLoad(machineryObject.ContactingPart.OwnerLoad);
                        }

                        if (machineryObject.ObjectEntity == MachineryObjectEntity.FirstOrOuterFace)
                        {
                            fitJoint.Input.FitCreationInfo.ShaftParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                        if (machineryObject.ObjectEntity == MachineryObjectEntity.SecondOrInnerFace)
                        {
                            fitJoint.Input.FitCreationInfo.HubParent.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler);
            }
            if (external.ConstObject is ShaftOperation)
            {
                var shaftUpdater = new ShaftUpdater();

                // Shafts have no IsByDiagram switch: the connected modification's load is always
                // overwritten when the modification is found.
                shaftUpdater.UpdateShaftOperation((ref ShaftOperation shaft) =>
                {
                    var connectedModification = shaft.GetConnectedModification(machineryObject.ConnectingPartID);
                    if (connectedModification is not null)
                    {
                        connectedModification.OwnerLoad.Assign(machineryObject.ContactingPart.OwnerLoad);
                    }

                }, external, _assembly, docHandler, false);
            }
            if (external.ConstObject is WheelOperation)
            {
                var wheelUpdater = new WheelUpdater();

                // Wheels write only the start creation info of column 0 for the found hub or rim
                // row; -1 means the contact sits on neither.
                wheelUpdater.UpdateWheelCommand(wheel =>
                {
                    var hubInfo = wheel.GetHubIndexForConnectedCommand(machineryObject.ConnectingPartID);
                    var rimInfo = wheel.GetRimIndexForConnectedGear(machineryObject.ConnectingPartID);
                    int columnIndex = 0;
                    if (hubInfo.EntityIndex != -1)
                    {
                        var connectedObject = wheel.Input.Hub.HubStartCreationInfos.Get(hubInfo.EntityIndex, columnIndex).JointParent.OwnerLoad;
                        if (connectedObject is not null)
                        {
                            connectedObject.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                    if (rimInfo.EntityIndex != -1)
                    {
                        var connectedObject = wheel.Input.Rim.RimStartCreationInfos.Get(rimInfo.EntityIndex, columnIndex).GearParent.OwnerLoad;
                        if (connectedObject is not null)
                        {
                            connectedObject.Assign(machineryObject.ContactingPart.OwnerLoad);
                        }
                    }
                }, external, _assembly, docHandler, true);
            }
        }
        #region Схема



        /// <summary>
        /// Builds display lines from the line grid. First comes one MachineryLoadLine per column,
        /// holding scheme objects for its shaft and wheel entries. Next comes a combined copy in
        /// which repeated parts are merged. Finally, groups of branch and merge lines are found and
        /// their end objects are moved into the lines they split from or feed.
        /// </summary>
        public void SetObjectsForSchemeWindow(bool doProxyRecalc)
        {
            LoadDiagramDetailSchemeObjects.Clear();
            CombinedDetailSchemeObjects.Clear();
            var wrongObjects = new List<MachineryConnectObject>();

            // With recalculation, the invalid contacts come from AreResultsValid and their ids are
            // saved in _input.AlarmVisualID. Without it, the saved ids are used, so the marks
            // survive a redraw that skips calculation.
            if (doProxyRecalc)
            {
                wrongObjects = MachineryConnectItems.Where(it => it.AreResultsValid == false).ToList();
                _input.AlarmVisualID.Clear();

                foreach (var item in wrongObjects)
                {
                    _input.AlarmVisualID.Add(item.MachineryID);
                }
            }
            else
            {
                foreach (var id in _input.AlarmVisualID)
                {
                    var foundObjs = MachineryConnectItems.Where(it => it.MachineryID == id).ToList();
                    if (foundObjs.Count == 1)
                    {
                        wrongObjects.Add(foundObjs[0]);
                    }
                }
            }

            for (int indexCol = 0; indexCol < IntermediateMachineryStructList.Count; indexCol++)
            {
                var lineSchemeObjects = new List<LoadDiagramSchemeObject>();
                var loadDiagramDetailLine = new MachineryLoadLine();

                for (int cellShow = 0; cellShow < IntermediateMachineryStructList[indexCol].Count; cellShow++)
                {
                    var machineryObjectID = IntermediateMachineryStructList[indexCol][cellShow];
                    if (cellShow == 0)
                    {
                        // The line and source numbers are taken from the first entry of the
                        // column; for a start line both are the same number.
                        loadDiagramDetailLine.LineNumber = machineryObjectID.LoadLineNumber;
                        loadDiagramDetailLine.SourceLineNumber = machineryObjectID.SourceLoadLineNumber[0];
                    }

                    var external = _assembly.GetObjectById(machineryObjectID.BasePartID) as ExternalOperation;
                    if (external is not null)
                    {
                        // Only details are drawn; joint entries on a line produce no scheme
                        // object.
                        if (external.ConstObject is ShaftOperation || external.ConstObject is WheelOperation)
                        {
                            var currentSchemeObject = new LoadDiagramSchemeObject(machineryObjectID);
                            currentSchemeObject.DetailProxyObjectName = external.GetName(ModelObjectName.UserName);
                            if (wrongObjects.Where(it => it.MachineryID == currentSchemeObject.VisualDetailID).ToList().Count > 0)
                            {
                                // VisualDetailID is compared with contact ids, so an invalid
                                // contact matching it marks the detail's results invalid.
                                currentSchemeObject.AreStrengthResultsValid = false;
                            }

                            var connObject_To = new VisualConnectionObject();
                            if (wrongObjects.Where(it => it.MachineryID == machineryObjectID.MachineryID_To).ToList().Count > 0)
                            {
                                connObject_To.AreStrengthResultsValid = false;
                            }
                            var connObject_From = new VisualConnectionObject();
                            if (wrongObjects.Where(it => it.MachineryID == machineryObjectID.MachineryID_From).ToList().Count > 0)
                            {
                                connObject_From.AreStrengthResultsValid = false;
                            }

                            // Only the first contact with the id is used to describe each
                            // connection.
                            var connectionObjectsTo = MachineryConnectItems.Where(it => it.MachineryID == machineryObjectID.MachineryID_To).ToList();
                            var connectionObjectsFrom = MachineryConnectItems.Where(it => it.MachineryID == machineryObjectID.MachineryID_From).ToList();

                            if (connectionObjectsTo.Count > 0)
                            {
                                connObject_To.ConnectionType = connectionObjectsTo[0].ConnectionType;
                                connObject_To.LoadDirection = connectionObjectsTo[0].LoadDirection;
                                connObject_To.ObjectEntity = connectionObjectsTo[0].ObjectEntity;
                                connObject_To.ProxyObjectsType = connectionObjectsTo[0].ProxyObjectsType;
                                connObject_To.MachineryObjectID = new MachineryObjectID(connectionObjectsTo[0], machineryObjectID);
                            }
                            if (connectionObjectsFrom.Count > 0)
                            {
                                connObject_From.ConnectionType = connectionObjectsFrom[0].ConnectionType;
                                connObject_From.LoadDirection = connectionObjectsFrom[0].LoadDirection;
                                connObject_From.ObjectEntity = connectionObjectsFrom[0].ObjectEntity;
                                connObject_From.ProxyObjectsType = connectionObjectsFrom[0].ProxyObjectsType;
                                connObject_From.MachineryObjectID = new MachineryObjectID(connectionObjectsFrom[0], machineryObjectID);
                            }

                            //Валы
                            if (external.ConstObject is ShaftOperation)
                            {
                                var shaft = external.ConstObject as ShaftOperation;

                                ShaftStepInput connectedShaft = null;
                                if (connectionObjectsTo.Count > 0)
                                {
                                    // The shaft step index comes from the modification connected
                                    // to the contact's operation. When no modification is found,
                                    // SaftStepNumber is left as it was.
                                    connectedShaft = shaft.GetConnectedModification(connectionObjectsTo[0].BasePartID)?.GetOwnerStep();
                                }
                                if (connectedShaft != null)
                                {
                                    connObject_To.SaftStepNumber = connectedShaft.Index;
                                }

                                ShaftStepInput connectedShaft_From = null;
                                if (connectionObjectsFrom.Count > 0)
                                {
                                    connectedShaft_From = shaft.GetConnectedModification(connectionObjectsFrom[0].BasePartID)?.GetOwnerStep();
                                }
                                if (connectedShaft_From != null)
                                {
                                    connObject_From.SaftStepNumber = connectedShaft_From.Index;
                                }

                                currentSchemeObject.ProxyObjectsType = TFProxyObjectsId.Shaft;
                            }

                            //колеса
                            var wheel = external.ConstObject as WheelOperation;
                            if (wheel is not null)
                            {
                                if (connectionObjectsTo.Count > 0)
                                {
                                    // Both the hub index and the rim index are looked up;
                                    // whichever one the contact is not on is -1.
                                    connObject_To.WheelHubNumber = wheel.GetHubIndexForConnectedCommand(connectionObjectsTo[0].BasePartID).EntityIndex;
                                    connObject_To.WheelRimNumber = wheel.GetRimIndexForConnectedGear(connectionObjectsTo[0].BasePartID).EntityIndex;
                                }
                                if (connectionObjectsFrom.Count > 0)
                                {
                                    connObject_From.WheelHubNumber = wheel.GetHubIndexForConnectedCommand(connectionObjectsFrom[0].BasePartID).EntityIndex;
                                    connObject_From.WheelRimNumber = wheel.GetRimIndexForConnectedGear(connectionObjectsFrom[0].BasePartID).EntityIndex;
                                }

                                currentSchemeObject.ProxyObjectsType = TFProxyObjectsId.Wheel;
                            }

                            // A connection is shown only when it points back at this detail and
                            // belongs to another part.
                            if (connObject_To.MachineryObjectID.MachineryID_From == currentSchemeObject.VisualDetailID && connObject_To.MachineryObjectID.BasePartID != currentSchemeObject.MachineryExternalObjectID.BasePartID)
                            {
                                currentSchemeObject.ConnectionObjects_To.Add(connObject_To);
                            }
                            if (connObject_From.MachineryObjectID.MachineryID_To == currentSchemeObject.VisualDetailID && connObject_From.MachineryObjectID.BasePartID != currentSchemeObject.MachineryExternalObjectID.BasePartID)
                            {
                                currentSchemeObject.ConnectionObjects_From.Add(connObject_From);
                            }
                            lineSchemeObjects.Add(currentSchemeObject);
                        }
                    }
                }

                loadDiagramDetailLine.Line = lineSchemeObjects;

                LoadDiagramDetailSchemeObjects.Add(loadDiagramDetailLine);
            }

            foreach (var loadDetailLine in LoadDiagramDetailSchemeObjects)
            {
                var lineSchemeObjects = new List<LoadDiagramSchemeObject>();

                for (int detailRow = 0; detailRow < loadDetailLine.Line.Count; detailRow++)
                {
                    // Keeps the first scheme object of each run of one part and folds that part's
                    // other objects on the line into it. Example: a line S, S, G becomes S (with
                    // the second S combined) followed by G.
                    if ((detailRow > 0 && loadDetailLine.Line[detailRow].MachineryExternalObjectID.BasePartID != loadDetailLine.Line[detailRow - 1].MachineryExternalObjectID.BasePartID) || detailRow == 0)
                    {
                        var i = loadDetailLine.Line.Where(it => it.MachineryExternalObjectID.BasePartID == loadDetailLine.Line[detailRow].MachineryExternalObjectID.BasePartID).ToList();

                        if (i.Count > 0)
                        {
                            lineSchemeObjects.Add(i[0]);
                        }
                        if (i.Count > 1)
                        {
                            var unNeedCollection = new List<LoadDiagramSchemeObject>();
                            for (int detailCol = 1; detailCol < i.Count; detailCol++)
                            {
                                unNeedCollection.Add(i[detailCol]);
                            }
                            lineSchemeObjects.Last().CombineSchemeObject(unNeedCollection);
                        }
                    }
                }


                // The combined line keeps the original line and source numbers so that branch and
                // merge grouping can match them.
                CombinedDetailSchemeObjects.Add(new MachineryLoadLine() { Line = lineSchemeObjects, LineNumber = loadDetailLine.LineNumber, SourceLineNumber = loadDetailLine.SourceLineNumber });
            }

            var branchingObjects = new List<int>();

            foreach (var loadDetailLine in CombinedDetailSchemeObjects)//ветвления
            {
                var ids = CombinedDetailSchemeObjects.Where(it => it.SourceLineNumber == loadDetailLine.SourceLineNumber)
                                                     .ToList();
                if (ids.Count > 1 && branchingObjects.IndexOf(loadDetailLine.SourceLineNumber) == -1)
                {
                    branchingObjects.Add(loadDetailLine.SourceLineNumber);

                    var intNumbers = new List<int>();
                    foreach (var item in ids)
                    {
                        if (item.LineNumber != item.SourceLineNumber)
                        {
                            intNumbers.Add(item.LineNumber);
                        }
                    }
                    // A group needs at least two branch lines to be recorded.
                    if (intNumbers.Count > 1)
                    {
                        Branches.Add(intNumbers);
                    }
                }
            }

            var mergingObjects = new List<int>();

            foreach (var loadDetailLine in CombinedDetailSchemeObjects)//слияния
            {
                if (loadDetailLine.Line.Count > 0)
                {
                    // ConnectionObjects_To lists compare by reference, so lines group only when
                    // their last scheme objects hold the same list instance.
                    if (CombinedDetailSchemeObjects.Where(it => it.Line.Count > 0 && it.Line.Last().ConnectionObjects_To == loadDetailLine.Line.Last().ConnectionObjects_To).ToList().Count > 1)
                    {
                        var ids = new List<int>();
                        foreach (var item in CombinedDetailSchemeObjects.Where(it => it.Line.Count > 0 && it.Line.Last().ConnectionObjects_To == loadDetailLine.Line.Last().ConnectionObjects_To).ToList())
                        {
                            if (mergingObjects.IndexOf(loadDetailLine.LineNumber) == -1)
                            {
                                ids.Add(item.LineNumber);
                                mergingObjects.Add(item.LineNumber);
                            }
                        }

                        // A merge group is recorded only when it holds at least two lines.
                        if (ids.Count > 1)
                        {
                            Merges.Add(ids);
                        }
                    }
                }

            }

            if (Branches.Count > 0)
            {
                // Branches are applied before merges, and both move objects between the combined
                // lines in place.
                SetBranches();
            }

            if (Merges.Count > 0)
            {
                SetMerges();
            }
        }

        private void SetBranches()
        {
            // For each branch group, the line named as the first branch line's source receives the
            // branches' first objects. They are removed from the branch lines, the first is
            // appended to the source line, and the rest are folded into it. The branch point then
            // shows once at the end of the line it splits from. The [0] lookups expect that source
            // line to exist.
            foreach (var linesId in Branches)
            {
                var line0 = CombinedDetailSchemeObjects.Where(it => it.LineNumber == linesId[0]).ToList();
                var sourceLoadDetailLine = CombinedDetailSchemeObjects.Where(it => it.LineNumber == line0?[0].SourceLineNumber).ToList()[0];
                if (sourceLoadDetailLine != null)
                {
                    var moveCollection = new List<LoadDiagramSchemeObject>();

                    foreach (var lineID in linesId)
                    {
                        var currentLine = CombinedDetailSchemeObjects.Where(it => it.LineNumber == lineID).ToList();
                        if (currentLine.Count == 1)
                        {
                            moveCollection.Add(currentLine[0].Line[0]);
                            currentLine[0].Line.RemoveAt(0);
                        }
                    }
                    if (moveCollection.Count > 0)
                    {
                        sourceLoadDetailLine.Line.Add(moveCollection[0]);
                    }

                    if (moveCollection.Count > 1)
                    {
                        var unNeedCollection = new List<LoadDiagramSchemeObject>();
                        for (int i = 1; i < moveCollection.Count; i++)
                        {

                            unNeedCollection.Add(moveCollection[i]);
                        }

                        sourceLoadDetailLine.Line.Last().CombineSchemeObject(unNeedCollection);
                    }
                }
            }
        }

        private void SetMerges()
        {
            // For each merge group, the line whose source is the first merge line receives the
            // merge lines' last objects. They are removed, the first is put at the front, and the
            // rest are folded into it. The merge point then shows once at the start of the line it
            // feeds.
            foreach (var linesId in Merges)
            {
                var line0 = CombinedDetailSchemeObjects.Where(it => it.LineNumber == linesId[0]).ToList();
                var sourceLoadDetailLine = CombinedDetailSchemeObjects.Where(it => it.SourceLineNumber == line0?[0].LineNumber).ToList()[0];
                if (sourceLoadDetailLine != null)
                {
                    var moveCollection = new List<LoadDiagramSchemeObject>();

                    foreach (var lineID in linesId)
                    {
                        var currentLine = CombinedDetailSchemeObjects.Where(it => it.LineNumber == lineID).ToList();
                        if (currentLine.Count == 1)
                        {
                            moveCollection.Add(currentLine[0].Line.Last());

                            currentLine[0].Line.Remove(currentLine[0].Line.Last());
                        }
                    }
                    if (moveCollection.Count > 0)
                    {
                        sourceLoadDetailLine.Line.Insert(0, moveCollection[0]);
                    }

                    if (moveCollection.Count > 1)
                    {
                        var unNeedCollection = new List<LoadDiagramSchemeObject>();
                        for (int i = 1; i < moveCollection.Count; i++)
                        {

                            unNeedCollection.Add(moveCollection[i]);
                        }

                        sourceLoadDetailLine.Line.First().CombineSchemeObject(unNeedCollection);
                    }
                }
            }


        }

        #endregion
        #region Сравнивательные типы

        /// <summary>
        /// Returns true only when both grids have the same number of columns, each column has the
        /// same length, and every position holds the same BasePartID; two empty grids compare
        /// equal. Names and other fields are ignored.
        /// </summary>
        public static bool CompareListStruct(List<List<LoadsInputDataObject>> firstStruct, List<List<MachineryExternalObjectID>> secondStruct)
        {
            var result = true;
            if (firstStruct.Count != secondStruct.Count)
            {
                result = false;
            }
            else
            {
                for (int firstCol = 0; firstCol < firstStruct.Count; firstCol++)
                {
                    if (firstStruct[firstCol].Count != secondStruct[firstCol].Count)
                    {
                        result = false;
                        break;
                    }

                    for (int firstRow = 0; firstRow < firstStruct[firstCol].Count; firstRow++)
                    {
                        if (firstStruct[firstCol][firstRow].BasePartID != secondStruct[firstCol][firstRow].BasePartID)
                        {
                            result = false;
                            break;
                        }
                    }
                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        #endregion
        #region Поиск типов

        public static List<MachineryConnectObject> FindLoadObjectList(List<MachineryConnectObject> machineryConnectItems, List<List<MachineryExternalObjectID>> intermediateExternalStructList, int selCol, int selRow)
        {
            // Returns the contacts of one grid cell in ascending LoadDirection order, so the list
            // index equals the CellNumber given by SetStructNumberForConnectObj. selCol and selRow
            // must be valid grid indices.
            return machineryConnectItems.Where(it => it.BasePartID == intermediateExternalStructList[selCol][selRow].BasePartID)
                                        .OrderBy(it => it.LoadDirection)
                                        .ToList();
        }

        public static List<MachineryConnectObject> FindConnectObjByNumbers(List<MachineryConnectObject> machineryConnectItems, ulong baseID, int cellNumber)
        {
            // Returns the contacts of a part with the given CellNumber; CheckRewriteObj acts only
            // when exactly one is returned.
            return machineryConnectItems.Where(it => it.BasePartID == baseID)
                                        .Where(it => it.CellNumber == cellNumber)
                                        .ToList();
        }

        #endregion


        /// <summary>
        /// Класс, отображающий идентификаторы элемента структуры Внешняя и машиинного объекта
        /// </summary>
        public class MachineryObjectID
        {
            /// <summary>
            /// Идентификатор машинного объекта
            /// </summary>
            public int MachineryID { get; set; } = -1;
            /// <summary>
            /// Идентификатор предыдущего машинного объекта
            /// </summary>
            public int MachineryID_From { get; set; } = -1;
            /// <summary>
            /// Идентификатор следующего машинного объекта
            /// </summary>
            public int MachineryID_To { get; set; } = -1;
            /// <summary>
            /// Идентификатор ТСС предыдущего объекта
            /// </summary>
            public ulong ProxyID_From { get; set; }
            /// <summary>
            /// Идентификатор ТСС следующего объекта
            /// </summary>
            public ulong ProxyID_To { get; set; }
            /// <summary>
            /// Идентификатор ТСС базового объекта
            /// </summary>
            public ulong BasePartID { get; set; }
            /// <summary>
            /// Имя детали
            /// </summary>
            public string BasePartname { get; set; } = "";
            /// <summary>
            /// Номер строки загурзочного счета
            /// </summary>
            public int LoadLineNumber { get; private set; } = -1;
            /// <summary>
            /// Основной ряд
            /// </summary>
            public int GeneralRow { get; set; } = -1;
            /// <summary>
            /// Объект слияния
            /// </summary>
            public Boolean IsMergeLoadLine { get; set; }
            /// <summary>
            /// Образован ветвлением
            /// </summary>
            public Boolean IsBranchLoadLine { get; set; }
            /// <summary>
            /// Является стартовым
            /// </summary>
            public Boolean IsStartObject { get; set; }
            /// <summary>
            /// Является конечным
            /// </summary>
            public Boolean IsEndObject { get; set; }
            /// <summary>
            /// Номер строки загрузочного счета
            /// </summary>
            public List<int> SourceLoadLineNumber { get; set; } = new List<int>();

            /// <summary>
            /// Конструктор по номеру линии нагрузки
            /// </summary>
            public MachineryObjectID(int loadLineNumber)
            {
                // LoadLineNumber has a private setter, so the line an entry belongs to is fixed at
                // construction.
                LoadLineNumber = loadLineNumber;
            }
            /// <summary>
            /// Создание по соединительному объекту и объекту линии нагрузки
            /// </summary>
            public MachineryObjectID(MachineryConnectObject connectObject, MachineryObjectID machineryObject, int numberOfID_To = 0, int numberOfID_From = 0)
            {
                // Copies a contact's identity and links, taking the From and To entries at the
                // given indices (the first ones by default). The line position and flags come from
                // an existing entry.
                MachineryID = connectObject.MachineryID;

                if (connectObject.ConnectingMachineryID_From.Count > 0)
                {
                    MachineryID_From = connectObject.ConnectingMachineryID_From[numberOfID_From];
                }
                if (connectObject.ConnectingMachineryID_To.Count > 0)
                {
                    MachineryID_To = connectObject.ConnectingMachineryID_To[numberOfID_To];
                }

                if (connectObject.ConnectingPartID_From.Count > 0)
                {
                    ProxyID_From = connectObject.ConnectingPartID_From[numberOfID_From];
                }
                if (connectObject.ConnectingPartID_To.Count > 0)
                {
                    ProxyID_To = connectObject.ConnectingPartID_To[numberOfID_To];
                }

                BasePartID = connectObject.BasePartID;
                BasePartname = connectObject.BaseProxyObjectName;
                IsStartObject = connectObject.IsStartObject;

                LoadLineNumber = machineryObject.LoadLineNumber;
                GeneralRow = machineryObject.GeneralRow;
                IsMergeLoadLine = machineryObject.IsMergeLoadLine;
                IsBranchLoadLine = machineryObject.IsBranchLoadLine;
                IsEndObject = machineryObject.IsEndObject;
                // The list is assigned, not copied, so the new entry and machineryObject share one
                // SourceLoadLineNumber list; adding to either one shows in both.
                SourceLoadLineNumber =  machineryObject.SourceLoadLineNumber;
            }
        }
    }
}
