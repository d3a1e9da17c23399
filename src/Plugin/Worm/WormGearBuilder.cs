/*
 * Builds or updates the two 3D fragments of a worm pair and the coordinate systems that place them
 * in an assembly document. A call normally runs Recalculate first. EditFragments then picks or
 * copies the prototype files and rewrites their geometry. EditOperation then inserts, deletes and
 * fixes fragments, positions the base coordinate systems and creates or refreshes the
 * ExternalOperation. Whether ExternalOperation is null decides between first creation and editing
 * an existing operation, and it becomes non-null partway through EditOperation. Fragment deletions
 * and replaced binding coordinate systems are collected during the run and deleted near the end of
 * EditOperation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Keeps state across calls: _results from Recalculate, _createdPaths from EditFragments, and
    /// fragments queued for deletion until EditOperation. The call order therefore matters.
    /// </summary>
    internal class WormGearBuilder
    {
        /// <summary>
        /// Name of the transformation group that FixFragment adds to each fragment for its assembly
        /// positioning.
        /// </summary>
        private const string FragmentTransformGroupName = "WormTransformation";
        /// <summary>
        /// The pair being built. Fragment, binding and base coordinate system references and their
        /// ids are written into it, and EditExternalOperation assigns it into the operation.
        /// </summary>
        private WormGearPair _wormGear;
        private Document _document;
        /// <summary>
        /// Collects inserted fragments so that the last step of EditOperation can move them into
        /// the gearing group.
        /// </summary>
        private BuildingElementsGroupHandler _buildingElementsGroupHandler;
        /// <summary>
        /// Runs the gearing calculation for _wormGear; OnBeforeCalculation and Recalculate forward
        /// to it.
        /// </summary>
        private CalculatedWormGearData _calculatedData;

        /// <summary>
        /// Null until Recalculate runs; EditOperation and EditFragments return early while it is
        /// null.
        /// </summary>
        private ComputedWormData _results;

        /// <summary>
        /// Set by EditFragments from GetPrototypePath. EditOperation needs it, and
        /// RestoreFragmentState deletes its files when a creation fails.
        /// </summary>
        private WormPrototypePath _createdPaths;

        internal ExternalOperation ExternalOperation { get; private set; }

        /// <summary>
        /// A null ExternalOperation means a new pair is being created. EditExternalOperation
        /// assigns one, so from that point in EditOperation this is true even on first creation.
        /// </summary>
        private bool InEditMode => ExternalOperation != null;

        /// <summary>
        /// Fragments scheduled for removal by DeleteWormFragment and DeleteWheelFragment.
        /// DeleteFragmentByPrototypeMode deletes them in one call and clears the list.
        /// </summary>
        private readonly List<ModelObject> _objectsToDelete = new List<ModelObject>();

        /// <summary>
        /// True only while RestoreFragmentState rebuilds the previous state, so that a loft failure
        /// during that rebuild does not set LoftError.
        /// </summary>
        private bool _blockDiagnostics;

        /// <summary>
        /// Binding coordinate system ids read from the operation before it is updated, for
        /// comparison in DeleteOldBindingsLCS. Both stay 0 when a pair is being created.
        /// </summary>
        private ulong _wormBindingLcsId;

        private ulong _wheelBindingLcsId;

        /// <summary>
        /// Pass an existing ExternalOperation to edit it. Leave it null to create a new operation
        /// on the first EditOperation.
        /// </summary>
        internal WormGearBuilder(WormGearPair wormGear, Document document, ExternalOperation externalOperation = null)
        {
            this._wormGear = wormGear;
            this._document = document;
            this.ExternalOperation = externalOperation;
            this._buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
            this._calculatedData = new CalculatedWormGearData(_wormGear, _document);
        }

        /// <summary>
        /// When this returns false, Run stops with false before anything is calculated.
        /// </summary>
        private static bool CheckPrototypes()
        {
            return PrototypesSourcePaths.Worm.CheckAlertFragmentsExist();
        }

        internal void OnBeforeCalculation()
        {
            this._calculatedData.OnBeforeCalculation();
        }

        /// <summary>
        /// Runs the construction-mode calculation and stores it in _results even when it fails.
        /// Returns false when any result message has LockCalculation set, and true otherwise,
        /// including when there are no messages.
        /// </summary>
        internal bool Recalculate()
        {
            WormCalculationOptions options = WormCalculationOptions.Construction;

            this._results = _calculatedData.Recalculate(options, true);

            foreach(var message in _results.Messages)
            {
                if (message.LockCalculation)
                {
                    return false;
                }
            }

            return true;
        }

        //Перестроить модели шестерни и колеса, обновить зацепление
        public bool Run(bool isFullRecalculatin = false)
        {
            if (!CheckPrototypes())
            {
                return false;
            }

            // The returned flag is not used here; blocking is judged by HasBlockingWarnings and by
            // a missing WormGearData instead.
            this.Recalculate();

            if (_wormGear.HasBlockingWarnings)
            {
                return false;
            }

            if (this._results.WormGearData == null)
            {
                return false;
            }

            // EditFragments may already have copied prototype files or changed fragment geometry
            // before it fails. That work is undone by RestoreFragmentState only when blocking
            // warnings are set.
            if (!this.EditFragments())
            {
                if (_wormGear.HasBlockingWarnings)
                {
                    RestoreFragmentState();
                }

                return false;
            }

            // All document changes made by EditOperation go into one change block. EndChanges
            // requests Merge while an optimization run is in progress.
            this._document.BeginChanges(Properties.Resources.IDS_EditGearFragments);

            this.EditOperation();

            _document.EndChanges(new EndChangesOptions() { Merge = _document.IsOptimizationRunning });

            return true;
        }

        /// <summary>
        /// Undoes a failed EditFragments. When editing, _wormGear is overwritten from the
        /// operation's stored pair, recalculated and its fragments re-edited with diagnostics
        /// blocked; the error codes saved before the rollback are then put back so the blocking
        /// error stays visible. When creating, the freshly copied prototype files are deleted.
        /// </summary>
        private void RestoreFragmentState()
        {
            if (InEditMode)
            {
                var blockCode = _wormGear.Input.ErrorCodes;
                var operation = this.ExternalOperation.ConstObject as WormGearPair;

                _wormGear.DeepAssign(operation, true);

                _blockDiagnostics = true;
                this.Recalculate();
                this.EditFragments();
                _blockDiagnostics = false;

                _wormGear.Input.ErrorCodes = blockCode;
            }
            else
            {
                if(_createdPaths == null)
                {
                    return;
                }

                SafeDeleteFile(_createdPaths.Worm?.Path);
                SafeDeleteFile(_createdPaths.Gear?.Path);
            }
        }

        /// <summary>
        /// Deletes a file and swallows any exception. Null, empty or missing paths are skipped.
        /// </summary>
        private void SafeDeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }

            try
            {
                File.Delete(path);
            }
            catch (Exception)
            {
            }
        }

        //Редактирование операции
        public void EditOperation()
        {
            // Recalculate and EditFragments must have run first; without results or prototype
            // paths nothing is changed.
            if (this._results == null)
            {
                return;
            }

            var wormPrototypePath = this._createdPaths;

            if (wormPrototypePath == null)
            {
                return;
            }

            // The new binding ids compared in DeleteOldBindingsLCS are those written by
            // SetTopolBindingsToLcs inside EditFragmentsInDocument, while the old ids come from
            // ConstObject. Queued fragments and replaced binding systems are deleted only after
            // EditExternalOperation has assigned the updated pair into the operation.
            Gears.Worm.Calculation.GearData wormGearData = this._results.WormGearData;

            //Выставляем Transformations для плагинного объекта
            SetTransformationForPluginObject(wormGearData);

            //Редактирование фрагментов в сборке
            EditFragmentsInDocument(wormPrototypePath, wormGearData);

            //Редактирование общей системы координат
            EditBaseLCS(wormGearData);

            //Запомним id связок, если они могут измениться (фрагменты/отсутсвуют)
            SetOldBindingLcsId();

            //Редактирование внешней операции
            EditExternalOperation();

            //Удаляем фрагменты после редактирования внешней операции
            DeleteFragmentByPrototypeMode();

            //Удаляем старые привязки
            DeleteOldBindingsLCS();

            //Перемещение добавленных фрагментов и системы координат в группу Сцепления (<имя сцепления>)
            _buildingElementsGroupHandler.MoveObjectsToFolder();
        }

        /// <summary>
        /// Stores the worm's rotation about X and the wheel's rotation about Y, taken from the
        /// calculated assembly placement, in the pair's input.
        /// </summary>
        private void SetTransformationForPluginObject(Gears.Worm.Calculation.GearData wormGearData)
        {
            _wormGear.Input.WormXRotationInAssembly = wormGearData.WormStandardGeometricalParameters.WormAssembly.RotationAroundX;
            _wormGear.Input.WheelYRotationInAssembly = wormGearData.WormStandardGeometricalParameters.WheelAssembly.RotationAroundY;
        }

        /// <summary>
        /// Brings the set of fragments in line with the build type and prototype modes. On creation
        /// both fragments are inserted, and each insert skips a part that has no path or is in
        /// tooth-cavity mode. On edit, the existing fragments and the operation are regenerated;
        /// then a part is inserted if it was added to the build type, or queued for deletion if it
        /// was removed. Binding and fixing run last so they see the final fragment set.
        /// </summary>
        private void EditFragmentsInDocument(WormPrototypePath wormPrototypePath, Gears.Worm.Calculation.GearData wormGearData)
        {
            //Выполняется ли построение шестерни и/или колеса
            WormBuildType buildType = _wormGear.Input.GeometryInput.WormBuildType;
            // WormAndWheel sets both flags; Worm or Wheel sets only one.
            bool editWorm = (buildType == WormBuildType.Worm || buildType == WormBuildType.WormAndWheel);
            bool editWheel = (buildType == WormBuildType.Wheel || buildType == WormBuildType.WormAndWheel);

            if (!this.InEditMode)
            {
                //вставка
                InsertWormFragment(wormPrototypePath);
                InsertWheelFragment(wormPrototypePath);
            }
            else
            {
                var oldOperation = this.ExternalOperation.ConstObject as WormGearPair;

                if (oldOperation != null)
                {
                    //обновление в случае изменение профиля зубьев
                    oldOperation.WormFragment.Value?.Regenerate(true);
                    oldOperation.WheelFragment.Value?.Regenerate(true);
                    this.ExternalOperation.Regenerate(true);
                }
            }

            // Example: the build type changed to Wheel while editing a pair that had both
            // fragments. editWorm is false, so the worm fragment is queued for deletion and its
            // reference cleared. editWheel is true and the wheel fragment exists, so nothing is
            // done for the wheel.
            if (_wormGear.Input.PrototypeMode.FirstObject == GearPrototypeMode.ToothCavities)
            {
                //удаление фрагмента червяка
                DeleteWormFragment();
            }
            else
            {
                if (_wormGear.WormFragment.Value == null && editWorm && this.InEditMode)
                {
                    //было только колесо, добавлено червяк (вставка фрагмента)
                    InsertWormFragment(wormPrototypePath);
                }
                if (_wormGear.WormFragment.Value != null && !editWorm && this.InEditMode)
                {
                    //было оба, удалено червяк
                    DeleteWormFragment();
                }
            }

            if (_wormGear.Input.PrototypeMode.SecondObject == GearPrototypeMode.ToothCavities)
            {
                //удаление фрагмента колеса
                DeleteWheelFragment();
            }
            else
            {
                if (_wormGear.WheelFragment.Value == null && editWheel && this.InEditMode)
                {
                    //было только червяк, добавлено колесо (вставка фрагмента)
                    InsertWheelFragment(wormPrototypePath);
                }
                if (_wormGear.WheelFragment.Value != null && !editWheel && this.InEditMode)
                {
                    //было оба, удалено колесо
                    DeleteWheelFragment();
                }
            }

            //Расставляем привязки
            this.SetTopolBindingsToLcs();

            //делаем Fix фрагментов
            this.FixFragments(wormGearData);

            //Обновление неактуальных ссылок на файлы
            this._document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// Inserts and links the worm fragment only when a worm path exists and the first object is
        /// not in tooth-cavity mode; otherwise the reference is left as it was.
        /// </summary>
        private void InsertWormFragment(WormPrototypePath wormPrototypePath)
        {
            if(wormPrototypePath.Worm != null && _wormGear.Input.PrototypeMode.FirstObject != GearPrototypeMode.ToothCavities)
            {
                var fragment = InsertFragment(wormPrototypePath.Worm.Path);
                _wormGear.WormFragment.SetReference(fragment);
            }
        }

        private void InsertWheelFragment(WormPrototypePath wormPrototypePath)
        {
            if(wormPrototypePath.Gear != null && _wormGear.Input.PrototypeMode.SecondObject != GearPrototypeMode.ToothCavities)
            {
                var fragment = this.InsertFragment(wormPrototypePath.Gear.Path);
                _wormGear.WheelFragment.SetReference(fragment);
            }
        }

        /// <summary>
        /// Only queues the fragment and clears the reference. The object stays in the document
        /// until DeleteFragmentByPrototypeMode runs near the end of EditOperation.
        /// </summary>
        private void DeleteWormFragment()
        {
            if(_wormGear.WormFragment.Value != null)
            {
                this._objectsToDelete.Add(_wormGear.WormFragment.Value);
            }

            _wormGear.WormFragment.SetReference(null);
        }

        /// <summary>
        /// Same as DeleteWormFragment, for the wheel.
        /// </summary>
        private void DeleteWheelFragment()
        {
            if(_wormGear.WheelFragment.Value != null)
            {
                this._objectsToDelete.Add(_wormGear.WheelFragment.Value);
            }

            _wormGear.WheelFragment.SetReference(null);
        }

        /// <summary>
        /// For each built part, creates a base coordinate system if none exists and records its id
        /// in the input, then places it from the calculated assembly parameters. Each part binds to
        /// its own binding LCS and falls back to the other part's; if neither exists, the base
        /// system is left unbound. The worm passes isWormTransformations as true, so its base
        /// system is rotated about Y and the wheel's about X.
        /// </summary>
        private void EditBaseLCS(Gears.Worm.Calculation.GearData wormGearData)
        {
            WormBuildType buildType = _wormGear.Input.GeometryInput.WormBuildType;
            bool editWorm = (buildType == WormBuildType.Worm || buildType == WormBuildType.WormAndWheel);
            bool editWheel = (buildType == WormBuildType.Wheel || buildType == WormBuildType.WormAndWheel);

            if (editWorm)
            {
                if (this._wormGear.WormBaseLSC.Value == null)
                {
                    PointsLCS newObject = new PointsLCS(this._document);

                    _wormGear.WormBaseLSC.SetReference(newObject);
                    _wormGear.Input.WormBaseLcsId = (ulong)newObject.ObjectId;
                }

                LCS binding;

                if (this._wormGear.WormBindingLCS.Value != null)
                {
                    binding = _wormGear.WormBindingLCS.Value;

                    EditBaseLSCByAssemblyPositioning(
                        binding,
                        ref this._wormGear.WormBaseLSC,
                        wormGearData.WormStandardGeometricalParameters.WormAssembly,
                        true
                        );
                }
                else
                {
                    binding = _wormGear.WheelBindingLCS.Value;

                    EditBaseLSCByAssemblyPositioning(
                        binding,
                        ref this._wormGear.WormBaseLSC,
                        wormGearData.WormStandardGeometricalParameters.WormAssembly,
                        true
                        );
                }
            }

            if (editWheel)
            {
                if (this._wormGear.WheelBaseLSC.Value == null)
                {
                    PointsLCS newObject = new PointsLCS(this._document);

                    _wormGear.WheelBaseLSC.SetReference(newObject);
                    _wormGear.Input.WheelBaseLcsId = (ulong)newObject.ObjectId;
                }

                LCS binding;

               if (this._wormGear.WheelBindingLCS.Value != null)
                {
                    binding = _wormGear.WheelBindingLCS.Value;

                    EditBaseLSCByAssemblyPositioning(
                        binding,
                        ref this._wormGear.WheelBaseLSC,
                        wormGearData.WormStandardGeometricalParameters.WheelAssembly
                        );
                }
                else
                {
                    binding = _wormGear.WormBindingLCS.Value;

                    EditBaseLSCByAssemblyPositioning(
                        binding,
                        ref this._wormGear.WheelBaseLSC,
                        wormGearData.WormStandardGeometricalParameters.WheelAssembly
                        );
                }
            }
        }

        /// <summary>
        /// Rebuilds one base coordinate system from scratch. Visibility comes from settings, origin
        /// and switch are cleared, and origin and X/Y directions are copied from the binding LCS
        /// when there is one. All base transformation groups are removed before one new group is
        /// added, so repeated edits replace the translation and rotation instead of stacking them.
        /// </summary>
        private void EditBaseLSCByAssemblyPositioning(in LCS bindingLCS, ref ReferenceHolder<PointsLCS> baseLCS, AssemblyPositioningParams positioningParams, bool isWormTransformations = false)
        {
            baseLCS.Value.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;

            baseLCS.Value.PointToOrigin = null;
            baseLCS.Value.ClearSwitch();

            if (bindingLCS != null)
            {
                //есть привязка, привязываем Базовую СК к ней
                baseLCS.Value.PointToOrigin = bindingLCS.Geometry.Origin;
                baseLCS.Value.DirectionToAxisX = bindingLCS.Geometry.DirectionX;
                baseLCS.Value.DirectionToAxisY = bindingLCS.Geometry.DirectionY;
            }
            else
            {
                //привязки нет
                baseLCS.Value.PointToOrigin = null;
                baseLCS.Value.DirectionToAxisX = null;
                baseLCS.Value.DirectionToAxisY = null;
            }

            //переместим Базовую СК
            baseLCS.Value.Transformations.DeleteAllBaseTransfGroups();
            var transformationGroup = baseLCS.Value.Transformations.AddBaseTransfGroup();

            //переносы
            transformationGroup.AddMoveTransf(TransformationCoordinate.XCoordinate, positioningParams.TranslationByX);
            transformationGroup.AddMoveTransf(TransformationCoordinate.YCoordinate, positioningParams.TranslationByY);
            transformationGroup.AddMoveTransf(TransformationCoordinate.ZCoordinate, positioningParams.TranslationByZ);

            if (isWormTransformations)
            {
                transformationGroup.AddRotateTransf(TransformationCoordinate.YCoordinate, positioningParams.RotationAroundY);
            }
            else
            {
                transformationGroup.AddRotateTransf(TransformationCoordinate.XCoordinate, positioningParams.RotationAroundX);
            }
        }

        /// <summary>
        /// On creation, builds the ExternalOperation for _wormGear and records its proxy id in the
        /// plugin binding parameters; from here on InEditMode is true. In both cases, a volatile
        /// object that is a WormGearPair is deep-assigned from _wormGear.
        /// </summary>
        private void EditExternalOperation()
        {
            if (!this.InEditMode)
            {
                ExternalOperation
                    = new ExternalOperation(_wormGear, _document, LorroRex.CurrentInstance);

                _wormGear?.Input?.OnPluginBindingParam?.SetGearingProxyId(ExternalOperation);
            }

            if (this.ExternalOperation.VolatileObject is WormGearPair newObject)
            {
                newObject.DeepAssign(_wormGear, true);
            }
        }

        //Вставка фрагмента в модель
        private Fragment3D InsertFragment(string path)
        {
            //вставка фрагмента в сборку без привязки к объекту
            Fragment3D fragment3D = new Fragment3D(path, this._document);

            // The fragment goes into the bill of materials without a configuration. It is
            // registered with the group handler so the last step of EditOperation moves it into
            // the gearing group.
            fragment3D.IncludeInNewBom = IncludeInBom.IncludeWithoutIntroducingConfiguration;

            this._buildingElementsGroupHandler.Fragments.Add(fragment3D);

            return fragment3D;
        }

        /// <summary>
        /// Deletes every queued fragment in one call, even when the queue is empty, then clears the
        /// queue.
        /// </summary>
        private void DeleteFragmentByPrototypeMode()
        {
            this._document.DeleteObjects(new ObjectArray(_objectsToDelete), new DeleteOptions(true));

            _objectsToDelete.Clear();
        }

        /// <summary>
        /// Chooses the prototype files and rewrites their geometry from _results. Returns false
        /// without results, without WormGearData, with blocking warnings, or when a fragment editor
        /// fails. _createdPaths is set before those checks so RestoreFragmentState can remove
        /// copied files. A part whose path is null, or whose parent detail is in simplified mode,
        /// is not edited. A missing prototype file is copied again from the source, and a fragment
        /// is inserted for it before editing.
        /// </summary>
        public bool EditFragments()
        {
            if (this._results == null)
            {
                return false;
            }

            //получаем пути
            WormPrototypePath prototypePath = GetPrototypePath();

            _createdPaths = prototypePath;

            var wormGearData = this._results.WormGearData;

            if (wormGearData == null)
            {
                return false;
            }

            if (_wormGear.HasBlockingWarnings)
            {
                return false;
            }

            bool editWormFragment = true;

            // A ParentProxyId of 0 means no parent detail is bound, so the simplified-mode check
            // is skipped and the worm is edited.
            if (_wormGear.Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0 &&
                this._document != null &&
                GeneralUtils.Utils.IsDetailInSimplifiedMod(this._document, _wormGear.Input.OnPluginBindingParam.PinionParent))
            {
                editWormFragment = false;
            }

            if ((prototypePath.Worm != null) && editWormFragment)
            {
                if (!File.Exists(prototypePath.Worm.Path))
                {
                    File.Copy(PrototypesSourcePaths.Worm.Pinion, prototypePath.Worm.Path);

                    InsertWormFragment(prototypePath);
                }

                WormFragmentEditorInput editorInput = new WormFragmentEditorInput(prototypePath.Worm, wormGearData, this._wormGear.Input);

                var wormFragmentEditor = new WormGearingWormFragmentEditor(this._document, editorInput);

                if (!wormFragmentEditor.Edit())
                {
                    return false;
                }
            }

            bool editGearFragment = true;

            if (_wormGear.Input.OnPluginBindingParam.GearParent.ParentProxyId != 0 && 
                this._document != null &&
                GeneralUtils.Utils.IsDetailInSimplifiedMod(this._document, _wormGear.Input.OnPluginBindingParam.GearParent))
            {
                editGearFragment = false;
            }

            if ((prototypePath.Gear != null) && editGearFragment)
            {
                if (!File.Exists(prototypePath.Gear.Path))
                {
                    File.Copy(PrototypesSourcePaths.Worm.Gear, prototypePath.Gear.Path);
                    InsertWheelFragment(prototypePath);
                }

                WormFragmentEditorInput editorInput = new WormFragmentEditorInput(prototypePath.Gear, wormGearData, this._wormGear.Input);

                var wormGearingGearFragmentEditor = new WormGearingGearFragmentEditor(this._document, editorInput);

                if (!wormGearingGearFragmentEditor.Edit())
                {
                    // Only the wheel editor's loft failure is recorded as LoftError.
                    // RestoreFragmentState sets _blockDiagnostics so its own re-edit cannot set
                    // the flag.
                    if(wormGearingGearFragmentEditor.LoftError && !this._blockDiagnostics)
                    {
                        this._wormGear.Input.ErrorCodes |= WormErrorCode.LoftError;
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Decides which file each part's fragment uses. When editing, an existing fragment's file
        /// is reused; a newly added part gets either a fresh copy of the prototype or the file at
        /// its stored relative path. When creating, each requested part gets a fresh prototype
        /// copy. Parts not requested stay null, and the chosen paths are saved as relative paths in
        /// the input.
        /// </summary>
        public WormPrototypePath GetPrototypePath()
        {
            WormPrototypePath result = new WormPrototypePath();

            string documentPath = this._document.FilePath;

            WormBuildType buildType = _wormGear.Input.GeometryInput.WormBuildType;
            bool editWorm = (buildType == WormBuildType.Worm || buildType == WormBuildType.WormAndWheel);
            bool editWheel = (buildType == WormBuildType.Wheel || buildType == WormBuildType.WormAndWheel);

            // The pattern check also sends a ConstObject of another type to the creation branch.
            if (this.InEditMode && this.ExternalOperation.ConstObject is WormGearPair operation)
            {
                if(operation.WormFragment.Value != null)
                {
                    result.Worm = new PrototypePath(operation.WormFragment.Value?.FileLink);
                }
                else if (editWorm)
                {
                    // An empty relative path means no file has yet been saved for the worm.
                    if(_wormGear.Input.WormRelativeFragmentPath == "")
                    {
                        result.Worm = new PrototypePath(FileCopyUtils.Copy(documentPath, Properties.Resources.IDS_Constants_PrototypePrefixWorm, PrototypesSourcePaths.Worm.Pinion));
                    }
                    else //цилиндр настроек создан ранее, путь относительно уже есть в настройках
                    {
                        string newPath = Path.Combine(documentPath, _wormGear.Input.WormRelativeFragmentPath);

                        // Path.Combine returns the second argument alone when it is rooted. A
                        // result that is not rooted, for example when documentPath is empty,
                        // leaves Worm null, so EditFragments skips the worm.
                        if (Path.IsPathRooted(newPath))
                        {
                            result.Worm = new PrototypePath(newPath);
                        }
                    }
                }

                if(operation.WheelFragment.Value != null)
                {
                    result.Gear = new PrototypePath(operation.WheelFragment.Value?.FileLink);
                }
                else if (editWheel)
                {
                    if (_wormGear.Input.WheelRelativeFragmentPath == "")
                    {
                        result.Gear = new PrototypePath(FileCopyUtils.Copy(documentPath, Properties.Resources.IDS_Constants_PrototypePrefixWormWheel, PrototypesSourcePaths.Worm.Gear));
                    }
                    else //цилиндр настроек создан ранее, путь относительно уже есть в настройках
                    {
                        string newPath = Path.Combine(documentPath, _wormGear.Input.WheelRelativeFragmentPath);

                        if (Path.IsPathRooted(newPath))
                        {
                            result.Gear =  new PrototypePath(newPath);
                        }
                    }
                }
            }
            else
            {
                if (editWorm)
                {
                    result.Worm = new PrototypePath(FileCopyUtils.Copy(documentPath, Properties.Resources.IDS_Constants_PrototypePrefixWorm, PrototypesSourcePaths.Worm.Pinion));
                }

                if (editWheel)
                {
                    result.Gear = new PrototypePath(FileCopyUtils.Copy(documentPath, Properties.Resources.IDS_Constants_PrototypePrefixWormWheel, PrototypesSourcePaths.Worm.Gear));
                }
            }

            this.SaveRelativeFragmentPath(result);

            return result;
        }

        /// <summary>
        /// Stores each non-null path relative to the document file. GetPrototypePath reads it back
        /// on a later edit when that part has no fragment.
        /// </summary>
        public void SaveRelativeFragmentPath(WormPrototypePath paths)
        {
            if (paths.Worm != null)
            {
                _wormGear.Input.WormRelativeFragmentPath = _document.FilePath.MakeRelativePath(paths.Worm.Path);
            }

            if (paths.Gear != null)
            {
                _wormGear.Input.WheelRelativeFragmentPath = _document.FilePath.MakeRelativePath(paths.Gear.Path);
            }
        }

        /// <summary>
        /// On creation, binding systems are set up for both parts. On edit, only a part whose
        /// binding object differs from the one stored in the operation is redone, so unchanged
        /// bindings keep their coordinate systems and ids.
        /// </summary>
        private void SetTopolBindingsToLcs()
        {
            if (!InEditMode)
            {
                SetTopolBindingsToLcsWorm();
                SetTopolBindingsToLcsWheel();
            }
            else
            {
                if (this.ExternalOperation.ConstObject is WormGearPair operation)
                {
                    if (operation.WormBinding.Value != this._wormGear.WormBinding.Value)
                    {
                        SetTopolBindingsToLcsWorm();
                    }

                    if (operation.WheelBinding.Value != this._wormGear.WheelBinding.Value)
                    {
                        SetTopolBindingsToLcsWheel();
                    }
                }
            }
        }

        /// <summary>
        /// Same logic as SetTopolBindingsToLcsWorm and SetTopolBindingsToLcsWheel for either part,
        /// writing through the given references and id.
        /// </summary>
        private void SetTopolBindingsToLcsObject(WormBindingGeometry.GearInfo info, ref ReferenceHolder<Object3D> binding, ref ReferenceHolder<LCS> bindingLCS, ref UInt64 lcsId)
        {
            if (info != null)
            {
                //проверка: может уже и у объекта есть система координат
                if (binding.Value is LCS lcs)
                {
                    bindingLCS.Value = binding.Value as LCS;
                }
                else
                {
                    PointsLCS newObject = new PointsLCS(this._document)
                    {
                        PointToOrigin = info.FaceCircleCenter,
                        PointToAxisY = info.EdgeMiddlePoint,
                        DirectionToAxisX = info.FaceNormal
                    };

                    //такой хитрый код что бы не получить речтую систему координат...
                    newObject.SwitchAroundZ();
                    newObject.SwitchAroundZ();

                    bindingLCS.SetReference(newObject);
                    lcsId = (ulong)newObject.ObjectId;
                }
            }
            else
            {

                bindingLCS.SetReference(null);
                binding.SetReference(null);
                lcsId = 0;
            }
        }

        /// <summary>
        /// Resolves the worm's binding coordinate system from the calculated binding geometry. A
        /// binding that is already an LCS is used directly, and the stored id is left unchanged.
        /// Otherwise a PointsLCS is built from the face circle center, an edge midpoint and the
        /// face normal, and its id is stored. Without worm binding geometry, both references are
        /// cleared and the id is set to 0.
        /// </summary>
        private void SetTopolBindingsToLcsWorm()
        {
            WormBindingGeometry.Info bindingInfo = this._results.BindingInfo;

            if (bindingInfo.Worm != null)
            {
                //проверка: может уже и у объекта есть система координат
                if (_wormGear.WormBinding.Value is LCS lcs)
                {
                    _wormGear.WormBindingLCS.Value = _wormGear.WormBinding.Value as LCS;
                }
                else
                {
                    PointsLCS newObject = new PointsLCS(this._document)
                    {
                        PointToOrigin = bindingInfo.Worm.FaceCircleCenter,
                        PointToAxisY = bindingInfo.Worm.EdgeMiddlePoint,
                        DirectionToAxisX = bindingInfo.Worm.FaceNormal
                    };

                    //такой хитрый код что бы не получить речтую систему координат...
                    newObject.SwitchAroundZ();
                    newObject.SwitchAroundZ();

                    _wormGear.WormBindingLCS.SetReference(newObject);
                    _wormGear.Input.WormBindingLcsId = (ulong)newObject.ObjectId;
                }
            }
            else
            {
                _wormGear.WormBindingLCS.SetReference(null);
                _wormGear.WormBinding.SetReference(null);
                _wormGear.Input.WormBindingLcsId = 0;
            }
        }

        /// <summary>
        /// Mirror of SetTopolBindingsToLcsWorm for the wheel, using BindingInfo.Wheel and the wheel
        /// id.
        /// </summary>
        private void SetTopolBindingsToLcsWheel()
        {
            WormBindingGeometry.Info bindingInfo = this._results.BindingInfo;

            if (bindingInfo.Wheel != null)
            {
                //проверка: может уже и у объекта есть система координат
                if (_wormGear.WheelBinding.Value is LCS lcs)
                {
                    _wormGear.WheelBindingLCS.Value = _wormGear.WheelBinding.Value as LCS;
                }
                else
                {
                    PointsLCS newObject = new PointsLCS(this._document)
                    {
                        PointToOrigin = bindingInfo.Wheel.FaceCircleCenter,
                        PointToAxisY = bindingInfo.Wheel.EdgeMiddlePoint,
                        DirectionToAxisX = bindingInfo.Wheel.FaceNormal
                    };

                    //такой хитрый код что бы не получить речтую систему координат...
                    newObject.SwitchAroundZ();
                    newObject.SwitchAroundZ();

                    _wormGear.WheelBindingLCS.SetReference(newObject);
                    _wormGear.Input.WheelBindingLcsId = (ulong)newObject.ObjectId;
                }
            }
            else
            {
                _wormGear.WheelBindingLCS.SetReference(null);
                _wormGear.WheelBinding.SetReference(null);
                _wormGear.Input.WheelBindingLcsId = 0;
            }
        }

        /// <summary>
        /// Reads the binding ids stored in the operation's ConstObject. Does nothing when creating,
        /// which leaves both fields at 0.
        /// </summary>
        public void SetOldBindingLcsId()
        {
            if (InEditMode)
            {
                var operation = this.ExternalOperation.ConstObject as WormGearPair;

                this._wormBindingLcsId = operation.Input.WormBindingLcsId;
                this._wheelBindingLcsId = operation.Input.WheelBindingLcsId;
            }
        }

        /// <summary>
        /// Deletes binding coordinate systems whose id changed since SetOldBindingLcsId. Example:
        /// an old worm id of 17 and a new id of 23 puts object 17 in the list. An old id of 0 never
        /// deletes anything, so a first creation deletes nothing, even though InEditMode is true by
        /// now. A new id of 0 after a binding was cleared still deletes the old object.
        /// </summary>
        public void DeleteOldBindingsLCS()
        {
            if (InEditMode)
            {
                ObjectArray objectsForDelete = new ObjectArray();

                bool wormBindingLcsIdIsChanged = false;
                if (this._wormBindingLcsId != _wormGear.Input.WormBindingLcsId && this._wormBindingLcsId != 0)
                {
                    wormBindingLcsIdIsChanged = true;
                    objectsForDelete.Add(_document.GetObjectById(_wormBindingLcsId));
                }

                bool wheelingLcsIdIsChanged = false;
                if (this._wheelBindingLcsId != _wormGear.Input.WheelBindingLcsId && this._wheelBindingLcsId != 0)
                {
                    wheelingLcsIdIsChanged = true;
                    objectsForDelete.Add(_document.GetObjectById(this._wheelBindingLcsId));
                }

                if (wormBindingLcsIdIsChanged || wheelingLcsIdIsChanged)
                {
                    this._document.DeleteObjects(objectsForDelete, new DeleteOptions(true));
                }
            }
        }

        /// <summary>
        /// Fixes each existing fragment to its part's binding LCS, or to the other part's when its
        /// own is missing, then applies the part's assembly placement. Nothing happens when the
        /// standard parameters are null.
        /// </summary>
        private void FixFragments(Gears.Worm.Calculation.GearData wormGearData)
        {
            var generalGearingParams = wormGearData.WormStandardGeometricalParameters;

            if(generalGearingParams == null)
            {
                return;
            }

            LCS wormBindingLcs = _wormGear.WormBindingLCS.Value;

            LCS wheelBindingLcs = _wormGear.WheelBindingLCS.Value;

            FixFragment(_wormGear.WormFragment.Value, wormBindingLcs ?? wheelBindingLcs, generalGearingParams.WormAssembly, GearingObject.WormGearingWorm);
            FixFragment(_wormGear.WheelFragment.Value, wheelBindingLcs ?? wormBindingLcs, generalGearingParams.WheelAssembly, GearingObject.WormGearingWheel);
        }

        /// <summary>
        /// Skips a null fragment. Otherwise glues the fragment's default coordinate system to the
        /// binding system, then sets the assembly transformation in the WormTransformation group.
        /// </summary>
        private void FixFragment(Fragment3D fragment3D, LCS bindingLcs, AssemblyPositioningParams transformation, GearingObject gearingObject)
        {
            if (fragment3D != null)
            {
                //приклеить к фрагменту системы координат
                fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), bindingLcs);
                //привязать компоненты через базовые транформации
                AssemblyPositioning assemblyPositioning = new AssemblyPositioning();
                assemblyPositioning.ChangeTransform(fragment3D, transformation, FragmentTransformGroupName, gearingObject, false);
            }
        }
    }
}
