using System;
using System.Collections.Generic;

using TFlex.Gears.GeneralUtils;

using static System.Math;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Коэффициенты, расчитанные с учётом базового производящего профиля
    /// </summary>
    class BevelStandardGeometricalParameters
    {
        /// <summary>
        /// Передаточное отношение
        /// </summary>
        public double GearRatio { get; set; }

        /// <summary>
        /// Коэффициент осевого перекрытия
        /// </summary>
        public double TransverseOverlapCoefficient { get; set; }

        /// <summary>
        /// Коэффициент торцевого перекрытия
        /// </summary>
        public double RatioOverlapCoefficient { get; set; }

        /// <summary>
        /// Коэффициент зацепления
        /// </summary>
        public double FaceContactRatioCoefficient { get; set; }

        /// <summary>
        /// Суммарный коэффициент перекрытия
        /// </summary>
        public double TotalOverlapCoefficient { get; set; }

        /// <summary>
        /// Является ли передача прямозубой
        /// </summary>
        public bool IsStraightTooth { get; set; }

        /// <summary>
        /// Является ли передача гипоидной
        /// </summary>
        public bool IsHypoid { get; set; }

        /// <summary>
        /// Стандартный модуль
        /// </summary>
        public StandardModule Module { get; set; } = new StandardModule();

        /// <summary>
        /// Число зубьев
        /// </summary>
        public BevelDoublePair TeethNumber { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Ширина зубчатого венца
        /// </summary>
        public BevelDoublePair FaceWidth { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Стандартные углы
        /// </summary>
        public StandardAngles Angles { get; set; } = new StandardAngles();

        /// <summary>
        /// Стандартные углы в градусах
        /// </summary>
        public StandardAngles AnglesInDg { get; set; } = new StandardAngles();

        /// <summary>
        /// Стандартное конусное расстояние
        /// </summary>
        public StandardConeDistance ConeDistance { get; set; } = new StandardConeDistance();

        /// <summary>
        /// Стандартный диаметр
        /// </summary>
        public StandardDiameters Diameters { get; set; } = new StandardDiameters();

        /// <summary>
        /// Стандартная глубина зуба
        /// </summary>
        public StandardToothDepth Depth { get; set; } = new StandardToothDepth();

        /// <summary>
        /// Толщина зуба
        /// </summary>
        public ToothThickness Thickness { get; set; } = new ToothThickness();

        /// <summary>
        /// Толщина зуба с допусками для ISO и DIN
        /// </summary>
        public ToothThickness ThicknessWithDeviations { get; set; } = new ToothThickness();

        /// <summary>
        /// Стандартные размеры
        /// </summary>
        public StandardDimensions Dimensions { get; set; } = new StandardDimensions();

        /// <summary>
        /// Параметры эквивалечнтной цилиндрической передачи
        /// </summary>
        public VirtualCylindricalGear VirtualGear { get; set; } = new VirtualCylindricalGear();

        /// <summary>
        /// Расчёт без учёта поворота зуба, для отображения в диалоговом окне
        /// </summary>
        public VirtualCylindricalGear VirtualGearToDialog { get; set; } = new VirtualCylindricalGear();

        /// <summary>
        /// Параметры гипоидной передачи
        /// </summary>
        public HypoidParametrs Hypoid { get; set; } = new HypoidParametrs();

        /// <summary>
        /// Параметры ГОСТ-производящего исходного контура
        /// </summary>
        public GostBasicRackCalcParam GostBasicRack { get; set; } = new GostBasicRackCalcParam();

        /// <summary>
        /// Расчётные работы для ГОСТ
        /// </summary>
        public ToolParamersGost ToolGost { get; set; } = new ToolParamersGost();

        /// <summary>
        /// Расчётные работы для DIN
        /// </summary>
        public ToolParamersDin ToolDin { get; set; } = new ToolParamersDin();

        /// <summary>
        /// Расчётные работы для ISO
        /// </summary>
        public BevelCutterParameters ToolIso { get; set; } = new BevelCutterParameters();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ISO
        /// </summary>
        public SpecialGeneralParamersIso SpecialGeneralParamIso { get; set; } = new SpecialGeneralParamersIso();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ГОСТ
        /// </summary>
        public SpecialGeneralParamersGost SpecialGeneralParamGost { get; set; } = new SpecialGeneralParamersGost();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров DIN
        /// </summary>
        public SpecialGeneralParamersDin SpecialGeneralParamDin { get; set; } = new SpecialGeneralParamersDin();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ГОСТ
        /// </summary>
        public ForCalcStandardParametersGost StandardParametersGost { get; set; } = new ForCalcStandardParametersGost();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ISO
        /// </summary>
        public ForCalcStandardParametersIso StandardParametersIso { get; set; } = new ForCalcStandardParametersIso();

        /// <summary>
        /// Промежуточные данные для расчёта прочностных параметров ISO
        /// </summary>
        public ForCalcStrengthIso ForStrengthIso { get; set; } = new ForCalcStrengthIso();

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров DIN
        /// </summary>
        public ForCalcStandardParametersDin StandardParametersDin { get; set; } = new ForCalcStandardParametersDin();

        /// <summary>
        /// Характеристика переадчи
        /// </summary>
        public PowerCharacteristic Power { get; set; } = new PowerCharacteristic();

        /// <summary>
        /// Расчётные работы для точностной толщины ISO
        /// </summary>
        public BevelIsoAccuracyThickness IsoAccuracyThickness { get; set; } = new BevelIsoAccuracyThickness();

        /// <summary>
        /// Осевое смещение, введёное пользователем
        /// </summary>
        public BevelDoublePair AxialUserOffset { get; set; } = new BevelDoublePair();

        //Методы
        /// <summary>
        /// Синусоидальный угол наклона текущей точки
        /// </summary>
        /// <param name="meanConeDistance">Среднее конусное расстояние, мм</param>
        /// <param name="currentConeDistance">Текущее конусное</param>
        /// <param name="meanSpiraleAngle">Средний рад</param>
        public static double ObliqueSpiraleAngleCalc(double meanConeDistance, double currentConeDistance, double meanSpiraleAngle)
        {
            // Asin accepts only arguments in [-1, 1]. If currentConeDistance is smaller than
            // meanConeDistance * |sin(meanSpiraleAngle)|, the result is NaN, and a zero
            // currentConeDistance also yields NaN. For example, with Rm = 100 mm, βm = 35° (sin
            // 0.5736) and R = 120 mm, the result is asin(0.478) ≈ 28.6°.
            return Asin(meanConeDistance * Sin(meanSpiraleAngle) / currentConeDistance);
        }

        /// <summary>
        /// Коэффициент торцевого перекрытия по ISO
        /// </summary>
        /// <param name="outerTransverseModule">Внешний торцевой модуль</param>
        /// <param name="faceWidth">Ширина зубчатого венца</param>
        /// <param name="outerConeDistance">Внешнее конусное расстояние, мм</param>
        /// <param name="meanSpiraleAngle">Средний спиральный угол, рад</param>
        public static double FaceContactRatioCalculationISO(double outerTransverseModule, double faceWidth, double outerConeDistance, double meanSpiraleAngle)
        {
            // kz depends only on the ratio b/Re, so any length unit works as long as faceWidth and
            // outerConeDistance share it.
            double kzCoefficient = KZCoefficientCalculationISO(faceWidth, outerConeDistance);
            // Uses the series kz·tanβ − (kz·tanβ)³/3, scaled by Re/(π·met). For example, with met
            // = 5, b = 30, Re = 100 and βm = 35° (tan 0.7002), kz is about 0.364, and the bracket
            // is 0.2550 − 0.0055 = 0.2495. The result is 0.2495 · 100 / 15.708 ≈ 1.59. The angle
            // must be in radians.
            return 1 / (PI * outerTransverseModule) * (kzCoefficient * Tan(meanSpiraleAngle) - Pow(kzCoefficient, 3) * Pow(Tan(meanSpiraleAngle), 3) / 3) * outerConeDistance;
        }

        /// <summary>
        /// Обобщённый коэффициент ISO
        /// </summary>
        /// <param name="faceWidth">Ширина зубчатого венца</param>
        /// <param name="outerConeDistance">Внешне конусное расстояние, мм</param>
        public static double KZCoefficientCalculationISO(double faceWidth, double outerConeDistance)
        {
            // For b/Re = 0.3 this gives 0.3 · 1.7 / 1.4 ≈ 0.364. When faceWidth equals
            // outerConeDistance the denominator is zero, so faceWidth must stay below
            // outerConeDistance.
            return faceWidth / outerConeDistance * ((2 - faceWidth / outerConeDistance) / (2 * (1 - faceWidth / outerConeDistance)));
        }

        /// <summary>
        /// Расчёт суммарного коэффициента перекрытия
        /// </summary>
        /// <param name="contactSurfaceType">Тип передачи, выбранный пользователем</param>
        /// <param name="transverseOverlapCoefficient">Осевой коэффициент перекрытия</param>
        /// <param name="ratioOverlapCoefficient">Торцевой коэффициент перекрытия</param>
        public static double TotalOverlapCoefficientCalc(BevelContactSurfaceType contactSurfaceType, double transverseOverlapCoefficient, double ratioOverlapCoefficient)
        {
            // With localised contact the two ratios combine as a root sum of squares. Any other
            // contact type adds them. For 1.2 and 1.6 this gives 2.0 here and 2.8 on the other
            // path.
            if (contactSurfaceType == BevelContactSurfaceType.Localisation)
            {
                return Sqrt(Pow(transverseOverlapCoefficient, 2) + Pow(ratioOverlapCoefficient, 2));
            }
            return transverseOverlapCoefficient + ratioOverlapCoefficient;
        }



        //Классы


        /// <summary>
        /// Стандартные углы
        /// </summary>
        internal class StandardAngles : ICloneable
        {
            /// <summary>
            /// Угол делительного конуса, рад
            /// </summary>
            public BevelDoublePair PitchAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Cредний спиральный угол, рад
            /// </summary>
            public BevelDoublePair MeanSpiralAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешний спиральный угол, рад
            /// </summary>
            public BevelDoublePair OuterSpiralAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутренний спиральный угол, рад
            /// </summary>
            public BevelDoublePair InnerSpiralAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Угол головки зуба, рад
            /// </summary>
            public BevelDoublePair AddendumAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Угол ножки зуба, рад
            /// </summary>
            public BevelDoublePair DedendumAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Угол вершин зубьев, рад
            /// </summary>
            public BevelDoublePair FaceAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Угол впадин зубьев, рад
            /// </summary>
            public BevelDoublePair RootAngle { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Корректированный угол передачи, рад
            /// </summary>
            public double ShaftAngle { get; set; }

            /// <summary>
            /// Угол отклонения от ортогональности, рад
            /// </summary>
            public double ShaftAngleDeparture { get; set; }

            /// <summary>
            /// Предельный угол зацепления, рад
            /// </summary>
            public double LimitPressureAngle_alfaLim { get; set; }

            /// <summary>
            /// Угол нормального профиля исходного сечения, рад
            /// </summary>
            public BevelDoubleTypeSide GeneratedNormalPressureAngle { get; set; } = new BevelDoubleTypeSide();

            /// <summary>
            /// Угол профиля исходного контура, рад
            /// </summary>
            public BevelDoubleTypeSide EffectivePressureAngle { get; set; } = new BevelDoubleTypeSide();

            /// <summary>
            /// Внешний средний угол профиля исходного контура, рад
            /// </summary>
            public double MeanNormalPressureAngle { get; set; }

            /// <summary>
            /// Номинальный угол профиля, рад
            /// </summary>
            public BevelDoubleTypeSide NominalDesignPressureAngle { get; set; } = new BevelDoubleTypeSide();

            /// <summary>
            /// Угол смещения внешнего конуса шестерни параллельно
            /// образующей дополнительного конуса в гипоидной передаче, рад
            /// </summary>
            public double OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21 { get; set; }

            /// <summary>
            /// Угол смещения внутреннего конуса шестерни параллельно
            /// образующей дополнительного конуса в гипоидной передаче, рад
            /// </summary>
            public double InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21 { get; set; }

            /// <summary>
            /// Returns an independent copy. The nested initialisers fill the new BevelDoublePair
            /// and BevelDoubleTypeSide objects that the property initialisers create. No pair
            /// object is shared with the source, so editing the clone does not change the original.
            /// </summary>
            public object Clone()
            {
                return new StandardAngles
                {
                    PitchAngle = { Pinion = PitchAngle.Pinion, Wheel = PitchAngle.Wheel },
                    MeanSpiralAngle = { Pinion = MeanSpiralAngle.Pinion, Wheel = MeanSpiralAngle.Wheel },
                    OuterSpiralAngle = { Pinion = OuterSpiralAngle.Pinion, Wheel = OuterSpiralAngle.Wheel },
                    InnerSpiralAngle = { Pinion = InnerSpiralAngle.Pinion, Wheel = InnerSpiralAngle.Wheel },
                    AddendumAngle = { Pinion = AddendumAngle.Pinion, Wheel = AddendumAngle.Wheel },
                    DedendumAngle = { Pinion = DedendumAngle.Pinion, Wheel = DedendumAngle.Wheel },
                    FaceAngle = { Pinion = FaceAngle.Pinion, Wheel = FaceAngle.Wheel },
                    RootAngle = { Pinion = RootAngle.Pinion, Wheel = RootAngle.Wheel },
                    ShaftAngle = this.ShaftAngle,
                    ShaftAngleDeparture = this.ShaftAngleDeparture,
                    GeneratedNormalPressureAngle = { CoastSide = GeneratedNormalPressureAngle.CoastSide, DriveSide = GeneratedNormalPressureAngle.DriveSide },
                    EffectivePressureAngle = { CoastSide = EffectivePressureAngle.CoastSide, DriveSide = EffectivePressureAngle.DriveSide },
                    MeanNormalPressureAngle = MeanNormalPressureAngle,
                    NominalDesignPressureAngle = { CoastSide = NominalDesignPressureAngle.CoastSide, DriveSide = NominalDesignPressureAngle.DriveSide },
                    OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21 = OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21,
                    InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21 = InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21
                };
            }
        }

        /// <summary>
        /// Стандартный модуль
        /// </summary>
        internal class StandardModule
        {
            /// <summary>
            /// Средний нормальный модуль
            /// </summary>
            public double MeanNormalModule { get; set; }

            /// <summary>
            /// Внешний нормальный модуль
            /// </summary>
            public double OuterNormalModule { get; set; }

            /// <summary>
            /// Средний торцевой модуль
            /// </summary>
            public BevelDoublePair MeanTransverseModule { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешний торцевой модуль
            /// </summary>
            public BevelDoublePair OuterTransverseModule { get; set; } = new BevelDoublePair();
        }

        /// <summary>
        /// Стандартные диаметры
        /// </summary>
        internal class StandardDiameters
        {
            /// <summary>
            /// Внешний делительный диаметр
            /// </summary>
            public BevelDoublePair OuterPitchDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средний делительный диаметр
            /// </summary>
            public BevelDoublePair MeanPitchDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутренний делительный диаметр
            /// </summary>
            public BevelDoublePair InnerPitchDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр вершин во внешнем сечении
            /// </summary>
            public BevelDoublePair OutsideDiameterOfAddendumDae { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр впадин во внешнем сечении
            /// </summary>
            public BevelDoublePair OutsideDiameterOfDedendumDfe { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр вершин во внутреннем сечении
            /// </summary>
            public BevelDoublePair InsideDiameterOfAddendumDai { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр впадин во внутреннем сечении
            /// </summary>
            public BevelDoublePair InsideDiameterOfDedendumDfi { get; set; } = new BevelDoublePair();
        }

        /// <summary>
        /// Стандартное конусное расстояние
        /// </summary>
        internal class StandardConeDistance
        {
            /// <summary>
            /// Внешнее конусное расстояние
            /// </summary>
            public BevelDoublePair OuterPitchConeDistance { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Среднее конусное расстояние
            /// </summary>
            public BevelDoublePair MeanPitchConeDistance { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутреннее конусное расстояние
            /// </summary>
            public BevelDoublePair InnerPitchConeDistance { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешнее конусное расстояние в точке перехода конуса шестерни 
            /// в конус впадин(Пинион). Нужен в гипоидных передачах
            /// </summary>
            public double OuterWheelConeDistanceOfPinionBoundaryPoint_Re21 { get; set; }

            /// <summary>
            /// Внешнее конусное расстояние в точке перехода конуса шестерни 
            /// в конус впадин(Колесо). Нужен в гипоидных передачах
            /// </summary>
            public double InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21 { get; set; }
        }

        /// <summary>
        /// Толщина зуба
        /// </summary>
        internal class ToothThickness : ICloneable
        {
            /// <summary>
            /// Боковой зазор в передаче
            /// </summary>
            public BevelBacklash Backlash { get; set; } = new BevelBacklash();

            /// <summary>
            /// Средняя нормальная дуговая толщина зуба
            /// </summary>
            public BevelDoublePair MeanNormalCircularToothThickness { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средняя торцевая дуговая толщина зуба
            /// </summary>
            public BevelDoublePair MeanTransverseCircularThickness { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешняя нормальная дуговая толщина зуба
            /// </summary>
            public BevelDoublePair OuterNormalCircularToothThickness { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешняя торцевая дуговая толщина зуба
            /// </summary>
            public BevelDoublePair OuterTransverseCircularThickness { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициенты смещения инструмента
            /// </summary>
            public BevelDoublePair ProfileShiftCoefficient { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Теоретический средний коэффициент коррекции зубьев
            /// </summary>
            public double ThicknessModificationCoefficientTheoretical { get; set; }

            /// <summary>
            /// Коэффициент коррекции зубьев по ISO
            /// </summary>
            public BevelDoublePair ThicknessModificationCoefficientIso { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициент коррекции для колеса по DIN
            /// </summary>
            public BevelDoublePair ThicknessCorrectionCoefDin { get; set; } = new BevelDoublePair();


            /// <summary>
            /// The nested initialisers write into the new instance's own Backlash and pair objects.
            /// The copy shares no mutable sub-object with the source.
            /// </summary>
            public object Clone()
            {
                return new ToothThickness
                {
                    Backlash =
                            {
                                MeanNormalBacklash = Backlash.MeanNormalBacklash,
                                MeanTransverseBacklash = Backlash.MeanTransverseBacklash,
                                OuterNormalBacklash = Backlash.OuterNormalBacklash,
                                OuterTransverseBacklash = Backlash.OuterTransverseBacklash,
                            },
                    MeanNormalCircularToothThickness = { Pinion = MeanNormalCircularToothThickness.Pinion, Wheel = MeanNormalCircularToothThickness.Wheel },
                    MeanTransverseCircularThickness = { Pinion = MeanTransverseCircularThickness.Pinion, Wheel = MeanTransverseCircularThickness.Wheel },
                    OuterNormalCircularToothThickness = { Pinion = OuterNormalCircularToothThickness.Pinion, Wheel = OuterNormalCircularToothThickness.Wheel },
                    OuterTransverseCircularThickness = { Pinion = OuterTransverseCircularThickness.Pinion, Wheel = OuterTransverseCircularThickness.Wheel },
                    ProfileShiftCoefficient = { Pinion = ProfileShiftCoefficient.Pinion, Wheel = ProfileShiftCoefficient.Wheel },
                    ThicknessModificationCoefficientTheoretical = ThicknessModificationCoefficientTheoretical,
                    ThicknessModificationCoefficientIso = { Pinion = ThicknessModificationCoefficientIso.Pinion, Wheel = ThicknessModificationCoefficientIso.Wheel },
                    ThicknessCorrectionCoefDin = { Pinion = ThicknessCorrectionCoefDin.Pinion, Wheel = ThicknessCorrectionCoefDin.Wheel },
                };
            }
        }

        /// <summary>
        /// Стандартные размеры
        /// </summary>
        internal class StandardDimensions
        {
            /// <summary>
            /// Осевое расстояние от вершины до точки пересечения
            /// </summary>
            public BevelDoublePair CrossingPointToCrownAlongAxis { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Осевое расстояние от текущей точки пересечения делительных конусов
            /// (с учётом базового конуса) до ближайшей плоскости торца
            /// </summary>
            public BevelDoublePair CrossingPointToFrontCrownAlongAxis { get; set; } = new BevelDoublePair();
        }

        /// <summary>
        /// Стандартная глубина зуба
        /// </summary>
        internal class StandardToothDepth
        {
            /// <summary>
            /// Внешняя высота зуба
            /// </summary>
            public BevelDoublePair OuterWholeDepth { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутренняя высота зуба
            /// </summary>
            public BevelDoublePair InnerWholeDepth { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средняя высота зуба
            /// </summary>
            public BevelDoublePair MeanWholeDepth { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средняя рабочая высота
            /// </summary>
            public double MeanWorkingDepth { get; set; }

            /// <summary>
            /// Внешняя высота головки зуба
            /// </summary>
            public BevelDoublePair OuterAddendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внешняя высота ножки зуба
            /// </summary>
            public BevelDoublePair OuterDedendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутренняя высота головки зуба
            /// </summary>
            public BevelDoublePair InnerAddendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Внутренняя высота ножки зуба
            /// </summary>
            public BevelDoublePair InnerDedendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средняя высота головки зуба
            /// </summary>
            public BevelDoublePair MeanAddendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Средняя высота ножки зуба
            /// </summary>
            public BevelDoublePair MeanDedendum { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Радиальный зазор
            /// Clearance
            /// </summary>
            public double Clearance { get; set; }

            /// <summary>
            /// Ширина по дну впадины отнесённая к расчётному сечению внутренний сегмент
            /// </summary>
            public BevelDoublePair FaceWidthFromCalculationPointToInside { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Ширина по дну впадины отнесённая к расчётному сечению внешний сегмент
            /// </summary>
            public BevelDoublePair FaceWidthFromCalculationPointToOutside { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициент высоты головки зуба, среднее Сечение
            /// </summary>
            public double AddendumFactor { get; set; }

            /// <summary>
            /// Коэффициент высоты ножки зуба, среднее Сечение
            /// </summary>
            public double DedendumFactor { get; set; }

            /// <summary>
            /// Коэффициент зазора
            /// </summary>
            public double ClearanceFactor { get; set; }
        }

        /// <summary>
        /// Параметры эквивалечнтного цилиндрического колеса
        /// </summary>
        internal class VirtualCylindricalGear : ICloneable
        {
            /// <summary>
            /// Нормальный угол зацепления
            /// </summary>
            public double PressureAngle { get; set; }

            /// <summary>
            /// Торцовый угол зацепления
            /// </summary>
            public double TransversePressureAngle { get; set; }

            /// <summary>
            /// Число зубьев шестерни и колёс
            /// </summary>
            public BevelDoublePair TeethNumber { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Передаточное число эквивалентной цилиндрической передачи
            /// </summary>
            public double RatioVirtual { get; set; }

            /// <summary>
            /// Смещениe эквивалентной цилиндрической передачи
            /// </summary>
            public BevelDoublePair Offset { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Делительный диаметр
            /// </summary>
            public BevelDoublePair PitchDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Основной диаметр
            /// </summary>
            public BevelDoublePair BasicDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр вершин
            /// </summary>
            public BevelDoublePair TipDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр впадин
            /// </summary>
            public BevelDoublePair RootDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Диаметр активного профиля
            /// </summary>
            public BevelDoublePair ActiveRootDiameter { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Угол наклона линии зуба
            /// </summary>
            public double LinearToothAngle { get; set; }

            /// <summary>
            /// Торцевой шаг
            /// </summary>
            public BevelDoublePair TransversePitch { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициент осевого перекрытия
            /// </summary>
            public double TransverseOverlapCoefficient { get; set; }

            /// <summary>
            /// Коэффициент торцевого перекрытия
            /// </summary>
            public double RatioOverlapCoefficient { get; set; }

            /// <summary>
            /// Суммарный коэффициент торцевого перекрытия
            /// </summary>
            public double TotalOverlapCoefficient { get; set; }

            /// <summary>
            /// Produces a copy with its own pair objects, so a clone used for display can be
            /// changed without touching the values used in the calculation.
            /// </summary>
            public object Clone()
            {
                return new VirtualCylindricalGear
                {
                    PressureAngle = this.PressureAngle,
                    TransversePressureAngle = this.TransversePressureAngle,
                    TeethNumber =
                            {
                                Pinion = TeethNumber.Pinion,
                                Wheel = TeethNumber.Wheel,
                            },
                    RatioVirtual = RatioVirtual,
                    Offset =
                            {
                                Pinion = Offset.Pinion,
                                Wheel = Offset.Wheel,
                            },
                    PitchDiameter =
                            {
                                Pinion = PitchDiameter.Pinion,
                                Wheel = PitchDiameter.Wheel,
                            },
                    BasicDiameter =
                            {
                                Pinion = BasicDiameter.Pinion,
                                Wheel = BasicDiameter.Wheel,
                            },
                    TipDiameter =
                            {
                                Pinion = TipDiameter.Pinion,
                                Wheel = TipDiameter.Wheel,
                            },
                    RootDiameter =
                            {
                                Pinion = RootDiameter.Pinion,
                                Wheel = RootDiameter.Wheel,
                            },
                    ActiveRootDiameter =
                            {
                                Pinion = ActiveRootDiameter.Pinion,
                                Wheel = ActiveRootDiameter.Wheel,
                            },
                    LinearToothAngle = this.LinearToothAngle,
                    TransversePitch =
                            {
                                Pinion = TransversePitch.Pinion,
                                Wheel = TransversePitch.Wheel,
                            },
                    TransverseOverlapCoefficient = this.TransverseOverlapCoefficient,
                    RatioOverlapCoefficient = this.RatioOverlapCoefficient,
                    TotalOverlapCoefficient = this.TotalOverlapCoefficient,
                };
            }
        }

        /// <summary>
        /// Параметры гипоидной передачи
        /// </summary>
        internal class HypoidParametrs
        {
            /// <summary>
            /// Гипоидное смещение
            /// </summary>
            public BevelHypoidOffsetDimensions HypoidOffset { get; set; } = new BevelHypoidOffsetDimensions();

            /// <summary>
            /// Начальное гипоидное смещение
            /// </summary>
            public double InitionalOffset_a { get; set; }

            /// <summary>
            /// Нормальный угол зацепления
            /// </summary>
            private BevelDoubleTypeSide NormalPressureAngle { get; set; } = new BevelDoubleTypeSide();

            /// <summary>
            /// Угол при вершине средний начального конуса
            /// </summary>
            public double WheelPitchAngle { get; set; }

            /// <summary>
            /// Угол передачи
            /// </summary>
            public double ShaftAngle { get; set; }

            /// <summary>
            /// Коэффициент эвольвентной косолбости для гипоидных передач
            /// </summary>
            public double HypCorrectionEvolCoefficient { get; set; } = 1.0;

            /// <summary>
            /// Множитель, определяющий влияния на предельный угол зацепления
            /// </summary>
            public double InfluenceFactorOfLimitPressureAngle { get; set; }

            /// <summary>
            /// Внешнее конусное расстояние в точке перехода конуса шестерни 
            /// в конус впадин. Нужен в гипоидных передачах
            /// </summary>
            public double OuterConeDistanceWheelOfPinionBoundaryPoint { get; set; }

            /// <summary>
            /// Внутреннее конусное расстояние в точке перехода конуса шестерни 
            /// в конус впадин. Нужен в гипоидных передачах
            /// </summary>
            public double InnerConeDistanceWheelOfPinionBoundaryPoint { get; set; }

            /// <summary>
            /// Угол смещения шестерни в осевой плоскости, рад
            /// </summary>
            public double PinionOffsetAngleInAxialPlane_zetam { get; set; }

            /// <summary>
            /// Угол смещения шестерни в плоскости основания вспомогательного конуса, рад
            /// </summary>
            public double OffsetAngleInPitchPlane_zetamp { get; set; }

            /// <summary>
            /// Текущее конусное расстояния колеса, мм
            /// </summary>
            public double СurrentConeDistanceWheel { get; set; }

            /// <summary>
            /// Угол смещения колеса в осевой плоскости, рад
            /// </summary>
            public double OffsetAngleWheel_eta { get; set; }

            /// <summary>
            /// Смещение в плоскости основания вспомогательного конуса, мм
            /// </summary>
            public double OffsetInPitchPlane_ap { get; set; }

            /// <summary>
            /// Является ли передача гипоидной
            /// </summary>
            public bool IsHypoid { get; set; }

            /// <summary>
            /// Задать значений по-умолчанию
            /// </summary>
            public void DefaultValue(BevelStandardGeometricalParameters geomParam)
            {
                // Copies values one by one into this instance's existing objects. Later edits to
                // geomParam.Hypoid therefore do not reach these objects, and vice versa.
                HypoidOffset.DimensionH = geomParam.Hypoid.HypoidOffset.DimensionH;
                HypoidOffset.DimensionJ = geomParam.Hypoid.HypoidOffset.DimensionJ;
                HypoidOffset.DimensionV = geomParam.Hypoid.HypoidOffset.DimensionV;
                // The normal pressure angles come from geomParam.Angles, not from
                // geomParam.Hypoid. They follow the generated normal pressure angles of the whole
                // pair.
                NormalPressureAngle.DriveSide = geomParam.Angles.GeneratedNormalPressureAngle.DriveSide;
                NormalPressureAngle.CoastSide = geomParam.Angles.GeneratedNormalPressureAngle.CoastSide;
                HypCorrectionEvolCoefficient = geomParam.Hypoid.HypCorrectionEvolCoefficient;
                InitionalOffset_a = geomParam.Hypoid.InitionalOffset_a;
                InfluenceFactorOfLimitPressureAngle = geomParam.Hypoid.InfluenceFactorOfLimitPressureAngle;
                InnerConeDistanceWheelOfPinionBoundaryPoint = geomParam.Hypoid.InnerConeDistanceWheelOfPinionBoundaryPoint;
                IsHypoid = geomParam.Hypoid.IsHypoid;
                OffsetAngleInPitchPlane_zetamp = geomParam.Hypoid.OffsetAngleInPitchPlane_zetamp;
                OffsetAngleWheel_eta = geomParam.Hypoid.OffsetAngleWheel_eta;
                OuterConeDistanceWheelOfPinionBoundaryPoint = geomParam.Hypoid.OuterConeDistanceWheelOfPinionBoundaryPoint;
                PinionOffsetAngleInAxialPlane_zetam = geomParam.Hypoid.PinionOffsetAngleInAxialPlane_zetam;
                ShaftAngle = geomParam.Hypoid.ShaftAngle;
                // СurrentConeDistanceWheel and OffsetInPitchPlane_ap are not copied and keep
                // whatever this instance already held. They are set again by
                // SpecialHypoidAngleCurrentRecalc.
                WheelPitchAngle = geomParam.Hypoid.WheelPitchAngle;
            }

            /// <summary>
            /// Рассчитать особые углы для гипоидных конусов в
            /// специальных расчётах
            /// </summary>
            /// <param name="typeModelData">Тип контакта и параметров построения</param>
            /// <param name="geomParam">Параметры передачи</param>
            /// <param name="currentConeDistancePinion">Текущее конусное расстояние</param>
            public void SpecialHypoidAngleCurrentRecalc(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double currentConeDistancePinion)
            {
                // This is a length difference in mm, not an angle. It is the offset of the current
                // pinion section from the mean section along the pinion cone. It is positive when
                // the current section lies inside the mean one.
                double resAngle = geomParam.ConeDistance.MeanPitchConeDistance.Pinion - currentConeDistancePinion;
                // Law of cosines in the pitch plane: Rw = sqrt(Rmw² + d² − 2·Rmw·d·cos ζmp). For
                // example, Rmw = 100, d = 10 and ζmp = 0 give 90 mm. The angle is read from
                // geomParam.Hypoid. When that is this same instance, it is the value left by the
                // previous recalculation, not the one the step below produces.
                СurrentConeDistanceWheel = Sqrt(Pow(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, 2) + Pow(resAngle, 2) - 2 * geomParam.ConeDistance.MeanPitchConeDistance.Wheel * resAngle * Cos(geomParam.Hypoid.OffsetAngleInPitchPlane_zetamp));
                // Must run after СurrentConeDistanceWheel is set, because every step value is
                // derived from it.
                SpecialHypoidAngleCurrentStep(typeModelData, geomParam, currentConeDistancePinion);
            }

            private void SpecialHypoidAngleCurrentStep(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double currentConeDistancePinion)
            {
                // Order matters. ζm comes first because ζmp and η are both computed from it. ap
                // then needs both the wheel cone distance and the fresh ζmp.
                PinionOffsetAngleInAxialPlane_zetam = BevelOutParameters.CurrentAngleZetam(typeModelData, geomParam, СurrentConeDistanceWheel, currentConeDistancePinion);
                OffsetAngleInPitchPlane_zetamp = BevelOutParameters.CurrentAngleZetamp(geomParam.Angles.ShaftAngle, geomParam.Angles.PitchAngle.Pinion, PinionOffsetAngleInAxialPlane_zetam);
                // The hypoid offset enters through its absolute value. The offset direction
                // therefore does not change η's input here.
                OffsetAngleWheel_eta = BevelOutParameters.CurrentOffsetAngleWheelEta(geomParam.Angles.PitchAngle.Wheel, Abs(geomParam.Hypoid.HypoidOffset.DimensionV), PinionOffsetAngleInAxialPlane_zetam);
                // Uses the ζmp computed one line above, not the stored value in geomParam.
                OffsetInPitchPlane_ap = BevelPitchConeParameters.OffsetInPitchPlaneCalculationISO(СurrentConeDistanceWheel, OffsetAngleInPitchPlane_zetamp);
            }
        }

        /// <summary>
        /// Расчётные работы для ГОСТ
        /// </summary>
        internal class GostBasicRackCalcParam
        {
            /// <summary>
            /// Коэффициент высоты начальной головки зуба
            /// </summary>
            public BevelDoublePair HiCoefficient { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Апцельный коэффициент граничного профиля
            /// </summary>
            public double HaCoefficient { get; set; }

            /// <summary>
            /// Коэффициент радиального зазора толщины зуба
            /// </summary>
            public double RadialGapCoefficient { get; set; }

            /// <summary>
            /// Коэффициент высоты ножки зуба кремальеры
            /// </summary>
            public double HfCoefficient { get; set; }

            /// <summary>
            /// Коэффициент радиуса скругления профиля кремальеры
            /// </summary>
            public BevelDoublePair FilletRadiusCoefficient { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициент радиуса скругления кремальеры
            /// </summary>
            public double HWCoefficient { get; set; }
        }

        /// <summary>
        /// Расчётные работы для ГОСТ
        /// </summary>
        internal class ToolParamersGost
        {
            /// <summary>
            /// Диаметр резцовой головки 
            /// </summary>
            public double GostCutterHeadDiameter { get; set; }

            /// <summary>
            /// Дополнительный расчетный параметр W по ГОСТ 1758-81
            /// </summary>
            public double GostWheelCutterWParameter { get; set; }

            /// <summary>
            /// Таблица расчёта диаметра резцовой головки
            /// </summary>
            public GostCutterHeadDiameterTable CutterHeadDiameterTable { get; set; } = new GostCutterHeadDiameterTable();
        }

        /// <summary>
        /// Расчётные работы для DIN
        /// </summary>
        internal class ToolParamersDin
        {
            /// <summary>
            /// Диаметр базового производящего цилиндра по DIN
            /// </summary>
            public double CutterHeadDiameter { get; set; }
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ISO
        /// </summary>
        internal class SpecialGeneralParamersIso
        {
            /// <summary>
            /// Угол смещения внешнего конуса шестерни в осевой плоскости
            /// </summary>
            public double PinionOffsetAngleInAxialPlane_zetam { get; set; }

            /// <summary>
            /// Угол смещения внешнего конуса шестерни в плоскости
            /// основания вспомогательного конуса
            /// </summary>
            public double OffsetAngleInPitchPlane_zetamp { get; set; }

            /// <summary>
            /// Смещение внешнего конуса шестерни в плоскости
            /// основания вспомогательного конуса
            /// </summary>
            public double OffsetInPitchPlane { get; set; }

            /// <summary>
            /// Угол смещения внешнего конуса колеса в осевой плоскости
            /// </summary>
            public double OffsetAngleWheel_eta { get; set; }
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ГОСТ
        /// </summary>
        internal class SpecialGeneralParamersGost
        {
            /// <summary>
            /// Число зубьев у воображаемого цилиндрического колеса
            /// </summary>
            public double PlaneGearTeethNumber { get; set; }

            /// <summary>
            /// Эквивалентного конического передаточного отношения
            /// </summary>
            public double EquivalentConicRatio { get; set; }

            /// <summary>
            /// Эквивалентного конического числа зубьев шестерни
            /// </summary>
            public double EquivalentConicTeethNumberPinion { get; set; }

            /// <summary>
            /// Коэффициент смещения для прямозубых колёс
            /// </summary>
            public BevelDoublePair OffsetCoef { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Коэффициент коррекции толщины зубьев
            /// </summary>
            public BevelDoublePair ThicknessCorrectiontCoef { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Рекомендуемое значение ширина зубчатого венца
            /// </summary>
            public double RecommendedFaceWidthValue { get; set; }

            public BevelDoublePair CoefficientKa { get; set; } = new BevelDoublePair();

            public StandardizedParameter FaceWidthWithLimits { get; set; } = new StandardizedParameter();
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров DIN
        /// </summary>
        internal class SpecialGeneralParamersDin
        {
            /// <summary>
            /// Коэффициент толщины зуба нового колеса на колесе не
            /// рассматриваемой нормальной захватки
            /// </summary>
            public double ThicknessCorrectionCoefWheel { get; set; }

            /// <summary>
            /// Число зубьев у производящих колёс
            /// </summary>
            public BevelDoublePair ConePlanardTeethNumber { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Число зубьев у воображаемого цилиндрического колеса
            /// </summary>
            public double GeneralConePlanardTeethNumber { get; set; }
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ГОСТ
        /// </summary>
        internal class ForCalcStandardParametersGost
        {
            /// <summary>
            /// Расстояние для измерения обхвата для шестерни
            /// </summary>
            public StandardizedParameter DistanceToMeasureSectionPinion { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Расстояние для измерения обхвата для колеса
            /// </summary>
            public StandardizedParameter DistanceToMeasureSectionWheel { get; set; } = new StandardizedParameter();
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров ISO
        /// </summary>
        internal class ForCalcStandardParametersIso
        {
            /// <summary>
            /// Расстояние до проверочного сечения для шестерни
            /// </summary>
            public StandardizedParameter ConeDistanceToCheckedSectionPinion { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Расстояние до проверочного сечения для колеса
            /// </summary>
            public StandardizedParameter ConeDistanceToCheckedSectionWheel { get; set; } = new StandardizedParameter();
        }


        /// <summary>
        /// Промежуточные данные для расчёта прочностных данных ISO
        /// </summary>
        internal class ForCalcStrengthIso
        {
            /// <summary>
            /// Коэффициент радиуса скругления шестерни
            /// </summary>
            public BevelDoubleTypeSide FilletRadiusCoefficientPinion { get; set; } = new BevelDoubleTypeSide();

            /// <summary>
            /// Коэффициент радиуса скругления колеса
            /// </summary>
            public BevelDoubleTypeSide FilletRadiusCoefficientWheel { get; set; } = new BevelDoubleTypeSide();
        }

        /// <summary>
        /// Промежуточные данные для расчёта стандартных параметров DIN
        /// </summary>
        internal class ForCalcStandardParametersDin
        {
            /// <summary>
            /// Расстояние для измерения обхвата для шестерни
            /// </summary>
            public StandardizedParameter ConeDistanceToMeasureSectionPinion { get; set; } = new StandardizedParameter();

            /// <summary>
            /// Расстояние для измерения обхвата для колеса
            /// </summary>
            public StandardizedParameter ConeDistanceToMeasureSectionWheel { get; set; } = new StandardizedParameter();
        }

        /// <summary>
        /// Характеристики передачи
        /// </summary>
        internal class PowerCharacteristic
        {
            /// <summary>
            /// Номинальный вращающий момент(шестерня) (Тн1), Н * м
            /// </summary>
            public double TNominalTorquePinion { get; set; }

            /// <summary>
            /// Номинальная частота вращения (шестерня) (n1), об/мин 
            /// </summary>
            public double RotationalSpeedPinion { get; set; }

            /// <summary>
            /// Номинальная мощность (шестерня) (P1), кВт 
            /// </summary>
            public double PNominalPowerPinion { get; set; }

            /// <summary>
            /// Номинальный вращающий момент (колесо) (Тн2), Н*м
            /// </summary>
            public double TNominalTorqueWheel { get; set; }

            /// <summary>
            /// Номинальная частота вращения (колесо) (n2), об/мин
            /// </summary>
            public double RotationalSpeedWheel { get; set; }

            /// <summary>
            /// Номинальная мощность (колесо) (Р2), кВт
            /// </summary>
            public double PNominalPowerWheel { get; set; }

            /// <summary>
            /// Окружная сила (Ft), Н
            /// </summary>
            public double CircularForce_Ft { get; set; }

            /// <summary>
            /// Осевая сила (Fx)
            /// </summary>
            public BevelDoublePair AxialForce_Fx { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Радиальная сила (Fr)
            /// </summary>
            public BevelDoublePair RadialForce_Fr { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Подпись об совпадении направлении вращения и зуба по спирали
            /// </summary>
            public string RotationDirectionAndToothDirection { get; set; } = "";

            /// <summary>
            /// Подпись о режиме вращения
            /// </summary>
            public string RotationDirectionStatus { get; set; } = "";

            /// <summary>
            /// Осевая сила
            /// </summary>
            /// <param name="objectType">Тип детали: либо шестерня, либо колесо</param>
            /// <param name="normalPressureAngle">Средний угол нормального профиля</param>
            /// <param name="pitchAngle">Угол делительного конуса</param>
            /// <param name="meanSpiraleAngle">Cредний спиральный угол</param>
            /// <param name="circularForce_Ft">Окружная сила</param>
            /// <param name="isRotationDirectionLikeToothDirection">True - если, направления зуба по спирали и вращения совпадают</param>
            /// <returns>Осевая сила</returns>
            public static double AxialForce_FxCalc(BevelToothType objectType, double normalPressureAngle, double pitchAngle, double meanSpiraleAngle, double circularForce_Ft, bool isRotationDirectionLikeToothDirection)
            {
                // The sign flips the spiral term. It is −1 for the wheel when rotation and tooth
                // hand match, and for the pinion when they do not. This is the opposite pairing to
                // RadialForce_FrCalc, so the two must be changed together.
                double sign = 1;
                if (isRotationDirectionLikeToothDirection && objectType == BevelToothType.Wheel)
                {
                    sign = -1;
                }
                if (!isRotationDirectionLikeToothDirection && objectType == BevelToothType.Pinion)
                {
                    sign = -1;
                }
                // Angles are in radians, and the force comes out in the units of circularForce_Ft.
                // For example, with Ft = 1000 N, αn = 20°, δ = 30° and βm = 35°, the pressure term
                // is 222 N and the spiral term is 606 N. That gives Fx ≈ 829 N with sign +1 and ≈
                // −384 N with sign −1. The sign of the result carries the direction, so callers
                // should not take Abs of it.
                return circularForce_Ft * (Tan(normalPressureAngle) * Sin(pitchAngle) / Cos(meanSpiraleAngle) + sign * Tan(meanSpiraleAngle) * Cos(pitchAngle));
            }

            /// <summary>
            /// Радиальная сила
            /// </summary>
            /// <param name="objectType">Тип детали: либо шестерня, либо колесо</param>
            /// <param name="normalPressureAngle">Средний угол нормального профиля</param>
            /// <param name="pitchAngle">Угол делительного конуса</param>
            /// <param name="meanSpiraleAngle">Cредний спиральный угол</param>
            /// <param name="circularForce_Ft">Окружная сила</param>
            /// <param name="isRotationDirectionLikeToothDirection">True - если, направления зуба по спирали и вращения совпадают</param>
            /// <returns>Радиальная сила</returns>
            public static double RadialForce_FrCalc(BevelToothType objectType, double normalPressureAngle, double pitchAngle, double meanSpiraleAngle, double circularForce_Ft, bool isRotationDirectionLikeToothDirection)
            {
                // The sign is −1 for the pinion when rotation and tooth hand match, and for the
                // wheel when they do not. This mirrors the axial-force rule with the part types
                // swapped.
                double sign = 1;
                if (isRotationDirectionLikeToothDirection && objectType == BevelToothType.Pinion)
                {
                    sign = -1;
                }
                if (!isRotationDirectionLikeToothDirection && objectType == BevelToothType.Wheel)
                {
                    sign = -1;
                }
                // With the same inputs as the axial example (Ft = 1000 N, αn = 20°, δ = 30°, βm =
                // 35°), the pressure term is 385 N and the spiral term is 350 N. Fr is therefore ≈
                // 735 N with sign +1 and ≈ 35 N with sign −1. For a straight tooth (βm = 0) the
                // spiral term vanishes and the sign has no effect.
                return circularForce_Ft * (Tan(normalPressureAngle) * Cos(pitchAngle) / Cos(meanSpiraleAngle) + sign * Tan(meanSpiraleAngle) * Sin(pitchAngle));
            }
        }

        /// <summary>
        /// Расчётные работы для точностной толщины ISO
        /// </summary>
        internal class BevelIsoAccuracyThickness
        {
            /// <summary>
            /// Максимальное значение дуговой нормальной толщины зуба для 
            /// шестерэни
            /// </summary>
            public BevelDoublePair MeanNormalCircularToothThicknessMax { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Минимальное значение дуговой нормальной толщины зуба для 
            /// шестерэни
            /// </summary>
            public BevelDoublePair MeanNormalCircularToothThicknessMin { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Максимальное значение бокового зазора
            /// </summary>
            public double MeanNormalBacklashMax { get; set; }

            /// <summary>
            /// Минимальное значение бокового зазора
            /// </summary>
            public double MeanNormalBacklashMin { get; set; }

            /// <summary>
            /// Максимальное значение бокового зазора
            /// </summary>
            public double OuterNormalBacklashMax { get; set; }

            /// <summary>
            /// Минимальное значение бокового зазора
            /// </summary>
            public double OuterNormalBacklashMin { get; set; }
        }

        #region GOST Диаметр резцовой головки
        /// <summary>
        /// Класс, описывающий расчёт диаметра резцовой головки
        /// </summary>
        internal class GostCutterHeadDiameterTable
        {
            /// <summary>
            /// Строки таблицы с расчётными данными
            /// </summary>
            public List<GostCutterHeadDiameterTableRow> TableRows { get; set; } = new List<GostCutterHeadDiameterTableRow>();

            /// <summary>
            /// Заголовок таблицы
            /// </summary>
            public TableHeaderValues HeaderWtihValues { get; set; } = new TableHeaderValues();

            /// <summary>
            /// Одна строка в таблице
            /// </summary>
            internal class GostCutterHeadDiameterTableRow
            {
                /// <summary>
                /// Средний спиральный угол
                /// </summary>
                public ParameterWithLimits MeanSpiraleAngle { get; set; } = new ParameterWithLimits();

                /// <summary>
                /// Конусное расстояние
                /// </summary>
                public ParameterWithLimits LimitConeDistance { get; set; } = new ParameterWithLimits();

                /// <summary>
                /// Диаметр резцовой головки
                /// </summary>
                public CutterHeadDiameter CutterDiameter { get; set; } = new CutterHeadDiameter();

                /// <summary>
                /// Расчёт внешней высоты зуба
                /// </summary>
                public ParameterValue OuterToothDepth { get; set; } = new ParameterValue();

                /// <summary>
                /// Ширина зубчатого венца
                /// </summary>
                public ParameterWithLimits FaceWidth { get; set; } = new ParameterWithLimits();

                /// <summary>
                /// Нормальный модуль
                /// </summary>
                public ParameterWithLimits NormalModule { get; set; } = new ParameterWithLimits();

                public bool IsByStandrad { get; set; } = true;

                /// <summary>
                /// Each group's limits and flags are assigned before its SetCellValue call, because
                /// the cell text is built from the values present at that moment. Setting a limit
                /// afterwards leaves stale text. LimitConeDistance gets no range flag, so its
                /// IsInRange stays at the default true.
                /// </summary>
                public GostCutterHeadDiameterTableRow(double meanSpiraleAngleBottomLimit,
                                                      double meanSpiraleAngleUpperLimit,
                                                      double coneDistanceBottomLimit,
                                                      double coneDistanceUpperLimit,
                                                      double cutterDiameter,
                                                      double outerToothDepth,
                                                      double faceWidthBottomLimit,
                                                      double faceWidthUpperLimit,
                                                      double normalModuleBottomLimit,
                                                      double normalModuleUpperLimit,
                                                      bool meanSpiraleAngleIsInRange,
                                                      bool faceWidthIsInRange,
                                                      bool normalModuleIsInRange)
                {
                    MeanSpiraleAngle.LowerLimit = meanSpiraleAngleBottomLimit;
                    MeanSpiraleAngle.UpperLimit = meanSpiraleAngleUpperLimit;
                    MeanSpiraleAngle.IsInRange = meanSpiraleAngleIsInRange;
                    MeanSpiraleAngle.SetCellValue();
                    LimitConeDistance.LowerLimit = coneDistanceBottomLimit;
                    LimitConeDistance.UpperLimit = coneDistanceUpperLimit;
                    LimitConeDistance.SetCellValue();
                    // The diameter uses its own formatter, which may wrap the value in
                    // parentheses. It must therefore be called instead of the plain SetCellValue.
                    CutterDiameter.Value = cutterDiameter;
                    CutterDiameter.SetDiameterCellValue();
                    OuterToothDepth.Value = outerToothDepth;
                    OuterToothDepth.SetCellValue();
                    FaceWidth.LowerLimit = faceWidthBottomLimit;
                    FaceWidth.UpperLimit = faceWidthUpperLimit;
                    FaceWidth.IsInRange = faceWidthIsInRange;
                    FaceWidth.SetCellValue();
                    NormalModule.LowerLimit = normalModuleBottomLimit;
                    NormalModule.UpperLimit = normalModuleUpperLimit;
                    NormalModule.IsInRange = normalModuleIsInRange;
                    NormalModule.SetCellValue();
                }
            }

            /// <summary>
            /// A table cell built from a lower and upper bound, plus a flag saying whether the
            /// design value falls inside them.
            /// </summary>
            internal class ParameterWithLimits
            {
                /// <summary>
                /// Ссписок длин образующих конусных колёс в текущем непрерывном ряду,
                /// для которых данный диаметр резцовой головки применяется в настоящем стандарте. 
                /// </summary>
                public double LowerLimit { get; set; }

                public double UpperLimit { get; set; }

                /// <summary>
                /// Defaults to true, so a row that never sets the flag is treated as within range.
                /// </summary>
                public bool IsInRange { get; set; } = true;

                public string TableCell { get; set; } = "";

                public void SetCellValue()
                {
                    // Produces text of the form "lower - upper" with two-digit formatting. The
                    // cell does not update when a limit changes later; SetCellValue has to be
                    // called again.
                    TableCell = $"{LowerLimit.ToString(2, NeedEditToNotRound: false)} - {UpperLimit.ToString(2, NeedEditToNotRound: false)}";
                }
            }

            /// <summary>
            /// A single-value table cell. The text is fixed when SetCellValue runs.
            /// </summary>
            internal class ParameterValue
            {
                public double Value { get; set; }

                public string TableCell { get; set; } = "";

                public void SetCellValue()
                {
                    TableCell = Value.ToString(2, NeedEditToNotRound: false);
                }
            }

            internal class CutterHeadDiameter : ParameterValue
            {
                public void SetDiameterCellValue()
                {
                    // Exact double comparison. Only a value equal bit for bit to one of these
                    // literals gets parentheses. A computed value that differs in its last digit
                    // is shown without them.
                    if (Value == 12.7 || Value == 27.94 || Value == 38.1 || Value == 50.8 ||
                        Value == 88.9 || Value == 152.4 || Value == 190.5 || Value == 228.6 ||
                        Value == 304.8 || Value == 457.2)
                    {
                        TableCell = $"({Value.ToString(2, NeedEditToNotRound: false)})";
                    }
                    else
                    {
                        TableCell = $"{Value.ToString(2, NeedEditToNotRound: false)}";
                    }
                }
            }

            /// <summary>
            /// Header captions for the cutter-head table. The strings start empty until they are
            /// filled, for example through CalcValue.
            /// </summary>
            internal class TableHeaderValues
            {
                public string MeanSpiraleAngle { get; set; } = "";
                public string LimitConeDistance { get; set; } = "";
                public string FaceWidth { get; set; } = "";
                public string NormalModule { get; set; } = "";

                /// <summary>
                /// Превращает значение и обозначение в строку
                /// </summary>
                /// <param name="value">Значение</param>
                /// <param name="info">Информация о параметре</param>
                /// <returns>Строка</returns>
                public static string CalcValue(double value, Constants.ParameterNameInfo info)
                {
                    // A parameter without a unit shows only the symbol and value, for example "b
                    // [12.346]". Otherwise the unit's short name follows after a comma inside the
                    // brackets.
                    if (info.Unit == null)
                    {
                        return $"{info.Symbol} [{value.ToString(3, NeedEditToNotRound: false)}]";
                    }
                    return $"{info.Symbol} [{value.ToString(3, NeedEditToNotRound: false)}, {info.Unit.ShortName}]";
                }
            }
        }
        #endregion
    }
}
