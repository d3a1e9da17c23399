/*
 * Samples an involute flank through Evolventa.Coordinates and derives local geometry from finite
 * differences. A table of 1001 radii, running from the radius in RadiusIntersectionET…Evol to half
 * the tip diameter, and a running chord-length table over it turn a profile parameter from 0 to 1
 * into a radius proportional to arc length. CalculateDynamicPointsParameters maps the parameter
 * this way, then returns the point and the first and second derivatives of y by x at that radius.
 * CalculateStaticPointsParameters takes a radius directly and yields a tangent angle and the
 * ContactStress value. Both instance methods build and return a new object and leave the one they
 * are called on untouched.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта параметров точек профиля эвольвентного колеса.
    /// </summary>
    internal class EvolventPointsParameters
    {
        /// <summary>
        /// Set only by CalculateStaticPointsParameters, as the arctangent of the chord slope across
        /// the radius ± deltaFind; it lies in (-π/2, π/2).
        /// </summary>
        public double TangentAngle { get; private set; }

        /// <summary>
        /// Set only by CalculateStaticPointsParameters, from ContactStress.CalculateEvolventRadius
        /// applied to the radius and the chosen wheel's base diameter.
        /// </summary>
        public double Curvature { get; private set; }

        /// <summary>
        /// This and SecondDerivative are set only by CalculateDynamicPointsParameters, as dy/dx at
        /// the mapped radius; the static method leaves both at 0.
        /// </summary>
        public double FirstDerivative { get; private set; }

        public double SecondDerivative { get; private set; }

        /// <summary>
        /// This and CoordinateY are filled only by CalculateDynamicPointsParameters, with the point
        /// at the mapped radius.
        /// </summary>
        public double CoordinateX { get; private set; }

        public double CoordinateY { get; private set; }

        /// <summary>
        /// Дельта для нахождения угла наклона касательной и кривизны.
        /// </summary>
        private const double deltaFind = 0.00001;

        /// <summary>
        /// Number of intervals in the radius and length tables, so the radius table has
        /// numberCalculationPoint + 1 = 1001 nodes, which matches the literal 1001 used for those
        /// arrays.
        /// </summary>
        private const int numberCalculationPoint = 1000;

        /// <summary>
        /// Вычисление мгновенных значений для неподвижных профилей.
        /// </summary>
        /// <param name="ped">Ссылка на объект PrimaryEvolutData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="typeRotation">Тип поворота.</param>
        /// <param name="rotationAngle">Угол поворота.</param>
        /// <param name="radiusVector">Радиус вектор.</param>
        public EvolventPointsParameters CalculateStaticPointsParameters(EvolInputData ped,
                                                                                GeneralUtils.Type gearingType,
                                                                                Plugin.AnalysisType typeObject,
                                                                                GeneralUtils.TypeRotation typeRotation,
                                                                                double rotationAngle,
                                                                                double radiusVector)
        {
            // Results go into this fresh object; TangentAngle and Curvature are the only
            // properties the method sets, and the others stay 0.
            EvolventPointsParameters evolventPointsParameters = new EvolventPointsParameters();

            double[,] pointPlusDelta = new double[1, 2];
            double[,] pointMinusDelta = new double[1, 2];

            // The two samples straddle the radius by ±deltaFind, so the chord between them
            // approximates the tangent at the radius itself.
            pointPlusDelta = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation,
                                                    rotationAngle, radiusVector + deltaFind);

            pointMinusDelta = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation,
                                                    rotationAngle, radiusVector - deltaFind);

            // If the two x values coincide, the ratio is infinite and Atan returns ±π/2. If both
            // differences are zero, the ratio is 0/0 and the angle is NaN.
            evolventPointsParameters.TangentAngle = Math.Atan((pointPlusDelta[0, 1] -
                                                               pointMinusDelta[0, 1]) /
                                                              (pointPlusDelta[0, 0] -
                                                               pointMinusDelta[0, 0]));
            // Every type other than Pinion, including any unexpected value, takes the gear's base
            // diameter.
            double basicDiameter;
            if (typeObject == Plugin.AnalysisType.Pinion)
            {
                basicDiameter = ped.BasicDiameter.Pinion;
            }
            else
            {
                basicDiameter = ped.BasicDiameter.Gear;
            }

            evolventPointsParameters.Curvature = ContactStress.CalculateEvolventRadius(radiusVector, basicDiameter);

            return evolventPointsParameters;
        }

        /// <summary>
        /// Расчёт параметров профиля.
        /// </summary>
        /// <param name="ped">Ссылка на объект PrimaryEvolutData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="typeRotation">Тип поворота.</param>
        /// <param name="domainDefinition">Ссылка на объект DomainDefinition.</param>
        /// <param name="rotationAngle">Угол поворота.</param>
        /// <param name="parameter">Параметр геометрического места точки.</param>
        public EvolventPointsParameters CalculateDynamicPointsParameters(EvolInputData ped,
                                                                                  GeneralUtils.Type gearingType,
                                                                                  Plugin.AnalysisType typeObject,
                                                                                  GeneralUtils.TypeRotation typeRotation,
                                                                                  DomainDefinition domainDefinition,
                                                                                  double rotationAngle,
                                                                                  double parameter)
        {
            // Only the coordinates and the two derivatives are set here; TangentAngle and
            // Curvature stay 0.
            EvolventPointsParameters evolventPointsParameters = new EvolventPointsParameters();

            // Maps the 0..1 parameter to a radius by arc length. This rebuilds both tables on
            // every call, which costs about 2000 Coordinates evaluations before the three samples
            // below.
            double length = ParamericLengthVector(ped, gearingType, typeObject, domainDefinition, parameter);

            double[,] pointMinusDelta = new double[1, 2];
            double[,] pointNominal = new double[1, 2];
            double[,] pointPlusDelta = new double[1, 2];

            // The nominal point is needed, besides the two neighbours, because the second
            // derivative uses the value at the centre.
            pointNominal = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation, rotationAngle, length);

            pointPlusDelta = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation,
                                                   rotationAngle, length + deltaFind);
            pointMinusDelta = Evolventa.Coordinates(ped, gearingType, typeObject, typeRotation,
                                                    rotationAngle, length - deltaFind);

            // The derivatives are of y with respect to x, because the steps below are x
            // differences and not radius differences.
            double uPlus = pointPlusDelta[0, 1];
            double uNominal = pointNominal[0, 1];
            double uMinus = pointMinusDelta[0, 1];

            // The x-steps to the plus and to the minus point; they differ, as x is not linear in
            // the radius.
            double deltaPlus = (pointPlusDelta[0, 0] - pointNominal[0, 0]);
            double deltaMinus = (pointNominal[0, 0] - pointMinusDelta[0, 0]);

            evolventPointsParameters.CoordinateX = pointNominal[0, 0];
            evolventPointsParameters.CoordinateY = pointNominal[0, 1];

            // If the x step on either side is zero, the divisions in the two derivative helpers
            // give an infinite or NaN result.
            evolventPointsParameters.FirstDerivative = CalculateFirstDerivative(uPlus, uMinus, deltaPlus, deltaMinus);
            evolventPointsParameters.SecondDerivative
                = CalculateSecondDerivative(uPlus, uNominal, uMinus, deltaPlus, deltaMinus);

            return evolventPointsParameters;
        }

        /// <summary>
        /// Вычисление производной первого порядка.
        /// </summary>
        /// <param name="uPlus">Действительное значение + шаг</param>
        /// <param name="uMinus">Действительное значение - шаг.</param>
        /// <param name="deltaPlus">Отклонение +.</param>
        /// <param name="deltaMinus">Отклонение -.</param>
        /// <returns>Производная первого порядка.</returns>
        public static double CalculateFirstDerivative(double uPlus, double uMinus, double deltaPlus, double deltaMinus)
        {
            // Central difference over two possibly unequal steps: the y change across both steps
            // divided by the total x span. Example: uPlus 3, uMinus 1 and steps 1 and 1 give (3 −
            // 1)/2 = 1.
            return (uPlus - uMinus) / (deltaPlus + deltaMinus);
        }

        /// <summary>
        /// Вычисление производной второго порядка.
        /// </summary>
        /// <param name="uPlus">Действительное значение + шаг.</param>
        /// <param name="uNominal">Действительное значение.</param>
        /// <param name="uMinus">Действительное значение - шаг.</param>
        /// <param name="deltaPlus">Отклонение +.</param>
        /// <param name="deltaMinus">Отклонение -.</param>
        /// <returns>Производная второго порядка.</returns>
        public static double CalculateSecondDerivative(double uPlus, double uNominal, double uMinus,
                                                       double deltaPlus, double deltaMinus)
        {
            // Second difference for unequal steps (the parabola through the three points); with
            // equal steps h it is (u+ - 2u + u-)/h². Example: u = 1, 0, 1 with h = 1 gives 2.
            return 2 * ((deltaMinus * uPlus) - ((deltaPlus + deltaMinus) * uNominal) + (deltaPlus * uMinus))
                / (deltaPlus * deltaMinus * (deltaPlus + deltaMinus));
        }

        /// <summary>
        /// Вычисление длины профиля.
        /// </summary>
        /// <param name="ped">Ссылка на объект PrimaryEvolutData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="domainDefinition">Ссылка на объект DomainDefinition.</param>
        /// <returns>Длина эвольвенты.</returns>
        public static double[] CalculateLengthEvol(EvolInputData ped,
                                                   GeneralUtils.Type gearingType, Plugin.AnalysisType typeObject,
                                                   DomainDefinition domainDefinition)
        {
            // length[i] holds the chord between radius nodes i and i + 1, for i from 0 to 999.
            double[] length = new double[numberCalculationPoint];
            double[,] pointPlusDelta = new double[1, 2];
            double[,] pointMinuseDelta = new double[1, 2];
            double[] lengthEvol = new double[numberCalculationPoint];
            double[] endPointsRadiusVector = new double[1001];

            // The table built here replaces the 1001-element array allocated just above.
            endPointsRadiusVector = CalculateRadiusVectorArray(ped, gearingType, typeObject, domainDefinition);

            for (int i = 0; i < numberCalculationPoint; i++)
            {
                // Every sample uses Left rotation with angle 0, so the lengths depend only on the
                // flank shape and not on its placement.
                pointPlusDelta = Evolventa.Coordinates(ped, gearingType, typeObject, GeneralUtils.TypeRotation.Left, 0,
                                                       endPointsRadiusVector[i]);
                pointMinuseDelta = Evolventa.Coordinates(ped, gearingType, typeObject, GeneralUtils.TypeRotation.Left, 0,
                                                         endPointsRadiusVector[i + 1]);
                // A straight chord stands in for the arc between neighbouring nodes; with 1000
                // intervals the difference is small for a smooth flank.
                length[i] = Math.Sqrt(Math.Pow(pointPlusDelta[0, 0] - pointMinuseDelta[0, 0], 2)
                                      + Math.Pow(pointPlusDelta[0, 1] - pointMinuseDelta[0, 1], 2));
            }

            // Running sum: lengthEvol[j] is the chord length from node 0 to node j + 1, so
            // lengthEvol[999] is the whole flank length.
            lengthEvol[0] = length[0];
            for (int j = 1; j < numberCalculationPoint; j++)
            {
                lengthEvol[j] = lengthEvol[j - 1] + length[j];
            }

            return lengthEvol;
        }

        /// <summary>
        /// Расчёт радиуса вектора.
        /// </summary>
        /// <param name="ped">Ссылка на объект PrimaryEvolutData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="domainDefinition">Ссылка на объект DomainDefinition.</param>
        /// <returns>Массив радиус векторов.</returns>
        public static double[] CalculateRadiusVectorArray(EvolInputData ped,
                                                          GeneralUtils.Type gearingType, Plugin.AnalysisType typeObject,
                                                          DomainDefinition domainDefinition)
        {
            // Nodes 0 and 1000 are fixed ends, and nodes 1 to 999 are filled by equal steps. For
            // any type other than Pinion or Gear all nodes stay 0.
            double[] endPointsRadiusVector = new double[1001];
            double sign = 1;

            if (typeObject == Plugin.AnalysisType.Pinion)
            {
                endPointsRadiusVector[0] = domainDefinition.RadiusIntersectionETPinion.Evol;
                endPointsRadiusVector[numberCalculationPoint] = ped.Da.Pinion / 2;
            }
            else if (typeObject == Plugin.AnalysisType.Gear)
            {
                endPointsRadiusVector[0] = domainDefinition.RadiusIntersectionETGear.Evol;
                endPointsRadiusVector[numberCalculationPoint] = ped.Da.Gear / 2;
                // For an internal gear the nodes step downward from the start radius, which is
                // consistent only when the tip radius lies below it, because the span is taken as
                // an absolute value.
                if (gearingType == GeneralUtils.Type.Internal)
                {
                    sign = -1;
                }
            }

            // This local shadows the class constant: here it holds the whole radius span, not the
            // 0.00001 probe step.
            double deltaFind = Math.Abs(endPointsRadiusVector[0] - endPointsRadiusVector[numberCalculationPoint]);
            for (int i = 1; i < numberCalculationPoint; i++)
            {
                // Example: start 40 and tip 45 give steps of 0.005, so node 1 is 40.005, node 999
                // is 44.995 and node 1000 is set directly to 45.
                endPointsRadiusVector[i] = endPointsRadiusVector[i - 1] + sign * deltaFind / 1000;
            }

            return endPointsRadiusVector;
        }

        /// <summary>
        /// Вычисление длины вектора на текущем шаге.
        /// </summary>
        /// <param name="ped">Ссылка на объект PrimaryEvolutData.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="domainDefinition">Ссылка на объект DomainDefinition.</param>
        /// <param name="parameter">Параметр геометрического места.</param>
        /// <returns>Длина вектора.</returns>
        public static double ParamericLengthVector(EvolInputData ped,
                                                   GeneralUtils.Type gearingType, Plugin.AnalysisType typeObject,
                                                   DomainDefinition domainDefinition,
                                                   double parameter)
        {
            double[] endPointsRadiusVector = new double[1001];

            endPointsRadiusVector = CalculateRadiusVectorArray(ped, gearingType, typeObject, domainDefinition);
            double[] lengthEvol = CalculateLengthEvol(ped, gearingType, typeObject, domainDefinition);
            // The last cumulative entry is the full flank length. Dividing by it turns each entry
            // into a fraction from 0 to 1.
            double maximalEvolLength = lengthEvol[numberCalculationPoint - 1];

            double length = 0;

            // The exact ends return the end nodes directly. A parameter below 0 or above 1 matches
            // no branch and returns 0.
            if (parameter == 0)
            {
                length = endPointsRadiusVector[0];
            }
            else if (parameter == 1)
            {
                length = endPointsRadiusVector[numberCalculationPoint];
            }
            else if (parameter > 0 && parameter < 1)
            {
                // parameterPoint[0] stays 0, so at i = 1 the interpolation starts from fraction 0.
                double[] parameterPoint = new double[numberCalculationPoint];
                parameterPoint[0] = 0d;
                for (int i = 1; i < numberCalculationPoint; i++)
                {
                    parameterPoint[i] = lengthEvol[i];

                    // The first node whose cumulative fraction reaches the parameter ends the
                    // search. Because the fraction at i = 999 is 1, any parameter below 1 is
                    // found, unless the total length is 0, in which case every comparison with NaN
                    // fails and 0 is returned.
                    if (parameterPoint[i] / maximalEvolLength >= parameter)
                    {
                        // The two fractions serve as abscissas and radius nodes i − 1 and i as
                        // ordinates, and the parameter is the point at which the interpolation is
                        // evaluated.
                        length = Plugin.HardnessConversion.LinearInterpolation(
                            parameterPoint[i - 1] / maximalEvolLength,
                            parameterPoint[i] / maximalEvolLength,
                            endPointsRadiusVector[i - 1], endPointsRadiusVector[i], parameter);
                        break;
                    }
                }
            }

            return length;
        }
    }
}
