/*
 * Recomputes and rebuilds the plugin's gearing, joint and proxy operations in a document, either
 * all at once, for a single object, or only their fragments. Each operation is wrapped, by type,
 * in a LevelIProxyOperEditor holding an IProxyOperEditor, and an operation with frozen geometry
 * gets a FrozenOperationEditor. Before a rebuild the items are ordered: links between them are
 * read from each operation's parent IDs, and a depth-first walk gives each item a Distance_To from
 * a chosen base and a Distance_To_Opposit from a chosen last item. Some items are queued a second
 * time at the end of that order. A full or single rebuild then calls RefreshModelData,
 * OnBeforeCalculation with DoCalculation and, only if every calculation passed, GeneralRun, all
 * within one DocumentChangesHandler session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Plugin.Properties;
using KeyJoint = TFlex.Gears.Plugin.ProxyObjects.KeyJoint;
using SplineJoint = TFlex.Gears.Plugin.ProxyObjects.SplineJoint;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the document, the owner and the GearOperations source shared by every pass;
    /// per-operation state lives in the nested editors. The public entry points are RefreshAll,
    /// RefreshChains, RefreshSingleRows, Refresh and RefreshChangedFragmentPairsById.
    /// </summary>
    internal class GearingsRefresher
    {
        private const int MinItemCountForParallel = 3;
        /// <summary>
        /// _owner is taken with an as cast, so it is null when the owner is not a LorroRex; it is
        /// handed on to the bevel editor, the gearing construction and the mechanism constructions.
        /// </summary>
        public GearingsRefresher(TFlex.Plugin owner, Document document)
        {
            _gearOperations = new GearOperations(owner, document);
            _owner = owner as LorroRex;
            _document = document;
        }

        /// <summary>
        /// Single-row planetary gears and three-pinion chains are rebuilt through their own
        /// constructions before the collective pass starts. The collective pass then covers gear
        /// pairs, bevel gears, every operation whose ConstObject is a BaseProxyOperation, and the
        /// single rows and chains again. An operation in that list yields an item only if a builder
        /// in GetAllRefreshItems recognises its TypeID or its ConstObject type.
        /// </summary>
        public void RefreshAll()
        {
            RefreshSingleRows(_gearOperations.GetSingleRows());
            RefreshChains(_gearOperations.GetChains());
            // isFullRecal: true sends the combined list to RebuildAll rather than
            // RebuildSingleObject, so the number of items found does not matter here.
            Refresh(_gearOperations.GetGearPairs()
                .Concat(_gearOperations.GetBevelGears())
                .Concat(_gearOperations.GetAll().Where(op => op.ConstObject is BaseProxyOperation))
                .Concat(_gearOperations.GetSingleRows())
                .Concat(_gearOperations.GetChains()), isFullRecal: true);
        }

        /// <summary>
        /// Each ConstObject is cast to ThreePinionChain with as, and chains with frozen geometry
        /// are left as they are. The construction gets false as its last argument, and
        /// RebuildMechanism gets a callback that shows the mechanism-creation warning.
        /// </summary>
        public void RefreshChains(IEnumerable<ExternalOperation> chainOperations)
        {
            foreach (var op in chainOperations)
            {
                var chain = op.ConstObject as ThreePinionChain;
                if (!chain.IsGeometryFrozen)
                {
                    var construction = new ThreePinionChainConstruction(_document, _owner, op, false);
                    construction.RebuildMechanism(chain, null,
                        () => AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError));
                }
            }
        }

        /// <summary>
        /// Each ConstObject is cast to SingleRowPlanetaryGear with as, and gears with frozen
        /// geometry are skipped. Every other gear is rebuilt through a
        /// SingleRowPlanetaryConstruction, which gets the same warning callback as the chains.
        /// </summary>
        public void RefreshSingleRows(IEnumerable<ExternalOperation> singleRowOperations)
        {
            foreach (var op in singleRowOperations)
            {
                var gear = op.ConstObject as SingleRowPlanetaryGear;
                if (!gear.IsGeometryFrozen)
                {
                    var construction = new SingleRowPlanetaryConstruction(_document, _owner, op, false);
                    construction.RebuildMechanism(gear, null,
                        () => AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError));
                }
            }
        }

        /// <summary>
        /// Resolves the IDs against Document3D.GetExternalOperations and keeps only operations that
        /// are listed there and not disposed, so an ID that no longer exists yields nothing. The
        /// items are built with GetAllRefreshItems' default isFullRecal, so they are also put into
        /// distance order. RebuildFragments then recalculates them and rebuilds only their
        /// fragments; RefreshModelData and GeneralRun are not called on this path.
        /// </summary>
        public void RefreshChangedFragmentPairsById(IEnumerable<ObjectId> operationIds)
        {
            var changedOperations =
                Document3D.GetExternalOperations(_document)
                    .Where(op => operationIds.Contains(op.ObjectId) && !op.IsDisposed)
                    .ToList();

            RebuildFragments(GetAllRefreshItems(changedOperations).ToList());
        }

        /// <summary>
        /// Makes an item for each operation whose ConstObject is a BaseProxyOperation, asking that
        /// object for its own editor through CreateEditor with EditorOptions built from the
        /// document and the operation. Frozen geometry gets a FrozenOperationEditor instead. The
        /// proxy ID comes from GetProxyObjectsId, and the nulls returned for other operations are
        /// filtered out before the list is materialised.
        /// </summary>
        private IEnumerable<LevelIProxyOperEditor> GetBaseProxyEditItems(IEnumerable<ExternalOperation> allChangedOperations)
        {
            return allChangedOperations.Select(op =>
            {
                var fucntionalProxy = op.ConstObject as BaseProxyOperation;
                if (fucntionalProxy != null)
                {
                    if (fucntionalProxy.IsGeometryFrozen)
                        return new LevelIProxyOperEditor(new FrozenOperationEditor(), op.ConstObject.GetProxyObjectsId(), fucntionalProxy.Operation);
                    var options = new EditorOptions(_document, op, op.ConstObject);
                    if(options != null)
                        return new LevelIProxyOperEditor(fucntionalProxy.CreateEditor(options), op.ConstObject.GetProxyObjectsId(), fucntionalProxy.Operation);
                    return null;
                }
                return null;
            }).Where(it => it != null).ToList();          
        }

        /// <summary>
        /// Operations are selected by TypeID BevelGearing and ConstObject is cast directly to
        /// BevelGearPair, so an object of another type would throw InvalidCastException here rather
        /// than be skipped. Non-frozen pairs get a BevelGearPairEditor and frozen ones a
        /// FrozenOperationEditor, both tagged BevelGearing.
        /// </summary>
        private List<LevelIProxyOperEditor> GetBevelRefreshItems(IEnumerable<ExternalOperation> allChangedOperations)
        {
            return allChangedOperations.Where(op => op.TypeID == (int)TFProxyObjectsId.BevelGearing)
                .Select(op =>   
                {
                    if (!((BevelGearPair)op.ConstObject).IsGeometryFrozen)
                        return new LevelIProxyOperEditor(new BevelGearPairEditor(op, _document, _owner), TFProxyObjectsId.BevelGearing, op.ConstObject.Operation); 
                    return new LevelIProxyOperEditor(new FrozenOperationEditor(), TFProxyObjectsId.BevelGearing, op.ConstObject.Operation);
                }).ToList();
        }

        /// <summary>
        /// Operations with TypeID KeyJoint get a KeyJointOperEditor, or a FrozenOperationEditor
        /// when the geometry is frozen. The cast is direct, so the ConstObject must be a KeyJoint.
        /// </summary>
        private List<LevelIProxyOperEditor> GetKeyJointRefreshItems(IEnumerable<ExternalOperation> allChangedOperations)
        {
            return allChangedOperations.Where(op => op.TypeID == (int)TFProxyObjectsId.KeyJoint)
                .Select(op =>
                {
                    if (!((KeyJoint)op.ConstObject).IsGeometryFrozen)
                        return new LevelIProxyOperEditor(new KeyJointOperEditor(op, _document),TFProxyObjectsId.KeyJoint, op.ConstObject.Operation);
                    return new LevelIProxyOperEditor(new FrozenOperationEditor(), TFProxyObjectsId.KeyJoint, op.ConstObject.Operation);

                }).ToList();
        }

        /// <summary>
        /// Operations with TypeID SplineJoint get a SplineJointOperEditor, or a
        /// FrozenOperationEditor when the geometry is frozen; the ConstObject must be a
        /// SplineJoint.
        /// </summary>
        private List<LevelIProxyOperEditor> GetSplineJointRefreshItems(IEnumerable<ExternalOperation> allChangedOperations)
        {
            return allChangedOperations.Where(op => op.TypeID == (int)TFProxyObjectsId.SplineJoint)
                .Select(op =>
                {
                    if (!((SplineJoint)op.ConstObject).IsGeometryFrozen)
                        return new LevelIProxyOperEditor(new SplineJointOperEditor(op, _document), TFProxyObjectsId.SplineJoint, op.ConstObject.Operation);
                    return new LevelIProxyOperEditor(new FrozenOperationEditor(), TFProxyObjectsId.SplineJoint, op.ConstObject.Operation);
                }).ToList();
        }
        
        /// <summary>
        /// Editor for a cylindrical GearPair with two paths chosen by BuildVersion. For Version1
        /// with a GearingConstruction, every step goes through that construction: GetGearData,
        /// ChangeGear and ChangePinion, EditDocument and EditAll. In every other case a
        /// CylindricalGearGenerator calculates and rebuilds the fragments, and GeneralRun uses
        /// MachineryFullRecalculation.
        /// </summary>
        class GearPairEditor : IProxyOperEditor
        {
            /// <summary>
            /// _data is only ever filled from _construction, so a non-null _data later implies that
            /// a construction exists. On the Version1 path with a construction, the constructor
            /// sets ReloadMaterialInRecalculation to false and returns before creating _builder.
            /// Every other combination, including Version1 without a construction, gets a
            /// generator.
            /// </summary>
            public GearPairEditor(GearingConstruction construction, Document document, ExternalOperation externalOperation)
            {
                _operation = externalOperation;
                _document = document;
                _construction = construction;
                if (_construction != null)
                    _data = _construction.GetGearData();

                var dataModel = _operation.ConstObject as GearPair;
                if(dataModel != null)
                    _dataModel = dataModel;

                if (_dataModel.Parameters.BuildVersion == CylindricalBuildVersion.Version1 && _construction != null)
                {
                    _construction.ReloadMaterialInRecalculation = false;
                    return;
                }

                _builder = new CylindricalGearGenerator(_operation.ConstObject as GearPair, document, externalOperation, false);
            }

            /// <summary>
            /// Returns at once when _data is null, for example when no construction was given; in
            /// that case neither path runs, even if a generator exists. On the construction path
            /// the gear is changed before the pinion. On the other path the generator rebuilds the
            /// fragments with the same progress object.
            /// </summary>
            public void RefreshFragments(MainProgress progress)
            {
                if (_data == null)
                    return;

                if (_dataModel.Parameters.BuildVersion == CylindricalBuildVersion.Version1 && _construction != null)
                {
                    progress.Step(Resources.IDS_PinionBuildMessage);
                    _construction.ChangeGear(_data);
                    progress.Step(Resources.IDS_GearBuildMessage);
                    _construction.ChangePinion(_data);
                }

                if(_builder != null)
                    _builder.RefreshFragments(progress);
            }

            /// <summary>
            /// RefreshModelData calls this after assigning the volatile object, so the pinion and
            /// gear fragments are moved into the document's machinery folder on every model-data
            /// refresh.
            /// </summary>
            public void MoveFragmentsToFolder()
            {
                var mechanicsGroup = _document.GetMachineryGroup();
                mechanicsGroup.MoveFragmentsToMachineryFolder(_dataModel.Pinion.Value);
                mechanicsGroup.MoveFragmentsToMachineryFolder(_dataModel.Gear.Value);
            }

            /// <summary>
            /// Writes the calculated GearData into the document through EditDocument. Because _data
            /// is only ever set from _construction, _construction is known to be non-null once the
            /// null check has passed.
            /// </summary>
            public void RefreshExternalOperation(MainProgress progress)
            {
                if (_data == null) return;
                progress.Step(Resources.IDS_GearingBuildMessage);
                _construction.EditDocument(_data);
            }

            /// <summary>
            /// The construction path re-reads GearData after the material reload in
            /// OnBeforeCalculation, so later steps use current data, and it reports failure when
            /// the result message locks calculation. Other cases defer to the generator; _builder
            /// is set whenever that line is reached, because the constructor skips it under exactly
            /// the same condition.
            /// </summary>
            public bool DoCalculation()
            {
                if (_dataModel.Parameters.BuildVersion == CylindricalBuildVersion.Version1 && _construction != null)
                {
                    _data = _construction.GetGearData();
                    if (_data.ResultMessage.LockCalculation)
                        return false;
                    return true;
                }

                return _builder.DoCalculation();
            }

            /// <summary>
            /// Uses the same Version1-and-construction test as the constructor, so exactly one of
            /// ReloadMaterials or the generator's OnBeforeCalculation runs. For the construction
            /// path, materials are reloaded through this explicit ReloadMaterials call, and the
            /// constructor has set ReloadMaterialInRecalculation to false for that same path.
            /// </summary>
            public void OnBeforeCalculation()
            {
                if (_dataModel.Parameters.BuildVersion == CylindricalBuildVersion.Version1 && _construction != null)
                {
                    _construction.ReloadMaterials();
                    return;
                }
            
                _builder.OnBeforeCalculation();              
            }

            /// <summary>
            /// Builds a new GearPair from ConstObject and calls CheckVariablesChanged(true) and
            /// CheckCenterDistanceChanged(true) on it. It then clears the regeneration flags and
            /// assigns the result into VolatileObject. The flag calls act on the new object, not on
            /// ConstObject. When VolatileObject is not a GearPair, nothing is assigned and the
            /// fragments are not moved.
            /// </summary>
            public void RefreshModelData()
            {
                var tempGeomentry = new GearPair();
                tempGeomentry.DeepAssign(_operation.ConstObject as GearPair);
                tempGeomentry.Parameters.CheckVariablesChanged(true);
                tempGeomentry.CheckCenterDistanceChanged(true);
                tempGeomentry.ClearRegenerationFlags();
                var op = _operation.VolatileObject as GearPair;
                if (op != null)
                {
                    op.DeepAssign(tempGeomentry);
                    MoveFragmentsToFolder();
                }
            }

            /// <summary>
            /// isFullRecalulation is true when called from RebuildAll and false when called from
            /// RebuildSingleObject. Only the single-object case also updates linked external
            /// operations. The Version1 branch calls EditAll and uses neither argument.
            /// </summary>
            public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
            {
                if (_dataModel.Parameters.BuildVersion == CylindricalBuildVersion.Version1)
                {
                     _construction.EditAll();
                } else
                {
                    new MachineryFullRecalculation(_operation, _document, docHandler).Run();
                    if (!isFullRecalulation)
                        GearingAndJointHelper.UpdateLinkedExternalOperations(_operation, _document, docHandler);
                }                
            }

            /// <summary>
            /// _builder is null exactly when BuildVersion is Version1 and _construction is not
            /// null; every other combination has a generator.
            /// </summary>
            private readonly GearingConstruction _construction;
            private readonly CylindricalGearGenerator _builder;

            #region Private fields
            private GearData _data;
            private GearPair _dataModel;
            private ExternalOperation _operation;
            private Document _document;
            #endregion
        }

        /// <summary>
        /// Editor for a BevelGearPair built around a BevelGearsBuilder. The builder is created with
        /// SkipBeforeCalculation set, and its DoBeforeCalculation is called separately from
        /// OnBeforeCalculation, so the refresh passes decide when that step runs.
        /// </summary>
        class BevelGearPairEditor : IProxyOperEditor
        {
            public BevelGearPairEditor(ExternalOperation op, Document document, LorroRex owner)
            {
                _operation = op;
                _document = document;
                _bevelGearPair = _operation.ConstObject as BevelGearPair;
                _builder = new BevelGearsBuilder(_bevelGearPair, document, owner)
                {
                    SkipBeforeCalculation = true
                };
            }

            /// <summary>
            /// Stores the builder's items in _data and returns whether their output parameters
            /// report correct geometry. _data starts as null, so RefreshFragments and
            /// RefreshExternalOperation do nothing until this method has run at least once.
            /// </summary>
            public bool DoCalculation()
            {
                _data = _builder.GetItems();

                return _data.BevelOutParameters.IsGeometryCorrect();
            }

            /// <summary>
            /// Edits the pinion fragment and then the wheel fragment from the same calculated data,
            /// one progress step each, which matches the two steps per item that RebuildFragments
            /// reserves.
            /// </summary>
            public void RefreshFragments(MainProgress progress)
            {
                if (_data == null) return;
                progress.Step(Resources.IDS_PinionBuildMessage);
                _builder.EditPinionFragment(_data, _operation);
                progress.Step(Resources.IDS_GearBuildMessage);
                _builder.EditWheelFragment(_data, _operation);
            }

            public void MoveFragmentsToFolder()
            {
                var mechanicsGroup = _document.GetMachineryGroup();
                mechanicsGroup.MoveFragmentsToMachineryFolder(_bevelGearPair.PinionFragment.Value);
                mechanicsGroup.MoveFragmentsToMachineryFolder(_bevelGearPair.WheelFragment.Value);
            }

            /// <summary>
            /// Writes the calculated data into the gearing operation through the builder; before
            /// DoCalculation has run this does nothing.
            /// </summary>
            public void RefreshExternalOperation(MainProgress progress)
            {
                if (_data == null) return;
                progress.Step(Resources.IDS_GearingBuildMessage);
                _builder.EditOperationInDocument(_data, _operation);
            }

            public void OnBeforeCalculation()
            {
                _builder.DoBeforeCalculation();
            }

            /// <summary>
            /// Uses the same copy-and-assign sequence as the cylindrical editor, but without the
            /// centre-distance check, and moves the fragments only when VolatileObject is a
            /// BevelGearPair.
            /// </summary>
            public void RefreshModelData()
            {
                var tempGeomentry = new BevelGearPair();
                tempGeomentry.DeepAssign(_operation.ConstObject as BevelGearPair);
                tempGeomentry.Parameters.CheckVariablesChanged(true);
                tempGeomentry.ClearRegenerationFlags();
                var op = _operation.VolatileObject as BevelGearPair;
                if (op != null)
                {
                    op.DeepAssign(tempGeomentry);
                    MoveFragmentsToFolder();
                }
                
            }

            /// <summary>
            /// MachineryFullRecalculation always runs here. Outside a full recalculation, the
            /// external operations linked to this one are updated as well.
            /// </summary>
            public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
            {
                new MachineryFullRecalculation(_operation, _document, docHandler).Run();
                if (!isFullRecalulation)
                    GearingAndJointHelper.UpdateLinkedExternalOperations(_operation, _document, docHandler);
            }

            #region Private fields
            private BevelGearsBuilder _builder;
            /// <summary>
            /// Null until DoCalculation stores the builder's items; the fragment and operation
            /// edits check for that.
            /// </summary>
            private BevelGearData _data;
            private ExternalOperation _operation;
            private Document _document;
            private BevelGearPair _bevelGearPair;
            #endregion
        }

        /// <summary>
        /// Editor for a KeyJoint built around a KeyJointEditContext. Both the calculation and the
        /// fragment rebuild go through that context. RefreshExternalOperation and
        /// OnBeforeCalculation are empty, so the operation itself is only rewritten by GeneralRun.
        /// </summary>
        public class KeyJointOperEditor : IProxyOperEditor
        {
            public KeyJointOperEditor(ExternalOperation op, Document document)
            {
                _operation = op;
                _document = document;
                _keyJoint = _operation.ConstObject as KeyJoint;
                _builder = new KeyJointEditContext(document, _keyJoint, _operation);
            }

            /// <summary>
            /// Reads the shaft-side data and then the hub-side data from the connected entities and
            /// updates the materials before calculating, so the calculation sees the current
            /// connected parts. In RebuildAll a false result here stops GeneralRun for every item.
            /// </summary>
            public bool DoCalculation()
            {
                _builder.GetDataFromEntityConnectedAsShaft();
                _builder.GetDataFromEntityConnectedAsHub();
                _builder.UpdateMaterials();
                if (!_builder.DoCalculation(true))
                    return false;
                return true;
            }

            public void RefreshFragments(MainProgress progress)
            {
                // Fragments are rebuilt outside subcommand mode and without a full recalculation.
                _builder.Run(false, false);
            }

            /// <summary>
            /// Besides the shaft and hub fragments, every fragment in KeyFragmentArray is moved, so
            /// all keys of the joint end up in the machinery folder.
            /// </summary>
            public void MoveFragmentsToFolder()
            {
                var mechanicsGroup = _document.GetMachineryGroup();
                mechanicsGroup.MoveFragmentsToMachineryFolder(_keyJoint.ShaftFragment.Value);
                mechanicsGroup.MoveFragmentsToMachineryFolder(_keyJoint.HubFragment.Value);
                foreach (var item in _keyJoint.KeyFragmentArray)
                    mechanicsGroup.MoveFragmentsToMachineryFolder(item);
            }

            public void RefreshExternalOperation(MainProgress progress)
            {
            }

            public void OnBeforeCalculation()
            {
            }

            /// <summary>
            /// The copy is taken with withReferences: true. IsGeometryAcceptable is set to false on
            /// it after the regeneration flags are cleared, so the volatile KeyJoint receives false
            /// for that property along with the copied data.
            /// </summary>
            public void RefreshModelData()
            {
                var dataModel = _operation.ConstObject as KeyJoint;
                var tempGeomentry = new KeyJoint();
                tempGeomentry.DeepAssign(dataModel, withReferences: true);
                tempGeomentry.CheckVariablesChanged(true);
                tempGeomentry.ClearRegenerationFlags();
                tempGeomentry.IsGeometryAcceptable = false;

                var op = _operation.VolatileObject as KeyJoint;
                if (op != null)
                {
                    op.DeepAssign(tempGeomentry, withReferences: true);
                    MoveFragmentsToFolder();
                }
            }

            public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
            {
                new MachineryFullRecalculation(_operation, _document, docHandler).Run();
                if (!isFullRecalulation)
                    GearingAndJointHelper.UpdateLinkedExternalOperations(_operation, _document, docHandler);
            }

            #region Private fields
            private KeyJointEditContext _builder;
            private ExternalOperation _operation;
            private Document _document;
            private KeyJoint _keyJoint;
            #endregion
        }

        /// <summary>
        /// Editor for a SplineJoint in which all fragment work is done by
        /// EditSplineJointContext.Run. DoCalculation always returns true, so a spline joint never
        /// holds back GeneralRun in RebuildAll.
        /// </summary>
        public class SplineJointOperEditor : IProxyOperEditor
        {
            public SplineJointOperEditor(ExternalOperation op, Document document)
            {
                _document = document;
                _operation = op;
                _splineJoint = _operation.ConstObject as SplineJoint;
                _builder = new EditSplineJointContext(document, _splineJoint, _operation);
            }

            public bool DoCalculation()
            {
                return true;
            }

            public void RefreshFragments(MainProgress progress)
            {
                _builder.Run();
            }

            public void MoveFragmentsToFolder()
            {
                var mechanicsGroup = _document.GetMachineryGroup();
                mechanicsGroup.MoveFragmentsToMachineryFolder(_splineJoint.ShaftFragment.Value);
                mechanicsGroup.MoveFragmentsToMachineryFolder(_splineJoint.HubFragment.Value);
            }

            public void RefreshExternalOperation(MainProgress progress)
            {
                
            }

            public void OnBeforeCalculation()
            {
            }

            /// <summary>
            /// Follows the same copy-and-assign sequence with references as the key joint, but
            /// leaves IsGeometryAcceptable as copied.
            /// </summary>
            public void RefreshModelData()
            {
                var dataModel = _operation.ConstObject as SplineJoint;
                var tempGeomentry = new SplineJoint();
                tempGeomentry.DeepAssign(dataModel, withReferences: true);
                tempGeomentry.CheckVariablesChanged(true);
                tempGeomentry.ClearRegenerationFlags();
                var op = _operation.VolatileObject as SplineJoint;
                if (op != null)
                {
                    op.DeepAssign(tempGeomentry, withReferences: true);
                    MoveFragmentsToFolder();
                }
            }

            public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
            {
                new MachineryFullRecalculation(_operation, _document, docHandler).Run();
                if (!isFullRecalulation)
                    GearingAndJointHelper.UpdateLinkedExternalOperations(_operation, _document, docHandler);
            }

            private ExternalOperation _operation;
            private EditSplineJointContext _builder;
            internal Document _document;
            private SplineJoint _splineJoint;
        }


        /// <summary>
        /// Items are recalculated first, and then each rebuilds its fragments under one progress
        /// bar sized at two steps per item. RefreshFragments runs for every item whatever its
        /// calculation returned, so each editor relies on its own guard, such as the null _data
        /// checks in the gear editors. With an empty list no progress bar is created.
        /// </summary>
        private static void RebuildFragments(List<LevelIProxyOperEditor> refreshItems)
        {
            RecalculateItems(refreshItems);

            if (refreshItems.Any())
            {
                int itemCount = refreshItems.Count() * 2;
                using (var progress = new MainProgress(1, (uint)itemCount))
                {
                    foreach (var item in refreshItems)
                    {
                        item.OperEditorInetrface.RefreshFragments(progress);
                    }
                }
            }
        }

        /// <summary>
        /// Every OnBeforeCalculation call runs before any DoCalculation. The DoCalculation results
        /// are ignored here. An exception from one of them ends the loop and is not rethrown, so
        /// later items keep the state they had before. A BevelGearPairEditor that never reached
        /// DoCalculation therefore keeps a null _data, and its RefreshFragments does nothing.
        /// </summary>
        private static void RecalculateItems(List<LevelIProxyOperEditor> refreshItems)
        {
            foreach (var item in refreshItems)
            {
                item.OperEditorInetrface.OnBeforeCalculation();
            }

            try
            {
                foreach (var item in refreshItems)
                {
                    item.OperEditorInetrface.DoCalculation();
                }
            }
            catch(Exception)
            { }
        }

        /// <summary>
        /// Runs the full rebuild in three phases over the same items inside one
        /// DocumentChangesHandler opened with FullRecalculation, and the progress bar reserves
        /// three steps per item. Items that the ordering pass placed twice go through each phase
        /// twice. refreshItems is a deferred sequence, so each foreach re-sorts the same editor
        /// objects.
        /// </summary>
        private void RebuildAll(IEnumerable<LevelIProxyOperEditor> refreshItems)
        {
            if (refreshItems.Any())
            {
                int itemCount = refreshItems.Count() * 3;
                using (new MainProgress(1, (uint)itemCount))
                {
                    // ApplyChanges is called after each item's RefreshModelData rather than once
                    // after the loop.
                    var docHandler = new DocumentChangesHandler(_document, DocumentChangesHandler.Options.FullRecalculation);
                    docHandler.BeginChanges();
                    foreach (var item in refreshItems)
                    {
                        item.OperEditorInetrface.RefreshModelData();
                        docHandler.ApplyChanges();
                    }
                    // Every item is calculated even after one fails, because okCalculate only
                    // collects the results. A single false ends the session with EndChanges and
                    // skips GeneralRun and the file-link refresh for all items.
                    bool okCalculate = true;
                    foreach (var item in refreshItems)
                    {
                        item.OperEditorInetrface.OnBeforeCalculation();
                        if (!item.OperEditorInetrface.DoCalculation())
                            okCalculate = false;
                    }

                    if (!okCalculate)
                    {
                        docHandler.EndChanges();
                        return;
                    }

                    // GeneralRun gets true, so the editors do not update their linked operations
                    // one by one; each call receives docHandler.TransferHolderForward().
                    // FileLinks.RefreshAll then runs once, after the last item.
                    foreach (var item in refreshItems)
                    {
                        item.OperEditorInetrface.GeneralRun(true, docHandler.TransferHolderForward());
                    }

                    _document.FileLinks.RefreshAll();
                    docHandler.EndChanges();
                }
            }
        }

        /// <summary>
        /// Does nothing unless exactly one item was built, so with zero or several items the call
        /// has no effect. For the single item it runs the same three phases as RebuildAll under
        /// ObjectFullRecalculation. It calls GeneralRun with false so that linked operations are
        /// updated, refreshes only non-actual file links, and passes the item's ObjectName to
        /// EndChanges.
        /// </summary>
        private void RebuildSingleObject(IEnumerable<LevelIProxyOperEditor> refreshItems)
        {
            if (refreshItems.Count() == 1)
            {
                using (new MainProgress(1, 3))
                {
                    var docHandler = new DocumentChangesHandler(_document, DocumentChangesHandler.Options.ObjectFullRecalculation);
                    docHandler.BeginChanges();

                    refreshItems.First().OperEditorInetrface.RefreshModelData();
                    docHandler.ApplyChanges();


                    bool okCalculate = true;
                    refreshItems.First().OperEditorInetrface.OnBeforeCalculation();
                    if (!refreshItems.First().OperEditorInetrface.DoCalculation())
                        okCalculate = false;
                    if (!okCalculate)
                    {
                        docHandler.EndChanges();
                         return;
                    }
                    refreshItems.First().OperEditorInetrface.GeneralRun(false, docHandler.TransferHolderForward());

                    _document.FileLinks.RefreshNonActual();
                    docHandler.EndChanges(refreshItems.First().ObjectName);
                }
            }
        }

        /// <summary>
        /// With the default false, a list of operations that does not yield exactly one item is
        /// left unchanged, because RebuildSingleObject ignores it.
        /// </summary>
        public void Refresh(IEnumerable<ExternalOperation> operations, bool isFullRecal = false)
        {
            if (isFullRecal)
                RebuildAll(GetAllRefreshItems(operations));
            else
                RebuildSingleObject(GetAllRefreshItems(operations));
        }

        /// <summary>
        /// Items are concatenated as bevel, gear pair, then base proxy, and sorted by Level;
        /// OrderBy is stable, so items of equal Level keep that order. When isFullRecal is set,
        /// which every caller shown leaves at its default of true, the list is replaced by the
        /// distance-based order. The source lists are materialised and the editors are class
        /// instances, so Age and distance values set during ordering stay on the same objects each
        /// time the lazy chain is enumerated.
        /// </summary>
        private IEnumerable<LevelIProxyOperEditor> GetAllRefreshItems(IEnumerable<ExternalOperation> operations,
            bool isFullRecal = true)
        {
            var bevelItems = GetBevelRefreshItems(operations);
            var functionalProxyItems = GetBaseProxyEditItems(operations);  
            var gerarPairItems = GetGearPairRefreshItems(operations);
            IEnumerable<LevelIProxyOperEditor> allItems = bevelItems.Concat(gerarPairItems).Concat(functionalProxyItems).OrderBy(it => it.Level); ;
            if (isFullRecal)
                FullRecalсulation(ref allItems);
            return allItems;
        }

        /// <summary>
        /// Example: for items A, B and C, where A's ExternalID_To holds B and B's holds C, the
        /// back-links give B.From = [A] and C.From = [B], and A has none. A becomes the base, and
        /// the items get Distance_To 1, 2 and 3. The opposite pass covers only B and C, which have
        /// From links; it starts at C, the largest Distance_To, and gives C 1 and B 2. B's value
        /// exceeds 1, so the order becomes A, B, C, B before AdditionalDetailRecalculation. Returns
        /// true only when both passes complete.
        /// </summary>
        private bool FullRecalсulation(ref IEnumerable<LevelIProxyOperEditor> recObjList)
        {
            var isFullRecalculate = false;
            // Sorting by ExternalID and numbering from 1 gives each item a fixed Age that breaks
            // ties in every later sort: IDs 40, 12 and 25 get Ages 3, 1 and 2.
            recObjList = recObjList.OrderBy(it => it.ExternalID);
            var tempAge = 1;
            foreach (var recObj in recObjList)
            {
                recObj.Age = tempAge;
                tempAge++;
            }
            // The links are set up before any distance is measured, because the distance passes
            // follow ExternalID_To and ExternalID_From.
            foreach (var item in recObjList)
            {
                SetCommunications(item, ref recObjList);
            }

            // If the base pass fails, the order falls back to Age, which is ExternalID order. If
            // only the opposite pass fails, the items are ordered by Distance_To alone and nothing
            // is queued twice.
            if (BaseElementAndDistanceToWasCompleted(ref recObjList))
            {
                if (LastElementAndDistanceToOppositWasCompleted(ref recObjList))
                {
                    // Materialised before recObjList is reassigned. An opposite walk gives 1 only
                    // to the item it starts from, so this list holds every other item that the
                    // walks reached, and those are queued again after the main order.
                    var detailsRecalculation =
                        recObjList.Where(it => it.Distance_To_Opposit > 1).ToList();
                    recObjList =
                        recObjList.OrderBy(it => it.Distance_To).ThenBy(it => it.Age);
                    if (detailsRecalculation.Any())
                    {
                        var deteailSortedList =
                            detailsRecalculation
                            .OrderBy(it => it.Distance_To_Opposit)
                            .ThenBy(it => it.Age);
                        recObjList = recObjList.Concat(deteailSortedList);
                        AdditionalDetailRecalculation(ref recObjList);
                    }

                    isFullRecalculate = true;
                }
                else
                    recObjList = recObjList.OrderBy(it => it.Distance_To);
            }
            else
                recObjList = recObjList.OrderBy(it => it.Age);
            return isFullRecalculate;
        }

        /// <summary>
        /// Finds the run of items with Level 3 or 4 at the end of the list. Each Level 3 item
        /// before that run whose ExternalID is not in the run is appended once, keeping the first
        /// occurrence per ExternalID. Example: for P (Level 3, ID 5), Q (Level 1, ID 7) and S
        /// (Level 4, ID 8), the run is S, and P is appended to give P, Q, S, P. If every item is
        /// Level 3 or 4, i ends at -1 and nothing is appended.
        /// </summary>
        private void AdditionalDetailRecalculation(ref IEnumerable<LevelIProxyOperEditor> recObjList)
        {
            var removeRecDetailList = new List<LevelIProxyOperEditor>();
            int i = recObjList.Count() - 1;
            for (; i>=0; i--)
            {
                if (recObjList.ElementAt(i).Level != 3 && recObjList.ElementAt(i).Level != 4)
                    break;
                removeRecDetailList.Add(recObjList.ElementAt(i));
            }

            var tempRecObjList = new List<LevelIProxyOperEditor>();
            for (int j = 0; j <= i; j++)
            {
                tempRecObjList.Add(recObjList.ElementAt(j));
            }


            var tempDetailes = (
                            from it in tempRecObjList.Where(it => it.Level == 3) 
                            group it by it.ExternalID into g
                            select g.First()).ToList();

            foreach (LevelIProxyOperEditor removeRecDetail in removeRecDetailList)
            {
                tempDetailes.RemoveAll(it => it.ExternalID == removeRecDetail.ExternalID);
            }
            recObjList = recObjList.Concat(tempDetailes);
        }

        /// <summary>
        /// Runs the Distance_To pass in rounds, at most 1000. Each round takes the items still at
        /// 0, picks a base with BaseElementWasFound and walks from it. Distances restart at 1 in
        /// each round, so separate groups of linked items each get their own numbering. Returns
        /// true once no item is left at 0, and false if 1000 rounds pass first.
        /// </summary>
        private bool BaseElementAndDistanceToWasCompleted(ref IEnumerable<LevelIProxyOperEditor> recObjList)
        {
            var result = false;
            //Поиск базового элемента(нулевой distanceTo) ссцилом
            for (int i = 0; i < 1000; i++)
            {
                // A deferred Where, re-evaluated on each use, so items that receive a distance
                // during the walk drop out of it at once.
                var recObjListWithoutBase = recObjList.Where(it => it.Distance_To == 0);
                if (recObjListWithoutBase.Count() == 0)
                {
                    result = true;
                    break;
                }
                else
                {
                    ulong baseExternalID;
                    if (BaseElementWasFound(recObjListWithoutBase, out baseExternalID))
                    {
                        // The walk receives this filtered sequence, so inside FoundListTo an item
                        // that already has a distance is no longer found, and the walk stops
                        // there.
                        if (SetDistanceTo(false, recObjListWithoutBase, baseExternalID))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the smallest From count, from 0 up to 100, that some item has, and among those
        /// items the one with the lowest Age. Example: From counts 2, 0 and 0 with Ages 4, 1 and 3
        /// pick the item with Age 1. Items with more than 100 From links are never chosen; if every
        /// item has that many, the result is false and baseExternalID stays 0.
        /// </summary>
        private bool BaseElementWasFound(IEnumerable<LevelIProxyOperEditor> recObjList, out ulong baseExternalID)
        {
            bool result = false;
            baseExternalID = 0;
            for (int i = 0; i <= 100; i++)
            {
                var recObjListWithout1Connection = 
                    recObjList.Where(it => it.ExternalID_From.Count() == i);
                if (recObjListWithout1Connection.Count() != 0)
                {
                    result = true;
                    recObjListWithout1Connection = recObjListWithout1Connection.OrderBy(it => it.Age);
                    baseExternalID =
                        recObjListWithout1Connection.First().ExternalID;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Only items with at least one From link take part in the opposite pass. Items without one
        /// never get a Distance_To_Opposit, and a walk that reaches them stops. Rounds repeat, up
        /// to 1000, while some participating item is still at 0.
        /// </summary>
        private bool LastElementAndDistanceToOppositWasCompleted(ref IEnumerable<LevelIProxyOperEditor> recObjList)
        {
            bool result = false;
            var recObjListWithout3Connection =
                            recObjList
                                .Where(it => it.ExternalID_From.Count() != 0);
            for (int i = 0; i < 1000; i++)
            {
                var recObjListWithout1Connection =
                    recObjListWithout3Connection
                        .Where(it => it.Distance_To_Opposit == 0);
                if(recObjListWithout1Connection.Count() == 0)
                {
                    result = true;
                    break;
                }
                else
                {
                    ulong lastExternalID;
                    // The whole participating set is passed in, not only the items still at 0, so
                    // the walk is stopped by FoundListTo's own check on Distance_To_Opposit rather
                    // than by the item dropping out of the sequence.
                    if (LastElementWasFound(recObjListWithout3Connection, out lastExternalID))
                    {
                        if (SetDistanceTo(true, recObjListWithout3Connection, lastExternalID))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Among the participating items still at opposite distance 0, picks one with the largest
        /// Distance_To, and on a tie the one with the highest Age. Example: Distance_To values 1, 3
        /// and 3, with Ages 2 and 5 for the two 3s, pick the item with Age 5. The caller has just
        /// found at least one such item in the same set, so Last() has an element.
        /// </summary>
        private bool LastElementWasFound(IEnumerable<LevelIProxyOperEditor> recObjList, out ulong lastExternalID)
        {
            var result = false;
            lastExternalID = 0;
            var recObjListWithoutConnectTo = 
                recObjList
                    .Where(it => it.Distance_To_Opposit == 0)
                    .OrderBy(it => it.Distance_To);

            var biggestDistance_To = recObjListWithoutConnectTo.Last().Distance_To;
            var lastItems =
                recObjListWithoutConnectTo.Where(it => it.Distance_To == biggestDistance_To);

            if (lastItems.Count() != 0)
            {
                result = true;
                lastItems =
                    lastItems.OrderBy(it => it.Age);

                lastExternalID = lastItems.Last().ExternalID;
            }

            return result;
        }

        /// <summary>
        /// Fills the item's link lists from its operation. Gearings, bevel and worm gearings, and
        /// spline, key and fit joints add their two non-zero parent proxy IDs to ExternalID_To.
        /// Bearings, springs, load diagrams and types not listed add nothing. The final two loops
        /// copy each link onto the other item when that item appears exactly once, so To on one
        /// side gets a matching From on the other. Links placed on this item by earlier items are
        /// kept and copied back as well.
        /// </summary>
        private void SetCommunications(LevelIProxyOperEditor recObj, ref IEnumerable<LevelIProxyOperEditor> recObjList)
        {
            var mainParentId = recObj.ProxyObjectsId;
            switch (mainParentId)
            {
                case TFProxyObjectsId.Gearing:
                    {
                        // The item's own operation is looked up in the document by ExternalID; if
                        // it is gone or has another ConstObject type, the switch adds nothing for
                        // this item.
                        var simpleGearing = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (simpleGearing != null)
                        {
                            var gearPair = simpleGearing.ConstObject as GearPair;
                            if (gearPair != null)
                            {
                                if (gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId);
                                if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.BevelGearing:
                    {
                        var bevelGearing = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (bevelGearing != null)
                        {
                            var gearPair = bevelGearing.ConstObject as BevelGearPair;
                            if (gearPair != null)
                            {
                                if (gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId);
                                if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.WormGearing:
                    {
                        var wormGearing = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (wormGearing != null)
                        {
                            var gearPair = wormGearing.ConstObject as WormGearPair;
                            if (gearPair != null)
                            {
                                if (gearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId);
                                if (gearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.SplineJoint:
                    {
                        var splineJoint = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (splineJoint != null)
                        {
                            var gearPair = splineJoint.ConstObject as SplineJoint;
                            if (gearPair != null)
                            {
                                if (gearPair.Input.SplineCreationInfo.ShaftParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.SplineCreationInfo.ShaftParent.ParentProxyId);
                                if (gearPair.Input.SplineCreationInfo.HubParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.SplineCreationInfo.HubParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.KeyJoint:
                    {
                        var keyJoint = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (keyJoint != null)
                        {
                            var gearPair = keyJoint.ConstObject as KeyJoint;
                            if (gearPair != null)
                            {
                                if (gearPair.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId);
                                if (gearPair.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.FitJoint:
                    {
                        var keyJoint = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (keyJoint != null)
                        {
                            var gearPair = keyJoint.ConstObject as FitJointOperation;
                            if (gearPair != null)
                            {
                                if (gearPair.Input.FitCreationInfo.ShaftParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.FitCreationInfo.ShaftParent.ParentProxyId);
                                if (gearPair.Input.FitCreationInfo.HubParent.ParentProxyId != 0)
                                    recObj.ExternalID_To.Add(gearPair.Input.FitCreationInfo.HubParent.ParentProxyId);
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.Shaft:
                    {
                        var shaft = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (shaft != null)
                        {
                            var shaftFunktion = shaft.ConstObject as ShaftOperation;
                            if (shaftFunktion != null)
                            {
                                // A shaft adds its dependent operations to ExternalID_To and its
                                // mated operations to ExternalID_From. It also adds itself to each
                                // mated item's ExternalID_To, but only when exactly one item has
                                // that ID and that item does not list the shaft yet.
                                var dependentList = shaftFunktion.GetAllDependentExternalOperatonIds();
                                foreach (var dependebtId in dependentList)
                                {
                                    if(dependebtId != 0)
                                        recObj.ExternalID_To.Add(dependebtId);
                                }
                                var shaftConnectedIds = shaftFunktion.GetAllMatedExternalOperatonIds();
                                foreach(var shaftsConnected in shaftConnectedIds)
                                {
                                    if (shaftsConnected != 0)
                                        recObj.ExternalID_From.Add(shaftsConnected);
                                    
                                    var shaftsConnectedLink =
                                        recObjList.Where(it => it.ExternalID == shaftsConnected);
                                    if(shaftsConnectedLink.Count() == 1)
                                    {
                                        var alreadyAdded =
                                            shaftsConnectedLink.First().ExternalID_To.Where(it => it == recObj.ExternalID);
                                        if (alreadyAdded.Count() == 0)
                                            shaftsConnectedLink.First().ExternalID_To.Add(recObj.ExternalID);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.Wheel:
                    {
                        var wheel = _document.GetObjectById(recObj.ExternalID) as ExternalOperation;
                        if (wheel != null)
                        {
                            var wheelProxy = wheel.ConstObject as WheelOperation;
                            if (wheelProxy != null)
                            {
                                // For each hub, the joint parents at the start and at the end go
                                // to ExternalID_To, and the positioning master at the start goes
                                // to ExternalID_From. Only branch index 0 is read.
                                for (var hubIndex = 0; hubIndex < wheelProxy.Input.Hub.Count; hubIndex++)
                                {
                                    for (var branchIndex = 0; branchIndex < 1; branchIndex++)
                                    {
                                        if (wheelProxy.Input.Hub.HubStartCreationInfos.Get(hubIndex, branchIndex).JointParent.JointProxyId != 0)
                                            recObj.ExternalID_To.Add(wheelProxy.Input.Hub.HubStartCreationInfos.Get(hubIndex, branchIndex).JointParent.JointProxyId);
                                        if (wheelProxy.Input.Hub.HubEndCreationInfos.Get(hubIndex, branchIndex).JointParent.JointProxyId != 0)
                                            recObj.ExternalID_To.Add(wheelProxy.Input.Hub.HubEndCreationInfos.Get(hubIndex, branchIndex).JointParent.JointProxyId);
                                        if (wheelProxy.Input.Hub.HubStartCreationInfos.Get(hubIndex, branchIndex).PositioningMasterParent.ParentProxyId != 0)
                                            recObj.ExternalID_From.Add(wheelProxy.Input.Hub.HubStartCreationInfos.Get(hubIndex, branchIndex).PositioningMasterParent.ParentProxyId);
                                    }
                                }

                                // Rim gear parents are linked only when the rim's binding type is
                                // MoveGearToWheel. Otherwise the rim adds no link, even if a gear
                                // parent ID is set.
                                for (var rimIndex = 0; rimIndex < wheelProxy.Input.Rim.Count; rimIndex++)
                                {
                                    for (var branchIndex = 0; 
                                        branchIndex < 1; 
                                        branchIndex++)
                                    {
                                        if (wheelProxy.Input.Rim.RimStartCreationInfos.Get(rimIndex, branchIndex).GearParent.JointProxyId != 0 &&
                                            wheelProxy.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, branchIndex) ==
                                            Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                                            recObj.ExternalID_To.Add(wheelProxy.Input.Rim.RimStartCreationInfos.Get(rimIndex, branchIndex).GearParent.JointProxyId);
                                        if (wheelProxy.Input.Rim.RimEndCreationInfos.Get(rimIndex, branchIndex).GearParent.JointProxyId != 0 &&
                                            wheelProxy.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, branchIndex) ==
                                            Connector.Wheel.TypeOfBindingWithGear.MoveGearToWheel)
                                            recObj.ExternalID_To.Add(wheelProxy.Input.Rim.RimEndCreationInfos.Get(rimIndex, branchIndex).GearParent.JointProxyId);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case TFProxyObjectsId.RollingBearing:
                    {

                    }
                    break;
                case TFProxyObjectsId.MachinerySpring:
                    {

                    }

                    break;
                case TFProxyObjectsId.LoadsDiagram:
                    {
                     
                    }
                    break;
            }

            // Duplicate entries are skipped on the other item; entries in recObj's own lists,
            // added by the switch, are not checked for duplicates.
            foreach (var odjID in recObj.ExternalID_To)
            {
                var recObjsTo = recObjList.Where(it => it.ExternalID == odjID);
                if (recObjsTo.Count() == 1)
                {
                    var added = recObjsTo
                        .First().ExternalID_From
                            .Where(it => it == recObj.ExternalID);
                    if (added.Count() == 0)
                        recObjsTo.First().ExternalID_From.Add(recObj.ExternalID);
                }
            }

            foreach (var odjID in recObj.ExternalID_From)
            {
                var recObjsTo = recObjList.Where(it => it.ExternalID == odjID);
                if (recObjsTo.Count() == 1)
                {
                    var added = recObjsTo
                        .First().ExternalID_To
                            .Where(it => it == recObj.ExternalID);
                    if (added.Count() == 0)
                        recObjsTo.First().ExternalID_To.Add(recObj.ExternalID);
                }
            }
        }

        /// <summary>
        /// Walks from the given ID and returns whether every item in the given sequence now has a
        /// non-zero distance of the chosen kind. The base pass passes a filter that shrinks as
        /// items are numbered, so there the check amounts to the filter having become empty.
        /// </summary>
        private bool SetDistanceTo(bool isOpposit, IEnumerable<LevelIProxyOperEditor> recObjList, ulong baseExternalID)
        {
            var result = false;
            DoDistanceTo(isOpposit, recObjList, baseExternalID, distanceCounter: 0);
            if (isOpposit)
            {
                var ressObjListWithNullDistance =
                    recObjList.Where(it => it.Distance_To_Opposit == 0);
                if (ressObjListWithNullDistance.Count() == 0)
                {
                    result = true;
                }
            }
            else
            {
                var ressObjListWithNullDistance =
                    recObjList.Where(it => it.Distance_To == 0);
                if (ressObjListWithNullDistance.Count() == 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the item its distance if it has none yet, and returns its ExternalID_To, or its
        /// ExternalID_From for the opposite pass, for the next step. isStop is set when the item
        /// already had a distance, which stops cycles, or
        /// when the ID does not appear exactly once in the list.
        /// </summary>
        private List<ulong> FoundListTo(bool isOpposit, 
            IEnumerable<LevelIProxyOperEditor> recObjList, 
            ulong externalID,
            int distance,
            out bool isStop)
        {
            isStop = false;
            var connectedObjIDs = new List<ulong>();
            // The base pass passes a filter on Distance_To == 0, so an item that is already
            // numbered matches zero times here and stops the walk. The opposite pass passes the
            // unfiltered set, where the check on Distance_To_Opposit below does the stopping. The
            // list returned is the item's own link list.
            var recObjsTo = recObjList.Where(it => it.ExternalID == externalID);
            if(recObjsTo.Count() == 1)
            {
                if(isOpposit)
                {
                    var recObj = recObjsTo.First();
                    // The opposite pass walks ExternalID_From, back from the last element, and
                    // writes Distance_To_Opposit.
                    connectedObjIDs = recObj.ExternalID_From;
                    if (recObj.Distance_To_Opposit == 0)
                        recObj.Distance_To_Opposit = distance;
                    else
                        isStop = true;
                }
                else
                {
                    var recObj = recObjsTo.First();
                    connectedObjIDs = recObj.ExternalID_To;
                    if (recObj.Distance_To == 0)
                        recObj.Distance_To = distance;
                    else
                        isStop = true;
                }
            }
            else
            {
                isStop = true;
            }

            return connectedObjIDs;
        }

        /// <summary>
        /// Depth-first walk. The counter is raised before the lookup, so the start item gets 1 and
        /// each step deeper adds 1. A visited item stops further walking, so an item first reached
        /// along a longer path keeps that longer distance. With A's ExternalID_To being [B, C] and
        /// B's being [C], A gets 1, B 2 and C 3, and the later direct step from A to C stops at C.
        /// </summary>
        private void DoDistanceTo(bool isOpposit,
            IEnumerable<LevelIProxyOperEditor> recObjList,
            ulong baseExternalID,
            int distanceCounter)
        {
            distanceCounter++;
            List<ulong> connectedObjIDs;
            bool isStop;
            connectedObjIDs = FoundListTo(isOpposit, recObjList, baseExternalID, distanceCounter, out isStop);

            if (!isStop)
            {
                for (int i = 0; i < connectedObjIDs.Count (); i++)
                {
                    DoDistanceTo(isOpposit, recObjList, connectedObjIDs[i], distanceCounter);
                }
            }
        }

        /// <summary>
        /// Builds a new GearPair through DeepAssign from ConstObject. The frozen check and
        /// GearingConstruction.FromExistingOperation both use that new object, while GearPairEditor
        /// reads ConstObject from the operation itself.
        /// </summary>
        private List<LevelIProxyOperEditor> GetGearPairRefreshItems(IEnumerable<ExternalOperation> operations) => 
            operations.Where(op => op.TypeID == (int)TFProxyObjectsId.Gearing)
                .Select<ExternalOperation, LevelIProxyOperEditor> (externalOperation =>
                {
                    var buildGeom = new GearPair();
                    var current = externalOperation.ConstObject as GearPair;
                    buildGeom.DeepAssign(current);
                    if (buildGeom.IsGeometryFrozen)
                        return new LevelIProxyOperEditor(new FrozenOperationEditor(),
                            TFProxyObjectsId.Gearing, 
                            externalOperation.ConstObject.Operation);
                    var construction = GearingConstruction.FromExistingOperation(
                        _document,
                            buildGeom,
                            _owner,
                            externalOperation);       
                    return new LevelIProxyOperEditor(new GearPairEditor(construction, _document, externalOperation), TFProxyObjectsId.Gearing, externalOperation.ConstObject.Operation);
                })
                .ToList();

        #region Private fields

        private readonly Document _document;
        /// <summary>
        /// Supplies the operation lists for RefreshAll: gear pairs, bevel gears, single rows,
        /// chains and all operations.
        /// </summary>
        private readonly GearOperations _gearOperations;
        private readonly LorroRex _owner;
        #endregion
    }
}
