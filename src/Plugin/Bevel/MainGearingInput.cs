using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Input of the main mesh parameters of a bevel or hypoid pair. Only enum and flag settings are
    /// copied by Assign; the numeric parameters keep their own values.
    /// </summary>
    public class MainGearingInput
    {
        /// <summary>
        /// Угол наклона спирального зуба конической зубчатой передачи
        /// </summary>
        public DoubleUnitParameter SpiralAngle { get; set; } = new DoubleUnitParameter(15, StandardUnits.Angle.Degree);
        /// <summary>
        /// Hand of the spiral. Under ISO 23509 for hypoid teeth it decides the hypoid shift
        /// direction, see FixIncorrectInput.
        /// </summary>
        public AngleType AngleType { get; set; } = AngleType.Right;
        /// <summary>
        /// Межосевой угол
        /// </summary>
        public DoubleUnitParameter ShaftAngle { get; set; } = new DoubleUnitParameter(90, StandardUnits.Angle.Degree);
        /// <summary>
        /// Смещение гипоидной передачи
        /// </summary>
        public DoubleUnitParameter HypoidShift { get; set; } = new DoubleUnitParameter(15, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Свойство, определяющее направление смещения гипоидной передачи: 
        /// вверх, т.е. по нормали к оси ВК –– от оси шестерни к оси колеса; 
        /// или вниз – по нормали к оси ВК –– от оси колеса к оси шестерни.
        /// </summary>
        public HypoidShiftDirection HypoidShiftDirection { get; set; } = HypoidShiftDirection.Down;
        /// <summary>
        /// Передаточное число
        /// </summary>
        public DoubleParameter GearRatio { get; set; } = new DoubleParameter(1.5);
        /// <summary>
        /// Число зубьев шестерни
        /// </summary>
        public IntParameter PinionTeethNumber { get; set; } = new IntParameter(25);
        /// <summary>
        /// Число зубьев колеса
        /// </summary>
        public IntParameter GearTeethNumber { get; set; } = new IntParameter(35);
        /// <summary>
        /// Ширина зубчатого венца шестерни
        /// </summary>
        public DoubleUnitParameter PinionDepth { get; set; } = new DoubleUnitParameter(25, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Ширина зубчатого венца колеса
        /// </summary>
        public DoubleUnitParameter GearDepth { get; set; } = new DoubleUnitParameter(25, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Selects whether the pair is given by gear ratio or by tooth numbers. It is copied by
        /// Assign, while GearRatio and the tooth counts are not.
        /// </summary>
        public BevelRatioInputType BevelRatioInputType { get; set; }
        public RatioToothSelectedModel RatioToothSelectedModel { get; set; }
        /// <summary>
        /// Коэффициент смещения исходного контура шестерни (ГОСТ)
        /// </summary>
        public DoubleParameter OffsetCoefPinionGost { get; set; } = new DoubleParameter(0);
        /// <summary>
        /// Смещение исходного контура
        /// </summary>
        public DoubleParameter OffsetCoefPinionDin { get; set; } = new DoubleParameter(0);
        /// <summary>
        /// Утолщение зубьев
        /// </summary>
        public DoubleParameter ThicknessCorrectionCoefPinion { get; set; } = new DoubleParameter(0);
        /// <summary>
        /// Коэффициент, учитывающий нагрузку, не распределенную по ширине
        /// </summary>
        public DoubleParameter CoefficientKl { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Коэффициент, учитывающий влияние динамической нагрузки для шестерни
        /// </summary>
        public DoubleParameter PinionCoefficientKa { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Коэффициент, учитывающий влияние динамической нагрузки для колеса
        /// </summary>
        public DoubleParameter WheelCoefficientKa { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Боковой зазор
        /// </summary>
        public DoubleUnitParameter Backlash { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Тип задания бокового зазора
        /// </summary>
        public BevelTypeBacklashInput BevelTypeBacklashInput { get; set; } = BevelTypeBacklashInput.OuterNormalBacklash;
        /// <summary>
        /// Угол головки зуба
        /// </summary>
        public DoubleDefaultUnitPair AddendumAngle { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Angle.Degree);

        /// <summary>
        /// When set, the spiral angle is taken as entered by the user instead of being calculated.
        /// </summary>
        public bool UserSpiralAngle { get; set; }
        public bool UserPinionCoefficientKa { get; set; }
        public bool UserWheelCoefficientKa { get; set; }

        public BevelGeneralParamInputTypeGost GeneralParamInputTypeGost { get; set; }
        public BevelGostCoefficientKaCalcType GostCoefficientKaCalcType { get; set; }
        /// <summary>
        /// Copies only the mode selectors and user flags from another instance. Numeric parameters
        /// such as angles, tooth counts and coefficients stay unchanged, so copying settings never
        /// overwrites the values of this design.
        /// </summary>
        internal void Assign(MainGearingInput other)
        {
            AngleType = other.AngleType;
            UserSpiralAngle = other.UserSpiralAngle;
            HypoidShiftDirection = other.HypoidShiftDirection;
            BevelRatioInputType = other.BevelRatioInputType;
            RatioToothSelectedModel = other.RatioToothSelectedModel;
            BevelTypeBacklashInput = other.BevelTypeBacklashInput;
            GeneralParamInputTypeGost = other.GeneralParamInputTypeGost;
            UserPinionCoefficientKa = other.UserPinionCoefficientKa;
            UserWheelCoefficientKa = other.UserWheelCoefficientKa;
            GostCoefficientKaCalcType = other.GostCoefficientKaCalcType;
        }

        /// <summary>
        /// Forces the hypoid shift direction to match the spiral hand for ISO 23509 hypoid pairs.
        /// Left hand always gets Down and right hand always gets Up. Any other standard or tooth
        /// form leaves the direction as the user set it.
        /// </summary>
        public void FixIncorrectInput(GearingInput gearingInput)
        {
            if (gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
                gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
            {
                // An angle type outside Left and Right is left as it is.
                switch (AngleType)
                {
                    case AngleType.Left:
                        if (HypoidShiftDirection != HypoidShiftDirection.Down)
                        {
                            HypoidShiftDirection = HypoidShiftDirection.Down;
                        }
                        break;
                    case AngleType.Right:
                        if (HypoidShiftDirection != HypoidShiftDirection.Up)
                        {
                            HypoidShiftDirection = HypoidShiftDirection.Up;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
