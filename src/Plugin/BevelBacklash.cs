using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Коническая передача с круговыми зубьями.
    /// Геометрия.
    /// Боковой зазор
    /// </summary>
    class BevelBacklash
    {
        /// <summary>
        /// Внешний нормальный боковой зазор
        /// (по ISO/TR-10064-3 формула 2.2.11.4.2-125)
        /// </summary>
        public double OuterNormalBacklash { get; set; }

        /// <summary>
        /// Внешний торцевой боковой зазор
        /// (по ISO/TR-10064-3 формула 2.2.11.4.2-127)
        /// </summary>
        public double OuterTransverseBacklash { get; set; }

        /// <summary>
        /// Нормальный боковой зазор в среднем сечении (по ISO/TR-10064-3 формула 2.2.11.4.2-36)
        /// </summary>
        public double MeanNormalBacklash { get; set; }

        /// <summary>
        /// Торцевой боковой зазор в среднем сечении
        /// (по ISO/TR-10064-3 формула 2.2.11.4.2-40)
        /// </summary>
        public double MeanTransverseBacklash { get; set; }


        /// <summary>
        /// [Внешний нормальный боковой зазор] расчет (по ISO/TR-10064-3 формула 2.2.11.4.2-125).
        /// </summary>
        /// <param name="toothType"> Тип зубчатого колеса. (Шестерня, Колесо, Контрколесо). </param>
        /// <param name="thicknessModificationCoefficient"> Задание по задаче или геометрическое в зависимости от типа расчета. </param>
        /// <param name="thicknessModificationCoefficientTheoretical"> По умолчанию равен 0, для сборки принимается равным начальный боковой зазор / 2. </param>
        /// <param name="meanNormalModule"> Среднее нормальное значение модуля. </param>
        /// <param name="outerSpiralAngleWheel"> Внешний угол наклона колес. </param>
        /// <param name="pitchConeParameters"> Параметры делительного конуса. </param>
        /// <param name="meanNormalPressureAngle"> Средний нормальный угол профиля. </param>
        /// <returns>Значение [Внешний нормальный боковой зазор]</returns>
        public static double ToOuterNormalBacklashCalculationISO(BevelToothType toothType, 
            double thicknessModificationCoefficient, double thicknessModificationCoefficientTheoretical, 
            double meanNormalModule, double outerSpiralAngleWheel, BevelPitchConeParameters pitchConeParameters,
            double meanNormalPressureAngle)
        {
            // A sets the sign of the theoretical thickness term. It is +1 for every tooth type
            // except the wheel.
            double A = 1.0;

            // Only the wheel flips the sign. The pinion and any other tooth type keep +1.
            if (toothType == BevelToothType.Wheel)
            {
                A = -1.0;
            }

            // This inverts the mean normal relation and scales it to the outer section by the
            // ratio (Rm2·cos βm2)/(Re2·cos βe2), always taken from wheel data. A zero module, or a
            // cosine of zero in the denominator, makes the result infinite or NaN.
            return (A * thicknessModificationCoefficientTheoretical - thicknessModificationCoefficient) /
                ((1.0 / (4.0 * meanNormalModule * Math.Cos(meanNormalPressureAngle))) *
                    pitchConeParameters.MeanConeDistance.Wheel *
                    Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) /
                    (pitchConeParameters.OuterPitchConeDistanceWheel *
                        Math.Cos(outerSpiralAngleWheel)));
        }

        /// <summary>
        /// [Внешний торцевой боковой зазор] расчет (по ISO/TR-10064-3 формула 2.2.11.4.2-127).
        /// </summary>
        /// <param name="toothType"> Тип зубчатого колеса. (Шестерня, Колесо, Контрколесо). </param>
        /// <param name="thicknessModificationCoefficient"> Задание по задаче или геометрическое в зависимости от типа расчета. </param>
        /// <param name="thicknessModificationCoefficientTheoretical"> По умолчанию равен 0, для сборки принимается равным начальный боковой зазор / 2. </param>
        /// <param name="meanNormalModule"> Среднее нормальное значение модуля. </param>
        /// <param name="pitchConeParameters"> Параметры делительного конуса. </param>
        /// <returns>Значение [Внешний торцевой боковой зазор]</returns>
        public static double ToOuterTransverseBacklashCalculationISO(BevelToothType toothType,
            double thicknessModificationCoefficient, double thicknessModificationCoefficientTheoretical,
            double meanNormalModule, BevelPitchConeParameters pitchConeParameters)
        {
            // A has the same sign convention as in the normal backlash methods.
            double A = 1.0;

            if (toothType == BevelToothType.Wheel)
            {
                A = -1.0;
            }

            // This is the outer transverse backlash. It equals (A·theoretical −
            // coefficient)·4·mn·Re2/(Rm2·cos βm2). The cone distances and the mean spiral angle
            // come from the wheel regardless of toothType.
            return (A * thicknessModificationCoefficientTheoretical - thicknessModificationCoefficient) /
                (pitchConeParameters.MeanConeDistance.Wheel *
                Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) /
                    (4.0 * meanNormalModule * pitchConeParameters.OuterPitchConeDistanceWheel));
        }

        /// <summary>
        /// [Нормальный боковой зазор в среднем сечении] расчет (по ISO/TR-10064-3 формула 2.2.11.4.2-36).
        /// </summary>
        /// <param name="toothType"> Тип зубчатого колеса. (Шестерня, Колесо, Контрколесо). </param>
        /// <param name="thicknessModificationCoefficient"> Задание по задаче или геометрическое в зависимости от типа расчета. </param>
        /// <param name="thicknessModificationCoefficientTheoretical"> По умолчанию равен 0, для сборки принимается равным начальный боковой зазор / 2. </param>
        /// <param name="meanNormalModule"> Среднее нормальное значение модуля. </param>
        /// <param name="meanNormalPressureAngle"> Средний нормальный угол профиля. </param>
        /// <returns>Значение [Нормальный боковой зазор в среднем сечении]</returns>
        public static double ToMeanNormalBacklashCalculationISO(BevelToothType toothType,
            double thicknessModificationCoefficient, double thicknessModificationCoefficientTheoretical,
            double meanNormalModule, double meanNormalPressureAngle)
        {
            // A applies the same sign rule as in the other backlash methods.
            double A = 1.0;

            if (toothType == BevelToothType.Wheel)
            {
                A = -1.0;
            }

            // Thickness coefficients times 4·mn·cos αn give the mean normal backlash. Example: A =
            // 1, theoretical = 0, coefficient = −0.05, mn = 4, αn = 20° gives 0.05·16·0.9397 =
            // 0.752.
            return (A * thicknessModificationCoefficientTheoretical - thicknessModificationCoefficient) *
                (4.0 * meanNormalModule * Math.Cos(meanNormalPressureAngle));
        }

        /// <summary>
        /// [Торцевой боковой зазор в среднем сечении] расчет (по ISO/TR-10064-3 формула 2.2.11.4.2-40).
        /// </summary>
        /// <param name="toothType"> Тип зубчатого колеса. (Шестерня, Колесо, Контрколесо). </param>
        /// <param name="thicknessModificationCoefficient"> Задание по задаче или геометрическое в зависимости от типа расчета. </param>
        /// <param name="thicknessModificationCoefficientTheoretical"> По умолчанию равен 0, для сборки принимается равным начальный боковой зазор / 2. </param>
        /// <param name="meanNormalModule"> Среднее нормальное значение модуля. </param>
        /// <param name="pitchConeParameters"> Параметры делительного конуса. </param>
        /// <param name="meanNormalPressureAngle"> Средний нормальный угол профиля. </param>
        /// <returns>Значение [Торцевой боковой зазор в среднем сечении]</returns>
        public static double ToMeanTransverseBacklashCalculationISO(BevelToothType toothType,
            double thicknessModificationCoefficient, double thicknessModificationCoefficientTheoretical,
            double meanNormalModule, BevelPitchConeParameters pitchConeParameters, 
            double meanNormalPressureAngle)
        {
            // A applies the same sign rule as in the other backlash methods.
            double A = 1.0;

            if (toothType == BevelToothType.Wheel)
            {
                A = -1.0;
            }

            // Dividing by cos βm2/(4·mn) equals multiplying by 4·mn/cos βm2. Example: a difference
            // of 0.05, mn = 4, βm2 = 35° gives 0.05·16/0.8192 = 0.977.
            return (A * thicknessModificationCoefficientTheoretical - thicknessModificationCoefficient) /
                (Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) /
                    (4.0 * meanNormalModule));
        }
    }
}
