using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
	///<summary>Диалоговые данные</summary>
	[XmlRoot(ElementName = "DialogData")]
	public class DialogData : IVariableHolder
	{
		/// <summary>В подкомандном режиме?</summary>
		[XmlIgnore] public bool IsInSubcommandMode { get; set; }
		// В независимом коде есть разные режимы, и параметры пишутся в разные холдеры, в зависимости от режима. Переключение режимов работает плохо,
		// т.к. в режиме ломается генерация панели (отводы выделения, границы).
		// Было решено заводить свой холдер для каждого режима и обращаться по индексу.
		// Сейчас холдеров фиксированное количество, в будущем можно придумать то, что заводит их автоматически.
		[XmlIgnore] public int CurrentOwnerSubCommandNumber { get; set; } = -1;
		/// <summary>Является ли объект механизмом?</summary>
		public bool IsMechanism { get; set; }
		/// <summary>В режиме выбора различных объектов?</summary>
		public bool IsDifferentObjectsMode { get; set; }
		/// <summary>Режим построения прототипа или тела</summary>
		public GearEditMode GearEditMode { get; set; }
		/// <summary>Выполнялось построение 2D модели</summary>
		public bool Has2DModel { get; set; }
		/// <summary>Тип 3D построения</summary>
		public BuildType3D BuildType3D { get; set; }
		/// <summary>Id базовой СК размещения шестерни</summary>
		public ulong PinionBaseLcsId { get; set; }
		/// <summary>Id базовой СК размещения колеса</summary>
		public ulong GearBaseLcsId { get; set; }
		/// <summary>Id СК привязки шестерни</summary>
		public ulong PinionBindingLcsId { get; set; }
		/// <summary>Id СК привязки колеса</summary>
		public ulong GearBindingLcsId { get; set; }
		/// <summary>Тип</summary>
		public Type Type { get; set; }
		/// <summary>Модель</summary>
		public Model Model { get; set; }
		/// <summary>Тип вычисления модели</summary>
		public TypeCalculationEvol EvolventTypeCalculation { get; set; }

		/// <summary>
		/// Обновление межосевого расстояния
		/// </summary>
		internal void UpdateCenterDistance(double centerDistance)
		{
			// The computed center distance is always stored, and the user value is synced to it
			// only while the user value is not in use.
			CenterDistance.Set(centerDistance);
			if (!UseUserCenterDistance)
			{
				UserCenterDistance.Set(centerDistance);
			}
		}

		/// <summary>Тип бокового зазора</summary>
		public TypeBackLash TypeBackLash { get; set; }
		/// <summary>Боковой зазор</summary>
		public DoubleUnitParameter UnitBacklash { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Length.Millimeter);
		/// <summary>Коэффициент высоты головки инструмента для шестерни</summary>
		public double TipRadiusFactorPinion { get; set; }
		/// <summary>Коэффициент высоты головки инструмента для колеса</summary>
		public double TipRadiusFactorGear { get; set; }
		/// <summary>Тип коэффициента высоты головки инструмента</summary>
		public TypeTipRadiusFactor TypeTipRadiusFactor { get; set; }
		/// <summary>Из неизвестного межосевого расстояния вычисляется</summary>
		public CenterDistanceToothSelectedModel CenterDistanceToothNumberModel { get; set; }
		/// <summary>Из неизвестного смещения вычисляется</summary>
		public CenterDistanceOffsetModel CenterDistanceOffsetModel { get; set; }
		/// <summary>Угол наклона зуба</summary>
		public DoubleUnitParameter ToothLeaningAngle { get; set; } = new DoubleUnitParameter(15.0, StandardUnits.Angle.Degree);
		/// <summary>Направление наклона зуба</summary>
		public AngleType AngleType { get; set; } = AngleType.Right;
		/// <summary>Стандарт модуля</summary>
		public ModuleStandard ModuleStandard { get; set; }
		/// <summary>Пользовательский модуль выбран</summary>
		public bool CustomModuleSelected { get; set; }
		/// <summary>Выбор стандарта контура</summary>
		public ContourStandard ContourStandard { get; set; }
		/// <summary>Стандарт геометрического расчета</summary>
		public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
		/// <summary>Тип смещения центров для зубчатых приводов</summary>
		public ShiftModel ShiftModel { get; set; }
		/// <summary>Глубина шестерни задана пользователем</summary>
		public bool UserPinionDepth { get; set; }
		/// <summary>Глубина колеса задана пользователем</summary>
		public bool UserGearDepth { get; set; }
		/// <summary>Центрирование колеса по глубине</summary>
		public bool СenterGearDepth { get; set; }
		/// <summary>Межосевое расстояние</summary>
		public DoubleUnitParameter CenterDistance { get; set; } = new DoubleUnitParameter(20.0, StandardUnits.Length.Millimeter);
		/// <summary>Число зубьев шестерни</summary>
		public IntParameter PinionTeethNumber { get; set; } = new IntParameter(25);
		/// <summary>Число зубьев колеса</summary>
		public IntParameter GearTeethNumber { get; set; } = new IntParameter(35);
		/// <summary>Модуль</summary>
		public DoubleParameter Module { get; set; } = new DoubleParameter(1.0);
		/// <summary>Передаточное число</summary>
		public DoubleParameter GearRatio { get; set; } = new DoubleParameter(1.5);
		/// <summary>Смещение первого объекта</summary>
		public DoubleParameter OffsetFirstObj { get; set; } = new DoubleParameter(0.0);
		/// <summary>Смещение второго объекта</summary>
		public DoubleParameter OffsetSecondObj { get; set; } = new DoubleParameter(0.0);
		/// <summary>Смещение инструмента для шестерни</summary>
		public DoubleParameter PinionHorizontalOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Смещение инструмента для колеса</summary>
		public DoubleParameter GearHorizontalOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Смещение в плоскости эвольвенты для шестерни</summary>
		public DoubleParameter PinionVerticalOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Смещение в плоскости эвольвенты для колеса</summary>
		public DoubleParameter GearVerticalOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Смещение по глубине шестерни</summary>
		public DoubleParameter PinionDepthOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Смещение по глубине колеса</summary>
		public DoubleParameter GearDepthOffset { get; set; } = new DoubleParameter(0);
		/// <summary>Угол поворота шестерни</summary>
		public DoubleParameter PinionRotation { get; set; } = new DoubleParameter(0);
		/// <summary>Угол поворота колеса</summary>
		public DoubleParameter GearRotation { get; set; } = new DoubleParameter(0);
		/// <summary>Глубина модели шестерни</summary>
		public DoubleUnitParameter PinionDepth { get; set; } = new DoubleUnitParameter(35, StandardUnits.Length.Millimeter);
		/// <summary>Глубина модели колеса</summary>
		public DoubleUnitParameter GearDepth { get; set; } = new DoubleUnitParameter(35, StandardUnits.Length.Millimeter);
		/// <summary>Длина модели рейки (Определяет длину зацепления)</summary>
		public DoubleUnitParameter RackLenght { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
		/// <summary>Длина модели рейки с правой стороны</summary>
		public DoubleDefaultUnitParameter RackLenghtRight { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
		/// <summary>Длина модели рейки с левой стороны</summary>
		public DoubleDefaultUnitParameter RackLenghtLeft { get; set; } = new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
		/// <summary>Входные данные исходного контура</summary>
		public ContourInput ContourInput { get; set; } = new ContourInput();
		/// <summary>Входные данные для зуборезного долбяка</summary>
		public GearCutterInput GearCutterInput { get; set; } = new GearCutterInput();
		/// <summary>Входные данные для рейки</summary>
		public RackInput RackInput { get; set; } = new RackInput();
		/// <summary>Способ изготовления (шестерня зуборезный долбяк/колесо зуборезная рейка)</summary>
		public GearManufacturingType GearManufacturingType { get; set; }
		/// <summary>Способ изготовления (колесо)</summary>
		public GearManufacturingType GearManufacturingTypeGear { get; set; }
		/// <summary>Способ изготовления шестерни эквивалентен колесу (зуборезный долбяк)</summary>
		public bool GearManufacturingTypePinionAsGear { get; set; } = true;
		/// <summary>Тип расчета модели для внутреннего зацепления</summary>
		public InternalGearCalculationModel InternalGearCalculationModel { get; set; }
		/// <summary>Точность расчета</summary>
		public PrecisionParameters PrecisionParameters { get; set; } = new PrecisionParameters();
		/// <summary>Точность округления при построении профиля</summary>
		public double SweepPrecision { get; set; } = 1e-6;
		/// <summary>Параметр анимации</summary>
		public DoubleParameter AnimationAngle { get; set; } = new DoubleParameter(5.0);
		/// <summary>Вариант профиля</summary>
		public ContourVariant ContourVariant { get; set; } = ContourVariant.ToothFilletAndTop;
		/// <summary>Пользовательское межосевое расстояния</summary>
		public DoubleParameter UserCenterDistance { get; set; } = new DoubleParameter(0.0);
		/// <summary>Применить пользовательское межосевое расстояния</summary>
		public bool UseUserCenterDistance { get; set; }
		/// <summary>Информация о режиме работы</summary>
		public OperatingCharacteristics OperatingCharacteristics { get; set; } = new OperatingCharacteristics();
		/// <summary>Параметры оптимизации передачи</summary>
		public OptimisationInput OptimisationInput { get; set; } = new OptimisationInput();
		/// <summary>Тип расчета на графике</summary>
		public TypeCalculationPlot TypeCalculationPlot { get; set; }
		/// <summary>Тип расчета контактных зон прямозубой передачи</summary>
		public TypeCalculationSpurGearContact TypeCalculationSpurGearContact { get; set; }
		/// <summary>Параметр скорости анимации</summary>
		public AnimationSpeed AnimationSpeed { get; set; } = AnimationSpeed.Regular;
		/// <summary>Диаметр вершин шестерни задан пользователем</summary>
		public bool UserInputDaPinion { get; set; }
		/// <summary>Диаметр вершин колеса задан пользователем</summary>
		public bool UserInputDaGear { get; set; }
		/// <summary>Пользовательский диаметр вершин зацепления для шестерни</summary>
		public DoubleUnitParameter UserDaPinion { get; set; } = new DoubleUnitParameter(value: 0.0, unit: StandardUnits.Length.Millimeter);
		/// <summary>Пользовательский диаметр вершин зацепления для колеса</summary>
		public DoubleUnitParameter UserDaGear { get; set; } = new DoubleUnitParameter(value: 0.0, unit: StandardUnits.Length.Millimeter);
		/// <summary>Режим соединения</summary>
		public GearJointMode GearJointMode { get; set; }
		/// <summary>Идентификатор соединения</summary>
		public ulong JointUid { get; set; }
		/// <summary>Параметры снятия фаски</summary>
		public ChamferParameters ChamferParameters { get; set; } = new ChamferParameters();
		/// <summary>Справочные данные о точности зубчатой передачи</summary>
		public AccuracyAnalysisParameters AccuracyAnalysisParameters { get; set; } = new AccuracyAnalysisParameters();
		/// <summary>Справочные данные о расчетных коэффициентах</summary>
		public DinIsoToleranceParameters DinIsoToleranceParameters { get; set; } = new DinIsoToleranceParameters();
		/// <summary>Входные данные канавки для шевронного зубчатого колеса</summary>
		public ChevronInput ChevronInput { get; set; } = new ChevronInput();
		/// <summary>Вид поля допуска на зубчатую передачу</summary>
		public ToleranceRangeType ToleranceRangeType { get; set; }
		/// <summary>Вариант метода вычисления допусков в средней точке поля допуска (среднеквадратическое и арифметическое)</summary>
		public CylindricalToleranceCalcType ToleranceCalcType { get; set; } = CylindricalToleranceCalcType.Middle;
		/// <summary>Вариант вычисления для минимального бокового зазора</summary>
		public MiddleCalculstionVariant MiddleCalculationVariant { get; set; }
		/// <summary>Помещать зубья колеса между зубьями шестерни</summary>
		public bool CenterGearTeethByToothCavity { get; set; }
		/// <summary>При перестроении не будет пересчитываться геометрия зубчатого зацепления</summary>
		public bool IsGeometryFrozen { get; set; }
		/// <summary>Режим построения прототипа вала со шпонкой (построение станины)</summary>
		public bool IsBodyPrototypeMode { get; set; }
		/// <summary>Результат геометрического расчета является приемлемым</summary>
		public bool IsGeometryAcceptable { get; set; } = true;
		/// <summary>Параметры на привязку к проставленному плагину в 2д или на 2д плагин</summary>
		public GearingOnPluginBinding OnPluginBindingParam { get; set; } = new GearingOnPluginBinding();
		/// <summary>Угол, на который поворачивается шестерня для получения межосевого</summary>
		public double PinionDifferentAngleByTwoShafts { get; set; }
		/// <summary>Угол, на который поворачивается колесо для получения межосевого</summary>
		public double GearDifferentAngleByTwoShafts { get; set; }
		/// <summary>Версия построения</summary>
		public CylindricalBuildVersion BuildVersion { get; set; }
		/// <summary>Положение объектов при использовании режима разных объектов</summary>
		public CylindricalTwoShaftCenteringType CenteringType { get; set; }
		/// <summary>Необходимость в дополнительном повороте шестерни</summary>
		public bool IsBindingAdditionalRotationPinion { get; set; }
		/// <summary>Необходимость в дополнительном повороте колеса</summary>
		public bool IsBindingAdditionalRotationGear { get; set; }
		/// <summary>Дополнительный поворот шестерни при привязке</summary>
		public DoubleUnitParameter BindingAdditionalRotationPinion { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Angle.Degree);
		/// <summary>Дополнительный поворот колеса при привязке</summary>
		public DoubleUnitParameter BindingAdditionalRotationGear { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Angle.Degree);
		/// <summary>
		/// Общая инициализация диологовых данных
		/// </summary>
		public DialogData() { }

		/// <summary>
		/// Общая инициализация диологовых данных
		/// </summary>
		public DialogData(ProxyOperation owner)
		{
			// Holders are created only by this constructor; the parameterless one, which is used
			// for XML deserialization, leaves them uncreated until InitializeHolders is called.
			InitializeHolders(owner);
		}

		/// <summary>
		/// Инциализировать холдеры диалоговых данных
		/// </summary>
		public void InitializeHolders(ProxyOperation owner)
		{
			// Holder indices start at GearPair.ParametersOffset and advance by one per yielded
			// slot, including null slots, so each parameter keeps a fixed index that does not
			// depend on which slots are filled.
			var currentIndex = GearPair.ParametersOffset;
			foreach (var inputParameter in GetInputParameters())
			{
				// Null slots get no holder but still consume an index, which keeps every later
				// parameter on the same index it had before.
				inputParameter?.CreateHolder(currentIndex, owner);
				currentIndex++;
			}
		}

		#region Режим работы плагина (прототип/тело)

		/// <summary>Режимы построения геометрии на разных подобъектах плагина</summary>
		public GearPrototypeModeByObject PrototypeMode { get; set; } = new GearPrototypeModeByObject();

		#endregion

		#region 3d построения

		/// <summary>Путь к папке 3D построения шестерни относительно исполняемого файла</summary>
		public string PinionRelativeFragmentPath { get; set; } = "";
		/// <summary>Путь к папке 3D построения колеса относительно исполняемого файла</summary>
		public string GearRelativeFragmentPath { get; set; } = "";

		#endregion

		/// <summary>
		/// Общий метод переноса диапазонов входных параметров
		/// </summary>
		public void Assign(DialogData other)
		{
			// Plain fields are copied first, and input-parameter values are copied last through
			// SetInputParameters, whose order depends on these fields.
			IsInSubcommandMode = other.IsInSubcommandMode;
			CurrentOwnerSubCommandNumber = other.CurrentOwnerSubCommandNumber;
			IsDifferentObjectsMode = other.IsDifferentObjectsMode;
			IsMechanism = other.IsMechanism;
			// PrototypeMode is copied field by field into the existing object, so this instance
			// keeps its own PrototypeMode object.
			PrototypeMode.Gearing = other.PrototypeMode.Gearing;
			PrototypeMode.FirstObject = other.PrototypeMode.FirstObject;
			PrototypeMode.SecondObject = other.PrototypeMode.SecondObject;
			PrototypeMode.IsDifferentObjectsMode = other.PrototypeMode.IsDifferentObjectsMode;
			PrototypeMode.IsConnectWithPlugin = other.PrototypeMode.IsConnectWithPlugin;
			GearEditMode = other.GearEditMode;
			Has2DModel = other.Has2DModel;
			BuildType3D = other.BuildType3D;
			PinionRelativeFragmentPath = other.PinionRelativeFragmentPath;
			GearRelativeFragmentPath = other.GearRelativeFragmentPath;
			PinionBaseLcsId = other.PinionBaseLcsId;
			GearBaseLcsId = other.GearBaseLcsId;
			PinionBindingLcsId = other.PinionBindingLcsId;
			GearBindingLcsId = other.GearBindingLcsId;
			Type = other.Type;
			Model = other.Model;
			EvolventTypeCalculation = other.EvolventTypeCalculation;
			AngleType = other.AngleType;
			ModuleStandard = other.ModuleStandard;
			CustomModuleSelected = other.CustomModuleSelected;
			ContourStandard = other.ContourStandard;
			GeometricCalculationStandard = other.GeometricCalculationStandard;
			ShiftModel = other.ShiftModel;
			// Only the cutter tooth numbers are copied here, while the cutter shifts travel
			// through SetInputParameters as input parameters.
			GearCutterInput.PinionCutterTeethNumber = other.GearCutterInput.PinionCutterTeethNumber;
			GearCutterInput.GearCutterTeethNumber = other.GearCutterInput.GearCutterTeethNumber;
			GearManufacturingType = other.GearManufacturingType;
			GearManufacturingTypeGear = other.GearManufacturingTypeGear;
			GearManufacturingTypePinionAsGear = other.GearManufacturingTypePinionAsGear;
			InternalGearCalculationModel = other.InternalGearCalculationModel;
			// Nested settings objects are copied with Assign, so each instance keeps its own
			// object.
			PrecisionParameters.Assign(other.PrecisionParameters);
			SweepPrecision = other.SweepPrecision;
			ContourVariant = other.ContourVariant;
			UseUserCenterDistance = other.UseUserCenterDistance;
			OperatingCharacteristics.Assign(other.OperatingCharacteristics);
			// OptimisationInput is assigned by reference, so after this call both instances share
			// one object and a change through either is seen by both.
			OptimisationInput = other.OptimisationInput;
			TypeCalculationPlot = other.TypeCalculationPlot;
			TypeCalculationSpurGearContact = other.TypeCalculationSpurGearContact;
			AnimationSpeed = other.AnimationSpeed;
			TypeBackLash = other.TypeBackLash;
			TipRadiusFactorPinion = other.TipRadiusFactorPinion;
			CenterDistanceToothNumberModel = other.CenterDistanceToothNumberModel;
			CenterDistanceOffsetModel = other.CenterDistanceOffsetModel;
			TipRadiusFactorGear = other.TipRadiusFactorGear;
			TypeTipRadiusFactor = other.TypeTipRadiusFactor;
			ChamferParameters.Assign(other.ChamferParameters);
			СenterGearDepth = other.СenterGearDepth;
			UserInputDaPinion = other.UserInputDaPinion;
			UserInputDaGear = other.UserInputDaGear;
			GearJointMode = other.GearJointMode;
			AccuracyAnalysisParameters.Assign(other.AccuracyAnalysisParameters);
			ChevronInput.Assign(other.ChevronInput);
			JointUid = other.JointUid;
			ToleranceRangeType = other.ToleranceRangeType;
			ToleranceCalcType = other.ToleranceCalcType;
			MiddleCalculationVariant = other.MiddleCalculationVariant;
			CenterGearTeethByToothCavity = other.CenterGearTeethByToothCavity;
			IsGeometryFrozen = other.IsGeometryFrozen;
			IsBodyPrototypeMode = other.IsBodyPrototypeMode;
			IsGeometryAcceptable = other.IsGeometryAcceptable;
			PinionDifferentAngleByTwoShafts = other.PinionDifferentAngleByTwoShafts;
			GearDifferentAngleByTwoShafts = other.GearDifferentAngleByTwoShafts;
			BuildVersion = other.BuildVersion;
			OnPluginBindingParam.Assign(other.OnPluginBindingParam);
			CenteringType = other.CenteringType;
			UserPinionDepth = other.UserPinionDepth;
			UserGearDepth = other.UserGearDepth;
			IsBindingAdditionalRotationPinion = other.IsBindingAdditionalRotationPinion;
			IsBindingAdditionalRotationGear = other.IsBindingAdditionalRotationGear;
			//B004 В конце потому что в других методах есть и присваивания должны идти в определенном порядке
			SetInputParameters(other);
		}

		/// <summary>
		/// Перечисление входных параметров. Необходимо для перекрестного переноса ссылок между одинаковыми
		/// параметрами в разных холдерах. Сохранение порядка очень важно.
		/// </summary>
		private IEnumerable<InputParameter> GetInputParameters()
		{
			// Здесь необходимо учитывать все параметры, которые при переносе портят определения перестроений внутри команды. Их можно проверить в DialogDataTests
			// Параметры: EntityNumber, Group, Editor, Evaluator, RebuildEvaluator, VerificationParameterString
			yield return GearRatio;
			// The position of each entry in this sequence is its identity: holder indices, value
			// transfer and reference transfer all pair parameters by position, so entries may only
			// be appended at the end, never inserted, removed or reordered.
			yield return ToothLeaningAngle;
			yield return CenterDistance;
			yield return Module;
			yield return OffsetFirstObj;
			yield return OffsetSecondObj;
			yield return PinionDepth;
			yield return GearDepth;
			yield return AnimationAngle;
			yield return UserCenterDistance;
			yield return RackInput.RackRadius;
			yield return GearCutterInput.PinionCutterShift;
			yield return GearCutterInput.GearCutterShift;
			yield return OperatingCharacteristics.Power;
			yield return OperatingCharacteristics.Revolutions;
			yield return OperatingCharacteristics.Torque;
			yield return OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter;
			yield return OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter;
			yield return ContourInput.PressureAngle;
			// A null entry reserves a slot whose parameter is gone or is not an input parameter;
			// replacing it with nothing would shift every following index by one.
			yield return null; // Угол
			yield return ContourInput.RadialBacklashCoefficient;
			yield return ContourInput.BoundaryToothDepthCoefficient;
			yield return ContourInput.FilletRadius;
			yield return PinionTeethNumber;
			yield return GearTeethNumber;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.SurfaceHardness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.SurfaceHardness;
			// These four reserved slots keep the index layout that the subcommand-mode holders
			// rely on.
			yield return null; // SubcommandMode PrototypeMode.FirstObject
			yield return null; // SubcommandMode PrototypeMode.FirstObject
			yield return null; // SubcommandMode PrototypeMode.SecondObject
			yield return null; // SubcommandMode PrototypeMode.SecondObject
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.YieldStrength;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.YieldStrength;
			yield return null; // ChamferParameters не параметр
			yield return null; // RackInput не параметр
			yield return null; // GearCutterInput не параметр
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.BodyHardness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.BodyHardness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.OtherGearingTorque;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.OtherGearingTorque;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.CoefficientYn;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.CoefficientYn;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.LoadStepNumber;
			// The run of null entries from here is kept only to hold index positions, so
			// PinionHorizontalOffset and everything after it stay on their indices.
			yield return null;
			yield return null; // OptimisationInput
			yield return null; // Model
			yield return null;
			yield return null; // AccuracyAnalysisParameters
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			// Parameters from here on were added after the reserved block, so new parameters
			// belong after the last entry.
			yield return PinionHorizontalOffset;
			yield return GearHorizontalOffset;
			yield return PinionRotation;
			yield return GearRotation;
			yield return PinionVerticalOffset;
			yield return GearVerticalOffset;
			yield return UserDaPinion;
			yield return UserDaGear;
			yield return ChamferParameters.Pinion.FirstOffset;
			yield return ChamferParameters.Pinion.SecondOffset;
			yield return ChamferParameters.Pinion.Angle;
			yield return ChamferParameters.Gear.FirstOffset;
			yield return ChamferParameters.Gear.SecondOffset;
			yield return ChamferParameters.Gear.Angle;
			yield return ContourInput.HfCoefficient;
			yield return PinionDepthOffset;
			yield return GearDepthOffset;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.YieldStrength;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.YieldStrength;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gearing.LoadStepNumber;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.FlankSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.FlankSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.FilletSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.FilletSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.YieldStrength;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.YieldStrength;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gearing.LoadStepNumber;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.FlankSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.FlankSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.FilletSurfaceRoughness;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.FilletSurfaceRoughness;
			yield return DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion;
			yield return DinIsoToleranceParameters.ToothThicknessSbnMax.Gear;
			yield return DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion;
			yield return DinIsoToleranceParameters.ToothThicknessSbnMin.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHlimUnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHlimUnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHPmaxUnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactStresses.SigmaHPmaxUnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFlimb0UnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFlimb0UnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFPmaxUnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFPmaxUnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFStUnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFStUnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt0UnitPair.Pinion;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.BendingStresses.SigmaFSt0UnitPair.Gear;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.MaxTorqueDefUnits;
			yield return DinIsoToleranceParameters.CentralDistanceMax;
			yield return DinIsoToleranceParameters.CentralDistanceMin;
			yield return DinIsoToleranceParameters.MeasuredDiameterDy.Pinion;
			yield return DinIsoToleranceParameters.MeasuredDiameterDy.Gear;
			yield return DinIsoToleranceParameters.DiameterDaMax.Pinion;
			yield return DinIsoToleranceParameters.DiameterDaMax.Gear;
			yield return DinIsoToleranceParameters.DiameterDaMin.Pinion;
			yield return DinIsoToleranceParameters.DiameterDaMin.Gear;
			yield return OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Pinion;
			yield return OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Gear;
			yield return AccuracyAnalysisParameters.Din.ParameterLg.Pinion;
			yield return AccuracyAnalysisParameters.Din.ParameterLg.Gear;
			yield return AccuracyAnalysisParameters.Din.TemperatureG;
			yield return AccuracyAnalysisParameters.Din.TemperatureR;
			yield return AccuracyAnalysisParameters.Din.AlfaG;
			yield return AccuracyAnalysisParameters.Din.AlfaR;
			yield return ChevronInput.Pinion.GrooveDepth;
			yield return ChevronInput.Gear.GrooveDepth;
			yield return ChevronInput.Pinion.GrooveDiameter;
			yield return ChevronInput.Gear.GrooveDiameter;
			yield return UnitBacklash;
			yield return ChamferParameters.PinionRight.Parameters.FirstOffset;
			yield return ChamferParameters.PinionRight.Parameters.SecondOffset;
			yield return ChamferParameters.PinionRight.Parameters.Angle;
			yield return ChamferParameters.GearRight.Parameters.FirstOffset;
			yield return ChamferParameters.GearRight.Parameters.SecondOffset;
			yield return ChamferParameters.GearRight.Parameters.Angle;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.LineContactBearingSkew;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.ToothDirectionOffset;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Pinion.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Gost.Gear.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.ParameterFhBeta;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Pinion.ParameterFhBetaGrade;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.ParameterFhBeta;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Din.Gear.ParameterFhBetaGrade;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.ParameterFhBeta;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Pinion.ParameterFhBetaGrade;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.ParameterFpb;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.ParameterFhBeta;
			yield return OperatingCharacteristics.StandardizedOperatingParameters.Iso.Gear.ParameterFhBetaGrade;
			yield return AccuracyAnalysisParameters.Din.DeltaJB;
			yield return AccuracyAnalysisParameters.Din.DeltaJE;
			// Rack length and binding rotation entries are the latest additions; any new input
			// parameter should be yielded after BindingAdditionalRotationGear.
			yield return RackLenght;
			yield return RackLenghtRight;
			yield return RackLenghtLeft;
			yield return RackInput.RackRadiusGear;
			yield return BindingAdditionalRotationPinion;
			yield return BindingAdditionalRotationGear;
		}

		/// <summary>
		/// Устанавливает диапазоны входных параметров
		/// </summary>
		internal void SetInputParameters(DialogData other)
		{
			// Both sequences have the same length because both instances are of this type, so Zip
			// pairs each parameter with its counterpart at the same position.
			var zippedParams = GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => Tuple.Create(p1, p2));
			foreach (var pair in zippedParams)
			{
				// A pair is skipped when either side is a reserved null slot, so those positions
				// never transfer anything.
				if (pair.Item1 != null && pair.Item2 != null)
				{
					// This runs last in Assign because setting these parameters depends on the
					// plain fields having already been copied.
					pair.Item1.Set(pair.Item2);
				}
			}
		}

		/// <summary>
		/// Перенос ссылок между одинаковыми параметрами
		/// </summary>
		internal void ApplyReferences(DialogData other)
		{
			// References go from the other instance's holder values into this instance's holders,
			// pairing by position exactly as SetInputParameters does.
			var zippedParams = GetInputParameters().Zip(other.GetInputParameters(), (p1, p2) => Tuple.Create(p1, p2));
			foreach (var pair in zippedParams)
			{
				if (pair.Item1 != null && pair.Item2 != null)
				{
					// VariableHolder must already exist, so InitializeHolders has to be called on
					// both instances before references are applied.
					pair.Item1.VariableHolder.SetReference(pair.Item2.VariableHolder.Value);
				}
			}
		}


		/// <summary>
		/// Освобождение ссылок во всех входных параметрах
		/// </summary>
		internal void ReleaseReferences()
		{
			foreach (var inputParameter in GetInputParameters())
			{
				// The null-conditional only skips reserved slots; a non-null parameter without a
				// holder would still fail here.
				inputParameter?.VariableHolder.ReleaseReference();
			}
		}

		/// <summary>
		/// Метод пересчета выражений
		/// </summary>
		internal bool CheckVariablesChanged(bool shouldRewrite)
		{
			// Every parameter is regenerated even after one reports a change, because the
			// non-short-circuit OR keeps each Regenerate call running.
			var variableUpdated = false;
			foreach (var inputParameter in GetInputParameters())
			{
				if (inputParameter != null)
				{
					// With shouldRewrite passed through, every parameter regenerates under the
					// same rewrite mode in a single pass.
					variableUpdated |= inputParameter.Regenerate(shouldRewrite);
				}
			}

			return variableUpdated;
		}

		/// <summary>
		/// Поставить значение <see cref="ContourStandard"/>, <see cref="ModuleStandard"/>, <see cref="GeometricCalculationStandard"/>,
		/// <see cref="AccuracyAnalysisParameters"/>, <see cref="OperatingCharacteristics.StandardizedOperatingParameters.Gost"/>,
		/// <see cref="OperatingCharacteristics.StandardizedControlParameters.ControlStandard"/> непосредственно 
		/// из конфигурации.
		/// </summary>
		/// <param name="settings">Настройки</param>
		internal void SetFromSettings(Settings settings)
		{
			ContourStandard = settings.ContourStandard;
			ModuleStandard = settings.ModuleStandard;
			if (ModuleStandard == ModuleStandard.ISO54_96)
			{
				// An empty ISO54 module list makes FirstOrDefault return 0.0, which is then
				// written as the module.
				Module.Set(StandardValuesLoader.Instance.ModulesISO54.FirstOrDefault());
			}
			GeometricCalculationStandard = settings.GeometricCalculationStandard;
			AccuracyAnalysisParameters.Standard = settings.AccuracyStandard;
			OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard = settings.StrengthStandard;

			ControlStandard controlStandard = settings.GearingAnalysis;
			// When no control standard is set, or when Gost19274 is set, the choice depends on the
			// gear type. External and rack pairs get Gost16532, and every other type gets
			// Gost19274.
			if (controlStandard == ControlStandard.Gost16532 || controlStandard == ControlStandard.Gost19274)
			{
				// Type has to be assigned before this method is called, or the control standard is
				// picked for the wrong gear type.
				if (Type == Type.External || Type == Type.Rack)
				{
					controlStandard = ControlStandard.Gost16532;
				}
				else
				{
					controlStandard = ControlStandard.Gost19274;
				}
			}

			OperatingCharacteristics.StandardizedControlParameters.ControlStandard = controlStandard;
		}

		#region Общие методы

		/// <summary>
		/// Наличие вида 3D тела на шестерню
		/// </summary>
		public bool HasPinion3DBuildType() => BuildType3D == BuildType3D.None || BuildType3D == BuildType3D.Pinion;

		/// <summary>
		/// Наличие вида 3D тела на колесо
		/// </summary>
		public bool HasGear3DBuildType() => BuildType3D == BuildType3D.None || BuildType3D == BuildType3D.Gear;

		#endregion

		#region Методы установки параметров

		/// <summary>
		/// Установка расчетных данных в диалоговые
		/// </summary>
		/// <param name="gearData">Геометрия</param>
		internal void AssignIntermediateParameters(GearData gearData)
		{
			// Only the one quantity that was not selected as input is overwritten with the
			// calculated value. For example, with PowerAndRevolutions the torque is computed and
			// converted from N·m into the unit the user chose.
			switch (OperatingCharacteristics.SelectedAnalysisParameters)
			{
				case SelectedAnalysisParameters.PowerAndRevolutions:
					OperatingCharacteristics.Torque.Set(StandardUnits.Torque.NewtonMeter.ConvertTo(
						OperatingCharacteristics.Torque.Unit,
						gearData.PowerCharacteristics.Torque));
					break;
				case SelectedAnalysisParameters.RevolutionsAndTorque:
					OperatingCharacteristics.Power.Set(StandardUnits.Power.Watt.ConvertTo(
						OperatingCharacteristics.Power.Unit,
						gearData.PowerCharacteristics.Power));
					break;
				case SelectedAnalysisParameters.PowerAndTorque:
					OperatingCharacteristics.Revolutions.Set(StandardUnits.AngularVelocity.RevolutionsPerMinute.ConvertTo(
						OperatingCharacteristics.Revolutions.Unit,
						gearData.PowerCharacteristics.Revolution));
					break;
			}

			var maxTorqueDefUnit = OperatingCharacteristics.StandardizedOperatingParameters.Gost.MaxTorqueDefUnits;
			// A user-set maximum torque (UseValue) is kept; otherwise it follows the calculated
			// torque, which is in N·m.
			if (!maxTorqueDefUnit.UseValue)
			{
				maxTorqueDefUnit.Set(gearData.PowerCharacteristics.Torque);
			}

			var typeModelData = gearData.TypeModelData;
			if (typeModelData != null)
			{
				// In center-distance mode the unknown tooth count and offsets come from the
				// calculation. In every other mode the ratio and center distance are the derived
				// values.
				if (Model == Model.CenterDistance)
				{
					switch (CenterDistanceToothNumberModel)
					{
						case CenterDistanceToothSelectedModel.Pinion:
							// A calculated tooth count such as 34.6 is rounded to the nearest
							// integer, giving 35 here.
							GearTeethNumber.Set((int)Math.Round(typeModelData.GearTeethNumber));
							GearRatio.Set(typeModelData.Ratio);
							break;
						case CenterDistanceToothSelectedModel.Gear:
							PinionTeethNumber.Set((int)Math.Round(typeModelData.PinionTeethNumber));
							GearRatio.Set(typeModelData.Ratio);
							break;
					}

					// Offsets are taken from the calculation only when the shift model is not
					// Defined, so user-defined offsets are never overwritten.
					if (ShiftModel != ShiftModel.Defined)
					{
						if (CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
						{
							OffsetSecondObj.Set(typeModelData.OffsetSecondObj);
						}
						else if (CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
						{
							OffsetFirstObj.Set(typeModelData.OffsetFirstObj);
						}
					}
				}
				else
				{
					GearRatio.Set(typeModelData.Ratio);
					CenterDistance.Set(typeModelData.CenterDistance);
				}
				// While the user center distance is not in use, it mirrors the computed one so it
				// starts from a sensible value once the user switches it on.
				if (!UseUserCenterDistance)
				{
					UserCenterDistance.Set(CenterDistance.Value);
				}
			}

			//Для типа Ввнутреннее не рассмотрены случаи при которых способ определения может стать отличным от двух, что они есть
			if (Type == Type.Internal)
			{
				// Internal gearing supports only GearCutter or AtStandard for the gear, so any
				// other value is forced to GearCutter.
				if (GearManufacturingTypeGear != GearManufacturingType.GearCutter &&
				    GearManufacturingTypeGear != GearManufacturingType.AtStandard)
				{
					GearManufacturingTypeGear = GearManufacturingType.GearCutter;
				}
			}

			// Under GOST, or under DIN/ISO in tooth-number mode, backlash is not user input, so
			// both its type and its value are reset to zero.
			if (GeometricCalculationStandard == GeometricCalculationStandard.Gost ||
			    (GeometricCalculationStandard == GeometricCalculationStandard.DinIso && Model == Model.NumberGearTeeth))
			{
				TypeBackLash = TypeBackLash.Zero;
				UnitBacklash.Set(0);
			}

			AccuracyAnalysisParameters.AssignDefaults(gearData.AccuracyAnalysisResults);

			ChevronInput.AssignIntermediateParameters(gearData, BuildType3D);

			// Загрузка интерфейсных параметров фаски из параметров
			ChamferParameters.LoadIntermediate(BuildType3D, GearEditMode);
			// Tip diameters that the user has not overridden follow the calculated ones, so
			// switching the override on starts from the current geometry.
			if (!UserInputDaPinion)
			{
				UserDaPinion.Set(gearData.IntermediateParameters.PinionDiameterDa);
			}
			if (!UserInputDaGear)
			{
				UserDaGear.Set(gearData.IntermediateParameters.GearDiameterDa);
			}

			// This is reset on every pass so that a successful recalculation clears an earlier
			// lock.
			IsGeometryAcceptable = true;
			// Если передача в процессе расчета не была просчитана успешно, то задвигается интерфейсный параметр,
			// который блокирует перестроение, для того что бы пользователь мог принять входные параметры и успешно
			// просчитать передачу
			if (gearData.ResultMessage.LockCalculation)
			{
				IsGeometryAcceptable = false;
			}
		}

		/// <summary>
		/// Обновление данных на основе предшествующей версии
		/// </summary>
		public void UpgradeFromOldToLatestVersion(GearProxyVersion version, ProxyUpgradeArgs args)
		{
			// Before two-sided chamfers existed, only one set of chamfer parameters per body was
			// stored, so the right side is seeded from it, values and references alike.
			if (version < GearProxyVersion.ChamferParametersTwoSides)
			{
				ChamferParameters.PinionRight.Parameters.Assign(ChamferParameters.Pinion);
				ChamferParameters.PinionRight.Parameters.AssignReferences(ChamferParameters.Pinion);
				ChamferParameters.GearRight.Parameters.Assign(ChamferParameters.Gear);
				ChamferParameters.GearRight.Parameters.AssignReferences(ChamferParameters.Gear);
			}

			// Older files kept roller diameters under plain names, so the values are read by name
			// and moved into the current parameters. A missing entry leaves the default in place.
			if (version < GearProxyVersion.Ksa41156RollerDiameter)
			{
				var controlParams = OperatingCharacteristics.StandardizedControlParameters;
				var pinionMeasuringRollerDiameter = args.GetByName<DoubleParameter>("PinionMeasuringRollerDiameter", controlParams);
				if (pinionMeasuringRollerDiameter != null)
				{
					controlParams.PinionMeasuringRollerDiameter.Set(pinionMeasuringRollerDiameter.Value);
				}
				var gearMeasuringRollerDiameter = args.GetByName<DoubleParameter>("GearMeasuringRollerDiameter", controlParams);
				if (gearMeasuringRollerDiameter != null)
				{
					controlParams.GearMeasuringRollerDiameter.Set(gearMeasuringRollerDiameter.Value);
				}
			}

			CommonProxyObjectUpgradeUtils.UpgradeContourInput(version, args, ContourInput);
			CommonProxyObjectUpgradeUtils.UpgradeRevolutions(version, args, OperatingCharacteristics.Revolutions);

			// Older files stored these as double defaults, and they are converted to unit
			// parameters by their stored names.
			if (version < GearProxyVersion.DefaultValueReferences)
			{
				// ГОСТ
				var gostOperatingParameters = OperatingCharacteristics.StandardizedOperatingParameters.Gost;
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, gostOperatingParameters, gostOperatingParameters.LineContactBearingSkew, "LineContactBearingSkew");
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, gostOperatingParameters, gostOperatingParameters.ToothDirectionOffset, "ToothDirectionOffset");
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, gostOperatingParameters.Pinion, gostOperatingParameters.Pinion.ParameterFpb, "ParameterFpb");
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, gostOperatingParameters.Gear, gostOperatingParameters.Gear.ParameterFpb, "ParameterFpb");

				// DIN
				var din = OperatingCharacteristics.StandardizedOperatingParameters.Din;
				DinUpgradeToothParameters(din.Pinion);
				DinUpgradeToothParameters(din.Gear);

				// ISO
				var iso = OperatingCharacteristics.StandardizedOperatingParameters.Iso;
				// Despite its name, this local function upgrades both the DIN and ISO tooth
				// parameter sets, since both share IsoToothOperatingParameters.
				void DinUpgradeToothParameters(IsoToothOperatingParameters isoToothOperatingParameters)
				{
					CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, isoToothOperatingParameters, isoToothOperatingParameters.ParameterFpb, "ParameterFpb");
					CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, isoToothOperatingParameters, isoToothOperatingParameters.ParameterFhBeta, "ParameterFhBeta");
					CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, isoToothOperatingParameters, isoToothOperatingParameters.ParameterFhBetaGrade, "ParameterFhBetaGrade");
				}
				DinUpgradeToothParameters(iso.Pinion);
				DinUpgradeToothParameters(iso.Gear);

				// AccuracyAnalysisParameters
				var din2 = AccuracyAnalysisParameters.Din;
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, din2, din2.DeltaJB, "DeltaJB");
				CommonProxyObjectUpgradeUtils.UpgradeDoubleDefaultToUnit(args, din2, din2.DeltaJE, "DeltaJE");
			}
		}

		/// <summary>
		///  Установка параметра глубины вышедшего за пределы диапазона значения
		/// </summary>
		/// <param name="entityNumber"> 1 - колесо, 0 - шестерня</param>
		/// <param name="value">Значение параметра глубины</param>
		public void SetDepth(int entityNumber, double value)
		{
			// Any entityNumber other than 0 or 1 is ignored.
			if (entityNumber == 1)
			{
				GearDepth.Set(value);
			}
			else if (entityNumber == 0)
			{
				PinionDepth.Set(value);
			}
		}

		#endregion

		#region Методы установка режима работы плагина

		/// <summary>
		/// Установить режим работы для команд-подобъектов
		/// </summary>
		internal void SetBySubcommandMode()
		{
			IsInSubcommandMode = true;
			// Subcommand mode always builds the gearing as tooth cavities.
			PrototypeMode.SetGearingMode(GearPrototypeMode.ToothCavities);
		}

		/// <summary>
		/// Установить режим работы при построении
		/// </summary>
		internal void SetByOriginalMode(ToothType unusedObject)
		{
			IsInSubcommandMode = false;
			// The object given as unused is switched back to a full prototype when returning from
			// subcommand mode.
			if (unusedObject == ToothType.Pinion)
			{
				PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
			}
			else
			{
				PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
			}
		}

		#endregion

	}
}
