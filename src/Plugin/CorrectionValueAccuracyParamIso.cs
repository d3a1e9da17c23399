using System;

namespace TFlex.Gears.Plugin
{
    internal class CorrectionValueAccuracyParamIso
    {
        /// <summary>
        /// Метод округляет вычисленные параметры точности согласно таблице 4.
        /// </summary>
        /// <param name="accuracyParameterCalculated">Вычисленный параметр точности согласно формулы из таблиц а.1-а.6 по ISO 1328.</param>
        public static double RoundAccuracyParam(double accuracyParameterCalculated)
        {
            double roundedAccuracyParam;

            if (accuracyParameterCalculated < 5.0)
            {
                roundedAccuracyParam = Math.Round(accuracyParameterCalculated, 1);
            }
            else if (accuracyParameterCalculated >= 5.0 && accuracyParameterCalculated <= 10.0)
            {
                roundedAccuracyParam = Math.Round(accuracyParameterCalculated / 0.5) * 0.5;
            }
            else
            {
                roundedAccuracyParam = Math.Round(accuracyParameterCalculated);
            }

            return roundedAccuracyParam;
        }
    }
}
