namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс, содержащий стандартизированные данные по точности зубчатых колес по DIN 3962, DIN 3964, DIN 3967
    /// </summary>
    internal class DinStandardizedAccuracyAnalysisData
    {
        /// <summary>
        /// Данные для расчета точности по DIN 3962, часть 1
        /// </summary>
        public Din3962DataTeil1 Din3962DataTeil1 { get; set; } = 
            new Din3962DataTeil1();

        /// <summary>
        /// Данные для расчета точности по DIN 3962, часть 2
        /// </summary>
        public Din3962DataTeil2 Din3962DataTeil2 { get; set; } = 
            new Din3962DataTeil2();

        /// <summary>
        /// Данные для расчета точности по DIN 3967
        /// </summary>
        public Din3967Data Din3967Data { get; set; } =
            new Din3967Data();

        /// <summary>
        /// Данные для расчета точности по DIN 3964
        /// </summary>
        public Din3964Data Din3964Data { get; set; } =
            new Din3964Data();

        /// <summary>
        /// Данные для расчета точности по DIN 3967 для средних значений
        /// </summary>
        public MiddleToleranceRanges MiddleToleranceRanges { get; set; } =
            new MiddleToleranceRanges();
    }

    /// <summary>
    /// Данные для расчета точности по DIN 3962, часть 1
    /// </summary>
    internal class Din3962DataTeil1
    {
        /// <summary>
        /// Отклонение формы профиля
        /// </summary>
        public AccuracyDataObj Parameter_ff { get; set; } =
            new AccuracyDataObj();

        /// <summary>
        /// Отклонение угла профиля
        /// </summary>
        public AccuracyDataObj Parameter_fHAlfa { get; set; } =
            new AccuracyDataObj();

        /// <summary>
        /// Суммарное отклонение профиля
        /// </summary>
        public AccuracyDataObj ParameterFf { get; set; } =
            new AccuracyDataObj();

        /// <summary>
        /// Отклонение шага
        /// </summary>
        public AccuracyDataPair Parameter_fp { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Отклонение шага зацепления
        /// </summary>
        public AccuracyDataPair Parameter_fpe { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Разность соседних шагов
        /// </summary>
        public AccuracyDataPair Parameter_fu { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Накопленное отклонение шага
        /// </summary>
        public AccuracyDataPair ParameterFp { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Накопленное отклонение шага на участке z/8
        /// </summary>
        public AccuracyDataPair ParameterFpz8 { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Радиальное биение
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Колебание толщины зуба
        /// </summary>
        public AccuracyDataPair ParameterRs { get; set; } =
            new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для расчета точности по DIN 3962, часть 2
    /// </summary>
    internal class Din3962DataTeil2
    {
        /// <summary>
        /// Суммарное отклонение линии зуба
        /// </summary>
        public AccuracyDataPair ParameterFBeta { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Отклонение угла наклона линии зуба
        /// </summary>
        public AccuracyDataPair Parameter_fHBeta { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Отклонение угла наклона линии зуба для 5-й степени точности
        /// </summary>
        public AccuracyDataPair Parameter_fHBeta5 { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Отклонение формы линии зуба
        /// </summary>
        public AccuracyDataPair Parameter_fBetaf { get; set; } =
            new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для расчета точности по DIN 3967
    /// </summary>
    internal class Din3967Data
    {
        /// <summary>
        /// Верхнее отклонение толщины зуба
        /// </summary>
        public AccuracyDataPair ParameterAsneTheSameEsns { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на толщину зуба
        /// </summary>
        public AccuracyDataPair ParameterTsn { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Plain doubles here hold one value for the whole pair, not one per gear, and have no
        /// regulated flag.
        /// </summary>
        public double DeltaJUpsilon { get; set; }

        /// <summary>
        /// Upper part of the backlash change tied to the centre distance deviation; it pairs with
        /// DeltaJai.
        /// </summary>
        public double DeltaJae { get; set; }

        /// <summary>
        /// Lower part of the backlash change tied to the centre distance deviation; it pairs with
        /// DeltaJae.
        /// </summary>
        public double DeltaJai { get; set; }

        /// <summary>
        /// Stored per gear, unlike the other backlash changes, because each gear has its own value.
        /// </summary>
        public AccuracyDataPair DeltaJF { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Backlash change linked to the summed axis deviation, a single value for the gear pair.
        /// </summary>
        public double DeltaJSummBeta { get; set; }

        /// <summary>
        /// Backlash change linked to DeltaJQ, a single value for the gear pair.
        /// </summary>
        public double DeltaJQ { get; set; }

        /// <summary>
        /// Upper tip diameter deviation, kept separately for pinion and gear.
        /// </summary>
        public AccuracyDataPair ParameterAdae { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Lower tip diameter deviation, the partner of ParameterAdae.
        /// </summary>
        public AccuracyDataPair ParameterAdai { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// The backlash limits below come in Max/Min pairs, one pair for each kind of backlash.
        /// </summary>
        public double JtMax { get; set; }

        /// <summary>
        /// Lower limit matching JtMax.
        /// </summary>
        public double JtMin { get; set; }

        /// <summary>
        /// Upper limit of the normal backlash jbn.
        /// </summary>
        public double JbnMax { get; set; }

        /// <summary>
        /// Lower limit matching JbnMax.
        /// </summary>
        public double JbnMin { get; set; }

        /// <summary>
        /// Upper limit of the backlash jwt.
        /// </summary>
        public double JwtMax { get; set; }

        /// <summary>
        /// Lower limit matching JwtMax.
        /// </summary>
        public double JwtMin { get; set; }

        /// <summary>
        /// Upper limit of the radial backlash jr.
        /// </summary>
        public double JrMax { get; set; }

        /// <summary>
        /// Lower limit matching JrMax.
        /// </summary>
        public double JrMin { get; set; }
    }

    /// <summary>
    /// Данные для расчета точности по DIN 3964
    /// </summary>
    internal class Din3964Data
    {
        /// <summary>
        /// Upper centre distance deviation, one value for the whole pair.
        /// </summary>
        public double ParameterAae { get; set; }

        /// <summary>
        /// Lower centre distance deviation, the partner of ParameterAae.
        /// </summary>
        public double ParameterAai { get; set; }

        /// <summary>
        /// Summed axis deviation used for the DIN 3964 check, one value for the pair.
        /// </summary>
        public double Parameter_fSummBeta { get; set; }
    }

    /// <summary>
    /// Содержит данные значения параметров погрешности для 2х зубчатых колёс
    /// </summary>
    internal class AccuracyDataPair
    {
        /// <summary>
        /// Данные для шестерни
        /// </summary>
        public AccuracyDataObj Pinion { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Данные для колеса
        /// </summary>
        public AccuracyDataObj Gear { get; set; } = new AccuracyDataObj();
    }

    /// <summary>
    /// Данные погрешности
    /// </summary>
    internal class AccuracyDataObj
    {
        /// <summary>
        /// An empty constructor gives Value 0 and AccuracyIsRegulated false, so a fresh object
        /// counts as a parameter not assigned by the standard.
        /// </summary>
        public AccuracyDataObj()
        {

        }

        /// <summary>
        /// Значение парметра
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Назначен ли нормой параметр
        /// </summary>
        public bool AccuracyIsRegulated { get; set; }

        /// <summary>
        /// Marks the value as set by the standard. Assigning Value directly leaves
        /// AccuracyIsRegulated unchanged, so a value typed in by hand stays unflagged.
        /// </summary>
        public void SetStandardValue(double value)
        {
            AccuracyIsRegulated = true;
            Value = value;
        }

        /// <summary>
        /// Lets a parameter be used straight in arithmetic as its Value. It throws a
        /// NullReferenceException on a null parameter; properties that start with new instances
        /// avoid this unless they are set to null.
        /// </summary>
        public static implicit operator double(AccuracyDataObj parameter)
        {
            return parameter.Value;
        }
    }

    /// <summary>
    /// Диапазон данных, содержащий границы расчетной точности для колёс и механизма
    /// </summary>
    internal class AccuracyNormRangeLimits
    {
        /// <summary>
        /// Границы расчетной точности для колёс и механизма
        /// </summary>
        public AccuracyRangeLimits GeneralNormLimits { get; set; } = 
            new AccuracyRangeLimits();

        /// <summary>
        /// Границы расчетной точности для шестерни 
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsPinion { get; set; } =
            new AccuracyRangeLimits();

        /// <summary>
        /// Границы расчетной точности для колеса 
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsWheel { get; set; } =
            new AccuracyRangeLimits();

        /// <summary>
        /// Границы расчетной точности для передачи 
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsGearing { get; set; } =
            new AccuracyRangeLimits();
    }

    /// <summary>
    /// Диапазон границ расчетной точности
    /// </summary>
    internal class AccuracyRangeLimits
    {
        /// <summary>
        /// Верхняя граница
        /// </summary>
        public int UpperLimit { get; set; } = 12;

        /// <summary>
        /// Нижняя граница
        /// </summary>
        public int LowerLimit{ get; set; } = 1;
    }

    /// <summary>
    /// Диапазон строк, в которых будет неактивным вывод в окне "Точность", не входящий в норму
    /// </summary>
    internal class AccuracySelectContorolDisableLimit
    {
        /// <summary>
        /// Верхняя граница
        /// </summary>
        public AccuracyRangeLimits UpperCycleRange { get; set; } = new AccuracyRangeLimits();

        /// <summary>
        /// Нижняя граница
        /// </summary>
        public AccuracyRangeLimits LowerCycleRange { get; set; } = new AccuracyRangeLimits();


        /// <summary>
        /// метод определения неактивных строк для окна "Точность", в виду соответсвия важным, для конкретной нормы
        /// </summary>
        /// <param name="conrolCount">Количество строк в окне вывода окна "Точность"</param>
        /// <param name="generalNormLimits">Общий диапазон границ строк для нормы</param>
        /// <param name="currentLimits">Диапазон необходимых к активирования строк в окне вывода окна "Точность"</param>
        public AccuracySelectContorolDisableLimit(int conrolCount,
            AccuracyRangeLimits generalNormLimits, AccuracyRangeLimits currentLimits)
        {
            // Split into ranges only when the row count matches the standard's full grade range,
            // so row index and grade stay in step; any other count leaves both ranges empty.
            if (conrolCount == generalNormLimits.UpperLimit - generalNormLimits.LowerLimit + 1)
            {
                // Rows from index 0 up to (but not including) the first needed grade are disabled.
                // For a general range 1..12 and needed grades 5..8 this gives 0..4, covering
                // grades 1 to 4.
                LowerCycleRange.LowerLimit = 0;
                LowerCycleRange.UpperLimit =
                    currentLimits.LowerLimit - generalNormLimits.LowerLimit;
                // Rows after the last needed grade are disabled. For general 1..12 and needed 5..8
                // this starts at 8 and ends at the row count 12, covering grades 9 to 12.
                UpperCycleRange.LowerLimit =
                    currentLimits.UpperLimit - generalNormLimits.LowerLimit + 1;
                // The upper bound equals the row count, which suggests the bounds are read as
                // exclusive, like a for-loop limit.
                UpperCycleRange.UpperLimit = conrolCount;
            }
            else
            {
                // All bounds at zero give two empty ranges, so no row is disabled when the counts
                // disagree.
                LowerCycleRange.LowerLimit = 0;
                LowerCycleRange.UpperLimit = 0;
                UpperCycleRange.LowerLimit = 0;
                UpperCycleRange.UpperLimit = 0;
            }
        }
    }
}
