using System;
using System.Collections.Generic;

using TFlex.Drawing;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	public class Factory : PluginFactory
	{
		/// <summary>
		/// Возвращает ID фабрики.
		/// </summary>
		public override Guid ID
		{
			// This GUID identifies the factory to the host. Changing it makes the host treat the
			// plug-in as a different one.
			get { return new Guid( "{CF70A00B-EC8A-443A-BF24-2CA867B0A695}" ); }
		}

		/// <summary>
		/// Возвращает имя фабрики.
		/// </summary>
		public override string Name
		{
			get { return "T-FLEX Machinery"; }
		}

		/// <summary>
		/// Создаёт объект плагина.
		/// </summary>
		/// <returns>Объект плагина</returns>
		public override TFlex.Plugin CreateInstance()
		{
			// Any exception while constructing the plug-in is swallowed, and the factory returns
			// null instead.
			try
			{
				return new LorroRex( this );
			}
			catch ( Exception )
			{
			}

			return null;
		}
    }

    /// <summary>
    /// Общие данные
    /// </summary>
    internal class GearData
    {
        /// <summary>
        /// Данные моделей шестерни и колеса.
        /// </summary>
        public List<GearModelData> GearModelDatas { get; set; }

        /// <summary>
        /// Линия зацепления.
        /// </summary>
        public GearingLine GearingLine { get; set; }

        /// <summary>
        /// No default is set, so this stays null until the calculation assigns it.
        /// </summary>
        public TypeModelData TypeModelData { get; set; }

        public PowerCharacteristics PowerCharacteristics { get; set; }

        /// <summary>
        /// Пересечения с границей зацепления.
        /// </summary>
        public List<GearingIntersection> GearingIntersections { get; set; }

        /// <summary>
        /// Коэффициенты торцового зацепления.
        /// </summary>
        public GearingCoefficients GearingCoefficients { get; set; }

        /// <summary>
        /// Графический вывод характеристик эвольвентной зубчатой передачи.
        /// </summary>
        public AnalysisPlotData AnalysisPlotData { get; set; }

        /// <summary>
        /// Calculated results have internal setters, so only this assembly can fill them. They stay
        /// null until the calculation has run.
        /// </summary>
        public EstimatedParameters EstimatedParameters { get; internal set; }

        /// <summary>
        /// Диаметры.
        /// </summary>
        public TFlex.Gears.Cylindrical.Calculation.Diameters Diameters { get; internal set; }

        /// <summary>
        /// Прочие диаметры.
        /// </summary>
        public ExternalInternalDiameters ExternalInternalDiameters { get; internal set; }

        /// <summary>
        /// Параметрическая модель зацепления
        /// </summary>
        public DomainDefinition DomainDefinition { get; internal set; }

        /// <summary>
        /// Информация о зацеплении, входящие параметры
        /// и все определенные параметры по умолчанию
        /// в II модуле
        /// </summary>
        public GearingBorders GearingBorders { get; internal set; }

        /// <summary>
        /// Информация о зацеплении
        /// </summary>
        public TFlex.Gears.Cylindrical.Calculation.GearingParameters GearingParameters { get; internal set; }

        /// <summary>
        /// Параметры инструмента
        /// </summary>
        public TFlex.Gears.Cylindrical.Calculation.CutterParameters CutterParameters { get; internal set; }

        /// <summary>
        /// Угол поворота профиля у зацепления
        /// численного метода
        /// </summary>
        public ProfileRotationAngle ProfileRotationAngle { get; internal set; }

        /// <summary>
        /// Входящие данные для инволютных зацеплений.
        /// </summary>
        public EvolInputData EvolInputData { get; internal set; }

        /// <summary>
        /// Введеные данные относительно фасок зацепления.
        /// И возвращаемые данные по параметрам фасок.
        /// </summary>
        public GearsChamfers GearsChamfers { get; internal set; }

        /// <summary>
        /// Геометрические параметры для расчета на прочность по ИСО зацеплений.
        /// </summary>
        public IsoParametersForStrengthCal IsoGeometricParametersForStrengthCal { get; internal set; }

        /// <summary>
        /// Результаты точностных расчетов ИСО и ГОСТ
        /// </summary>
        public AccuracyAnalysisResults AccuracyAnalysisResults { get; internal set; }

        /// <summary>
        /// Ввод начальных отклонений контролируемых параметров точности.
        /// </summary>
        public TFlex.Gears.Cylindrical.Calculation.IsoDeviationsParametersUserInput IsoDeviationsParametersUserInput { get; internal set; }

        /// <summary>
        /// Отклонения размеров по ИСО 1328-1: 2013
        /// </summary>
        public TFlex.Gears.Cylindrical.Calculation.IsoSizeDeviationsControl IsoSizeDeviationsControl { get; internal set; }

        /// <summary>
        /// Геометрические параметры для расчета точности по ДИН.
        /// </summary>
        public DinParametersForAccuracyCal DinGeometricParametersForAccuracyCal { get; internal set; }

        /// <summary>
        /// Общие данные
        /// </summary>
        public NominalGeneralParameters NominalGeneralParameters { get; internal set; }

        /// <summary>
        /// Информация
        /// </summary>
        public InformationParameters InformationParameters { get; internal set; }

        /// <summary>
        /// Расчет по деталям шевронных колес
        /// </summary>
        public ChevronParameters ChevronParameters { get; internal set; }

        /// <summary>
        /// Параметры для построения графического изображения условного обозначения зубчатой передачи
        /// </summary>
        public GostSymbolDrawing GostSymbolDrawing { get; internal set; }

        /// <summary>
        /// Выходные параметры 3D модели.
        /// </summary>
        public GeometricOutParametrs3D GeometricOutParametrs3D { get; internal set; }

        /// <summary>
        /// IntermediateParameters - промежуточные параметры,
        /// которые не показываются в UI, но требуются для расчета.
        /// </summary>
        public IntermediateParameters IntermediateParameters { get; set; } = new IntermediateParameters();

        /// <summary>
        /// Starts as the shared OK instance. Results are compared and reused as shared static
        /// instances, not as per-calculation copies.
        /// </summary>
        public ResultMessage ResultMessage { get; set; } = ResultMessage.OK;
    }

    /// <summary>
    /// Each graph stays null until the analysis fills it. GearingInfo and the extremum positions
    /// start out empty rather than null.
    /// </summary>
    internal class AnalysisPlotData
    {
        /// <summary>
        /// Графики анализа результатов расчетов.
        /// </summary>
        public AnalysisGraph ContactLineLength { get; set; }
        public AnalysisGraph ContactStress { get; set; }
        public AnalysisGraph SlipSpeed { get; set; }
        public AnalysisGraph SlipSpeedCoefficients { get; set; }
        public AnalysisGraph BendingStress { get; set; }

        /// <summary>
        /// Информация о местоположении контактирующих точек и угле положения точки шестерни
        /// </summary>
        public List<GearingInfo> GearingInfo { get; set; } = new List<GearingInfo>();

        public double MaximumContactStress { get; set; }       // Максимальное контактное напряжение
        public double MaximumBendingStress { get; set; }       // Максимальное напряжение изгиба

        public GraphPosition ContactStressExtremum { get; set; } = new GraphPosition();       // Местоположение максимального контактного напряжения
        public GraphPosition BendingStressExtremum { get; set; } = new GraphPosition();       // Местоположение максимального напряжения изгиба
    }

    internal class GearingInfo
    {
        /// <summary>
        /// I - угол поворота шестерни
        /// </summary>
        public double PinionRotation { get; set; }

        /// <summary>
        /// X - координата контактной точки по горизонтали
        /// </summary>
        /// <summary>
        /// Y - координата контактной точки по вертикали
        /// </summary>
        public Point ContactPoint { get; set; }
    }

    /// <summary>
    /// Both fields are integer indices, not coordinates. The default 0 is indistinguishable from a
    /// real position at index 0.
    /// </summary>
    internal class GraphPosition
    {
        /// <summary>
        /// Координата границы, к которой относится местоположение экстремума
        /// </summary>
        public int EndSection { get; set; }

        /// <summary>
        /// местоположение экстремума на границе
        /// </summary>
        public int GearingPosition { get; set; }
    }

    internal class AnalysisGraph
    {
        /// <summary>
        /// Отрезки графика.
        /// </summary>
        public List<Point> Points { get; set; }

        /// <summary>
        /// Point on the graph where the extreme value is reached.
        /// </summary>
        public Point Extremum { get; set; }
    }

    /// <summary>
    /// GearingCoefficients - коэффициенты торцового зацепления
    /// </summary>
    internal class GearingCoefficients
    {
        /// <summary>
        /// Коэффициент торцового зацепления передачи
        /// </summary>
        public double TransverseGearingCoefficient { get; set; }

        /// <summary>
        /// Общий коэффициент торцового перекрытия
        /// </summary>
        public double GeneralGearingCoefficient { get; set; }

        /// <summary>
        /// Коэффициент толщины зуба по вершине шестёрни
        /// </summary>
        public double PinionTopThicknessCoefficient { get; set; }

        /// <summary>
        /// Коэффициент толщины зуба по вершине колеса
        /// </summary>
        public double GearTopThicknessCoefficient { get; set; }	// Коэффициент толщины зуба по вершине колеса
    }

    internal class GearingIntersection
    {
        /// <summary>
        /// Pinion rotation angle at which the line crosses the gearing border.
        /// </summary>
        public double PinionAngle { get; set; } // шестёрни

        public Point IntersectionPoint { get; set; }	// Точка пересечения с границей зацепления
    }

    internal class GearingLine
    {
        public Point Start { get; set; }

        public Point End { get; set; }
    }

    // Все, что касается рисования модели шестерни или колеса
    internal class GearModelData
    {
        /// <summary>
        /// One instance per wheel. GearData.GearModelDatas holds the pinion's and the gear's data.
        /// </summary>
        public GearData2D gearData2D { get; set; } = new GearData2D();
        public GearData3D gearData3D { get; set; } = new GearData3D();
    }

    // Все, что касается рисования плоской (2D) модели шестерни или колеса
    internal class GearData2D
    {
        /// <summary>
        /// Тип входной геометрии шестерни или колеса
        /// </summary>
        public InputGeometryType InputGeometryType { get; set; } = InputGeometryType.IsAllContour;

        /// <summary>
        /// Геометрия профиля.
        /// </summary>
        public GeometryData2D GeometryFirstMode { get; set; } = new GeometryData2D();

        /// <summary>
        /// Диаметры
        /// </summary>
        public GearDiameters GearDiameters { get; set; } = new GearDiameters();

        /// <summary>
        /// Передаточное отношение.
        /// </summary>
        public double GearRatio { get; set; } = 1;

        /// <summary>
        /// Координаты центра построения.
        /// </summary>
        public Point ContourCenterPoint { get; set; }
    }

    internal class GearDiameters
    {
        public double BasicDiameter { get; set; }
        public double PitchDiameter { get; set; }
        public double WorkingDiameter { get; set; }
        public double TipDiameter { get; set; }
        public double BottomDiameter { get; set; }
    }

    // Геометрия плоской (2D) модели шестерни или колеса
    internal class GeometryData2D
    {
        /// <summary>
        /// Внутренний радиус шестерни или колеса.
        /// </summary>
        public double InnerGearRadius { get; set; }

        /// <summary>
        /// Граничные окружности.
        /// </summary>
        public CircleArcData TopArc { get; set; } = new CircleArcData();
        public CircleArcData BottomArc { get; set; } = new CircleArcData();

        /// <summary>
        /// Касательная. Захват
        /// </summary>
        public Contour FirstCurveContour { get; set; } = new Contour();

        /// <summary>
        /// Раскатом. Обкат
        /// </summary>
        public Contour SecondCurveContour { get; set; } = new Contour();

        /// <summary>
        /// Раскатом без дуг.
        /// </summary>
        public Contour ThirdCurveContour { get; set; } = new Contour();
        /// <summary>
        /// Fourth contour variant. It is initialized empty, like the other three.
        /// </summary>
        public Contour FourthCurveContour { get; set; } = new Contour();

        /// <summary>
        /// Количество построенных сегментов (дуга 360 градусов это 1 сегмент)
        /// </summary>
        public int SegmentArrayCount { get; set; } = 1;
    }

    // Все, что касается рисования 3D модели шестерни или колеса
    internal class GearData3D
    {
        /// <summary>
        /// Высота шестерни и колеса
        /// </summary>
        public double Height { get; set; } = 1;
        /// <summary>
        /// Межцентровое расстояние.
        /// </summary>
        public double CenterDistance { get; set; } = 20;

        public double EndAngle { get; set; }
        public double CorrectedRotationAngle { get; set; }
        public double CorrectedOffsetY { get; set; }
        public double RotationAngleForWheelAndShaft { get; set; }
    }

    /// <summary>
    /// Набор точек для дуги.
    /// </summary>
    internal class CircleArcData
    {
        public Point StartPoint { get; set; }
        public Point MiddlePoint { get; set; }
        public Point EndPoint { get; set; }
    }

    /// <summary>
    /// Status of a calculation. LockCalculation blocks further calculation, and IsWarning marks the
    /// message as a warning rather than OK.
    /// </summary>
    public class ResultMessage
    {
        /// <summary>
        /// OK is the only preset that clears IsWarning. Every other preset keeps the default
        /// IsWarning = true.
        /// </summary>
        public static ResultMessage OK { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_MessageOk, IsWarning = false };
        /// <summary>
        /// Presets that do not set LockCalculation keep the default true, so they block
        /// calculation. Presets that set it to false report a correction or a warning but let
        /// calculation continue.
        /// </summary>
        public static ResultMessage InvalidToothPointing { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidToothPointing };
        public static ResultMessage InvalidToolShift { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidToothShift };
        public static ResultMessage DiameterCorrected { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_MessageCorrectedDiameter };
        public static ResultMessage PinionRollerDiameterCorrected { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_MessagePinionRollerDiameterCorrected };
        public static ResultMessage GearRollerDiameterCorrected { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_MessageGearRollerDiameterCorrected };
        public static ResultMessage InvalidTool { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidTool };
        public static ResultMessage InvalidDaPinion { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidDaPinion };
        public static ResultMessage InvalidDaGear { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidDaGear };
        public static ResultMessage InvalidChamfer { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidChamfer };
        public static ResultMessage InvalidMainInputParameters { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidMainInputParameters };
        public static ResultMessage InvalidCalcParameters { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidCalcParameters };
        public static ResultMessage InvalidDepth { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidDepth };
        public static ResultMessage UndercutPinion { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_UndercutPinion };
        public static ResultMessage UndercutGear { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_UndercutGear };
        public static ResultMessage InvalidBinding { get; } = new ResultMessage { Message = Resources.IDS_MessageInvalidBinding };
        public static ResultMessage InternalGearingOuterIntersections { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_MessageInternalInternalGearingOuterIntersections };
        public static ResultMessage InCorrectionAxisAngle { get; } = new ResultMessage { Message = Resources.IDS_BevelResultMessage_InCorrectionAxisAngle };
        public static ResultMessage InCorrectionChamfer { get; } = new ResultMessage { Message = Resources.IDS_BevelResultMessage_InCorrectionChamfer };
        public static ResultMessage InCorrectionToothTransitonSurface { get; } = new ResultMessage { Message = Resources.IDS_BevelResultMessage_InCorrectionToothTransitonSurface };
        public static ResultMessage SimplifiedToothTransitonSurface { get; } = new ResultMessage { LockCalculation = false, Message = Resources.IDS_BevelResultMessage_SimplifiedToothTransitonSurface };
        public static ResultMessage InCorrectionToolParameters { get; } = new ResultMessage { Message = Resources.IDS_ResultMessage_InCorrectionToolParameters };
        public static ResultMessage IncorrectZerolTipToothThickness { get; } = new ResultMessage { Message = Resources.IDS_ResultMessage_IncorrectZerolTipToothThickness };
        public static ResultMessage InCorrectionFaceWidth { get; } = new ResultMessage { Message = Resources.IDS_BevelResultMessage_InCorrectionFaceWidth };

        /// <summary>
        /// The parameterless path defaults to a locking warning. The constructor with parameters
        /// defaults to the opposite: not locking, not a warning.
        /// </summary>
        public bool LockCalculation { get; private set; } = true;
        public string Message { get; private set; } = "";
        public bool IsWarning { get; private set; } = true;
        /// <summary>
        /// The constructor is internal, so code outside the assembly can only use the static
        /// presets.
        /// </summary>
        internal ResultMessage() { }
        internal ResultMessage( string message, bool lockCalculation = false, bool isWarning = false )
        {
            Message = message;
            LockCalculation = lockCalculation;
            IsWarning = isWarning;
        }
    }

    /// <summary>
    /// Values carried between calculation steps. Teeth numbers are stored as double.
    /// </summary>
    internal class IntermediateParameters
    {
        public double PinionTeethNumber { get; set; }
        public double GearTeethNumber { get; set; }

        public double PinionOffset { get; set; }
        public double GearOffset { get; set; }

        public double CenterDistance { get; set; }

        public double CenterDistanceCorrections { get; set; }

        public double PinionDiameterDa { get; set; }
        public double GearDiameterDa { get; set; }
        public TFlex.Gears.Cylindrical.Calculation.IsoDeviationsParametersUserInput IsoDeviationsParametersUserInput { get; set; } = new TFlex.Gears.Cylindrical.Calculation.IsoDeviationsParametersUserInput();
        public TFlex.Gears.Cylindrical.Calculation.IsoFirstCalculationBacklash IsoFirstCalculationBacklash { get; set; } = new TFlex.Gears.Cylindrical.Calculation.IsoFirstCalculationBacklash();
    }
}
