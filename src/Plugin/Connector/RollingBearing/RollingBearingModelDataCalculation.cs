/*
 * Drives a rolling-bearing calculation through three steps that Run performs in order: build the
 * model data, build the assembly, then create its geometry. The model data comes from
 * AssemblyModelData.Calculate followed by DummyModelData.Calculate. Building the assembly picks an
 * interior calculation by interior type and a dummy calculation by dataset type. It stores both in
 * fields that CreateGeometry later uses, so geometry creation needs the assembly step first. The
 * creation mode decides whether only the dummy, or the interior as well, is calculated and built.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    class RollingBearingModelDataCalculation
    {
        private readonly RollingBearingInput _rollingBearingInput;
        /// <summary>
        /// Set by Run from CalculateRollingBearingAssembly and read by CreateDummyGeometry.
        /// </summary>
        public RollingBearingAssembly RollingBearingAssembly_rBA { get; set; }
        public RollingBearingTypeModelData ModelData { get; private set; }

        /// <summary>
        /// Chosen in GetInterior and later used by InteriorCalculation and
        /// CreateFullCalculatedGeometry. It is null until GetInterior runs.
        /// </summary>
        private RollingBearingInteriorCalculation interionCalculation;
        private RollingBearingDummyCalculation dummyCalculation;

        public RollingBearingModelDataCalculation(RollingBearingInput rollingBearingInput)
        : base()
        {
            _rollingBearingInput = rollingBearingInput;
        }

        /// <summary>
        /// ModelData must be assigned before the assembly step, because GetDummyType reads the
        /// property rather than its argument. The result is true on every path that returns.
        /// </summary>
        internal bool Run()
        {
            ModelData = CalculateRollingBearingTypeModelData();
            RollingBearingAssembly_rBA = CalculateRollingBearingAssembly(ModelData, _rollingBearingInput);
            CreateGeometry();

            return true;
        }
        
        /// <summary>
        /// Расчёт модели данных RollingBearing 
        /// </summary>

        internal RollingBearingTypeModelData CalculateRollingBearingTypeModelData()
        {
            // A new container is created on each call, so no values carry over between runs.
            RollingBearingTypeModelData rollingBearingModelData = new RollingBearingTypeModelData();


            // The two Calculate calls read the input independently, and the dummy step does not
            // use the assembly results.
            rollingBearingModelData.AssemblyModelData.Calculate(_rollingBearingInput);

            rollingBearingModelData.DummyModelData.Calculate(_rollingBearingInput);
            
            return rollingBearingModelData;
        }

        /// <summary>
        /// Расчёт ролл. подшипника
        /// </summary>
        internal RollingBearingAssembly CalculateRollingBearingAssembly(RollingBearingTypeModelData modelData, RollingBearingInput input)
        {
            RollingBearingAssembly assembly = new RollingBearingAssembly();


            //Тип кольца и дирижера
            GetInterior(modelData, input, assembly);

            //Тип заглушки --> заглушка
            GetDummyType(modelData, assembly);

            // Needs GetInterior to have run, since it reads the field set there. It is set in both
            // creation modes.
            input.Model.DatabaseInput.HasInterior = interionCalculation.DoesInteriorExist();

            // FullCalculated runs the interior calculation before the dummy calculation. Dummy,
            // and any other value, runs only the dummy calculation.
            switch (modelData.AssemblyModelData.RollingBearingTypeOfCreation)
            {
                case RollingBearingTypeOfCreation.Dummy:
                default:
                    {
                        dummyCalculation.Calculate();
                        break;
                    }
                case RollingBearingTypeOfCreation.FullCalculated:
                    {
                        interionCalculation.Calculate();
                        dummyCalculation.Calculate();
                        break;
                    }
            }


            return assembly;
        }

        /// <summary>
        /// Copies the three dummy sizes from the model data into the assembly's dummy part.
        /// </summary>
        internal void DummyCalculation(RollingBearingTypeModelData ModelData, RollingBearingAssembly assembly)
        {
            assembly.RollingBearingDummy.Length = ModelData.DummyModelData.Length;
            assembly.RollingBearingDummy.InnerDiameter = ModelData.DummyModelData.InnerDiameter;
            assembly.RollingBearingDummy.OuterDiameter = ModelData.DummyModelData.OuterDiameter;
        }

        /// <summary>
        /// Every interior calculation receives the same model data, input and assembly, so the
        /// chosen one works on the assembly that CalculateRollingBearingAssembly returns.
        /// Unclassified and unknown interior types share the unclassified calculation.
        /// </summary>
        internal void GetInterior(RollingBearingTypeModelData ModelData, RollingBearingInput input, RollingBearingAssembly assembly)
        {
            switch (ModelData.AssemblyModelData.InteriorType)
            {
                case RollingBearingInteriorTypeForCalculation.Unclassified:
                default:
                    {
                        interionCalculation = new UnclassifiedInteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST8338:
                    {
                        interionCalculation = new GOST8338InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST831:
                    {
                        interionCalculation = new GOST831InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST8328:
                    {
                        interionCalculation = new GOST8328InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST4657:
                    {
                        interionCalculation = new GOST4657InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST333_27365:
                    {
                        interionCalculation = new GOST27365InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
                case RollingBearingInteriorTypeForCalculation.GOST6874_7872:
                    {
                        interionCalculation = new GOST7872InteriorCalculation(ModelData, input, assembly);
                        break;
                    }
            }
        }
        /// <summary>
        /// The switch reads the ModelData property, not the modelData parameter, so the property
        /// must already hold the same data; Run assigns it before this call. Only two dataset types
        /// have their own dummy calculation, and the others use SimpleDummyCalculation.
        /// </summary>
        internal void GetDummyType(RollingBearingTypeModelData modelData, RollingBearingAssembly assembly)
        {
            switch (ModelData.AssemblyModelData.DatasetType)
            {
                case RollingBearingDatasetType.GOST27365:
                    {
                        dummyCalculation = new GOST27365DummyCalculation(modelData, assembly);
                        break;
                    }
                case RollingBearingDatasetType.GOST4657:
                    {
                        dummyCalculation = new GOST4657DummyCalculation(modelData, assembly);
                        break;
                    }
                default:
                    {
                        dummyCalculation = new SimpleDummyCalculation(modelData, assembly);
                        break;
                    }
            }
        }
        /// <summary>
        /// Its parameters are not read. It runs the calculation chosen by the last GetInterior
        /// call.
        /// </summary>
        internal void InteriorCalculation(RollingBearingTypeModelData ModelData, RollingBearingInput input, RollingBearingAssembly assembly)
        {
            interionCalculation.Calculate();
        }

        /// <summary>
        /// Dummy geometry is created in both modes, and FullCalculated adds the interior assembly
        /// after it. Other values act as Dummy.
        /// </summary>
        internal void CreateGeometry()
        {
            switch (ModelData.AssemblyModelData.RollingBearingTypeOfCreation)
            {
                case RollingBearingTypeOfCreation.Dummy:
                default:
                    {
                        CreateDummyGeometry();
                        break;
                    }
                case RollingBearingTypeOfCreation.FullCalculated:
                    {
                        CreateDummyGeometry();
                        CreateFullCalculatedGeometry();
                        break;
                    }
            }
        }

        /// <summary>
        /// Создание геометрии заглушки
        /// </summary>
        internal void CreateDummyGeometry()
        {
            RollingBearingAssembly_rBA.RollingBearingDummy.CalculateOutParamenters();
        }

        /// <summary>
        /// Создание геометрии кольца/роликов/сепаринатора 
        /// </summary>
        internal void CreateFullCalculatedGeometry()
        {
            // With this guard, a direct call outside FullCalculated mode does nothing.
            if (ModelData.AssemblyModelData.RollingBearingTypeOfCreation != RollingBearingTypeOfCreation.FullCalculated)
                return;

            interionCalculation.GetAssembly();
        }
    }
}
