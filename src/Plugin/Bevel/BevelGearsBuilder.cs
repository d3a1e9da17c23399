/*
 * Builds and updates a bevel gear pair in a 3D document. Prototype part files are copied next to
 * the document, edited to the calculated gear geometry and inserted as fragments. The fragments
 * are then fixed to binding coordinate systems. On creation, CreateGearing computes the data,
 * inserts and positions the fragments, places the pitch-cone tip LCSs and wraps everything in a
 * new ExternalOperation. On edit, EditGearing reuses the stored fragment paths and reapplies the
 * placement. It then flushes pending fragment deletions and removes binding LCSs whose ids
 * changed. Both paths do their document edits between BeginChanges and ApplyChanges of the pair's
 * change handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Works on one gear pair and one document. The builder keeps state between calls: the pending
    /// deletions and the old binding LCS ids. So one instance should drive one create or edit pass.
    /// </summary>
    internal class BevelGearsBuilder
    {
        /// <summary>
        /// The gear pair being built. Its references, fragment paths and stored LCS ids are updated
        /// in place by the methods below.
        /// </summary>
        private BevelGearPair _bevelGear;
        /// <summary>
        /// The target document. Its FilePath is used as the directory for copied prototype files
        /// and as the base of the stored relative paths.
        /// </summary>
        private readonly Document _document;
        private readonly LorroRex _plugin;
        /// <summary>
        /// Collects the inserted fragments so that CreateGearing can move them into a folder at the
        /// end.
        /// </summary>
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;

        /// <summary>
        /// Fragments queued for removal by DeleteFragmentsPinion and DeleteFragmentsWheel. They are
        /// deleted in one batch and the list is cleared by DeleteFragmentByPrototypeMode.
        /// </summary>
        private readonly List<ModelObject> _objectsToDelete = new List<ModelObject>();

        /// <summary>
        /// Set by CreateExternalOperation on creation, or to the edited owner in EditGearing.
        /// </summary>
        public ExternalOperation ExternalOperation { get; private set; }

        /// <summary>
        /// Passed to every Recalculate call in GetItems.
        /// </summary>
        public bool SkipBeforeCalculation { get; set; } = false;

        /// <summary>
        /// Binding LCS ids of the pair before editing, captured by SetOldBindingLcsId.
        /// DeleteOldBindingsLCS compares them with the new ids.
        /// </summary>
        private ulong _pinionBindingLcsId;
        private ulong _wheelBindingLcsId;

        public BevelGearsBuilder(BevelGearPair bevelGear, Document document, LorroRex plugin)
        {
            _bevelGear = bevelGear;
            _document = document;
            _plugin = plugin;
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        /// <summary>
        /// True when the prototype source fragments exist. Both CreateGearing and EditGearing stop
        /// immediately when this fails.
        /// </summary>
        private static bool CheckPrototypes()
        {
            return PrototypesSourcePaths.Bevel.CheckAlertFragmentsExist();
        }

        /// <summary>
        /// The steps run in this order. Prototypes are copied and the gear data computed first,
        /// which aborts on a failed calculation. Inside the change session, the copied files are
        /// edited and then inserted. Links are refreshed before binding, so the fragments reflect
        /// the edited files. Next, topological bindings are turned into LCSs, the fragments are
        /// fixed to them and the tip LCSs are placed. Last, the ExternalOperation is created and
        /// the objects are moved to the folder.
        /// </summary>
        internal void CreateGearing()
        {
            if (!CheckPrototypes())
                return;

            BevelPrototypePath paths = CopyPrototypes();
            BevelGearData gearData = GetItems();

            if (gearData == null)
                return;
            

            _bevelGear?.DocumentChangeHandler?.BeginChanges();

            // BeginChanges may fail to start a session. In that case nothing is changed and
            // ApplyChanges is never called.
            if (_bevelGear?.DocumentChangeHandler?.IsChanging != true)
                return;

            EditFragments(paths, gearData, false);
            InsertFragmentsInDoc(paths);

            _document.FileLinks.RefreshNonActual();

            // Passing null with editMode false converts both binding objects unconditionally.
            SetTopolBindingsToLcs(null, false);
            MoveFragments(gearData);
            EditPitchConeTipLSC(gearData, false);
            CreateExternalOperation();
            
            _buildingElementsGroupHandler.MoveObjectsToFolder();

            _bevelGear?.DocumentChangeHandler?.ApplyChanges();
        }

        /// <summary>
        /// Fixes each present fragment according to the binding type. If the LCS a case needs is
        /// missing, that case fixes nothing. NonBinding fixes by the apex LCS with no target LCS.
        /// ByWheel and ByPinion fix both fragments by their base LCS to the one shared binding LCS.
        /// Only the fragment on the other side gets the additional rotation flag. ByTwoAxis fixes
        /// each fragment by its apex LCS to its own binding LCS.
        /// </summary>
        private void MoveFragments(BevelGearData gearData)
        {
            LCS pinionBindingLCS = _bevelGear.PinionBindingLCS.Value;
            LCS wheelBindingLCS = _bevelGear.WheelBindingLCS.Value;
            Fragment3D pinionFragment = _bevelGear.PinionFragment.Value;
            Fragment3D wheelFragment = _bevelGear.WheelFragment.Value;

            AssemblyPositioningParams assemblyPinion = gearData.BevelOutParameters.Pinion.AssemblyParameters;
            AssemblyPositioningParams assemblyWheel = gearData.BevelOutParameters.Wheel.AssemblyParameters;

            switch (_bevelGear.BevelBindingType)
            {
                case BevelBindingType.NonBinding:
                    if (pinionFragment != null)
                        FixFragment(pinionFragment, null, assemblyPinion, BindingLcsType.Apex, GearingObject.BevelGearingPinion);

                    if (wheelFragment != null)
                        FixFragment(wheelFragment, null, assemblyWheel, BindingLcsType.Apex, GearingObject.BevelGearingWheel);
                    break;

                case BevelBindingType.ByWheel:
                    if (wheelBindingLCS != null)
                    {
                        if (pinionFragment != null)
                            FixFragment(pinionFragment, wheelBindingLCS, assemblyPinion, BindingLcsType.Base,
                                GearingObject.BevelGearingPinion,
                                _bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationPinion);

                        if (wheelFragment != null)
                            FixFragment(wheelFragment, wheelBindingLCS, assemblyWheel, BindingLcsType.Base, GearingObject.BevelGearingWheel);
                    }

                    break;

                case BevelBindingType.ByPinion:
                    if (pinionBindingLCS != null)
                    {
                        if (pinionFragment != null)
                            FixFragment(pinionFragment, pinionBindingLCS, assemblyPinion, BindingLcsType.Base, GearingObject.BevelGearingPinion);

                        if (wheelFragment != null)
                            FixFragment(wheelFragment, pinionBindingLCS, assemblyWheel, BindingLcsType.Base,
                                GearingObject.BevelGearingWheel,
                                _bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationWheel);
                    }

                    break;

                case BevelBindingType.ByTwoAxis:
                    if (pinionBindingLCS != null && wheelBindingLCS != null)
                    {
                        if (pinionFragment != null)
                            FixFragment(pinionFragment, pinionBindingLCS, assemblyPinion, BindingLcsType.Apex, GearingObject.BevelGearingPinion);

                        if (wheelFragment != null)
                            FixFragment(wheelFragment, wheelBindingLCS, assemblyWheel, BindingLcsType.Apex, GearingObject.BevelGearingWheel);
                    }

                    break;
            }
        }

        /// <summary>
        /// In create mode both sides are converted. In edit mode a side is converted only when its
        /// binding object is no longer the same instance as in the operation's stored pair. This
        /// keeps previously generated LCSs for unchanged bindings.
        /// </summary>
        private void SetTopolBindingsToLcs(ExternalOperation externalOperation, bool editMode)
        {
            if (!editMode)
            {
                SetTopolBindingsToLcsPinion();
                SetTopolBindingsToLcsWheel();
                return;
            }

            if (externalOperation.ConstObject is BevelGearPair oldBevelGear)
            {
                if (!ReferenceEquals(oldBevelGear.PinionBindingObject.Value, _bevelGear.PinionBindingObject.Value))
                    SetTopolBindingsToLcsPinion();

                if (!ReferenceEquals(oldBevelGear.WheelBindingObject.Value, _bevelGear.WheelBindingObject.Value))
                    SetTopolBindingsToLcsWheel();
            }
        }

        /// <summary>
        /// A binding object that already is an LCS is used directly and the stored id is left as it
        /// is. Any other object goes through Convert. On success, the new PointsLCS and its id are
        /// stored. On failure, the previous reference and id stay. A null binding object clears the
        /// reference and sets the id to 0. DeleteOldBindingsLCS treats 0 as "no LCS".
        /// </summary>
        private void SetTopolBindingsToLcsPinion()
        {
            if (_bevelGear.PinionBindingObject.Value != null)
            {
                if (_bevelGear.PinionBindingObject.Value is LCS)
                    _bevelGear.PinionBindingLCS.Value = _bevelGear.PinionBindingObject.Value as LCS;
                else
                {
                    PointsLCS pinionBindingLCS = Convert(_bevelGear.PinionBindingObject.Value);
                    if (pinionBindingLCS != null)
                    {
                        _bevelGear.PinionBindingLCS.SetReference(pinionBindingLCS);
                        _bevelGear.Parameters.PinionBindingLcsId = (ulong) pinionBindingLCS.ObjectId;
                    }
                }
            }
            else
            {
                _bevelGear.PinionBindingLCS.SetReference(null);
                _bevelGear.Parameters.PinionBindingLcsId = 0;
            }
        }

        /// <summary>
        /// Same rules as SetTopolBindingsToLcsPinion, applied to the wheel binding object, LCS
        /// reference and id.
        /// </summary>
        private void SetTopolBindingsToLcsWheel()
        {
            if (_bevelGear.WheelBindingObject.Value != null)
            {
                if (_bevelGear.WheelBindingObject.Value is LCS)
                    _bevelGear.WheelBindingLCS.Value = _bevelGear.WheelBindingObject.Value as LCS;
                else
                {
                    PointsLCS wheelBindingLCS = Convert(_bevelGear.WheelBindingObject.Value);
                    if (wheelBindingLCS != null)
                    {
                        _bevelGear.WheelBindingLCS.SetReference(wheelBindingLCS);
                        _bevelGear.Parameters.WheelBindingLcsId = (ulong) wheelBindingLCS.ObjectId;
                    }
                }
            }
            else
            {
                _bevelGear.WheelBindingLCS.SetReference(null);
                _bevelGear.Parameters.WheelBindingLcsId = 0;
            }
        }

        /// <summary>
        /// Builds a new PointsLCS from a topological reference to a face. The origin is the curve
        /// point of the face's circular edge found by GetPlaneSurfaceCircleEdge. The X axis points
        /// toward that edge's middle point, and the Y direction is the face direction. Three
        /// successive SwitchAroundX calls are then applied. Any other object, a face without
        /// direction, or an edge without a valid point yields null.
        /// </summary>
        private PointsLCS Convert(Object3D object3D)
        {
            if (object3D is TopolReference topol)
            {
                if (topol.Topol is ModelFace modelFace)
                {
                    ModelDirection direction = modelFace.Geometry?.Direction;
                    if (direction != null)
                    {
                        ModelEdge modelEdge = TFlexUtils.GetPlaneSurfaceCircleEdge(modelFace);
                        ModelPoint3D curCyclePoint = modelEdge?.Geometry?.CurvePoint;
                        if (curCyclePoint?.Valid == true)
                        {
                            PointsLCS pointsLCS = new PointsLCS(_document)
                            {
                                PointToOrigin = curCyclePoint,
                                PointToAxisX = modelEdge.Geometry.MiddlePoint,
                                DirectionToAxisY = direction
                            };

                            pointsLCS.SwitchAroundX();
                            pointsLCS.SwitchAroundX();
                            pointsLCS.SwitchAroundX();

                            return pointsLCS;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the ids from the operation's stored pair before the current pair's ids are
        /// overwritten. Must run before DeleteOldBindingsLCS.
        /// </summary>
        public void SetOldBindingLcsId(ExternalOperation externalOperation)
        {
            BevelGearPair bevelGear = (BevelGearPair) externalOperation.ConstObject;
            _pinionBindingLcsId = bevelGear.Parameters.PinionBindingLcsId;
            _wheelBindingLcsId = bevelGear.Parameters.WheelBindingLcsId;
        }

        /// <summary>
        /// Deletes an old binding LCS only when its id differs from the current one and is
        /// non-zero. For example, an old pinion id of 42 with a new id of 0 deletes object 42. An
        /// old id of 0 with a new id of 17 deletes nothing. Both sides go into one DeleteObjects
        /// call.
        /// </summary>
        public void DeleteOldBindingsLCS()
        {
            ObjectArray objectArray = new ObjectArray();
            bool pinionIdChanged = false;
            if (_pinionBindingLcsId != _bevelGear.Parameters.PinionBindingLcsId)
                if (_pinionBindingLcsId != 0)
                {
                    pinionIdChanged = true;
                    objectArray.Add(_document.GetObjectById((ObjectId)_pinionBindingLcsId));
                }

            bool wheelIdChanged = false;
            if (_wheelBindingLcsId != _bevelGear.Parameters.WheelBindingLcsId)
                if (_wheelBindingLcsId != 0)
                {
                    wheelIdChanged = true;
                    objectArray.Add(_document.GetObjectById((ObjectId)_wheelBindingLcsId));
                }

            if (pinionIdChanged || wheelIdChanged)
                _document.DeleteObjects(objectArray, new DeleteOptions(true));
        }

        /// <summary>
        /// Opens the fragment's file to find which of its LCSs to bind by. If both attributed LCSs
        /// (pitch-cone base and apex) exist, their actual names are used. Otherwise the constant
        /// default names are used. Any other binding type falls back to the fragment's default LCS.
        /// </summary>
        private void FixFragment(Fragment3D fragment, LCS bindingLcs, AssemblyPositioningParams transformation,
            BindingLcsType bindingLcsType, GearingObject gearingObject, bool isSpecialBinding = false)
        {
            string fragmentLcsName;

            Document fragmentDocument = Application.OpenDocument(fragment.FileLink, false, true);
            LCS baseLcs = Document3D.GetLCSs(fragmentDocument)
                .FirstOrDefault(obj => obj.GetAttributes().HaveAttribute(Constants.BevelPitchConeBaseLcsAttrName));
            LCS apexLcs = Document3D.GetLCSs(fragmentDocument)
                .FirstOrDefault(obj => obj.GetAttributes().HaveAttribute(Constants.BevelPitchConeApexLcsAttrName));
            if (baseLcs != null && apexLcs != null)
            {
                switch (bindingLcsType)
                {
                    case BindingLcsType.Apex:
                        fragmentLcsName = apexLcs.Name;
                        break;
                    case BindingLcsType.Base:
                        fragmentLcsName = baseLcs.Name;
                        break;
                    default:
                        fragmentLcsName = fragment.GetDefaultLCS();
                        break;
                }
            }
            else
            {
                switch (bindingLcsType)
                {
                    case BindingLcsType.Apex:
                        fragmentLcsName = Constants.BevelPitchConeApexLcs;
                        break;
                    case BindingLcsType.Base:
                        fragmentLcsName = Constants.BevelPitchConeBaseLcs;
                        break;
                    default:
                        fragmentLcsName = fragment.GetDefaultLCS();
                        break;
                }
            }

            // The fragment document is closed once the name is read. Only the name is needed from
            // it.
            fragmentDocument.Close();

            // A null bindingLcs is passed through as is; the NonBinding case does this.
            fragment.FixByFragmentLCS(fragmentLcsName, bindingLcs);

            // Then applies the computed assembly transform under the bevel transformation group
            // name. isSpecialBinding selects the additional-rotation variant.
            AssemblyPositioning assemblyPositioning = new AssemblyPositioning();
            assemblyPositioning.ChangeTransform(fragment, transformation, Constants.BevelGearTransformationGroupName,
                gearingObject, isSpecialBinding);
        }

        /// <summary>
        /// The gear data is computed and the paths resolved before any change session. Either one
        /// failing aborts the edit. EditFragments runs in edit mode before BeginChanges, so it both
        /// rewrites the part files and queues deletions. The queued deletions and the old binding
        /// LCSs are removed only inside the session.
        /// </summary>
        internal void EditGearing(ExternalOperation owner)
        {
            if (!CheckPrototypes())
                return;

            BevelGearData gearData = GetItems();

            if (gearData == null)
                return;

            BevelPrototypePath paths = GetPaths(owner);
            if (paths == null)
                return;

            DocumentChangesHandler changeHandler = _bevelGear.DocumentChangeHandler;

            ExternalOperation = owner;
            EditFragments(paths, gearData, true);

            changeHandler?.BeginChanges();

            if (changeHandler?.IsChanging != true)
                return;

            EditOperationInDocument(gearData, owner);
            DeleteFragmentByPrototypeMode();
            DeleteOldBindingsLCS();
            changeHandler?.ApplyChanges();
        }

        /// <summary>
        /// Regenerates the present fragments first and the operation last, so the operation sees
        /// the updated fragments.
        /// </summary>
        private void RegenerateFragments(ExternalOperation owner)
        {
            BevelGearPair bevelGearPair = (BevelGearPair) owner.ConstObject;
            if (bevelGearPair.PinionFragment.Value != null)
                bevelGearPair.PinionFragment.Value.Regenerate();
            if (bevelGearPair.WheelFragment.Value != null)
                bevelGearPair.WheelFragment.Value.Regenerate();

            owner.Regenerate();
        }

        /// <summary>
        /// The order matters here. Binding changes are detected against the old stored pair first.
        /// The old LCS ids are captured after the new ones have been written into the current
        /// parameters, because SetOldBindingLcsId reads them from the operation's stored pair.
        /// </summary>
        internal void EditOperationInDocument(BevelGearData data, ExternalOperation owner)
        {
            var _ = owner?.ConstObject;
            SetTopolBindingsToLcs(owner, true);
            EditPitchConeTipLSC(data, true);
            SetOldBindingLcsId(owner);
            MoveFragments(data);
            RegenerateFragments(owner);
            // The links are refreshed after regeneration. Then the operation's volatile pair
            // receives a deep copy of the current pair.
            _document.FileLinks.RefreshNonActual();
            ((BevelGearPair) owner.VolatileObject).DeepAssign(_bevelGear);
        }

        /// <summary>
        /// Returns the fragment file paths for an edit, or null when neither side has one. Fresh
        /// prototypes are copied only if a side being built has an empty relative path. An existing
        /// fragment's file link always takes priority. Without a fragment, the path is rebuilt from
        /// the document path and the stored relative path, and kept only if the result is rooted.
        /// </summary>
        private BevelPrototypePath GetPaths(ExternalOperation owner)
        {
            BevelGearPair bevelGear = (BevelGearPair) owner.ConstObject;
            var buildType3D = _bevelGear.Parameters.GeometryCalcInput.BuildType3D;
            bool pinionBuilding = buildType3D == BuildType3D.Pinion || buildType3D == BuildType3D.PinionAndGear;
            bool gearBuilding = buildType3D == BuildType3D.Gear || buildType3D == BuildType3D.PinionAndGear;

            BevelPrototypePath paths = new BevelPrototypePath();

            // && binds tighter than ||, so the test reads: (pinion path empty and pinion built) or
            // (wheel path empty and wheel built).
            if (_bevelGear.Parameters.PinionRelativeFragmentPath == "" && pinionBuilding ||
                _bevelGear.Parameters.WheelRelativeFragmentPath == "" && gearBuilding)
            {
                paths = CopyPrototypes();
            }

            if (bevelGear.PinionFragment.Value != null)
                paths.Pinion = new PrototypePath(bevelGear.PinionFragment.Value.FileLink);
            else if (pinionBuilding)
            {
                string pinionPath = Path.Combine(_document.FilePath, _bevelGear.Parameters.PinionRelativeFragmentPath);
                if (Path.IsPathRooted(pinionPath))
                    paths.Pinion = new PrototypePath(pinionPath);
            }
            if (bevelGear.WheelFragment.Value != null)
                paths.Wheel = new PrototypePath(bevelGear.WheelFragment.Value.FileLink);
            else if (gearBuilding)
            {
                string gearPath = Path.Combine(_document.FilePath, _bevelGear.Parameters.WheelRelativeFragmentPath);
                if (Path.IsPathRooted(gearPath))
                    paths.Wheel = new PrototypePath(gearPath);
            }

            // Also rewrites the stored relative paths, so a copied or relinked file is remembered
            // for the next edit.
            SaveRelativeFragmentPath(paths);
            return paths.Pinion != null || paths.Wheel != null ? paths : null;
        }

        /// <summary>
        /// Only sides with a path update their stored relative path. A null side keeps its previous
        /// value.
        /// </summary>
        public void SaveRelativeFragmentPath(BevelPrototypePath paths)
        {
            if (paths.Pinion != null)
            {
                _bevelGear.Parameters.PinionRelativeFragmentPath =
                    Utils.MakeRelativePath(_document.FilePath, paths.Pinion.Path);
            }

            if (paths.Wheel != null)
            {
                _bevelGear.Parameters.WheelRelativeFragmentPath =
                    Utils.MakeRelativePath(_document.FilePath, paths.Wheel.Path);
            }
        }

        /// <summary>
        /// The operation is created over the current pair. It gets this gearing's proxy id, and its
        /// volatile pair becomes a deep copy of the current pair.
        /// </summary>
        private void CreateExternalOperation()
        {
            ExternalOperation = new ExternalOperation(_bevelGear, _document, _plugin);
            _bevelGear?.Parameters?.OnPluginBindingParam?.SetGearingProxyId(ExternalOperation);
            ((BevelGearPair) ExternalOperation.VolatileObject).DeepAssign(_bevelGear);
        }

        private void InsertFragmentsInDoc(BevelPrototypePath paths)
        {
            InsertFragmentsInDocPinion(paths);
            InsertFragmentsInDocWheel(paths);
        }

        /// <summary>
        /// No fragment is inserted when the pinion side is in ToothCavities prototype mode, or when
        /// it has no path.
        /// </summary>
        private void InsertFragmentsInDocPinion(BevelPrototypePath paths)
        {
            if (paths.Pinion != null && _bevelGear.Parameters.PrototypeMode.FirstObject !=
                GearPrototypeMode.ToothCavities)
            {
                Fragment3D pinion = InsertFragment(paths.Pinion.Path);
                _bevelGear.PinionFragment.SetReference(pinion);
            }
        }

        /// <summary>
        /// Wheel counterpart of InsertFragmentsInDocPinion. It is controlled by the SecondObject
        /// prototype mode.
        /// </summary>
        private void InsertFragmentsInDocWheel(BevelPrototypePath paths)
        {
            if (paths.Wheel != null && _bevelGear.Parameters.PrototypeMode.SecondObject !=
                GearPrototypeMode.ToothCavities)
            {
                Fragment3D wheel = InsertFragment(paths.Wheel.Path);
                _bevelGear.WheelFragment.SetReference(wheel);
            }
        }

        /// <summary>
        /// Deletes every queued fragment in one call and empties the queue. Calling it again with
        /// an empty queue passes an empty array.
        /// </summary>
        private void DeleteFragmentByPrototypeMode()
        {
            _document.DeleteObjects(new ObjectArray(_objectsToDelete), new DeleteOptions(true));
            _objectsToDelete.Clear();
        }

        /// <summary>
        /// Each inserted fragment is included in the BOM. It is also registered with the group
        /// handler, which later moves it into the building-elements folder.
        /// </summary>
        private Fragment3D InsertFragment(string path)
        {
            Fragment3D fragment = new Fragment3D(path, _document)
            {
                IncludeInNewBom = IncludeInBom.True,
            };

            _buildingElementsGroupHandler.Fragments.Add(fragment);
            return fragment;
        }

        /// <summary>
        /// A side is skipped entirely when it has a parent detail (non-zero proxy id) that is in
        /// simplified mode. Otherwise its part file is edited first. Then ToothCavities mode queues
        /// its fragment for deletion. In edit mode, a missing fragment is inserted when the side is
        /// built. An existing fragment is queued for deletion when the side is no longer built.
        /// </summary>
        private void EditFragments(BevelPrototypePath paths, BevelGearData gearData, bool editMode)
        {
            bool isTeethPinionVisibilityEnabled = true;
            bool isTeethGearVisibilityEnabled = true;
            if (_bevelGear.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
            {
                if (_document != null && Utils.IsDetailInSimplifiedMod(_document,
                       _bevelGear.Parameters.OnPluginBindingParam.PinionParent))
                    isTeethPinionVisibilityEnabled = false;
            }

            if (_bevelGear.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
            {
                if (_document != null && Utils.IsDetailInSimplifiedMod(_document,
                       _bevelGear.Parameters.OnPluginBindingParam.GearParent))
                    isTeethGearVisibilityEnabled = false;
            }

            // Pinion is built for Pinion or PinionAndGear, the wheel for Gear or PinionAndGear.
            var buildType3D = _bevelGear.Parameters.GeometryCalcInput.BuildType3D;
            bool pinionBuilding = buildType3D == BuildType3D.Pinion || buildType3D == BuildType3D.PinionAndGear;
            bool gearBuilding = buildType3D == BuildType3D.Gear || buildType3D == BuildType3D.PinionAndGear;

            if (isTeethPinionVisibilityEnabled)
            {
                EditFragmentsPinion(paths, gearData);
                if (_bevelGear.Parameters.PrototypeMode.FirstObject == GearPrototypeMode.ToothCavities)
                    DeleteFragmentsPinion();
                else
                {
                    if (_bevelGear.PinionFragment.Value == null && pinionBuilding && editMode)
                        InsertFragmentsInDocPinion(paths);
                    if (_bevelGear.PinionFragment.Value != null && !pinionBuilding && editMode)
                        DeleteFragmentsPinion();
                }
            }


            if (isTeethGearVisibilityEnabled)
            {
                EditFragmentsWheel(paths, gearData);
                if (_bevelGear.Parameters.PrototypeMode.SecondObject == GearPrototypeMode.ToothCavities)
                {
                    DeleteFragmentsWheel();
                    return;
                }

                if (_bevelGear.WheelFragment.Value == null && gearBuilding && editMode)
                    InsertFragmentsInDocWheel(paths);
                if (_bevelGear.WheelFragment.Value != null && !gearBuilding && editMode)
                    DeleteFragmentsWheel();
            }
        }

        /// <summary>
        /// Recreates a missing pinion file from the source prototype and inserts it before editing.
        /// Then writes the pinion's computed parameters and teeth number into the file through
        /// BevelElementsChanger. The true flag marks the pinion side.
        /// </summary>
        private void EditFragmentsPinion(BevelPrototypePath paths, BevelGearData gearData)
        {
            BevelOutParameters outParams = gearData.BevelOutParameters;
            BevelDoublePair teethNumber = gearData.BevelStandardGeometricalParameters.TeethNumber;

            if (paths.Pinion != null)
            {
                if (!File.Exists(paths.Pinion.Path))
                {
                    File.Copy(PrototypesSourcePaths.Bevel.Pinion, paths.Pinion.Path);
                    InsertFragmentsInDocPinion(paths);
                }

                var pinionChanger = new BevelElementsChanger(_document, paths.Pinion, outParams.Pinion,
                    teethNumber.Pinion,
                    _bevelGear, true);
                pinionChanger.Edit();
            }
        }

        /// <summary>
        /// Wheel counterpart of EditFragmentsPinion. It uses the gear source prototype and the
        /// false flag.
        /// </summary>
        private void EditFragmentsWheel(BevelPrototypePath paths, BevelGearData gearData)
        {
            BevelOutParameters outParams = gearData.BevelOutParameters;
            BevelDoublePair teethNumber = gearData.BevelStandardGeometricalParameters.TeethNumber;

            if (paths.Wheel != null)
            {
                if (!File.Exists(paths.Wheel.Path))
                {
                    File.Copy(PrototypesSourcePaths.Bevel.Gear, paths.Wheel.Path);
                    InsertFragmentsInDocWheel(paths);
                }

                var wheelChanger = new BevelElementsChanger(_document, paths.Wheel, outParams.Wheel, teethNumber.Wheel,
                    _bevelGear, false);
                wheelChanger.Edit();
            }
        }

        /// <summary>
        /// Only queues the fragment. The document object is removed later by
        /// DeleteFragmentByPrototypeMode. The reference is cleared at once so that later checks see
        /// no fragment.
        /// </summary>
        private void DeleteFragmentsPinion()
        {
            if (_bevelGear.PinionFragment.Value != null)
                _objectsToDelete.Add(_bevelGear.PinionFragment.Value);
            _bevelGear.PinionFragment.SetReference(null);
        }

        private void DeleteFragmentsWheel()
        {
            if (_bevelGear.WheelFragment.Value != null)
                _objectsToDelete.Add(_bevelGear.WheelFragment.Value);
            _bevelGear.WheelFragment.SetReference(null);
        }

        /// <summary>
        /// Edits only the pinion part file, without inserting, deleting or positioning anything.
        /// GetPaths may still copy prototypes and rewrite the stored relative paths.
        /// </summary>
        internal void EditPinionFragment(BevelGearData gearData, ExternalOperation operation)
        {
            BevelPrototypePath paths = GetPaths(operation);
            if (paths?.Pinion == null)
                return;
            BevelOutParameters outParams = gearData.BevelOutParameters;
            BevelDoublePair teethNumber = gearData.BevelStandardGeometricalParameters.TeethNumber;

            var pinionChanger = new BevelElementsChanger(_document, paths.Pinion, outParams.Pinion,
                teethNumber.Pinion, _bevelGear, true);
            pinionChanger.Edit();
        }

        /// <summary>
        /// Wheel counterpart of EditPinionFragment.
        /// </summary>
        internal void EditWheelFragment(BevelGearData gearData, ExternalOperation operation)
        {
            BevelPrototypePath paths = GetPaths(operation);
            if (paths == null || paths.Wheel == null)
                return;
            BevelOutParameters outParams = gearData.BevelOutParameters;
            BevelDoublePair teethNumber = gearData.BevelStandardGeometricalParameters.TeethNumber;

            var wheelChanger = new BevelElementsChanger(_document, paths.Wheel, outParams.Wheel, teethNumber.Wheel,
                _bevelGear, false);
            wheelChanger.Edit();
        }

        /// <summary>
        /// For each side being built, creates a new tip LCS (on creation, or when none exists) and
        /// stores its id. The LCS is placed from the side's own binding LCS when present. Otherwise
        /// it is placed from the other side's LCS, but only under the matching ByWheel or ByPinion
        /// binding. With neither LCS it falls back to defaults. Last, it stores both Z rotations
        /// from the assembly parameters.
        /// </summary>
        private void EditPitchConeTipLSC(BevelGearData gearData, bool editMode)
        {
            BevelBindingInfo bindingInfo = _bevelGear.GetBevelBindingInfo(_document);

            var buildType3D = _bevelGear.Parameters.GeometryCalcInput.BuildType3D;
            bool pinionBuilding = buildType3D == BuildType3D.Pinion || buildType3D == BuildType3D.PinionAndGear;
            bool gearBuilding = buildType3D == BuildType3D.Gear || buildType3D == BuildType3D.PinionAndGear;

            if (pinionBuilding)
            {
                if (_bevelGear.PinionPitchConeTipLSC.Value == null || !editMode)
                {
                    PointsLCS tipConePointsLCS = new PointsLCS(_document);

                    _bevelGear.PinionPitchConeTipLSC.SetReference(tipConePointsLCS);
                    _bevelGear.Parameters.PinionTipPitchConeLcsId = (ulong) tipConePointsLCS.ObjectId;
                }

                AssemblyPositioningParams positioningParams = gearData.BevelOutParameters.Pinion.AssemblyParameters;
                if (_bevelGear.PinionBindingLCS.Value != null)
                {
                    // Z shift on the own binding LCS: the tip cone Z for ByPinion, the pinion
                    // offset for ByTwoAxis. Any other binding type leaves it at 0.
                    double moveByZ = 0;

                    if (bindingInfo.BindingType == BevelBindingType.ByPinion)
                        moveByZ = gearData.BevelOutParameters.Pinion.ShaftAndWheelConnection.PithcConeParam.TipConePoint
                            .Z;
                    if (bindingInfo.BindingType == BevelBindingType.ByTwoAxis)
                        moveByZ = bindingInfo.GearOffsets.PinionOffset;

                    EditePointLCSByBindingLCS(_bevelGear.PinionBindingLCS.Value,
                        ref _bevelGear.PinionPitchConeTipLSC,
                        moveByZ);
                }
                else if (_bevelGear.WheelBindingLCS.Value != null)
                {
                    // With only a wheel LCS and a binding type other than ByWheel, the pinion tip
                    // LCS is left as it was.
                    if (bindingInfo.BindingType == BevelBindingType.ByWheel)
                    {
                        double moveByZ = gearData.BevelOutParameters.Wheel.ShaftAndWheelConnection.PithcConeParam
                            .TipConePoint.Z;
                        EditPointLCSByOtherBindingLCS(_bevelGear.WheelBindingLCS.Value,
                            ref _bevelGear.PinionPitchConeTipLSC,
                            positioningParams, moveByZ,
                            _bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationPinion);
                    }
                }
                else
                    EditPointLCSByDefault(ref _bevelGear.PinionPitchConeTipLSC, positioningParams, BevelToothType.Pinion);
            }

            if (gearBuilding)
            {
                if (_bevelGear.WheelPitchConeTipLSC.Value == null || !editMode)
                {
                    PointsLCS tipConePointsLCS = new PointsLCS(_document);

                    _bevelGear.WheelPitchConeTipLSC.SetReference(tipConePointsLCS);
                    _bevelGear.Parameters.WheelTipPitchConeLcsId = (ulong) tipConePointsLCS.ObjectId;
                }

                AssemblyPositioningParams positioningParams = gearData.BevelOutParameters.Wheel.AssemblyParameters;

                if (_bevelGear.WheelBindingLCS.Value != null)
                {
                    // Z shift for the wheel: the wheel tip cone Z for ByWheel, the wheel offset
                    // for ByTwoAxis, otherwise 0.
                    double moveByZ = 0;

                    if (bindingInfo.BindingType == BevelBindingType.ByWheel)
                        moveByZ = gearData.BevelOutParameters.Wheel.ShaftAndWheelConnection.PithcConeParam.TipConePoint.Z;
                    if (bindingInfo.BindingType == BevelBindingType.ByTwoAxis)
                        moveByZ = bindingInfo.GearOffsets.WheelOffset;

                    EditePointLCSByBindingLCS(_bevelGear.WheelBindingLCS.Value, ref _bevelGear.WheelPitchConeTipLSC,
                        moveByZ);
                }
                else if (_bevelGear.PinionBindingLCS.Value != null)
                {
                    // With only a pinion LCS and a binding type other than ByPinion, the wheel tip
                    // LCS is left as it was.
                    if (bindingInfo.BindingType == BevelBindingType.ByPinion)
                    {
                        double moveByZ = gearData.BevelOutParameters.Pinion.ShaftAndWheelConnection.PithcConeParam
                            .TipConePoint.Z;
                        EditPointLCSByOtherBindingLCS(_bevelGear.PinionBindingLCS.Value,
                            ref _bevelGear.WheelPitchConeTipLSC,
                            positioningParams, moveByZ,
                            _bevelGear.Parameters.PositioningInput.IsBindingAdditionalRotationWheel);
                    }
                }
                else
                    EditPointLCSByDefault(ref _bevelGear.WheelPitchConeTipLSC, positioningParams, BevelToothType.Wheel);
            }

            _bevelGear.Parameters.PinionZRotationInAssembly =
                gearData.BevelOutParameters.Pinion.AssemblyParameters.RotationAroundZ;
            _bevelGear.Parameters.WheelZRotationInAssembly =
                gearData.BevelOutParameters.Wheel.AssemblyParameters.RotationAroundZ;
        }

        /// <summary>
        /// Re-bases the tip LCS on the binding LCS's origin and X and Y directions. It then
        /// replaces all base transformation groups with one holding a single Z move, so repeated
        /// edits do not stack shifts. The origin is cleared before ClearSwitch and set again after
        /// it.
        /// </summary>
        private void EditePointLCSByBindingLCS(in LCS bindingLCS, ref ReferenceHolder<PointsLCS> tipConeLCS,
            double moveByZ)
        {
            tipConeLCS.Value.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
            tipConeLCS.Value.PointToOrigin = null;
            tipConeLCS.Value.ClearSwitch();
            tipConeLCS.Value.PointToOrigin = bindingLCS.Geometry.Origin;
            tipConeLCS.Value.DirectionToAxisX = bindingLCS.Geometry.DirectionX;
            tipConeLCS.Value.DirectionToAxisY = bindingLCS.Geometry.DirectionY;
            tipConeLCS.Value.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transformationGroup = tipConeLCS.Value.Transformations.AddBaseTransfGroup();
            transformationGroup.AddMoveTransf(TransformationCoordinate.Z, moveByZ);
        }

        /// <summary>
        /// Re-bases the tip LCS on the other side's binding LCS, then rebuilds its only base
        /// transformation group.
        /// </summary>
        private void EditPointLCSByOtherBindingLCS(in LCS bindingLCS, ref ReferenceHolder<PointsLCS> tipConeLCS,
            AssemblyPositioningParams positioningParams, double moveByZ,
            bool isSpecialBinding)
        {
            tipConeLCS.Value.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
            tipConeLCS.Value.PointToOrigin = null;
            tipConeLCS.Value.ClearSwitch();
            tipConeLCS.Value.PointToOrigin = bindingLCS.Geometry.Origin;
            tipConeLCS.Value.DirectionToAxisX = bindingLCS.Geometry.DirectionX;
            tipConeLCS.Value.DirectionToAxisY = bindingLCS.Geometry.DirectionY;
            tipConeLCS.Value.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transformationGroup = tipConeLCS.Value.Transformations.AddBaseTransfGroup();

            // Normal case: a Y translation, a Z move and one Y rotation, applied in that order.
            if (!isSpecialBinding)
            {
                transformationGroup.AddMoveTransf(TransformationCoordinate.Y, positioningParams.TranslationByY);
                transformationGroup.AddMoveTransf(TransformationCoordinate.Z, moveByZ);
                transformationGroup.AddRotateTransf(TransformationCoordinate.Y, positioningParams.RotationAroundY);
            }
            else
            {
                transformationGroup.AddMoveTransf(TransformationCoordinate.Z, moveByZ);
                // Additional-rotation case: rotate 90 around Y, apply the X rotation, then rotate
                // the rest of the Y angle. For example, a RotationAroundY of 120 gives 90, then X,
                // then 30.
                double additionalAngle = positioningParams.RotationAroundY - 90;
                transformationGroup.AddRotateTransf(TransformationCoordinate.Y, 90);
                transformationGroup.AddRotateTransf(TransformationCoordinate.X, positioningParams.RotationAroundX);
                transformationGroup.AddRotateTransf(TransformationCoordinate.Y, additionalAngle);
            }
        }

        /// <summary>
        /// With the origin and axes cleared, the tip LCS has no geometric references and only its
        /// transformation group. Only the pinion gets a Y rotation; the wheel's group stays empty.
        /// </summary>
        private void EditPointLCSByDefault(ref ReferenceHolder<PointsLCS> tipConeLCS,
            AssemblyPositioningParams positioningParams, BevelToothType type)
        {
            tipConeLCS.Value.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
            tipConeLCS.Value.PointToOrigin = null;
            tipConeLCS.Value.ClearSwitch();
            tipConeLCS.Value.PointToOrigin = null;
            tipConeLCS.Value.DirectionToAxisX = null;
            tipConeLCS.Value.DirectionToAxisY = null;
            tipConeLCS.Value.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup transformationGroup = tipConeLCS.Value.Transformations.AddBaseTransfGroup();
            if (type == BevelToothType.Pinion)
                transformationGroup.AddRotateTransf(TransformationCoordinate.Y, positioningParams.RotationAroundY);
        }

        /// <summary>
        /// Computes the gear data. If the diagnostics are not correct, it recalculates once with
        /// the extra false argument. Any exception yields null, and both CreateGearing and
        /// EditGearing stop on null.
        /// </summary>
        public BevelGearData GetItems()
        {
            try
            {
                CalculatedBevelGearData calculatedGearData = new CalculatedBevelGearData(_bevelGear, _document);
                BevelCalcOptions calcOptions = BevelCalcOptions.None;
                calculatedGearData.Recalculate(calcOptions, SkipBeforeCalculation);
                if (!calculatedGearData.IsDiagnosticCorrect)
                    calculatedGearData.Recalculate(calcOptions, SkipBeforeCalculation, false);

                return calculatedGearData.ComputedBevelData.BevelGearData;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs only the before-calculation step on a fresh calculation object. Any exception it
        /// throws is caught and ignored.
        /// </summary>
        public void DoBeforeCalculation()
        {
            try
            {
                CalculatedBevelGearData calculatedGearData = new CalculatedBevelGearData(_bevelGear, _document);
                calculatedGearData.OnBeforeCalculation();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies a prototype into the document directory, with a side-specific file prefix, only
        /// for a side that is built and has no stored relative path. Other sides stay null in the
        /// result. The new relative paths are saved before returning.
        /// </summary>
        private BevelPrototypePath CopyPrototypes()
        {
            BevelPrototypePath paths = new BevelPrototypePath();

            string documentDirectory = _document.FilePath;

            var buildType3D = _bevelGear.Parameters.GeometryCalcInput.BuildType3D;
            if (buildType3D == BuildType3D.PinionAndGear || buildType3D == BuildType3D.Pinion)
            {
                if (_bevelGear.Parameters.PinionRelativeFragmentPath == "")
                {
                    string path = FileCopyUtils.Copy(documentDirectory, Constants.PinionPrototypeFilePrefix,
                        PrototypesSourcePaths.Bevel.Pinion);
                    paths.Pinion = new PrototypePath(path);
                }
            }

            if (buildType3D == BuildType3D.PinionAndGear || buildType3D == BuildType3D.Gear)
            {
                if (_bevelGear.Parameters.WheelRelativeFragmentPath == "")
                {
                    string path = FileCopyUtils.Copy(documentDirectory, Constants.WheelPrototypeFilePrefix,
                        PrototypesSourcePaths.Bevel.Gear);
                    paths.Wheel = new PrototypePath(path);
                }
            }

            SaveRelativeFragmentPath(paths);
            return paths;
        }

        /// <summary>
        /// Chooses which fragment LCS FixFragment binds by: the pitch-cone apex or the pitch-cone
        /// base.
        /// </summary>
        private enum BindingLcsType
        {
            Apex,
            Base,
        }
    }
}
