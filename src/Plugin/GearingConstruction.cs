/*
 * Rebuilds gear pair geometry. Pinion and gear fragment documents are edited from calculated
 * GearData, saved and closed, and then the assembly is created or edited. BaseConstruction holds
 * the shared state and the per-part steps. GearingConstruction wires the fragment wrappers and
 * assembly objects together in its constructor and adds the entry points. Both full paths compute
 * the data first, then edit the pinion, then the gear, and only then the assembly. BuildType3D
 * decides which fragments are edited and which fragment files DeleteFragments removes.
 */
using System.IO;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс для обработки построения геометрии зубчатой передачи и сборки.
    /// </summary>
    class BaseConstruction
    {
        protected FragmentPaths _fragmentPaths;

        protected ExternalOperation _operation;

        protected GearDocument _pinion;

        protected GearDocument _gear;

        protected AssemblyDocument _assembly;

        protected AssemblyChanger _assemblyChanger;

        /// <summary>
        /// Текущий редактируемый документ.
        /// </summary>
        public Document Document { get; protected set; }

        /// <summary>
        /// Данные для построения.
        /// </summary>
        public GearPair GearPair { get; protected set; }

        /// <summary>
        /// Passed as ReloadMaterials to the recalculation in GetGearData. It defaults to true, and
        /// only code in the same assembly can turn it off.
        /// </summary>
        public bool ReloadMaterialInRecalculation { get; internal set; } = true;

        /// <summary>
        /// Обновляет геометрию шестерни, если она указана для построения.
        /// </summary>
        /// <returns>
        /// true - всё прошло успешно (построение обработано).
        /// </returns>
        public bool ChangePinion(GearData gearData)
        {
            // When the pinion is not requested for 3D, the method reports success without touching
            // any file, so callers such as ChangeGears still go on to the gear.
            if (CanBuildPinion())
            {
                if (_pinion == null)
                {
                    return false;
                }
                Document editedDocument = _pinion.Edit(gearData);
                if (editedDocument != null)
                {
                    // The document is closed whether or not the save succeeded; a failed save only
                    // turns into an error message and false.
                    bool saved = editedDocument.Save();
                    editedDocument.Close();
                    if (saved)
                    {
                        return true;
                    }
                    AlertUtils.ShowError(Properties.Resources.IDS_FragmentEditErrorMessage);
                    return false;
                }
                AlertUtils.ShowError(Properties.Resources.IDS_FragmentEditErrorMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Проверка необходимости построения геометрии шестерни.
        /// </summary>
        /// <returns>
        /// true - необходимо.
        /// </returns>
        public virtual bool CanBuildPinion()
        {
            // True for BuildType3D Pinion or PinionAndGear; any other value, such as Gear, gives
            // false.
            if (GearPair.Parameters.BuildType3D != BuildType3D.Pinion)
            {
                return GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear;
            }
            return true;
        }

        /// <summary>
        /// Обновляет геометрию колеса, если оно указано для построения.
        /// </summary>
        /// <returns>
        /// true - всё прошло успешно (построение обработано).
        /// </returns>
        public bool ChangeGear(GearData gearData)
        {
            // When the gear is not requested, this method returns false rather than true, and none
            // of its false paths shows an error message.
            if (CanBuildGear())
            {
                if (_gear == null)
                {
                    return false;
                }
                Document editedDocument = _gear.Edit(gearData);
                if (editedDocument != null)
                {
                    bool saved = editedDocument.Save();
                    editedDocument.Close();
                    if (saved)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Проверка необходимости построения геометрии колеса.
        /// </summary>
        /// <returns>
        /// true - необходимо.
        /// </returns>
        public virtual bool CanBuildGear()
        {
            if (GearPair.Parameters.BuildType3D != BuildType3D.Gear)
            {
                return GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear;
            }
            return true;
        }

        /// <summary>
        /// Обновляет геометрию шестерни и колеса, если они указаны для построения.
        /// </summary>
        protected virtual void ChangeGears(GearData gearData)
        {
            // The gear is edited only after the pinion step reports success. A skipped pinion
            // counts as success, so a gear-only build still reaches ChangeGear.
            if (ChangePinion(gearData))
            {
                ChangeGear(gearData);
            }
        }

        /// <summary>
        /// Создаёт внешнюю операцию и окно сборки эвольвентной цилиндрической передачи.
        /// В окне сборки выполняется загрузка колеса и шестерни.
        /// </summary>
        /// <returns>
        /// Внешняя операция.
        /// </returns>
        public ExternalOperation CreateAssembly(GearData gearData, TFlex.Plugin owner)
        {
            // A new operation is made here rather than reusing _operation. A separate
            // AssemblyChanger is also created with the same model type choice as the constructor,
            // and its Change call fills the operation from gearData.
            ExternalOperation externalOperation = new ExternalOperation(GearPair, Document, owner);
            GearingModelTypes types = ((!GearPair.Parameters.Has2DModel) ? GearingModelTypes.EnvolventeOnly : GearingModelTypes.WithContour);
            new AssemblyChanger(Document, GearPair, _fragmentPaths, types).Change(gearData, externalOperation);
            return externalOperation;
        }

        /// <summary>
        /// Рассчитывает данные передачи и возвращает результат.
        /// </summary>
        public GearData GetGearData()
        {
            CalculatedGearData calculatedGearData = new CalculatedGearData(GearPair, new MaterialLoader(Document));
            // ComputePlots is requested, and materials are reloaded from the document unless
            // ReloadMaterialInRecalculation was cleared.
            calculatedGearData.Recalculate(new CalculationOptions() { Current = CalculationOption.ComputePlots, ReloadMaterials = ReloadMaterialInRecalculation });
            // Intermediate results are copied back into the pair parameters before the data is
            // checked, so they are updated even when null is returned below.
            GearPair.Parameters.AssignIntermediateParameters(calculatedGearData.GearData);
            GearData gearData = calculatedGearData.GearData;
            // Anything other than exactly Constants.gearCount model entries, including a null
            // list, gives a warning and a null result, so EditAll then builds nothing.
            if (gearData.GearModelDatas == null || gearData.GearModelDatas.Count != Constants.gearCount)
            {
                AlertUtils.ShowWarning(Properties.Resources.IDS_CheckInputDataMsg);
                return null;
            }
            return gearData;
        }

        /// <summary>
        /// Выполняет полное обновление геометрии передачи. 
        /// </summary>
        internal void EditAll()
        {
            using (MainProgress mp = new MainProgress(1, 3))
            {
                GearData gearData = GetGearData();
                if (gearData != null)
                {
                    mp.Step(Properties.Resources.IDS_PinionBuildMessage);
                    // The results of the pinion and gear edits are not checked, so the assembly is
                    // edited even after a failed fragment save.
                    ChangePinion(gearData);
                    mp.Step(Properties.Resources.IDS_GearBuildMessage);
                    ChangeGear(gearData);
                    mp.Step(Properties.Resources.IDS_GearingBuildMessage);
                    _assembly.Edit(gearData, true);
                }
            }
        }

        public void DeleteFragments()
        {
            try
            {
                // Only fragments of the requested build types are deleted. Both deletions share
                // one try block, so an exception on the gear file skips the pinion file, and every
                // exception is swallowed.
                if (GearPair.Parameters.HasGear3DBuildType())
                {
                    File.Delete(_fragmentPaths.Gear.Path); 
                }
                if (GearPair.Parameters.HasPinion3DBuildType())
                {
                    File.Delete(_fragmentPaths.Pinion.Path);
                }
            }
            catch (System.Exception)
            {               
            }          
        }
    }

    class GearingConstruction : BaseConstruction
    {
        /// <summary>
        /// Each fragment gets its own 2D and 3D changers for its tooth type. The assembly document
        /// receives the same changer stored in _assemblyChanger, plus the operation, which is null
        /// when called from CreateNewGearing.
        /// </summary>
        public GearingConstruction(Document document, FragmentPaths fragmentPaths, GearPair gearPair, TFlex.Plugin owner, ExternalOperation operation)
        {
            Document = document;
            GearPair = gearPair;
            _fragmentPaths = fragmentPaths;
            _operation = operation;
            Elements2DChanger pinion2DChanger = new Elements2DChanger(GearPair, ToothType.Pinion);
            _pinion = new GearDocument(fragmentPaths.Pinion, pinion2DChanger, new Elements3DChanger(GearPair, ToothType.Pinion));
            Elements2DChanger gear2DChanger = new Elements2DChanger(GearPair, ToothType.Gear);
            _gear = new GearDocument(fragmentPaths.Gear, gear2DChanger, new Elements3DChanger(GearPair, ToothType.Gear));
            GearingModelTypes types = ((!GearPair.Parameters.Has2DModel) ? GearingModelTypes.EnvolventeOnly : GearingModelTypes.WithContour);
            _assemblyChanger = new AssemblyChanger(Document, GearPair, _fragmentPaths, types);
            _assembly = new AssemblyDocument(document, owner, GearPair, _assemblyChanger, operation);
        }

        /// <summary>
        /// Создаёт новую передачу и сразу строит геометрию.
        /// После построения геометрии возвращает ExternalOperation для возможного редактирования уже созданной геометрии.
        /// </summary>
        internal static ExternalOperation CreateNewGearing(Document document, GearPair gearPair, TFlex.Plugin owner)
        {
            using (MainProgress mp = new MainProgress(1, 3))
            {
                // The construction works on the copy gearPair1. The input's references are applied
                // to the copy and then revoked on the input, before any file is touched.
                GearPair gearPair1 = new GearPair();
                gearPair1.Assign(gearPair);
                gearPair1.ApplyReferences(gearPair);
                gearPair.RevokeReferences();
                FragmentPaths fragmentPaths = new FragmentPaths(document.FilePath);
                // Prototype fragment files are copied for the requested build type; if copying
                // fails, an error is shown and null is returned.
                if (fragmentPaths.CopyPrototypes(gearPair1.Parameters, gearPair1.Parameters.BuildType3D))
                {
                    CalculatedGearData calculatedGearData = new CalculatedGearData(gearPair1, new MaterialLoader(document));
                    // Default options are used here, unlike GetGearData, which requests plots and
                    // sets the material reload flag.
                    calculatedGearData.Recalculate(new CalculationOptions());
                    GearData gearData = calculatedGearData.GearData;
                    if (gearData.GearModelDatas == null || gearData.GearModelDatas.Count != Constants.gearCount)
                    {
                        AlertUtils.ShowWarning(Properties.Resources.IDS_CheckInputDataMsg);
                        return null;
                    }
                    GearingConstruction gearingConstruction = new GearingConstruction(document, fragmentPaths, gearPair1, owner, null);
                    mp.Step(Properties.Resources.IDS_PinionBuildMessage);
                    gearingConstruction.ChangePinion(gearData);
                    mp.Step(Properties.Resources.IDS_GearBuildMessage);
                    gearingConstruction.ChangeGear(gearData);
                    mp.Step(Properties.Resources.IDS_GearingBuildMessage);
                    // Only the assembly creation is wrapped in a change block, because the
                    // fragment files were already saved by the previous steps.
                    document.BeginChanges(Properties.Resources.IDS_CreateGearingPair);
                    ExternalOperation result = gearingConstruction.CreateAssembly(gearData, owner);
                    document.EndChanges();
                    return result;
                }
                AlertUtils.ShowError(Properties.Resources.IDS_FileCopyErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Создаёт объект редактирования для существующей операции.
        /// </summary>
        static internal GearingConstruction FromExistingOperation(Document document, GearPair gearPair, TFlex.Plugin owner, ExternalOperation operation)
        {
            FragmentPaths fragmentPaths = new FragmentPaths(document.FilePath);
            // Generate must succeed before a construction is built; on failure, the file-copy
            // error is shown and null is returned.
            if (fragmentPaths.Generate(gearPair))
            {
                return new GearingConstruction(document, fragmentPaths, gearPair, owner, operation);
            }
            AlertUtils.ShowError(Properties.Resources.IDS_FileCopyErrorMessage);
            return null;
        }

        /// <summary>
        /// Создаёт окно редактирования.
        /// Для редактирования геометрии передачи лучше перед этим выполнить EditAll.
        /// </summary>
        internal void EditDocument(GearData gearData)
        {
            // Passes false, unlike EditAll, and fragment geometry is not rebuilt here.
            _assembly.Edit(gearData, false);
        }

        internal void ReloadMaterials()
        {
            new MaterialLoader(Document).ReloadMaterialParameters(GearPair);
        }
    }
}
