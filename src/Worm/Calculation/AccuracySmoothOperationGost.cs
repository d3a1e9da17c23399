namespace TFlex.Gears.Worm.Calculation
{
    using System;

    /// <summary>
    /// Содержит в себе все параметры плавности ГОСТ.
    /// </summary>
    internal class AccuracySmoothOperationGost
    {
        /// <summary>
        /// Осевое смещение рейки.
        /// </summary>
        public WormAccuracyParameter Parameter_fhs { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничное отклонение расположения боковой поверхности зуба червячного колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fh { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничное минимальное (по модулю) отклонение расположения боковой поверхности зуба.
        /// </summary>
        public WormAccuracyParameter Parameter_fhk { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничное отклонение обобщенного шага червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_fPx { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничная минимальная (по модулю) погрешность шага червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_fPxk { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничное отклонение шага зацепления на одной из боковых поверхностей исходного контура червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_ff1 { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Высота витка/исходного контура.
        /// </summary>
        public WormAccuracyParameter Parameter_fr { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Граничное накопленное отклонение шага червячного колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fPt { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Предельная допускаемая величина погрешности профиля зуба червячного колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_ff2 { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Предельная погрешность взаимного положения боковых поверхностей зубьев в окружном направлении.
        /// </summary>
        public WormAccuracyParameter Parameter_fdoubledashi { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Предельная погрешность обката.
        /// </summary>
        public WormAccuracyParameter Parameter_fzzo { get; set; } = new WormAccuracyParameter();
        
        /// <summary>
        /// Предельная циклическая погрешность червячного колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fzk { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Расчет предельной циклической погрешности червячного колеса по формуле.
        /// </summary>
        /// <param name="parameterK">Число k.</param>
        /// <param name="parameterFr">Радиальное биение.</param>
        /// <returns>Значение f_zk.</returns>
        public static double Parameter_fzkCalulation(double parameterK, double parameterFr)
        {
            // f_zk = (k^-0.6 + 0.13) * F_r. For example, k = 7 and F_r = 50 give about 0.311 * 50
            // = 15.6. With k = 0 the power is infinite.
            return (Math.Pow(parameterK, -0.6) + 0.13) * parameterFr;
        }

        /// <summary>
        /// Корректировка параметра Parameter_fdoubledashi по углу зацепления.
        /// </summary>
        /// <param name="pressureAngle">Угол исходного профиля.</param>
        /// <returns>Коэффициент зацепления.</returns>
        public static double CorrectionByPressureAngle(double pressureAngle)
        {
            // Gives the ratio sin 20° / sin α that scales tolerances for a non-20° profile. The
            // argument must be in radians, and α = 0 divides by zero.
            double hParameter = Math.Sin(20.0 / 180.0 * Math.PI);
            double gParameter = Math.Sin(pressureAngle);
            double hOverg = hParameter / gParameter;
            return hOverg;
        }

        /// <summary>
        /// Узнать степень точности червяка.
        /// </summary>
        /// <param name="standardValuesLoader">Загрузчик табличных значений ГОСТ.</param>
        /// <param name="accuracyGradeSmooth">Степень точности большего из колес пары.</param>
        /// <param name="epsilonBetaE">Критерий контакта epsilon[Beta]e.</param>
        /// <returns>Какую степень точности взять.</returns>
        public static int AccuracyGradeByfzz0Calc(
            TFlex.Gears.Plugin.StandardValuesLoader standardValuesLoader,
            int accuracyGradeSmooth,
            double epsilonBetaE)
        {
            // The contact ratio selects a row of table 9: 0 for 0.45 or less (and NaN), 1 for
            // (0.45, 0.58], 2 for (0.58, 0.67], and 4 above 0.67. Row 3 is never chosen.
            int localEpsilonBeta = 0;
            if (epsilonBetaE > 0.45 && epsilonBetaE <= 0.58)
            {
                localEpsilonBeta = 1;
            }

            if (epsilonBetaE > 0.58 && epsilonBetaE <= 0.67)
            {
                localEpsilonBeta = 2;
            }

            if (epsilonBetaE > 0.67)
            {
                localEpsilonBeta = 4;
            }

            // Grades 3 to 8 come from table 9, column grade - 3. Grades above 8 become 9, and
            // grades below 3 stay 1.
            int localDegreeAccuracy = 1;
            if (accuracyGradeSmooth > 8)
            {
                localDegreeAccuracy = 9;
            }

            if (accuracyGradeSmooth >= 3 && accuracyGradeSmooth <= 8)
            {
                localDegreeAccuracy = (int)standardValuesLoader.Gost3675Table9[localEpsilonBeta, accuracyGradeSmooth - 3];
            }

            return localDegreeAccuracy;
        }
    }
}
