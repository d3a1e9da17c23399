/*
 * Holds backlash limits for a gear pair and the static formulas that convert between backlash
 * forms. Jbn converts to and from an offset on the general offset line through 2·m·sin α. Jbn is
 * divided by cosines to give Jwt and Jt, and Jwt is divided by 2·tan of the gearing angle to give
 * Jr. The pair-valued members are allocated at construction.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    // Предельные отклонения сопряженных размеров зубчатого колеса и зубчатого венца
    internal class IsoSizeDeviationsControl
    {
        // предельные отклонения расстояния между разноименными профилями зубъев соседних зубьев
        public DoublePair VirtualOffsetMax { get; set; } = new DoublePair();

        public DoublePair VirtualOffsetMin { get; set; } = new DoublePair();

        // Предельные размеры толщины зуба по постоянной хорде del Bs между точками пересечения, эквивалентных разноименных рабочих профилей.
        public DoublePair ToothThicknessSynMax { get; set; } = new DoublePair();

        public DoublePair ToothThicknessSynMin { get; set; } = new DoublePair();

        // Номинальное значение плленок
        public DoublePair ToothThicknessSynNominal { get; set; } = new DoublePair();

        // Величина гарантированного бокового зазора: расчетная и тах/min
        public IsoGeometricalBacklash IsoGeometricalBacklashForAllStandard { get; set; } = new IsoGeometricalBacklash();

        // Первоначальное вычисление бокового зазора
        public IsoFirstCalculationBacklash IsoFirstCalculationBacklash { get; set; } = new IsoFirstCalculationBacklash();

        public double BacklashJbnMax { get; set; }

        public double BacklashJbnMiddle { get; set; }

        public double BacklashJbnMin { get; set; }

        public double BacklashJwtMax { get; set; }

        public double BacklashJwtMiddle { get; set; }

        public double BacklashJwtMin { get; set; }

        public double BacklashJrMax { get; set; }

        public double BacklashJrMiddle { get; set; }

        public double BacklashJrMin { get; set; }

        public double CenterDistanceMax { get; set; }

        public double CenterDistanceMin { get; set; }

        public double AugmentationBacklashWithCentralDistanceToleranceMax { get; set; }

        public double AugmentationBacklashWithCentralDistanceToleranceMin { get; set; }

        public static double CalculateOffsetOfBacklashForSbn(
            GeneralUtils.Type gearingType,
            Plugin.AnalysisType analysisType,
            EstimatedParameters estimatedParameters,
            double pithDiameter,
            double baseDiameter,
            double teethNumber,
            double offset,
            double toothThicknessSbn)
        {
            double adjustedPressanceAngle = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pithDiameter, baseDiameter);
            double adjustedBeta = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pithDiameter, baseDiameter);
            double internalKoef = 1.0;

            // The sign is flipped only for the gear of an internal pair, which reverses the
            // involute-difference term below.
            if (gearingType == GeneralUtils.Type.Internal && analysisType == Plugin.AnalysisType.Gear)
            {
                internalKoef = -1.0;
            }

            // This value scales both terms of the nominal thickness and the divisor of the result.
            double baseCircleThickness = baseDiameter * Math.Cos(adjustedBeta);

            // Example: with equal involutes only the half-pitch share remains, which for z = 20 is
            // baseCircleThickness·π/40.
            double nominalThicknessBySynBase =
                internalKoef * baseCircleThickness *
                (Inv.CalculateInv(estimatedParameters.TanPressureAngle) - Inv.CalculateInv(adjustedPressanceAngle))
                + baseCircleThickness * Math.PI / (2 * teethNumber);

            // The thickness excess is turned into an offset coefficient by
            // 2z/(4·baseCircleThickness·tan α), then the given offset is subtracted. Zero teeth, a
            // zero base thickness or a zero pressure angle make the divisor zero, giving infinity
            // or NaN.
            return ((toothThicknessSbn - nominalThicknessBySynBase) * 2 * teethNumber /
                (baseCircleThickness * 4 * Math.Tan(estimatedParameters.RadPressureAngle))) - offset;
        }

        public static double CaluclateSizeOfBacklashInGeneralOffsetLine(double module,
            double radPressureAngle,
            double backlashJbn)
        {
            // This is the inverse of CaluclateBacklashJbn. For example, with m = 2 and sin α =
            // 0.5, Jbn = 0.2 gives 0.2 / 2 = 0.1.
            return backlashJbn / (2 * module * Math.Sin(radPressureAngle));
        }

        public static double CaluclateBacklashJbn(double module,
            double radPressureAngle,
            double offsetOfBacklashinGeneralOffsetLine)
        {
            // Multiplying back by 2·m·sin α turns the result of the method above into the original
            // Jbn.
            return offsetOfBacklashinGeneralOffsetLine * (2 * module * Math.Sin(radPressureAngle));
        }

        public static double CaluclateBacklashJwt(double gearingAngle, double betaB, double backlashJbn)
        {
            // Jbn is divided by the cosines of the gearing angle and the base helix angle, both
            // taken in radians by Math.Cos.
            return backlashJbn / (Math.Cos(gearingAngle) * Math.Cos(betaB));
        }

        public static double CaluclateBacklashJt(EstimatedParameters estimatedParameters, double backlashJbn)
        {
            // Uses the same cosine scaling as Jwt, but with the estimated profile and helix
            // angles.
            return backlashJbn / (Math.Cos(estimatedParameters.RadToothLeaningAngle)
                * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        public static double CaluclateBacklashJr(double gearingAngle, double backlashJwt)
        {
            // Example: if tan of the gearing angle is 0.5, the divisor is 1 and Jr equals Jwt.
            return backlashJwt / (2 * Math.Tan(gearingAngle));
        }

        public static double CalculateOffsetOfBacklash(EstimatedParameters estimatedParameters,
            double backlash,
            double offsetOfBacklashPinion,
            double offsetOfBacklashGear,
            double augmentationBacklashWithCentralDistanceTolerance)
        {
            // Converts the backlash to an offset on the general offset line, adds the
            // center-distance tolerance increment, and subtracts both per-gear offsets.
            return CaluclateSizeOfBacklashInGeneralOffsetLine(
                estimatedParameters.Module,
                estimatedParameters.RadPressureAngle,
                backlash) + augmentationBacklashWithCentralDistanceTolerance -
                   offsetOfBacklashPinion - offsetOfBacklashGear;
        }
    }
}
