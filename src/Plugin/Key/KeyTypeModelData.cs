/*
 * Holds the working model of one key joint as plain mutable properties, grouped into sections:
 * general switches and chosen standards, assembly layout, key geometry with its bore positions,
 * the shaft keyway and the hub keyway, beside sections for tolerances, operation parameters,
 * stress results, info and error messages. None of these classes has methods or validation, so
 * there is no required call order. Code that holds the same KeyTypeModelData reference shares
 * every section, and a write made through one holder is seen by all. Several values start at
 * non-zero defaults, noted where they are declared.
 */
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Данные модели для конкретного типа шпонки от типа сборки.
    /// Данные всех типов шпонок и сборок объединяются в таблицу в классе KeyModelService.
    /// Модель шпонки содержит данные для создания геометрии шпонки.
    /// Модель сборки содержит данные о количестве шпонок в сборке и их взаимном расположении.
    /// Данный класс содержит данные для конкретного типа сборки и конкретного типа шпонки,
    /// что позволяет унифицировать работу с моделью для упрощения создания геометрии.
    /// </summary>
    internal class KeyTypeModelData
    {
        /// <summary>
        /// Every section is created together with the holder, so a fresh KeyTypeModelData has no
        /// null section. The setters still allow a section to be swapped or set to null, and code
        /// that kept the old instance keeps reading that old object.
        /// </summary>
        public GeneralModelData GeneralModelData { get; set; } = new GeneralModelData();
        public AssemblyModelData AssemblyModelData { get; set; } = new AssemblyModelData();
        public KeyModelData KeyModelData { get; set; } = new KeyModelData();
        public ShaftKeywayModelData ShaftKeywayModelData { get; set; } = new ShaftKeywayModelData();
        public HubKeywayModelData HubKeywayModelData { get; set; } = new HubKeywayModelData();
        public TolerancesModelData TolerancesModelData { get; set; } = new TolerancesModelData();
        public OperationParametersModelData OperationParametersModelData { get; set; } = new OperationParametersModelData();
        public StressCalculationModelData StressCalculationModelData { get; set; } = new StressCalculationModelData();
        public InfoModelData InfoModelData { get; set; } = new InfoModelData();
        public ErrorMessagesContainer ErrorMessagesContainer { get; set; } = new ErrorMessagesContainer();
    }

    /// <summary>
    /// Содержит общие переменные
    /// </summary>
    internal class GeneralModelData
    {
        /// <summary>
        /// Принимает значение true, если в интерфейсе включен режим полного
        /// перерасчета через галочку. Зачастую требуется в нативных версиях
        /// KeyJoins, т.к. при их построении не хватает информации для
        /// полной перестройки, т.к. не пересчитываются различные
        /// входные данные. В одинарных шпонках пересчет происходит автоматически.
        /// Данный переключатель полезен при отладке кода для контроля работы
        /// алгоритма полного перерасчета 
        /// всех шпоночных соединений в одинарном шпоночном соединении.
        /// </summary>
        public bool IsFullRecalculation { get; set; } = false;

        /// <summary>
        /// Принимает значение true, если программа находится внутри команды
        /// CreateSubStrategy (т.е. производится построение во время
        /// сборки), false – если во время перестроения (т.е. команда
        /// DoIt, IsRebuild – true). Используется в случае, когда
        /// необходимо выполнить разные действия для сборки и перестроения.
        /// </summary>
        public bool IsSubcommand { get; set; }

        /// <summary>
        /// One standard property per key family sits side by side. Nothing here clears the others
        /// when KeyType changes, so values chosen for an earlier family stay set.
        /// </summary>
        public KeyType KeyType { get; set; }
        public KeyPositioningMaster KeyPositioningMaster { get; set; }
        public KeyCreationType KeyCreationType { get; set; }
        public StandardForParallelKey StandardForParallelKey { get; set; }
        public StandardForWoodruffKey StandardForWoodruffKey { get; set; }
        public StandardForTaperKey StandardForTaperKey { get; set; }
        public StandardForTangentialKey StandardForTangentialKey { get; set; }
        public StandardForCylindricalKey StandardForCylindricalKey { get; set; }
                
        public TypeOfFit TypeOfFit { get; set; }
        /// <summary>
        /// Despite its Get prefix this is an ordinary settable property, not a method, and it holds
        /// a GeometryCalculationWithTolerances value.
        /// </summary>
        public GeometryCalculationWithTolerances GetGeometryCalculationWithTolerances { get; set; }
        public TypeOfFitForWoodruffISO3912DIN6888 TypeOfFitForWoodRuffISO3912DIN6888 { get; set; }
        public TypeOfFitForCylindricalGOST3128Version2 TypeOfFitForCylindricalGOST3128Version2 { get; set; }
        /// <summary>
        /// Starts false, as a bool does, while the three creation flags below start true. A new
        /// model therefore asks for the key, the shaft keyway and the hub keyway by default.
        /// </summary>
        public bool AreStartConditionsAccomplished { get; set; }
        public bool IsKeyToBeCreated { get; set; } = true;
        public bool IsShaftKeywayToBeCreated { get; set; } = true;
        public bool IsHubKeywayToBeCreated { get; set; } = true;
    }

    internal class AssemblyModelData
    {
        public WoodruffKeyTypeSeries WoodruffKeyTypeSeries { get; set; }
        public DIN6888KeyRow DIN6888KeyRow { get; set; }
        /// <summary>
        /// The suffixes such as _kAW are kept as they stand. All these sizes start at zero, so
        /// dividing by one before it is assigned yields infinity or NaN rather than an exception.
        /// </summary>
        public double KeyAssemblyWidth_kAW { get; set; }
        public double KeyHeight_kH { get; set; }
        public double KeyNominalHeight_kNH { get; set; }
        public double KeyLength_kL { get; set; }
        public double KeyNominalLength_kNL { get; set; }
        public double KeyDiameter_kD { get; set; }
        public double AngleBetweenKeyAssembles { get; set; }
        public double ShaftDiameter_shD { get; set; }
        public double HubBoreDiameter_hBD { get; set; }
        public double HubBoreDiameter2_hBD2 { get; set; }
        public double ShaftBoreDiameter_shBD { get; set; }

        public double ShaftSlopeAngle_shSA { get; set; }

        /// <summary>
        /// Starts at 100, the same default as HubKeywayModelData.HubKeywaySlope_hkwS and
        /// TangentialKeyJointKeyInput.KeySlopeValue. They are separate values, so changing one
        /// leaves the others at their own setting.
        /// </summary>
        public double KeySlope_KS { get; set; } = 100;

        /// <summary>
        /// Угол поворота шпонки при сборке вокруг оси вала, градусы [90, 180, 270]
        /// </summary>
        public double AngleOfKeyRotation_aKR { get; set; }
        /// <summary>
        /// Starts at 120, while AngleBetweenKeyAssembles above starts at zero; the two are
        /// independent properties.
        /// </summary>
        public double AngleBetweenTangentialKeys_aTk { get; set; } = 120;
        public double EnteringKeywayHeight_ekwH { get; set; }
        public double AdditionalTaperKeyOffsetToFitKeyway_aTkOFk { get; set; }
        public KeyBinding KeyBinding { get; set; }
        public KeyDirectionBinding KeyDirectionBinding { get; set; }
        public TypeOfConnection TypeOfConnection { get; set; }

        public bool IsKeyAssemblyReversed { get; set; }
        public bool IsParallelKeyAssemblyReversed { get; set; }
        public double KeyOffsetAgainstBase_kOB { get; set; }
        
        public bool IsAssemblyCrucial { get; set; }
        /// <summary>
        /// Pairs by name with ReferenceKeyAssemblyToGetSetup below, but no code here ties them
        /// together. The reference starts null, so setting this flag without also setting the
        /// reference leaves nothing to read.
        /// </summary>
        public bool IsSetupGotFromAnotherAssembly { get; set; }

        public bool AreConditionsSevere { get; set; }

        public bool IsKeyFittedAccordingToTolerances { get; set; }
        
        /// <summary>
        /// Номер операции в которой создается шпонка и шпоночный паз.
        /// Шпоночные пазы часто создаются отдельными массивами, чтобы не тратить историю.
        /// Для поворота массива необходимо указывать операцию 
        /// </summary>
        public int SelectedEntityIndex { get; set; } = -1;
        /// <summary>
        /// The enum and the int both describe the assembly count and both start at one (One and 1).
        /// Nothing keeps them in step, so whoever sets one must set the other, or readers of each
        /// will disagree.
        /// </summary>
        public NumberOfKeyAssembles NumberOfKeyAssemblies { get; set; } = NumberOfKeyAssembles.One;
        public int NumberOfKeyAssembliesInt { get; set; } = 1;

        /// <summary>
        /// Has no initializer, so it is null until assigned, and any reader must allow for that.
        /// </summary>
        public KeyAssembly ReferenceKeyAssemblyToGetSetup { get; set; }
        public KeyGaugeSelectionOption KeyGaugeSelectionOption { get; set; }
        public bool IsKeyGaugeSelectionManual { get; set; }
        public bool IsBoreCreated { get; set; } = true;
        /// <summary>
        /// Starts at 80, a non-zero offset, unlike the lengths above, which start at zero.
        /// </summary>
        public double HubOffset_hO { get; set; } = 80;
        public double AngleBetweenShaftAndHubZAxes { get; set; }
        /// <summary>
        /// These mirror the two TypeOfConnectedSurface values that TangentialKeyJointModelInput
        /// also carries. As separate properties they do not follow changes made there on their own.
        /// </summary>
        public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }
        public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }
        
    }

    internal class KeyModelData
    {
        /// <summary>
        /// The key model starts with IsJackingScrewUsed true and KeyEdgeType Chamfered; every other
        /// key size starts at zero.
        /// </summary>
        public bool IsJackingScrewUsed { get; set; } = true;
        public KeyEdgeType KeyEdgeType { get; set; } = KeyEdgeType.Chamfered;
        public KeyFormType KeyFormType { get; set; }
        public double KeyWidth_kW { get; set; }
        public double KeyNominalWidth_kNW { get; set; }
        /// <summary>
        /// Two edge-removal values share the _eRV suffix. They are distinct properties, and both
        /// start at zero.
        /// </summary>
        public double EdgeRemovalValue_eRV { get; set; }
        public double EdgeRemovalValue2_eRV { get; set; }

        public double KeyFootFacetHeight { get; set; }
        public double KeyHeadHeight { get; set; }
        public double KeyWhitneyOffsetHeight { get; set; }
        public double TangentialKeyOffset { get; set; }
        public double TangentialKeyAssemblyHeight { get; set; }
        public double KeyPlanarOffset { get; set; }
        public double FootRadius { get; set; }
        public double FootElevation { get; set; }
        public double KeyHeadFacetAngle { get; set; }
        public bool IsFrictionTaperKey { get; set; }
        public KeyShapeAGMA KeyShapeAGMA { get; set; }
        public double KeyActiveLengthOnShaft { get; set; }
        public double KeyActiveLengthOnHub { get; set; }
        public BindingOptions KeyBindingOptions { get; set; }
        /// <summary>
        /// Starts at zero, and nothing here derives it from KeyLength_kL or from the active lengths
        /// above; it holds only what a caller writes.
        /// </summary>
        public double CurrentLength { get; set; }

        #region KeyBore
        /// <summary>
        /// The bore sizes and the five X positions are independent doubles that start at zero.
        /// There is no bore count, so an unset position and a real position at zero cannot be told
        /// apart by value alone.
        /// </summary>
        public double KeyBoreMainDiameter_kBMD { get; set; }
        public double KeyBoreBoltHeadDiameter_kBBHD { get; set; }
        public double KeyBoreBoltHeadHeight_kBBHH { get; set; }
        public double KeyThreadedBoreDiameter_kTBD { get; set; }
        public double KeyBlindBoreDiameter_kBBD { get; set; }
        public double KeyBlindBoreHeight_kBBH { get; set; }
        public double KeyThreadedBoreThreadLength_kTBTL { get; set; }
        public double KeyBoreOneXPosition_kB1XP { get; set; }
        public double KeyBoreTwoXPosition_kB2XP { get; set; }
        public double KeyBoreThreeXPosition_kB3XP { get; set; }
        public double KeyBoreFourXPosition_kB4XP { get; set; }
        public double KeyBoreFiveXPosition_kB5XP { get; set; }
        #endregion
    }

    internal class ShaftKeywayModelData
    {
        
        public KeywayToolType KeywayToolType { get; set; }
        /// <summary>
        /// The cutter defaults here are 100 and 100, while TangentialKeyJointToolInput starts at 50
        /// and 200. Nothing in these classes links the two sets.
        /// </summary>
        public double CutterToolDiameter_cTD { get; set; } = 100;
        public double CutterToolHeight_cTH { get; set; } = 100;
        public double ShaftKeywayHeight_sht1 { get; set; }
        public double ShaftKeywayHeightLowerTolerance { get; set; }
        public double ShaftKeywayHeightUpperTolerance { get; set; }
        public double ShaftKeywayOffsetAgaistBase_shKOB { get; set; }
        public KeyEdgeType ShaftKeywayEdgeType { get; set; }
        public double ShaftKeywayEdgeRemovalValue_shKERV { get; set; }
        public double ShaftKeywayLength_shKL { get; set; }
        public double ShaftKeywayPrototypeLength { get; set; }
        public double ShaftKeywayWidth_shKW { get; set; }
        public bool IsKeywayPartial { get; set; } //условие используемое для cилиндрической и тангенциальной шпонок
        public bool IsKeywaySameAsKeyDimentions { get; set; } = true;
        public bool IsNativeShaftSelected { get; set; }
        public bool IsShaftKeywayCreatedOnPluginEntity { get; set; }
        /// <summary>
        /// The shaft and hub keyway creation modes both start at UsingNativeCommand, so the two
        /// keyways share the same mode until one is changed.
        /// </summary>
        public KeywayCreationMode ShaftKeywayCreationMode { get; set; } = KeywayCreationMode.UsingNativeCommand;
        public bool AreKeywayDimentionsIndependent { get; set; }
        public double ShaftKeywayZRotation_shKZR { get; set; }
        public BindingOptions ShaftKeywayBindingOptions { get; set; }
        //////TANGENTIAL SHAFT KEYWAY DATA
        public double KeyStartCoordinateOnShaft { get; set; }
        /// <summary>
        /// The start and end coordinates on the shaft both start at zero, which gives an empty span
        /// until one is set. Nothing here checks that the end lies past the start.
        /// </summary>
        public double KeyEndCoordinateOnShaft { get; set; }
        public bool KeywayWayoffReverse { get; set; }
        public bool WayoffThrough { get; set; }
        /// <summary>
        /// Starts true, as IsAutoShaftKeywayLength does. These are per-model fields and do not read
        /// CommonSettings.AllowCreateConeBore or UseAutoShaftKeywayCalculation.
        /// </summary>
        public bool AllowCreateBore { get; set; } = true;
        public bool IsAutoShaftKeywayLength { get; set; } = true;


        /// <summary>
        /// Starts at 1 rather than zero, so the shaft keyway sign is positive by default;
        /// SignOfHubKeyway in the hub section starts the same way.
        /// </summary>
        public double SignOfShaftKeyway { get; set; } = 1;

    }

    internal class HubKeywayModelData
    {
        public bool IsNativeHubSelected { get; set; }
        public double HubKeywayHeight_ht2 { get; set; }
        public double HubKeywayHeightLowerTolerance { get; set; }
        public double HubKeywayHeightUpperTolerance { get; set; }
        public KeyEdgeType HubKeywayEdgeType { get; set; }
        public double HubKeywayEdgeRemovalValue_hKERV { get; set; }
        public double HubKeywayLength_hKL { get; set; }
        public double HubKeywaySlope_hkwS { get; set; } = 100;
        public double HubKeywayWidth_hkwW { get; set; }
        /// <summary>
        /// The outer and inner hub diameters both start at zero, and nothing checks that the outer
        /// one exceeds the inner one.
        /// </summary>
        public double HubOuterDiameter { get; set; }
        public double HubInnerDiameter { get; set; }
        public bool IsFlatCutUsed { get; set; }
        public bool IsManualActiveHubLengthInputOn { get; set; }
        public KeywayCreationMode HubKeywayCreationMode { get; set; } = KeywayCreationMode.UsingNativeCommand;
        public bool IsHubKeywayCreatedOnPluginEntity { get; set; }
        public double HubKeywayZRotation_hKZR { get; set; }
        public BindingOptions HubKeywayBindingOptions { get; set; }
        /// <summary>
        /// This flag is separate from AssemblyModelData's IsKeyAssemblyReversed and
        /// IsParallelKeyAssemblyReversed; each of these flags is set on its own.
        /// </summary>
        public bool IsHubReversed { get; set; }
        //////TANGENTIAL HUB KEYWAY DATA
        public double KeyStartCoordinateOnHub { get; set; }
        /// <summary>
        /// Mirrors the shaft pair: the start and end coordinates on the hub begin at zero and are
        /// neither ordered nor checked here.
        /// </summary>
        public double KeyEndCoordinateOnHub { get; set; }
        /// <summary>
        /// Starts true, as IsAutoShaftKeywayLength does, so both auto-length flags begin set
        /// together.
        /// </summary>
        public bool IsAutoHubKeywayLength { get; set; } = true;
        public double SignOfHubKeyway { get; set; } = 1;
    }
}
