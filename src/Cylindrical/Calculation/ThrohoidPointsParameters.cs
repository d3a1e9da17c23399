/*
 * Tests whether the signed curvature of the internal gear's trochoidal fillet changes sign between
 * the fillet's intersection radius and the root radius. It samples 101 radii, takes central finite
 * differences of x and y with respect to the radius, and compares each sample's curvature sign
 * with that of the first.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта параметров точек профиля трохоидального колеса.
    /// </summary>
    internal class ThrohoidPointsParameters
    {
        /// <summary>
        /// Дельта для нахождения угла наклона касательной и кривизны.
        /// </summary>
        private const double deltaFind = 0.00001;

        /// <summary>
        /// Поиск точек на участке действия пятой точки метчика.
        /// </summary>
        /// <param name="type">Формирующий инструмент.</param>
        /// <param name="ptd">Первичные данные для трохоидального зацепления.</param>
        /// <param name="externalInternalDiameters">Наружные и внутренние диаметры колес.</param>
        /// <param name="domainDefinition">Характерные точки пятиугольника.</param>
        /// <returns>Признак наличия участка действия пятой точки.</returns>
        public static bool CheckSignChangeOnInternalGear(Plugin.GearManufacturingType type, ThrohoidInputData ptd,
                                                         ExternalInternalDiameters externalInternalDiameters,
                                                         DomainDefinition domainDefinition)
        {
            bool CheckSignChanges = false;
            // The root radius and the intersection radius are each pulled 0.0001 inward, so the
            // samples stay strictly between them.
            double rTip = externalInternalDiameters.Df2 / 2 - 0.0001;

            double rFiveCol = domainDefinition.RadiusIntersectionETGear.Throhoid + 0.0001;

            int numberCalculationPoint = 100;

            // Example: rTip 60 and rFiveCol 55 give a spacing of 0.05 between the 101 sample
            // radii.
            double deltaLimit = (rTip - rFiveCol) / numberCalculationPoint;

            // The span must be positive and the spacing wider than the ±deltaFind probe pair;
            // otherwise the method returns false without sampling.
            if (rTip > rFiveCol && deltaLimit > 2 * deltaFind)
            {
                double[,] pointPlusDelta = new double[1, 2];
                double[,] pointMinusDelta = new double[1, 2];
                double[,] pointNominal = new double[1, 2];

                double[] curvature = new double[numberCalculationPoint + 1];
                double[] radiusRTip = new double[numberCalculationPoint + 1];
                int signSave = 0;

                for (int i = 0; i <= numberCalculationPoint; i++)
                {
                    radiusRTip[i] = rFiveCol + deltaLimit * i;

                    // The three samples use Internal Gear and Left rotation at angle 0, turned by
                    // the gear's additional ellipse angle, and are evaluated at the radius and at
                    // ± deltaFind.
                    pointPlusDelta = Throhoid.Coordinates(type, ptd, GeneralUtils.Type.Internal, Plugin.AnalysisType.Gear,
                        GeneralUtils.TypeRotation.Left, 0,
                        domainDefinition.AdditionalEllipseAngleGear,
                        radiusRTip[i] + deltaFind);

                    pointMinusDelta = Throhoid.Coordinates(type, ptd, GeneralUtils.Type.Internal, Plugin.AnalysisType.Gear,
                    GeneralUtils.TypeRotation.Left, 0,
                    domainDefinition.AdditionalEllipseAngleGear,
                    radiusRTip[i] - deltaFind);

                    pointNominal = Throhoid.Coordinates(type, ptd, GeneralUtils.Type.Internal, Plugin.AnalysisType.Gear,
                    GeneralUtils.TypeRotation.Left, 0,
                    domainDefinition.AdditionalEllipseAngleGear,
                    radiusRTip[i]);

                    double uPlus = pointPlusDelta[0, 0];
                    double uNominal = pointNominal[0, 0];
                    double uMinus = pointMinusDelta[0, 0];

                    // The steps are in the radius, so the derivatives are dx/dr and dy/dr and the
                    // steps are equal on both sides.
                    double deltaPlus = deltaFind;
                    double deltaMinus = deltaFind;

                    double firstDerivativeX =
                        EvolventPointsParameters.CalculateFirstDerivative(uPlus, uMinus, deltaPlus, deltaMinus);
                    double secondDerivativeX =
                        EvolventPointsParameters.CalculateSecondDerivative(uPlus, uNominal, uMinus, deltaPlus, deltaMinus);
                    uPlus = pointPlusDelta[0, 1];
                    uNominal = pointNominal[0, 1];
                    uMinus = pointMinusDelta[0, 1];

                    double firstDerivativeY =
                        EvolventPointsParameters.CalculateFirstDerivative(uPlus, uMinus, deltaPlus, deltaMinus);
                    double secondDerivativeY =
                        EvolventPointsParameters.CalculateSecondDerivative(uPlus, uNominal,
                                                                           uMinus, deltaPlus, deltaMinus);

                    curvature[i] = CalculateCurvature(
                        firstDerivativeX, secondDerivativeX, firstDerivativeY, secondDerivativeY);
                    // The sign comes only from the first sample. A curvature of exactly 0 is
                    // recorded as −1, and a NaN leaves signSave at 0, so any later non-zero
                    // curvature then counts as a change.
                    if (i == 0 && !double.IsNaN(curvature[i]))
                    {
                        if (curvature[i] > 0)
                        {
                            signSave = 1;
                        }
                        else
                        {
                            signSave = -1;
                        }
                    }

                    if (i > 0 && !double.IsNaN(curvature[i]))
                    {

                        // Math.Sign of an exact zero is 0, which never equals ±1, so a zero
                        // curvature after a signed start also counts as a change.
                        if (signSave != Math.Sign(curvature[i]))
                        {
                            CheckSignChanges = true;
                            break;
                        }
                        else
                        {
                            CheckSignChanges = false;
                        }
                    }
                }
            }

            // False also when every later sample is NaN or when the sampling guard failed.
            return CheckSignChanges;
        }

        /// <summary>
        /// Вычисление кривизны.
        /// </summary>
        /// <param name="firstDerivativeX">Первая производная по x.</param>
        /// <param name="secondDerivativeX">Вторая производная по х.</param>
        /// <param name="firstDerivativeY">Первая производная по y.</param>
        /// <param name="secondDerivativeY">Вторая производная по y.</param>
        /// <returns>Кривизна.</returns>
        public static double CalculateCurvature(double firstDerivativeX, double secondDerivativeX,
                                                double firstDerivativeY, double secondDerivativeY)
        {
            // Signed curvature (x′y″ − y′x″)/(x′² + y′²)^(3/2). Example: a unit circle at t = 0
            // has x′ 0, x″ −1, y′ 1 and y″ 0, giving 1. When both first derivatives are 0 the
            // result is NaN, which the caller skips.
            return (firstDerivativeX * secondDerivativeY - firstDerivativeY * secondDerivativeX)
                / (Math.Sqrt(Math.Pow(Math.Pow(firstDerivativeX, 2) + Math.Pow(firstDerivativeY, 2), 3)));
        }
    }
}
