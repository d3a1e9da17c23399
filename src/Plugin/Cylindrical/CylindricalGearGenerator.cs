/*
 * Builds or rebuilds a cylindrical gear pair in a T-FLEX document. The code recalculates the gear
 * data, copies fragment files from prototypes where needed, edits the 3D and optional 2D
 * fragments, then repositions the base coordinate systems and updates the external operation and
 * the assembly. Run drives the flow: OnBeforeCalculation reloads materials, DoCalculation fills
 * _gearData, RefreshFragments calls PreparePaths to fill _paths, and EditAssembly leads to
 * RefreshExternalOperation. The methods share _gearData, _paths, the _hasError flag and the
 * _objectsToDelete queue. In edit mode (ExternalOperation set), the code reuses the existing
 * fragment links and compares binding LCS ids captured beforehand, so replaced bindings can be
 * removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Fragment = TFlex.Model.Model2D.Fragment;

namespace TFlex.Gears.Plugin.Cylindrical
{
    /// <summary>
    /// Класс, который по переданным параметрам строит зубчатые колёса и может переустанавливать сборку
    /// </summary>
    internal class CylindricalGearGenerator : IProxyOperEditor
    {
        /// <summary>
        /// Fragments queued by DeletePinionFragment and DeleteGearFragment;
        /// DeleteFragmentByPrototypeMode removes them from the document in one batch and then
        /// empties the list.
        /// </summary>
        protected readonly List<ModelObject> _objectsToDelete = new List<ModelObject>();
        private readonly Document _document;
        /// <summary>
        /// When true, prototypes are copied afresh even in edit mode, and DoCalculation forces the
        /// build version to Version1.
        /// </summary>
        private readonly bool _updatePrototypes;
        /// <summary>
        /// Обработчик детали, в которую входят построенные объекты плагина машиностроения
        /// </summary>
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
        /// <summary>
        /// Set in the constructor; its Parameters are read and written by almost every method here,
        /// so it carries the relative paths, binding ids and base LCS ids between steps.
        /// </summary>
        private GearPair _gearPair;
        /// <summary>
        /// Assigned by DoCalculation; EditOperation refuses to proceed while it is null, and
        /// EditBaseLCS falls back to it when its own recalculation gives no data.
        /// </summary>
        private GearData _gearData;
        /// <summary>
        /// Filled by PreparePaths; each side (3D pinion, 3D gear, 2D pinion, 2D gear) stays null
        /// when that side is not built or could not be resolved.
        /// </summary>
        private CylindricalPaths _paths;
        /// <summary>
        /// _hasError is only ever set to true in this class, by RefreshFragments and
        /// Insert2DFragment; _isPreview is set at the start of each Run.
        /// </summary>
        private bool _hasError, _isPreview;
        /// <summary>
        /// Binding LCS ids as stored in the existing operation, captured by SetOldBindingLcsId
        /// before SetOrReset3DBindingsId may change them, then compared by DeleteOldBindingsLCS.
        /// </summary>
        private ulong _pinionBindingLcsId, _gearBindingLcsId;

        /// <summary>
        /// Null for a pair that has not been built yet; RefreshExternalOperation creates and
        /// assigns it on the first build, which switches InEditMode on.
        /// </summary>
        internal ExternalOperation ExternalOperation { get; private set; }
        /// <summary>
        /// Определяет, производится ли редактирование внешней операции
        /// </summary>
        private bool InEditMode => ExternalOperation != null;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="gearPair">Передача</param>
        /// <param name="document">Документ</param>
        /// <param name="externalOperation">Операция</param>
        /// <param name="updatePrototypes">Определяет, если внешняя операция уже построена, нужно ли пересохранять прототипы или сохранять строения в дополнительный документ</param>
        internal CylindricalGearGenerator(GearPair gearPair, Document document, ExternalOperation externalOperation, bool updatePrototypes = false)
        {
            _gearPair = gearPair;
            _document = document;
            _updatePrototypes = updatePrototypes;
            ExternalOperation = externalOperation;
            // The handler gathers every Fragment3D added through InsertFragment and later moves
            // the collected objects into their folder.
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        /// <summary>
        /// The steps run in a fixed order: materials, calculation, fragment files, then the
        /// assembly. Any exception on the way makes the result false.
        /// </summary>
        internal bool Run(bool isPreview=false)
        {
            _isPreview = isPreview;
            try
            {
                OnBeforeCalculation();
                DoCalculation();
                // DoCalculation's boolean is not checked here. A locked calculation still assigns
                // _gearData, so a null value here stops the run only when the calculation threw
                // before producing data.
                if (_gearData == null) return false;

                // The progress object is disposed when the block ends, including on the early
                // returns below.
                using (MainProgress mainProgress = new MainProgress(1u, 3u))
                {
                    RefreshFragments(mainProgress);
                    // The flag is set by RefreshFragments, or by Insert2DFragment through
                    // PreparePaths side effects; either one prevents the assembly from being
                    // touched.
                    if (_hasError) return false;

                    if (!EditAssembly(mainProgress)) return false;
                }
            }
            catch (Exception)
            {
                // All failures are reported only as false; the exception itself is discarded.
                return false;
            }

            return true;
        }

        public void OnBeforeCalculation()
        {
            // Material parameters are reloaded into the pair here, which is why DoCalculation and
            // EditBaseLCS recalculate with ReloadMaterials set to false.
            new MaterialLoader(_document).ReloadMaterialParameters(_gearPair);
        }

        public bool DoCalculation()
        {
            // Rebuilding prototypes pins the build version to Version1 before the calculation
            // reads it.
            if (_updatePrototypes) _gearPair.Parameters.BuildVersion = CylindricalBuildVersion.Version1;
            try
            {
                CalculatedGearData calculatedGearData = new CalculatedGearData(_gearPair, new MaterialLoader(_document));
                // This full calculation includes plots; EditBaseLCS later repeats it with
                // CalculationOption.None when it only needs positioning data.
                calculatedGearData.Recalculate(new CalculationOptions() { Current = CalculationOption.ComputePlots, ReloadMaterials = false });
                // Intermediate results are written back into the pair parameters before the lock
                // check, so even a locked calculation updates them and sets _gearData.
                _gearPair.Parameters.AssignIntermediateParameters(calculatedGearData.GearData);
                _gearData = calculatedGearData.GearData;
                if (calculatedGearData.GearData.ResultMessage.LockCalculation) return false;

                return true;
            }
            catch (Exception)
            { }
            // Reached only after an exception; _gearData keeps whatever value it had before the
            // call.
            return false;
        }



        /// <summary>
        /// Обновляет 3D и 2D строения
        /// </summary>
        public void RefreshFragments(MainProgress progress)
        {
            // A false result from PreparePaths sets _hasError, so Run stops before
            // EditAssembly.
            if (!PreparePaths())
            {
                _hasError = true;
                return;
            }

            if (_paths == null)
            {
                _hasError = true;
                return;
            }
            bool buildPinion = true;
            // A parent proxy id of 0 means the pinion has no parent detail. When a parent detail
            // exists and is in simplified mode, neither the pinion's 3D nor its 2D fragment is
            // rebuilt.
            if (_gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0UL && _document != null &&
                Utils.IsDetailInSimplifiedMod(_document, _gearPair.Parameters.OnPluginBindingParam.PinionParent))
            {
                buildPinion = false;
            }

            bool buildGear = true;
            // The same rule as for the pinion applies, using the gear's own parent binding.
            if (_gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0UL && _document != null &&
                Utils.IsDetailInSimplifiedMod(_document, _gearPair.Parameters.OnPluginBindingParam.GearParent))
            {
                buildGear = false;
            }

            if (buildPinion)
            {
                // A path that points to a file no longer on disk is refilled from the prototype,
                // and a new fragment is inserted for it.
                if (_paths.Pinion != null && !File.Exists(_paths.Pinion.Path))
                {
                    // The pinion is always copied from the gear prototype; only the mating side
                    // can use the rack prototype.
                    File.Copy(Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), Properties.Resources.IDS_Constants_Cylindrical_GearPrototypePath), _paths.Pinion.Path);
                    InsertPinionFragment();
                }

                progress?.Step(Properties.Resources.IDS_PinionBuildMessage);
                // The boolean argument selects the pinion side for FragmentGenerator. A failed
                // edit stops the run before the gear is touched.
                if (_paths.Pinion != null && !new FragmentGenerator(_document, _paths.Pinion, _gearPair, true, _gearData).Edit())
                {
                    _hasError = true;
                    return;
                }
            }

            if (buildGear)
            {
                if (_paths.Gear != null && !File.Exists(_paths.Gear.Path))
                {
                    string prototypePath = Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), Properties.Resources.IDS_Constants_Cylindrical_GearPrototypePath);
                    // A rack pair replaces the default gear prototype with the rack prototype for
                    // the second object.
                    if (_gearPair.Parameters.Type == GeneralUtils.Type.Rack) prototypePath = Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), Properties.Resources.IDS_Constants_Cylindrical_RackPrototypePath);

                    File.Copy(prototypePath, _paths.Gear.Path);
                    InsertGearFragment();
                }

                progress?.Step(Properties.Resources.IDS_GearBuildMessage);
                // Edits the gear fragment with false as the side flag; a failure sets _hasError
                // and skips all 2D work.
                if (_paths.Gear != null && !new FragmentGenerator(_document, _paths.Gear, _gearPair, false, _gearData).Edit())
                {
                    _hasError = true;
                    return;
                }
            }

            // Racks have no 2D animation fragments, so the whole 2D stage is skipped for them.
            if (_gearPair.Parameters.Type != GeneralUtils.Type.Rack)
            {
                if (buildPinion && (_paths.Pinion2d != null && !new Fragment2DEditor(_paths.Pinion2d, _gearPair, true, _gearData).Edit()))
                {
                    _hasError = true;
                    return;
                }
                if (buildGear && (_paths.Gear2d != null && !new Fragment2DEditor(_paths.Gear2d, _gearPair, false, _gearData).Edit()))
                {
                    _hasError = true;
                    return;
                }

                // The single & operators bind tighter than ||, so this reads as (pinion 2D present
                // and built) or (gear 2D present and built); both HasValue calls are always
                // evaluated.
                if (_gearPair.Pinion2D.HasValue() & buildPinion || _gearPair.Gear2D.HasValue() & buildGear)
                {
                    // Insert2DFragments places both 2D fragments on one page, so the pinion's page
                    // is used and the gear's page serves only as a fallback.
                    Page page = _gearPair.Pinion2D?.Value?.Page ?? _gearPair.Gear2D?.Value?.Page;

                    if (page == null)
                        return;

                    page.Regenerate(true);

                }
            }
        }


        /// <summary>
        /// Переместить строения в папку и дополнительный документ
        /// </summary>
        public void MoveFragmentsToFolder()
        {
            // Both 3D fragments of the pair go into the machinery group found in the document.
            Model3DObjectGroup machineryGroup = Utils.GetMachineryGroup(_document);
            Utils.MoveFragmentsToMachineryFolder(machineryGroup, _gearPair.Pinion.Value);
            Utils.MoveFragmentsToMachineryFolder(machineryGroup, _gearPair.Gear.Value);
        }

        /// <summary>
        /// Обновить данные внешней операции
        /// </summary>
        public void RefreshExternalOperation(MainProgress progress)
        {
            // The order of the following calls matters. The old binding ids are read before
            // SetOrReset3DBindingsId rewrites them, the fragments and base LCSs are updated before
            // the assembly changes, and the queued fragment and binding deletions run last.
            progress?.Step(Properties.Resources.IDS_GearingBuildMessage);

            SetOldBindingLcsId();
            EditFragmentsInDocument();
            SetOrReset3DBindingsId();
            EditBaseLCS();
            if (!InEditMode)
            {
                // On a first build, the operation is created from the current pair, and its proxy
                // id is stored in the binding parameters so parent bindings can refer to it.
                ExternalOperation = new ExternalOperation(_gearPair, _document, LorroRex.CurrentInstance);
                _gearPair?.Parameters?.OnPluginBindingParam?.SetGearingProxyId(ExternalOperation);
            }

            // Only the 3D paths are handed to the assembly changer; the 2D fragments are managed
            // separately by EditFragmentsInDocument.
            FragmentPaths fragmentPaths = new FragmentPaths("")
            {
                Pinion = _paths.Pinion,
                Gear = _paths.Gear
            };
            // The model type passed on follows Has2DModel, which chooses between 3D only and 3D
            // plus 2D.
            new AssemblyChanger(_document, _gearPair, fragmentPaths, _gearPair.Parameters.Has2DModel ? GearingModelTypes._3DAnd2D : GearingModelTypes._3D).Change(_gearData, ExternalOperation);
            // Queued fragments are deleted only after the assembly has been changed to use the new
            // references.
            DeleteFragmentByPrototypeMode();
            DeleteOldBindingsLCS();
        }

        /// <summary>
        /// Переместить объекты в папку и дополнительный документ
        /// </summary>
        public void MoveObjectsToFolder()
        {
            _buildingElementsGroupHandler.MoveObjectsToFolder();
        }

        private bool PreparePaths()
        {
            // Pinion and gear flags come from BuildType3D; PinionAndGear sets both, Pinion or Gear
            // sets one.
            BuildType3D buildTypes = _gearPair.Parameters.BuildType3D;
            bool pinion = buildTypes == BuildType3D.Pinion || buildTypes == BuildType3D.PinionAndGear;
            bool gear = buildTypes == BuildType3D.Gear || buildTypes == BuildType3D.PinionAndGear;

            // There are three routes. Preview always copies fresh files and never saves relative
            // paths. A new build, or a prototype update, copies fresh files and saves the paths.
            // Plain edit mode falls through to resolving paths from the existing operation.
            if (!_isPreview)
            {
                //в редактировании - сначала записываем пути из бинлинка, потом если они нулевые - то копируем
                if (InEditMode && !_updatePrototypes)
                {
                    // && binds tighter than ||. Copying happens when a side that must be built has
                    // an empty stored relative path.
                    if (_gearPair.Parameters.PinionRelativeFragmentPath == "" && pinion || _gearPair.Parameters.GearRelativeFragmentPath == "" && gear)
                    {
                        // These copies survive only through the relative paths saved next. _paths
                        // is replaced below, so a pinion without an existing fragment is later
                        // found again by combining the document path with this freshly saved
                        // relative path.
                        _paths = CopyProtototypes();
                        SaveRelativeFragmentPath();
                    }
                }
                else
                {
                    _paths = CopyProtototypes();
                    SaveRelativeFragmentPath();
                    return _paths != null;
                }
            }
            else
            {
                _paths = CopyProtototypes();
                return _paths != null;
            }

            // Reached only in edit mode without a prototype update; the stored object of the
            // operation supplies the existing fragments.
            var pair = ExternalOperation.ConstObject as GearPair;
            if (pair == null) return false;

            _paths = new CylindricalPaths();
            if (!_isPreview)
            {
                Fragment3D pinionFragment = pair.Pinion.Value;
                if (pinionFragment != null)
                {
                    // An existing pinionFragment's file link wins over the stored relative path, so a
                    // moved or renamed file is still followed.
                    _paths.Pinion = new PrototypePath(pinionFragment.FileLink);
                }
                else if (pinion)
                {
                    var absoluteFragmentPath = Path.Combine(_document.FilePath, _gearPair.Parameters.PinionRelativeFragmentPath);
                    // A combined path that is not rooted leaves this side null, so it is not
                    // built.
                    if (Path.IsPathRooted(absoluteFragmentPath)) _paths.Pinion = new PrototypePath(absoluteFragmentPath);
                }
            }


            if (!_isPreview)
            {
                Fragment3D gearFragment = pair.Gear.Value;
                if (gearFragment != null)
                {
                    // As with the pinion, the file link of an existing gear fragment is preferred
                    // over the stored relative path.
                    _paths.Gear = new PrototypePath(gearFragment.FileLink);
                }
                else if (gear)
                {
                    var absoluteFragmentPath = Path.Combine(_document.FilePath, _gearPair.Parameters.GearRelativeFragmentPath);
                    if (Path.IsPathRooted(absoluteFragmentPath)) _paths.Gear = new PrototypePath(absoluteFragmentPath);
                }
            }

            // Saving again keeps the stored relative paths in step with the links of any existing
            // fragments.
            SaveRelativeFragmentPath();

            // 2D fragments exist only when the 2D model is on and the pair is not a rack.
            if (_gearPair.Parameters.Has2DModel && _gearPair.Parameters.Type != GeneralUtils.Type.Rack)
            {
                if (pinion)
                {
                    Fragment pinion2DFragment = pair.Pinion2D.Value;
                    if (pinion2DFragment != null)
                    {
                        _paths.Pinion2d = new PrototypePath(pinion2DFragment.FileLink);
                    }
                    else
                    {
                        // With no 2D pinion fragment present, a new file is copied from the pinion
                        // animation prototype.
                        _paths.Pinion2d = CopyPath(Properties.Resources.IDS_PinionLabel + "_", PrototypesSourcePaths.CylindricalAnimation.Pinion);
                    }
                }

                if (gear)
                {
                    Fragment gear2DFragment = pair.Gear2D.Value;
                    if (gear2DFragment != null)
                    {
                        _paths.Gear2d = new PrototypePath(gear2DFragment.FileLink);
                    }
                    else
                    {
                        // External pairs use the gear animation prototype; every other type
                        // reaching here uses the internal gear prototype.
                        if (_gearPair.Parameters.Type == GeneralUtils.Type.External || _gearPair.Parameters.Type == GeneralUtils.Type.Rack)
                        {
                            _paths.Gear2d = CopyPath(Properties.Resources.IDS_GearLabel + "_", PrototypesSourcePaths.CylindricalAnimation.Gear);
                        }
                        else
                        {
                            _paths.Gear2d = CopyPath(Properties.Resources.IDS_GearLabel + "_", PrototypesSourcePaths.CylindricalAnimation.InternalGear);
                        }
                    }
                }
            }

            // The result is true when at least one 3D side was resolved; 2D paths alone do not
            // count.
            if (_paths.Pinion != null || _paths.Gear != null) return true;

            return false;
        }



        public void SaveRelativeFragmentPath()
        {
            // Preview runs never write relative paths; each side is written only when its path
            // exists.
            if (_paths.Pinion != null && !_isPreview)
                _gearPair.Parameters.PinionRelativeFragmentPath = Utils.MakeRelativePath(_document.FilePath, _paths.Pinion.Path);

            if (_paths.Gear != null && !_isPreview)
                _gearPair.Parameters.GearRelativeFragmentPath = Utils.MakeRelativePath(_document.FilePath, _paths.Gear.Path);
        }

        /// <summary>
        /// Sides that already have a stored relative path are left null outside preview, so
        /// existing files are reused rather than copied again. Any exception returns null, which
        /// PreparePaths reports as failure.
        /// </summary>
        private CylindricalPaths CopyProtototypes()
        {
            try
            {
                CylindricalPaths cylindricalPaths = new CylindricalPaths();
                BuildType3D buildTypes = _gearPair.Parameters.BuildType3D;
                bool pinion = buildTypes == BuildType3D.Pinion || buildTypes == BuildType3D.PinionAndGear;
                if (pinion)
                {
                    if (_gearPair.Parameters.PinionRelativeFragmentPath == "" || _isPreview)
                    {
                        cylindricalPaths.Pinion = CopyPath(Properties.Resources.IDS_PinionLabel + "_", Properties.Resources.IDS_Constants_Cylindrical_GearPrototypePath);
                    }
                }

                bool gear = buildTypes == BuildType3D.Gear || buildTypes == BuildType3D.PinionAndGear;
                if (gear)
                {
                    if (_gearPair.Parameters.GearRelativeFragmentPath == "" || _isPreview)
                    {
                        if (_gearPair.Parameters.Type == GeneralUtils.Type.Rack)
                        {
                            cylindricalPaths.Gear = CopyPath(Properties.Resources.IDS_RackLabel + "_", Properties.Resources.IDS_Constants_Cylindrical_RackPrototypePath);
                        }
                        else
                        {
                            cylindricalPaths.Gear = CopyPath(Properties.Resources.IDS_GearLabel + "_", Properties.Resources.IDS_Constants_Cylindrical_GearPrototypePath);
                        }
                    }
                }

                // Unlike the 3D files, 2D prototypes are copied whenever the 2D model is on,
                // whether or not a path was stored before.
                if (_gearPair.Parameters.Has2DModel && _gearPair.Parameters.Type != GeneralUtils.Type.Rack)
                {
                    if (pinion)
                    {
                        cylindricalPaths.Pinion2d = CopyPath(Properties.Resources.IDS_PinionLabel + "_", PrototypesSourcePaths.CylindricalAnimation.Pinion);
                    }

                    if (gear)
                    {
                        if (_gearPair.Parameters.Type == GeneralUtils.Type.External || _gearPair.Parameters.Type == GeneralUtils.Type.Rack)
                        {
                            cylindricalPaths.Gear2d = CopyPath(Properties.Resources.IDS_GearLabel + "_", PrototypesSourcePaths.CylindricalAnimation.Gear);
                        }
                        else
                        {
                            cylindricalPaths.Gear2d = CopyPath(Properties.Resources.IDS_GearLabel + "_", PrototypesSourcePaths.CylindricalAnimation.InternalGear);
                        }
                    }
                }

                return cylindricalPaths;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private PrototypePath CopyPath(string prefix, string prototypePath)
        {
            // The prototype's path, relative to the application's prototype directory, is
            // resolved; FileCopyUtils then copies it using the document path and the prefix (a
            // label plus "_"), and returns the new file's path.
            var prototypesDirectoryPath = Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), prototypePath);
            var bevelGearingPrototypePath = FileCopyUtils.Copy(_document.FilePath, prefix, prototypesDirectoryPath);
            return new PrototypePath(bevelGearingPrototypePath);
        }

        /// <summary>
        /// Построить или перестроить модель сборки: построить зубчатые колёса
        /// или вычислить параметры их позиционирования, а затем обновить
        /// операцию перестройки сборки
        /// </summary>
        /// <returns>Возвращает true</returns>
        private bool EditAssembly(MainProgress progress)
        {
            // The result of EditOperation is not passed on.
            EditOperation(progress);
            return true;
        }

        private bool EditOperation(MainProgress progress)
        {
            if (_gearData == null || _paths == null) return false;
            // The document is edited only while the pair's change handler reports a change in
            // progress. A missing handler also lands here and returns true without edits.
            if (_gearPair.DocumentChangeHandler?.IsChanging != true) return true;

            RefreshExternalOperation(progress);
            // Links are refreshed after the operation is rebuilt, so new fragment files are picked
            // up before the objects are moved.
            _document.FileLinks.RefreshNonActual(); // Нужно обновить ссылки на файлы, чтобы их корректно добавило в состав изменения файлов инстанса плагина
            _buildingElementsGroupHandler.MoveObjectsToFolder();
            return true;
        }

        private void SetOrReset3DBindingsId()
        {
            // Topological bindings are first converted to LCS objects. When the resulting LCS came
            // from topology, its object id is stored, and a missing LCS resets the id to 0. An LCS
            // that exists but did not come from topology keeps its stored id.
            var bindings = _gearPair.GetElementsBindings(true);
            bindings.ConvertTopolBindingsToLcs(_document);
            if (_gearPair.PinionLCS.Value == null) _gearPair.Parameters.PinionBindingLcsId = 0;
            else if (bindings.IsPinionLcsByTopol) _gearPair.Parameters.PinionBindingLcsId = (ulong)_gearPair.PinionLCS.Value.ObjectId;
            if (_gearPair.GearLCS.Value == null) _gearPair.Parameters.GearBindingLcsId = 0;
            else if (bindings.IsGearLcsByTopol) _gearPair.Parameters.GearBindingLcsId = (ulong)_gearPair.GearLCS.Value.ObjectId;
        }

        private void DeleteFragmentByPrototypeMode()
        {
            // The deletion options are built with true. The list is cleared afterwards so the same
            // objects are not queued for deletion twice.
            _document.DeleteObjects(new ObjectArray(_objectsToDelete), new DeleteOptions(true));
            _objectsToDelete.Clear();
        }

        /// <summary>
        /// Обновить данные 3D и 2D строений в документе
        /// </summary>
        private void EditFragmentsInDocument()
        {
            // A first build, or a prototype update, inserts new fragments, hiding any previous
            // ones. Plain editing regenerates the existing fragments and the operation in place.
            if (!InEditMode || _updatePrototypes)
            {
                InsertPinionFragment();
                InsertGearFragment();
            }
            else
            {
                var pair = ExternalOperation.ConstObject as GearPair;
                if (pair != null)
                {
                    pair.Pinion.Value?.Regenerate(true);
                    pair.Gear.Value?.Regenerate(true);
                    ExternalOperation?.Regenerate(true);
                }
            }
            // The flags are recomputed from BuildType3D, because this runs on the assembly path
            // independently of PreparePaths.
            var buildTypes = _gearPair.Parameters.BuildType3D;
            bool pinion = buildTypes == BuildType3D.Pinion || buildTypes == BuildType3D.PinionAndGear;
            bool gear = buildTypes == BuildType3D.Gear || buildTypes == BuildType3D.PinionAndGear;
            // In ToothCavities mode the pinion has no separate fragment, so any existing one is
            // queued for deletion.
            if (_gearPair.Parameters.PrototypeMode.FirstObject == GearPrototypeMode.ToothCavities)
            {
                DeletePinionFragment();
            }
            else
            {
                // A fragment is inserted when it is missing but needed, and queued for deletion
                // when it is present but no longer needed.
                if (_gearPair.Pinion.Value == null & pinion) InsertPinionFragment();
                if (_gearPair.Pinion.Value != null && !pinion) DeletePinionFragment();
            }

            // The second object follows the same ToothCavities rule, using its own prototype mode.
            if (_gearPair.Parameters.PrototypeMode.SecondObject == GearPrototypeMode.ToothCavities)
            {
                DeleteGearFragment();
            }
            else
            {
                if (_gearPair.Gear.Value == null & gear) InsertGearFragment();
                if (_gearPair.Gear.Value != null && !gear) DeleteGearFragment();
            }
            // Racks skip the 2D stage, as in RefreshFragments.
            if (_gearPair.Parameters.Type != GeneralUtils.Type.Rack)
            {
                Insert2DFragments();
                UpdateFragment2DPositions();
            }


            _document.FileLinks.RefreshNonActual(); // Нужно обновить ссылки на файлы, чтобы их корректно добавило в состав изменения файлов инстанса плагина
        }

        private void InsertPinionFragment()
        {
            // Nothing is inserted when there is no path or when the pinion is in ToothCavities
            // mode.
            if (_paths.Pinion != null && _gearPair.Parameters.PrototypeMode.FirstObject != GearPrototypeMode.ToothCavities)
            {
                var fragment = InsertFragment(_paths.Pinion);
                // The previous fragment is only hidden, not deleted, before the reference is moved
                // to the new one.
                if (_gearPair.Pinion.Value != null) _gearPair.Pinion.Value.VisibleInScene = false;
                _gearPair.Pinion.SetReference(fragment);
            }
        }

        private void InsertGearFragment()
        {
            if (_paths.Gear != null && _gearPair.Parameters.PrototypeMode.SecondObject != GearPrototypeMode.ToothCavities)
            {
                var fragment = InsertFragment(_paths.Gear);
                if (_gearPair.Gear.Value != null) _gearPair.Gear.Value.VisibleInScene = false;
                _gearPair.Gear.SetReference(fragment);
            }
        }

        private void DeletePinionFragment()
        {
            // The fragment is queued instead of deleted at once; the reference is cleared either
            // way.
            if (_gearPair.Pinion.Value != null) _objectsToDelete.Add(_gearPair.Pinion.Value);
            _gearPair.Pinion.SetReference(null);
        }

        private void DeleteGearFragment()
        {
            // Same queue-then-clear handling as DeletePinionFragment.
            if (_gearPair.Gear.Value != null) _objectsToDelete.Add(_gearPair.Gear.Value);
            _gearPair.Gear.SetReference(null);
        }

        private void EditBaseLCS()
        {
            var buildTypes = _gearPair.Parameters.BuildType3D;
            bool pinion = buildTypes == BuildType3D.Pinion || buildTypes == BuildType3D.PinionAndGear;
            bool gear = buildTypes == BuildType3D.Gear || buildTypes == BuildType3D.PinionAndGear;
            //Рассчитать данные без построения плотов
            var gearData = _gearData;
            // A recalculation without plots supplies the positioning values; when it yields no
            // data, the values from DoCalculation are used.
            var calculated = new CalculatedGearData(_gearPair, new MaterialLoader(_document));
            calculated.Recalculate(new CalculationOptions() { Current = CalculationOption.None, ReloadMaterials = false });
            if (calculated.GearData != null) gearData = calculated.GearData;

            if (pinion)
            {
                // A base LCS is created on demand, and its object id is stored in the parameters
                // so later runs can find it.
                if (_gearPair.PinionBaseLSC.Value == null)
                {
                    var point = new PointsLCS(_document);
                    _gearPair.PinionBaseLSC.SetReference(point);
                    _gearPair.Parameters.PinionBaseLcsId = (ulong)point.ObjectId;
                }
                // GearModelDatas[0] holds the pinion data and GearModelDatas[1] the gear data.
                // Depth offset adds the corrected Y offset, and vertical offset adds or subtracts
                // the center distance.
                var positionParams = new AssemblyPositioningParams
                {
                    TranslationByX = _gearPair.Parameters.PinionHorizontalOffset,
                    TranslationByY = _gearPair.Parameters.PinionDepthOffset + gearData.GearModelDatas[0].gearData3D.CorrectedOffsetY,
                    RotationAroundY = _gearPair.Parameters.PinionRotation
                };
                if (_gearPair.PinionLCS.Value != null)
                {
                    // With its own binding LCS, the pinion is moved +CenterDistance along Z. With
                    // offset 0 and center distance 100, it lands at Z = 100 from the pinion LCS.
                    positionParams.TranslationByZ = _gearPair.Parameters.PinionVerticalOffset + gearData.GearModelDatas[0].gearData3D.CenterDistance;
                    EditBaseLSCByAssemblyPositioning(ToothType.Pinion, _gearPair.PinionLCS.Value, _gearPair.PinionBaseLSC, positionParams, _gearPair.GearLCS.Value);
                }
                else
                {
                    // Without a pinion LCS, the pinion is bound to the gear LCS and moved in the
                    // opposite direction. With offset 0 and center distance 100, it lands at Z =
                    // -100 from the gear LCS.
                    positionParams.TranslationByZ = _gearPair.Parameters.PinionVerticalOffset - gearData.GearModelDatas[0].gearData3D.CenterDistance;
                    EditBaseLSCByAssemblyPositioning(ToothType.Pinion, _gearPair.GearLCS.Value, _gearPair.PinionBaseLSC, positionParams, _gearPair.GearLCS.Value);
                }
            }

            if (gear)
            {
                if (_gearPair.GearBaseLSC.Value == null)
                {
                    var point = new PointsLCS(_document);
                    _gearPair.GearBaseLSC.SetReference(point);
                    _gearPair.Parameters.GearBaseLcsId = (ulong)point.ObjectId;
                }
                var positionParams = new AssemblyPositioningParams
                {
                    TranslationByX = _gearPair.Parameters.GearHorizontalOffset,
                    TranslationByY = _gearPair.Parameters.GearDepthOffset + gearData.GearModelDatas[1].gearData3D.CorrectedOffsetY,
                    TranslationByZ = _gearPair.Parameters.GearVerticalOffset + gearData.GearModelDatas[1].gearData3D.CenterDistance,
                    RotationAroundY = _gearPair.Parameters.GearRotation
                };
                // The gear always adds the center distance; when it has no LCS of its own, it
                // binds to the pinion LCS instead.
                if (_gearPair.GearLCS.Value != null)
                {
                    EditBaseLSCByAssemblyPositioning(ToothType.Gear, _gearPair.GearLCS.Value, _gearPair.GearBaseLSC, positionParams, _gearPair.PinionLCS.Value);
                }
                else
                {
                    EditBaseLSCByAssemblyPositioning(ToothType.Gear, _gearPair.PinionLCS.Value, _gearPair.GearBaseLSC, positionParams, _gearPair.PinionLCS.Value);
                }
            }
        }

        /// <summary>
        /// Редактировать LCS колеса относительно LCS другого объекта
        /// </summary>
        private void EditBaseLSCByAssemblyPositioning(ToothType toothType, LCS bindingLCS,
            ReferenceHolder<PointsLCS> baseLCS, AssemblyPositioningParams positioningParams, LCS bindingLcsOtherObject)
        {
            // The base LCS is reset before rebinding: its visibility follows the system setting,
            // and its origin and switch are cleared.
            baseLCS.Value.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
            baseLCS.Value.PointToOrigin = null;
            baseLCS.Value.ClearSwitch();
            if (bindingLCS != null)
            {
                baseLCS.Value.PointToOrigin = bindingLCS.Geometry.Origin;
                baseLCS.Value.DirectionToAxisX = bindingLCS.Geometry.DirectionX;
                baseLCS.Value.DirectionToAxisY = bindingLCS.Geometry.DirectionY;
            }
            else
            {
                // Without a binding LCS, the base LCS has no reference origin or axes and is
                // placed by the transformations alone.
                baseLCS.Value.PointToOrigin = null;
                baseLCS.Value.DirectionToAxisX = null;
                baseLCS.Value.DirectionToAxisY = null;
            }

            // All earlier transformation groups are removed, so repeated runs do not stack their
            // offsets.
            baseLCS.Value.Transformations.DeleteAllBaseTransfGroups(); // Позиционирование объекта относительно базовых LCS
            TransformationGroup transformationGroup = baseLCS.Value.Transformations.AddBaseTransfGroup();
            // Moves along X, Y and Z come first, then a rotation about Y, all in one base group.
            transformationGroup.AddMoveTransf(TransformationCoordinate.X, positioningParams.TranslationByX);
            transformationGroup.AddMoveTransf(TransformationCoordinate.Y, positioningParams.TranslationByY);
            transformationGroup.AddMoveTransf(TransformationCoordinate.Z, positioningParams.TranslationByZ);
            transformationGroup.AddRotateTransf(TransformationCoordinate.Y, positioningParams.RotationAroundY);
            // For two-shaft binding, a second temporary group turns the LCS toward the other
            // object's origin. After ApplyChanges updates the geometry, the angle between the
            // binding Z axis and the new Z axis, measured about the binding Y axis, is stored in
            // degrees. The group at index 1 is then removed, so only the offsets stay applied.
            if (_gearData.ProfileRotationAngle.TypeBinding == TypeBinding.TwoShafts)
            {
                if (bindingLCS != null && bindingLcsOtherObject != null)
                {
                    baseLCS.Value.Transformations.AddBaseTransfGroup().AddDirectAxisByAxisToPointTransf(TransformationCoordinate.Y, TransformationCoordinate.Z, bindingLcsOtherObject.Geometry.Origin);
                    _document.ApplyChanges();
                    var angle = TFlexExtensions.GetAngle(bindingLCS.Geometry.DirectionZ, baseLCS.Value.Geometry.DirectionZ, bindingLCS.Geometry.DirectionY);
                    if (toothType == ToothType.Pinion) _gearPair.Parameters.PinionDifferentAngleByTwoShafts = Utils.RadiansToDegree(angle);
                    else _gearPair.Parameters.GearDifferentAngleByTwoShafts = Utils.RadiansToDegree(angle);
                    baseLCS.Value.Transformations.DeleteBaseTransfGroup(1);
                }
            }
            else
            {
                // Any other binding type resets both two-shaft angles to 0.
                _gearPair.Parameters.PinionDifferentAngleByTwoShafts = 0;
                _gearPair.Parameters.GearDifferentAngleByTwoShafts = 0;
            }
        }

        /// <summary>
        /// Построить 2D строение
        /// </summary>
        private void Insert2DFragments()
        {
            // A missing 2D path drops the matching reference, so nothing is inserted or positioned
            // for that side.
            if (_paths.Pinion2d == null)
            {
                _gearPair.Pinion2D.SetReference(null);
            }
            if (_paths.Gear2d == null)
            {
                _gearPair.Gear2D.SetReference(null);
            }
            bool insertPinion2D = _gearPair.Pinion2D.Value == null && _paths.Pinion2d != null;
            bool insertGear2D = _gearPair.Gear2D.Value == null && _paths.Gear2d != null;
            // Nothing is done when both 2D fragments already exist or cannot be inserted.
            if (!insertPinion2D && !insertGear2D)
            {
                return;
            }
            // New fragments go on the page that already holds the other 2D fragment; a new page is
            // created only when neither exists.
            Page page = null;
            if (_gearPair.Pinion2D.Value != null)
            {
                page = _gearPair.Pinion2D.Value.Page;
            }
            else if (_gearPair.Gear2D.Value != null)
            {
                page = _gearPair.Gear2D.Value.Page;
            }
            if (page == null)
            {
                page = new Page(_document);
                page.Properties.PageColors.SetColors = true;
                page.Properties.PageColors.BackgroundColor = 15;

                page.Properties.Lines.ThicknessRepresentation = Configuration.LineThicknessRepresentation.Fixed;
                page.Properties.Lines.Thickness.Value = 0.08;
                page.Properties.Lines.Thickness.Value = 0.04;
            }

            if (insertPinion2D)
            {
                // A failed insertion returns null, which leaves the reference empty and sets
                // _hasError.
                _gearPair.Pinion2D.SetReference(Insert2DFragment(page, _paths.Pinion2d.Path));
            }
            if (insertGear2D)
            {
                _gearPair.Gear2D.SetReference(Insert2DFragment(page, _paths.Gear2d.Path));
            }
            // The page is regenerated once, after both insertions.
            page.Regenerate(true);
        }

        private void UpdateFragment2DPositions()
        {
            // Only the fragment's start point changes; each one is moved so that it starts at its
            // contour center point.
            void Move2DFragment(Fragment fragment, Point start)
            {
                fragment.StartX = start.X;
                fragment.StartY = start.Y;
            }

            var pinionFragment = _gearPair.Pinion2D.Value;
            if (pinionFragment != null)
            {
                // Index 0 of GearModelDatas is the pinion's data and index 1 the gear's, matching
                // EditBaseLCS.
                Move2DFragment(pinionFragment, _gearData.GearModelDatas[0].gearData2D.ContourCenterPoint);
            }
            var gearFragment = _gearPair.Gear2D.Value;
            if (gearFragment != null)
            {
                Move2DFragment(gearFragment, _gearData.GearModelDatas[1].gearData2D.ContourCenterPoint);
            }
        }

        private Fragment Insert2DFragment(Page page, string fragmentPath)
        {
            //Документ строения
            using (Document document = Application.OpenFragmentDocument(fragmentPath))
            {
                // Failing to open the fragment file, or finding no page with the front workplane
                // name, sets _hasError and returns null.
                if (document == null)
                {
                    _hasError = true;
                    return null;
                }
                //страница строения
                Page fragmentDocumentPage = document.GetPages().FirstOrDefault(it => it.Name == Constants.frontWorkplanePageName);
                if (fragmentDocumentPage == null)
                {
                    _hasError = true;
                    return null;
                }

                // The fragment is created in the main document, not the opened one; the opened
                // document is disposed when the using block ends.
                Fragment fragment = new Fragment(_document, fragmentPath);
                fragment.Page = page;
                fragment.FragmentDocumentPage = fragmentDocumentPage;

                return fragment;
            }
        }

        private Fragment3D InsertFragment(PrototypePath prototypePath)
        {
            // Each 3D fragment is included in the new BOM, and the handler records it so it is
            // moved into its folder later.
            Fragment3D fragment3D = new Fragment3D(prototypePath.Path, _document)
            {
                IncludeInNewBom = IncludeInBom.Yes
            };
            _buildingElementsGroupHandler.Fragments.Add(fragment3D);
            return fragment3D;
        }

        public void SetOldBindingLcsId()
        {
            // Outside edit mode there is no earlier operation, so both ids stay at their previous
            // values.
            if (InEditMode)
            {
                var pair = ExternalOperation.ConstObject as GearPair;
                _pinionBindingLcsId = pair.Parameters.PinionBindingLcsId;
                _gearBindingLcsId = pair.Parameters.GearBindingLcsId;
            }
        }


        /// <summary>
        /// Удаляет старые привязки из документа.
        /// </summary>
        public void DeleteOldBindingsLCS()
        {
            if (InEditMode)
            {
                var objectsToDelete = new ObjectArray();
                bool pinionCheck = false;
                // An old binding is deleted only when it was set and its id has changed. An old
                // pinion id of 42 replaced by 0 deletes object 42.
                if (_pinionBindingLcsId != _gearPair.Parameters.PinionBindingLcsId && _pinionBindingLcsId != 0)
                {
                    pinionCheck = true;
                    objectsToDelete.Add(_document.GetObjectById((ObjectId)_pinionBindingLcsId));
                }

                bool gearCheck = false;
                if (_gearBindingLcsId != _gearPair.Parameters.GearBindingLcsId && _gearBindingLcsId != 0)
                {
                    gearCheck = true;
                    objectsToDelete.Add(_document.GetObjectById((ObjectId)_gearBindingLcsId));
                }

                // Both bindings are removed in a single call, and only when at least one of them
                // changed.
                if (pinionCheck | gearCheck) _document.DeleteObjects(objectsToDelete, new DeleteOptions(true));
            }
        }

        /// <summary>
        /// The method body is empty, so calling it has no effect.
        /// </summary>
        public void RefreshModelData()
        {
        }

        /// <summary>
        /// Общединый запуск перестроений
        /// </summary>
        /// <param name="isFullRecalulation">Если перерасчет по сдвигу, выключаем рекурсию</param>
        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            // The full recalculation runs first. Linked external operations are updated afterwards
            // only when isFullRecalulation is false.
            new MachineryFullRecalculation(ExternalOperation, _document, docHandler).Run();

            if (!isFullRecalulation)
            {
                GearingAndJointHelper.UpdateLinkedExternalOperations(ExternalOperation, _document, docHandler);
            }

        }
    }
}
