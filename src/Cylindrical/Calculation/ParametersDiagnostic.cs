/*
 * Collects boolean diagnostic flags, all false by default; the undercut check in
 * GeometryCalculation only raises its two flags.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    // Параметры диагностики и их значения
    internal class ParametersDiagnostic
    {
        public bool LimitTopThickness { get; set; }

        public bool LimitBotoomThickness { get; set; }

        public bool LimitInternalDiameterDa { get; set; }

        public bool InvalidToolPinion { get; set; }

        public bool InvalidToolGear { get; set; }

        public bool InvalidDaPinion { get; set; }

        public bool InvalidDaGear { get; set; }

        // Кривая пересекает вершину шестерни
        public bool InvalidChamfer { get; set; }

        // Некорректные входные данные
        public bool InvalidInputParameters { get; set; }

        public bool InternalGearingOuterIntersections { get; set; }

        public bool InvalidDepthPinion { get; set; }

        public bool InvalidDepthGear { get; set; }

        public bool InvalidBinding { get; set; }

        public bool IsUndercutPinion { get; set; }

        public bool IsUndercutGear { get; set; }

        public static double AngleByCosTheor(double oppositeSide, double firstAdjoinedSide, double secondAdjoinedSide)
        {
            // Returns, in radians, the angle opposite oppositeSide by the law of cosines. For
            // sides 3 and 4 with 5 opposite, the ratio is 0 and the angle is π/2. Sides that
            // cannot form a triangle push the ratio outside [-1, 1], and Math.Acos then returns
            // NaN. A zero adjoining side causes a division by zero.
            return Math.Acos((firstAdjoinedSide * firstAdjoinedSide
                + secondAdjoinedSide * secondAdjoinedSide - oppositeSide * oppositeSide)
                / (2 * firstAdjoinedSide * secondAdjoinedSide));
        }
    }
}
