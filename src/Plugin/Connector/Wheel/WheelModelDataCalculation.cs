using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Set once in the constructor and then read by the construction analysis on every run.
        /// </summary>
        private WheelInput _input;

        /// <summary>
		/// 2D геометрия колеса
		/// </summary>
		public WheelAssembly WheelAssembly_wA { get; set; }

        /// <summary>
        /// Параметры модели
        /// </summary>
        public WheelTypeModelData ModelData { get; private set; }

        /// <summary>
        /// Параметры геометрии ступицы 
        /// </summary>
        public RotationEntityOutParameters[] HubOutParameters { get; set; }

        /// <summary>
        /// Параметры геометрии обода
        /// </summary>
        public RotationEntityOutParameters[] RimOutParameters { get; set; }

        /// <summary>
        /// Параметры геометрии внутреннего обода 
        /// </summary>
        public RotationEntityOutParameters[] InnerRimOutParameters { get; set; }

        /// <summary>
		/// Параметры геометрии диска
		/// </summary>
		public RotationEntityOutParameters[] DiskOutParameters { get; set; }

        /// <summary>
        /// Параметры геометрии ребра диска 
        /// </summary>
        public LoftEntityOutParameters[] DiskRibsOutParameters { get; set; }

        /// <summary>
        /// Параметры геометрии спиц
        /// </summary>
        public LoftEntityOutParameters[] SpokeOutParameters { get; set; }

        /// <summary>
        /// Параметры геометрии шлица
        /// </summary>
        public ExtrusionEntityOutParameters[] SlotOutParameters { get; set; }

        /// <summary>
        /// The setter is internal, so the list can be replaced from elsewhere in the assembly
        /// rather than only filled by this class.
        /// </summary>
        internal List<WheelPart> PartsToBool { get; set; }
        

        /// <summary>
        /// Every run begins by rebuilding ModelData from the input, so the results of one run do
        /// not carry over into the next.
        /// </summary>
        public WheelModelDataCalculation(BaseWheelInput wheelInput)
        {
            // A BaseWheelInput of any other type leaves _input null, which is later passed on to
            // WheelConstructionReport.
            _input = (wheelInput as WheelInput);
        }

        /// <summary>
		/// Метод расчета модели и запуска бинарных операций
		/// </summary>
		/// <returns>Успешность операции</returns>
		internal bool Run(bool construction, bool isPreview)
        {
            // The lighter pass runs only when both the caller asks for a preview and the global
            // setting allows it; otherwise previews also take the full calculation, with boolean
            // operations, slots and ellipsoidal spokes.
            if (isPreview && CommonSettings.UsePreviewCalculation)
            {
                return PreviewRun(construction);
            }

            return MainRun(construction);
        }

        internal bool MainRun(bool construction)
        {
            //Расчет геометрии колеса

            ModelData = CalculationWheelTypeModelData();

            //Сортировка сегментов по цепочкам
            SortEntities(ModelData);

            //Проверка входных данных 
            CheckForValidInputData(ModelData);

            //Аппроксимация
            DisksSnap(ModelData);

            //Создание связей
            ConnectionBuilder(ModelData);

            //Преобразование обода в тело или поверхность
            ExtrudeRimsOrInnerRims(ModelData);

            //Проверка обода на наличие присоединенного внутреннего обода, или другого элемента
            SetIfRimHasConnectedInnerEntity(ModelData);

            //Определение возможности использования бинарных операций (ДО СОЗДАНИЯ СПИЦ И ШЛИЦЕВ)
            SetBooleanConnectionApplicability(ModelData);

            //Проверки входных параметров после всех провереок   
            CheckForValidInputDataStage2(ModelData);

            //Создание и (или) обновление (оси, привязки) дисков

            if (!UpdateDisks(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_LinkingError, true);

            //Создание и (или) обновление (оси, привязки)  спиц   

            UpdateSpokes(ModelData);

            //Создание и (или) обновление (оси, привязки)  ребра диска

            UpdateDiskRibs(ModelData);

            //Проверка конструктивов колеса на анализе конструкций

            var wheelConstructionReport = new WheelConstructionReport(_input, ModelData);
            wheelConstructionReport.AnalyseConstruction();

            if (wheelConstructionReport.OutputReport.IsOk == false)
            {
                // A failed construction analysis is reported as a linking error, the same locking
                // message used for failed disk updates and isolated entities.
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_LinkingError, true);
            }

            if (!ModelData.AreBindingLCSsOnSameAxis)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_BindingLCSError, true);
            }

            // Suppressed boolean connections are reported as simplified geometry too, and the
            // notice is a non-locking warning given only outside construction mode.
            if (ModelData.IsGeometrySimplified || ModelData.AreBooleanConnectionsSuppressed)
            {
                if (!construction)
                {
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Messages_GeometryIsSimplified, false);
                }
            }

            //Создание вектора, содержащего x2Ds для построения 3Д геометрии колеса

            WheelAssembly_wA = CalculationWheelAssembly(ModelData);

            //Создание 3Д геометрии колеса 
            CreateGeometry();


            // Create2DGraphics needs the assembly built just above, which in turn follows
            // CreateGeometry, so these three calls must keep their order.
            if (!Create2DGraphics(ModelData, WheelAssembly_wA))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_ProfileSelfIntersection, true);

            if (!Check2DGraphics(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_InvalidGeometry, true);

            // The 2D graphics are written back to the input only in construction mode, after they
            // have been created and checked.
            if (construction)
                Save2DGraphicsToInput(ModelData);

            if (!CheckForIsolatedEntities(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_LinkingError, true);

            //Проверка правильности конфигурации входных данных 
            if (!CheckForCorrectInputConfiguration(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_InvalidGeometry, true);

            if (!CheckBooleanFacetParameters(ModelData))
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_FacetError, true);
            }

            // Only facet and pattern-slope failures are reported; any other result of the geometry
            // update adds no message.
            switch (UpdateGeometry(ModelData))
            {
                case UpdateGeometryResult.FacetError:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_FacetError, true);
                    break;
                case UpdateGeometryResult.PatternSlopeError:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_PatternSlopeError, true);
                    break;
                default:
                    break;
            }

            //БУЛЕВА ОПЕРАЦИЯ - Создание геометрии ребра диска

            CreateDiskRibsGeometry();


            switch (CreateEllipsoidalSpokesGeometry())
            {
                case EllipsoidalSpokesConstructionResult.Ok:
                    break;
                case EllipsoidalSpokesConstructionResult.GeneralUnspecifiedError:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_EllipsoidalSpokesCreationError, true);
                    break;
                case EllipsoidalSpokesConstructionResult.GeometryCalculationFailed:
                    ModelData.ErrorMessagesContainer.AddMessage(
                        Resources.IDS_Wheel_Input_EllipsoidalSpokesGeometryCalculationFailed, true);
                    break;
                // Too-short spokes are the only non-locking outcome here; every other failure
                // locks the calculation.
                case EllipsoidalSpokesConstructionResult.TooShort:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_EllipsoidalSpokesAreTooShort, false);
                    break;
                // Too many spokes reuses the general creation-error message, while too few spokes
                // has its own text.
                case EllipsoidalSpokesConstructionResult.TooManySpokes:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_EllipsoidalSpokesCreationError, true);
                    break;
                case EllipsoidalSpokesConstructionResult.NotEnoughSpokes:
                    ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_EllipsoidalSpokesTooFew, true);
                    break;
                default:
                    break;
            }

            // БУЛЕВА ОПЕРАЦИЯ - Создание шлица
            if (!CreateSlotGeometry(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_SlotCreationError, true);

            // Its result is not checked, so slot update problems show only through the slot
            // creation message above.
            UpdateSlotGeometry(ModelData);

            if (!construction)
            {
                // Outside construction mode only messages that lock the calculation count as
                // failure, so warnings such as simplified geometry or too-short ellipsoidal spokes
                // still let the run succeed.
                return ModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() == 0;
            }

            // In construction mode any message at all, warnings included, makes the run fail; the
            // OK message is added only when the container is still empty, so it never appears next
            // to an error or warning.
            if (ModelData.ErrorMessagesContainer.Messages.Count == 0)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_MessageOk, false, false);
                ModelData.IsThereErrors = false;
                return true;
            }
            ModelData.IsThereErrors = true;
            return false;
        }

        /// <summary>
        /// Repeats the main sequence up to the input configuration check but skips boolean
        /// applicability, the disk, spoke and rib updates, 3D geometry updates, facet checks, disk
        /// ribs, ellipsoidal spokes and slots; messages for those parts can therefore never appear
        /// in a preview run.
        /// </summary>
        internal bool PreviewRun(bool construction)
        {
            ModelData = CalculationWheelTypeModelData();

            //Сортировка сегментов по цепочкам
            SortEntities(ModelData);

            //Проверка входных данных 
            CheckForValidInputData(ModelData);

            //Аппроксимация
            DisksSnap(ModelData);

            //Создание связей
            ConnectionBuilder(ModelData);

            //Преобразование обода в тело или поверхность
            ExtrudeRimsOrInnerRims(ModelData);

            //Проверка обода на наличие присоединенного внутреннего обода, или другого элемента
            SetIfRimHasConnectedInnerEntity(ModelData);

            //Проверки входных параметров после всех провереок   
            CheckForValidInputDataStage2(ModelData);

            //Проверка конструктивов колеса на анализе конструкций

            var wheelConstructionReport = new WheelConstructionReport(_input, ModelData);
            wheelConstructionReport.AnalyseConstruction();

            if (wheelConstructionReport.OutputReport.IsOk == false)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_LinkingError, true);
            }

            if (!ModelData.AreBindingLCSsOnSameAxis)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_BindingLCSError, true);
            }

            // The preview pass never evaluates boolean connection applicability, so only the
            // simplified-geometry flag can raise this warning here.
            if (ModelData.IsGeometrySimplified && !construction)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Messages_GeometryIsSimplified, false);
            }

            //Создание вектора, содержащего x2Ds для построения 3Д геометрии колеса
            WheelAssembly_wA = CalculationWheelAssembly(ModelData);

            //Создание 3Д геометрии колеса 
            CreateGeometry();


            if (!Create2DGraphics(ModelData, WheelAssembly_wA))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_ProfileSelfIntersection, true);

            if (!Check2DGraphics(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_InvalidGeometry, true);

            if (!CheckForIsolatedEntities(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_LinkingError, true);

            //Проверка правильности конфигурации входных данных 
            if (!CheckForCorrectInputConfiguration(ModelData))
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_Wheel_Input_InvalidGeometry, true);

            if (!construction)
            {
                return ModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() == 0;
            }

            if (ModelData.ErrorMessagesContainer.Messages.Count == 0)
            {
                ModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_MessageOk, false, false);
                ModelData.IsThereErrors = false;
                return true;
            }

            ModelData.IsThereErrors = true;
            return false;
        }

        /// <summary>
        /// Builds only enough model data for the preview graphics: no input validation, no
        /// construction analysis and no messages are evaluated, and the result of UpdateDisks is
        /// ignored.
        /// </summary>
        public PreviewGraphics2DInput GetPreviewGraphics()
        {
            ModelData = CalculationWheelTypeModelData();

            //Сортировка сегментов по цепочкам
            SortEntities(ModelData);

            //Аппроксимация
            DisksSnap(ModelData);

            //Создание связей
            ConnectionBuilder(ModelData);

            //Преобразование обода в тело или поверхность
            ExtrudeRimsOrInnerRims(ModelData);

            //Проверка обода на наличие присоединенного внутреннего обода, или другого элемента
            SetIfRimHasConnectedInnerEntity(ModelData);

            //Создание и (или) обновление (оси, привязки) дисков

            UpdateDisks(ModelData);

            //Создание и (или) обновление (оси, привязки)  спиц   
            
            UpdateSpokes(ModelData);
            

            //Создание и (или) обновление (оси, привязки)  ребра диска

            UpdateDiskRibs(ModelData);


            return CreatePreviewGraphics(ModelData);
        }

    }
}
