/*
 * Computes strength quantities for keyed shaft-hub joints: a fifth-order polynomial factor from
 * diameter and length ratios, share and key-count factors, shaft and hub bearing areas for
 * parallel, Woodruff and Whitney keys, and surface pressures from force, factors and area. The
 * area methods come in three variants: one subtracting key and groove chamfers, a simplified one,
 * and ShaftSupportingAreaKISSsoftCalculation/HubSupportingAreaKISSsoftCalculation, which take no
 * chamfers and handle only circular keys. Area and factor results reach the four pressure methods
 * only as arguments, so these methods share no state. CalculateMaxFrictionTorque turns the
 * smallest positive admissible contact pressure of an interference fit into a torque.
 * FindNominalTorque1 searches for the largest nominal torque whose safety factor meets the desired
 * one, by pushing trial torques into the class through SetValues and UpdateValues and reading
 * ExecuteMainAlgorithm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Методика расчета нагрузок шпоночного соединения согласно стандарту DIN 6892. 
    /// Проверка соединения на прочность.
    /// </summary>
    partial class KeyStressCalculationMethodDIN6892B
    {
        /// <summary>
        /// Метод для подсчета коэффициента hv.
        /// </summary>
        /// <param name="hubEquivalentDiameter_D">Эквивалентный диаметр ответной детали соединения [мм].</param>
        /// <param name="shaftDiameter_d">Диаметр вала [мм].</param>
        /// <param name="keySupportingLength_ltr">Длина шпонки для передачи нагрузки [мм].</param>
        /// <param name="helpCoefficientHintenCalculationPolynomeFactorsType">Метод рассчета.</param>
        /// <returns>Коэффициент hv.</returns>
        public double HelpCoefficientVorn2014Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            // Both ratios are dimensionless: the first is d/D (shaft over hub equivalent
            // diameter), the second ltr/d; e.g. d = 40, D = 80, ltr = 60 give 0.5 and 1.5. A zero
            // D or d yields infinity or NaN rather than an exception.
            double hubEquivalentDiameter_D_rel = shaftDiameter_d / hubEquivalentDiameter_D;           
            double keySupportingLength_ltr_rel = keySupportingLength_ltr / shaftDiameter_d;
            double a = 0.0;
            double b = 0.0;
            double c = 0.0;
            double d = 0.0;
            double e = 0.0;
            double f = 0.0;
            double g = 0.0;
            double h = 0.0;
            double i = 0.0;
            double j = 0.0;
            double k = 0.0;
            double m = 0.0;
            double n = 0.0;
            double o = 0.0;
            double p = 0.0;
            double r = 0.0;
            double s = 0.0;
            double t = 0.0;
            double u = 0.0;
            double v = 0.0;
            double x = 0.0;

            // The 21 coefficients a..x (no l, q or w) are the terms of a full two-variable
            // polynomial of total degree 5 (1+2+3+4+5+6 terms). Both bisquare precision levels
            // share one set; an enum value not listed keeps every coefficient at 0, so the method
            // returns 0.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    a = 0.2537;
                    b = 8.644;
                    c = -0.3101;
                    d = -31.9;
                    e = -4.668;
                    f = 1.913;
                    g = 56.07;
                    h = 15.57;
                    i = -0.5482;
                    j = -1.599;
                    k = -47.41;
                    m = -20.42;
                    n = -0.5276;
                    o = 0.4737;
                    p = 0.6656;
                    r = 15.41;
                    s = 9.713;
                    t = 0.7194;
                    u = -0.1043;
                    v = -0.08084;
                    x = -0.1076;
                    break;
                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    a = 0.05436;
                    b = 11.02;
                    c = -0.5181;
                    d = -40.72;
                    e = -4.816;
                    f = 2.301;
                    g = 70.01;
                    h = 19.16;
                    i = -2.046;
                    j = -1.688;
                    k = -57.41;
                    m = -25.7;
                    n = -0.001755;
                    o = 1.189;
                    p = 0.6134;
                    r = 18.06;
                    s = 12.04;
                    t = 0.8155;
                    u = -0.2913;
                    v = -0.1904;
                    x = -0.08824;
                    break;
                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    a = -1.195;
                    b = 21.39;
                    c = 0.5647;
                    d = -73.59;
                    e = -12.39;
                    f = 2.112;
                    g = 120.7;
                    h = 36.51;
                    i = -0.0847;
                    j = -1.846;
                    k = -95.62;
                    m = -42.92;
                    n = -2.733;
                    o = 0.8878;
                    p = 0.7264;
                    r = 29.33;
                    s = 18.32;
                    t = 2.055;
                    u = -0.1071;
                    v = -0.1663;
                    x = -0.1107;
                    break;
            }

            // Terms are grouped by total degree, constant first and then degrees 1 to 5, each
            // group running from the pure d/D power down to the pure ltr/d power.
            return a +
                b * hubEquivalentDiameter_D_rel +
                c * keySupportingLength_ltr_rel +
                d * Math.Pow(hubEquivalentDiameter_D_rel, 2) +
                e * hubEquivalentDiameter_D_rel * keySupportingLength_ltr_rel +
                f * Math.Pow(keySupportingLength_ltr_rel, 2) +
                g * Math.Pow(hubEquivalentDiameter_D_rel, 3) +
                h * Math.Pow(hubEquivalentDiameter_D_rel, 2) * keySupportingLength_ltr_rel +
                i * hubEquivalentDiameter_D_rel * Math.Pow(keySupportingLength_ltr_rel, 2) +
                j * Math.Pow(keySupportingLength_ltr_rel, 3) +
                k * Math.Pow(hubEquivalentDiameter_D_rel, 4) +
                m * Math.Pow(hubEquivalentDiameter_D_rel, 3) * keySupportingLength_ltr_rel +
                n * Math.Pow(hubEquivalentDiameter_D_rel, 2) * Math.Pow(keySupportingLength_ltr_rel, 2) +
                o * hubEquivalentDiameter_D_rel * Math.Pow(keySupportingLength_ltr_rel, 3) +
                p * Math.Pow(keySupportingLength_ltr_rel, 4) +
                r * Math.Pow(hubEquivalentDiameter_D_rel, 5) +
                s * Math.Pow(hubEquivalentDiameter_D_rel, 4) * keySupportingLength_ltr_rel +
                t * Math.Pow(hubEquivalentDiameter_D_rel, 3) * Math.Pow(keySupportingLength_ltr_rel, 2) +
                u * Math.Pow(hubEquivalentDiameter_D_rel, 2) * Math.Pow(keySupportingLength_ltr_rel, 3) +
                v * hubEquivalentDiameter_D_rel * Math.Pow(keySupportingLength_ltr_rel, 4) +
                x * Math.Pow(keySupportingLength_ltr_rel, 5);
        }

        /// <summary>
        /// Метод для подсчета коэффициента и.
        /// </summary>
        /// <param name="keyNumber">Количество шпонок.</param>
        /// <param name="surfacePressureType">Тип напряжения.</param>
        public double ShareFactorCalculation(NumberOfKeyAssembles keyNumber, SurfacePressureType surfacePressureType)
        {
            // One key gives 1; two keys give 1.3 for equivalent and 1.1 for maximum pressure,
            // while any other pressure type keeps the initial 1; any other key count gives 0. The
            // value multiplies the force in the pressure methods below.
            double u = 1;
            switch (keyNumber)
            {
                case NumberOfKeyAssembles.One:
                    u = 1;
                    break;
                case NumberOfKeyAssembles.Two:
                    switch (surfacePressureType)
                    {
                        case SurfacePressureType.Equivalent:
                            u = 1.3;
                            break;
                        case SurfacePressureType.Maximum:
                            u = 1.1;
                            break;
                    }
                    break;
                default:
                    u = 0;
                    break;
            }
            return u;
        }

        /// <summary>
        /// Метод для подсчета коэффициента ks.
        /// </summary>
        /// <param name="keyNumber">Количество шпонок.</param>
        public double KeyNumberFactorCalculation(NumberOfKeyAssembles keyNumber)
        {
            // The value is the divisor in the pressure methods: with two keys the load is spread
            // as if over 1.5 times one key's area, e.g. a pressure of 60 becomes 40. Other key
            // counts give 0.
            double ks;
            switch (keyNumber)
            {
                case NumberOfKeyAssembles.One:
                    ks = 1;
                    break;
                case NumberOfKeyAssembles.Two:
                    ks = 1.5;
                    break;
                default:
                    ks = 0;
                    break;
            }
            return ks;
        }

        /// <summary>
        /// Bearing area of the key in the shaft groove, with key chamfer r, shaft chamfer scs1 and,
        /// for parallel keys, key foot a taken into account.
        /// </summary>
        public double ShaftSupportingAreaCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keySupportingLength_ltr, double shaftGrooveDepth_t1, double keyChamfer_r, double shaftChamfer_scs1, double keyFootHeight_a, double keyDiameter, double keyWhitneyOffsetHeight)
        {
            double result = 0;
            double alpha, betta, dInOut;
            // Effective circle diameter of the key: key diameter less a chamfer r on each side,
            // e.g. 22 - 2·1 = 20.
            dInOut = keyDiameter - 2 * keyChamfer_r;
            // Bearing height in the shaft groove: depth t1 minus key and shaft chamfers, minus the
            // sagitta 0.5·(d - sqrt(d² - c²)) by which the shaft circle drops over the chord c = b
            // + 2·scs1. Example: d = 40, c = 10 gives 0.5·(40 - 38.73) ≈ 0.635. If c exceeds d the
            // square root is NaN.
            alpha = shaftGrooveDepth_t1 - (keyChamfer_r + shaftChamfer_scs1) - 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth + 2 * shaftChamfer_scs1, 2)));
            double valueCosb = dInOut / 2 - alpha;
            // Parallel keys return here, before any Acos is taken: length times bearing height,
            // less a²/(2·tan 15°) for the key foot.
            if(keyGeometryType == KeyGeometryType.Parallel)
            {
                double valueCosa = keySupportingLength_ltr * alpha - Math.Pow(keyFootHeight_a, 2) / (2 * Math.Tan(Utilities.ToRadians(15)));
                return valueCosa;
            }
            // Half-angle β in degrees of the circular segment of height alpha in the circle of
            // radius R = dInOut/2, from cos β = (R - alpha)/R. Math.Acos returns NaN when the
            // ratio leaves [-1, 1], i.e. when alpha is negative or exceeds the diameter.
            betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));

            // Same construction for the Whitney flat: γ is the half-angle of the segment of height
            // keyWhitneyOffsetHeight.
            double valueCosc = dInOut / 2 - keyWhitneyOffsetHeight;
            double gamma = Utilities.ToDegrees(Math.Acos(valueCosc / (dInOut / 2)));

            switch (keyGeometryType)
            {
                case KeyGeometryType.Woodruff:
                    // Segment area = sector minus triangle: π·D²·β/720 equals R²·β in radians, and
                    // sin β·R·(R - alpha) is the triangle under the chord. Example: D = 20, alpha
                    // = 5 gives β = 60°, 104.72 - 43.30 ≈ 61.42. Any geometry value other than the
                    // three leaves result at 0.
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha);
                    break;
                case KeyGeometryType.Whitney:
                    // The Whitney flat removes a segment of height keyWhitneyOffsetHeight, so that
                    // segment, built the same way with angle γ, is subtracted from the Woodruff
                    // segment.
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyWhitneyOffsetHeight);
                    break;
            }
            return result;
        }

        public double ShaftSupportingAreaSimplifiedCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keySupportingLength_ltr, double shaftGrooveDepth_t1, double keyChamfer_r, double shaftChamfer_scs1, double keyFootHeight_a, double keyDiameter, double keyWhitneyOffsetHeight)
        {
            double result = 0;
            double alpha, betta, dInOut;
            // Same dInOut, alpha, β and γ as ShaftSupportingAreaCalculation, here computed before
            // the switch for every geometry; the parallel branch does not use them, so a NaN angle
            // does not reach its result.
            dInOut = keyDiameter - 2 * keyChamfer_r;
            alpha = shaftGrooveDepth_t1 - (keyChamfer_r + shaftChamfer_scs1) - 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth + 2 * shaftChamfer_scs1, 2)));
            double valueCosb = dInOut / 2 - alpha;
            betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));

            double valueCosc = dInOut / 2 - keyWhitneyOffsetHeight;
            double gamma = Utilities.ToDegrees(Math.Acos(valueCosc / (dInOut / 2)));

            switch (keyGeometryType)
            {
                case KeyGeometryType.Parallel:
                    // The simplified parallel area drops chamfers, sagitta and foot correction:
                    // e.g. ltr = 50, t1 = 5 gives 250.
                    result = keySupportingLength_ltr * shaftGrooveDepth_t1;
                    break;
                case KeyGeometryType.Woodruff:
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha);
                    break;
                case KeyGeometryType.Whitney:
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyWhitneyOffsetHeight);
                    break;
            }
            return result;
        }

        /// <summary>
        /// No chamfers here: the circle is the full key diameter and the sagitta chord is the plain
        /// key width; only Woodruff and Whitney are handled, so a parallel key returns 0.
        /// </summary>
        public double ShaftSupportingAreaKISSsoftCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keySupportingLength_ltr, double shaftGrooveDepth_t1, double keyDiameter, double keyWhitneyOffsetHeight)
        {
            double result = 0;
            double alpha, betta, dInOut;
            dInOut = keyDiameter;
            alpha = shaftGrooveDepth_t1 - 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth, 2)));
            double valueCosb = dInOut / 2 - alpha;
            betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));

            double valueCosc = dInOut / 2 - keyWhitneyOffsetHeight;
            double gamma = Utilities.ToDegrees(Math.Acos(valueCosc / (dInOut / 2)));

            switch (keyGeometryType)
            {
                case KeyGeometryType.Woodruff:
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha);
                    break;
                case KeyGeometryType.Whitney:
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - alpha)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyWhitneyOffsetHeight);
                    break;
            }
            return result;
        }

        public double HubSupportingAreaCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keyHeight, double keySupportingLength_ltr, double shaftGrooveDepth_st1, double keyChamfer_r, double hubChamfer_hcs2, double shaftChamfer_scs1, double keyDiameter)
        {
            double result = 0;
            double alpha, betta, dInOut;
            dInOut = keyDiameter - 2 * keyChamfer_r;
            // Bearing height on the hub side: key height minus shaft groove depth minus key and
            // hub chamfers, plus the same sagitta as the shaft side (chord b + 2·scs1). Example: h
            // = 8, st1 = 5, r = 0.2, hcs2 = 0.3, sagitta 0.635 give 8 - 5 - 0.5 + 0.635 = 3.135.
            alpha = keyHeight - shaftGrooveDepth_st1 - (keyChamfer_r + hubChamfer_hcs2) + 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth + 2 * shaftChamfer_scs1, 2)));
            // Cosine numerators for two chords: R - (h - r) cuts a segment of height h - r, and R
            // - (h - 2r - alpha) one of height h - 2r - alpha.
            double valueCosb = dInOut / 2 - keyHeight + keyChamfer_r;
            double valueCosa = dInOut / 2 - keyHeight + 2 * keyChamfer_r + alpha;
            switch (keyGeometryType)
            {
                case KeyGeometryType.Parallel:
                    result = keySupportingLength_ltr * alpha;
                    break;
                case KeyGeometryType.Woodruff:
                case KeyGeometryType.Whitney:
                    betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));
                    double gamma = Utilities.ToDegrees(Math.Acos(valueCosa / (dInOut / 2)));
                    // The area is the difference of those two segments, the strip of the key
                    // circle between the chords, of thickness (h - r) - (h - 2r - alpha) = r +
                    // alpha. Woodruff and Whitney share this formula.
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - keyHeight + keyChamfer_r)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyHeight + 2 * keyChamfer_r + alpha);
                    break;
            }
            return result;
        }

        public double HubSupportingAreaSimplifiedCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keyHeight, double keySupportingLength_ltr, double shaftGrooveDepth_st1, double keyChamfer_r, double hubChamfer_hcs2, double shaftChamfer_scs1, double keyDiameter)
        {
            double result = 0;
            double alpha, betta, dInOut;
            dInOut = keyDiameter - 2 * keyChamfer_r;
            alpha = keyHeight - shaftGrooveDepth_st1 - (keyChamfer_r + hubChamfer_hcs2) + 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth + 2 * shaftChamfer_scs1, 2)));
            double valueCosb = dInOut / 2 - keyHeight + keyChamfer_r;
            double valueCosa = dInOut / 2 - keyHeight + 2 * keyChamfer_r + alpha;
            switch (keyGeometryType)
            {
                case KeyGeometryType.Parallel:
                    // Simplified parallel hub area uses the bare height above the groove: ltr·(h -
                    // st1), e.g. 50·3 = 150.
                    result = keySupportingLength_ltr * (keyHeight - shaftGrooveDepth_st1);
                    break;
                case KeyGeometryType.Woodruff:
                case KeyGeometryType.Whitney:
                    betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));
                    double gamma = Utilities.ToDegrees(Math.Acos(valueCosa / (dInOut / 2)));
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - keyHeight + keyChamfer_r)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyHeight + 2 * keyChamfer_r + alpha);
                    break;
            }
            return result;
        }

        public double HubSupportingAreaKISSsoftCalculation(KeyGeometryType keyGeometryType, double shaftDiameter, double keyWidth, double keyHeight, double keySupportingLength_ltr, double shaftGrooveDepth_st1, double keyDiameter)
        {
            double result = 0;
            double alpha, betta, dInOut;
            dInOut = keyDiameter;
            // Without chamfers the strip lies between segments of heights h and h - alpha, so its
            // thickness is alpha itself. Parallel keys fall through and return 0.
            alpha = keyHeight - shaftGrooveDepth_st1 + 0.5 * (shaftDiameter - Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyWidth, 2)));
            double valueCosb = dInOut / 2 - keyHeight;
            double valueCosa = dInOut / 2 - keyHeight + alpha;
            switch (keyGeometryType)
            {
                case KeyGeometryType.Woodruff:
                case KeyGeometryType.Whitney:
                    betta = Utilities.ToDegrees(Math.Acos(valueCosb / (dInOut / 2)));
                    double gamma = Utilities.ToDegrees(Math.Acos(valueCosa / (dInOut / 2)));
                    result = Math.PI * Math.Pow(dInOut, 2) * betta / 720 - Math.Sin(Utilities.ToRadians(betta)) * dInOut / 2 * (dInOut / 2 - keyHeight)
                        - Math.PI * Math.Pow(dInOut, 2) * gamma / 720 + Math.Sin(Utilities.ToRadians(gamma)) * dInOut / 2 * (dInOut / 2 - keyHeight + alpha);
                    break;
            }
            return result;
        }

        public double ShaftPressureStressEqCalculationNiemann(double lengthFactor, double shareFactor, double keyNumberFactor, double equivalentCircumferentialForce, double shaftSupportingArea)
        {
            // Pressure = u·F·lengthFactor/(ks·A). Example: u = 1.3, F = 12000, lengthFactor = 1,
            // ks = 1.5, A = 260 give 15600/390 = 40. All four pressure methods use this quotient
            // and differ only in which force (equivalent or maximum) and which area (shaft or hub)
            // the caller passes.
            return shareFactor * equivalentCircumferentialForce * lengthFactor / (keyNumberFactor * shaftSupportingArea);
        }

        public double HubPressureStressEqCalculationNiemann(double lengthFactor, double shareFactor, double keyNumberFactor, double equivalentCircumferentialForce, double hubSupportingArea)
        {
            return shareFactor * equivalentCircumferentialForce * lengthFactor / (keyNumberFactor * hubSupportingArea);
        }

        public double ShaftPressureStressMaxCalculationNiemann(double lengthFactor, double shareFactor, double keyNumberFactor, double maximumCircumferentialForce, double shaftSupportingArea)
        {
            return shareFactor * maximumCircumferentialForce * lengthFactor / (keyNumberFactor * shaftSupportingArea);
        }

        public double HubPressureStressMaxCalculationNiemann(double lengthFactor, double shareFactor, double keyNumberFactor, double maximumCircumferentialForce, double hubSupportingArea)
        {
            return shareFactor * maximumCircumferentialForce * lengthFactor / (keyNumberFactor * hubSupportingArea);
        }

        /// <summary>
        /// Метод для максимального крутящего момента из-за сил трения 
        /// </summary>
        public static double CalculateMaxFrictionTorque(double shaftDiameter, double shaftBoreDiameter,
            double baseLength, double hubDiameter, double shaftPoissonFactor, double shaftElasticityFactor,
            double hubPoissonFactor, double hubElasticityFactor, double ShaftYeildStrength, double HubYeildStrength,
            double currentInterferenceFitValue, bool IsCurrentInterferenceFitValueUsed,
            out bool isShaftWeak, out bool isHubWeak)
        {
            // Returns the smallest of the three pressures that are positive, or 0 when none is; a
            // NaN fails the > 0 test and is skipped. Example: 120, 0 and 90 give 90.
            double GetMinPressure(double pressure0, double pressure1, double pressure2)
            {
                System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>();
                if ((pressure0 != double.NaN) && (pressure0 > 0))
                {
                    values.Add(pressure0);
                }
                if ((pressure1 != double.NaN) && (pressure1 > 0))
                {
                    values.Add(pressure1);
                }
                if ((pressure2 != double.NaN) && (pressure2 > 0))
                {
                    values.Add(pressure2);
                }

                if (values.Count == 0)
                {
                    return 0;
                }

                double minValue = Double.MaxValue;
                for (int i = 0; i < values.Count; ++i)
                {
                    if (values[i] < minValue)
                    {
                        minValue = values[i];
                    }
                }

                return minValue;
            }

            double limitInterferenceFitValue = 0;
            // A supplied interference is used only when the flag is set and it is positive;
            // otherwise MaxTightness estimates it from the shaft diameter.
            if (IsCurrentInterferenceFitValueUsed && (currentInterferenceFitValue > 0))
            {
                limitInterferenceFitValue = currentInterferenceFitValue;
            }
            else
            {
                limitInterferenceFitValue = MaxTightness(shaftDiameter);
            }

            //Блок определения максимального момента, который можно передать
            double shaftStiffnessValue = CalculateShaftStiffnessValue(shaftDiameter, shaftBoreDiameter, shaftPoissonFactor);
            // Both stiffness terms are the Lamé thick-cylinder factors: (1+q²)/(1-q²) - ν for the
            // shaft with q = bore/d, (1+Q²)/(1-Q²) + ν for the hub with Q = d/hubDiameter. The
            // interference pressure is then interference/(d·1000·(Cs/Es + Ch/Eh)).
            double hubStiffnessValue = CalculateHubStiffnessValue(shaftDiameter, hubDiameter, hubPoissonFactor);

            //Давление, создаваемое шпонкой на ступицу и охватываемый вал для материала, который MAX натяг не выдерживает
            double pShaftLimit = limitInterferenceFitValue /
                ((shaftDiameter * 1000) * ((shaftStiffnessValue / shaftElasticityFactor) + hubStiffnessValue / hubElasticityFactor));

            //Давление на поверхности вала, при котором вал сломается (кидка в ступицу)
            double pShaftLimit2 = 0.5 * ShaftYeildStrength *
                (1 - Math.Pow((shaftBoreDiameter / shaftDiameter), 2));
            // A solid shaft (bore 0) takes the full shaft yield strength instead of the 0.5 the
            // formula would give. Hollow example: bore 20, d = 40 gives 0.5·Re·0.75 = 0.375·Re.
            if (Utilities.DoublesAreEqual(shaftBoreDiameter, 0))
            {
                pShaftLimit2 = ShaftYeildStrength;
            }

            //Давление на поверхности ответного тела, при котором оно сломается (кидка из вала)
            double pShaftLimit3 = 0.5 * HubYeildStrength *
                (1 - Math.Pow((shaftDiameter / hubDiameter), 2));

            //Проверка, какое давление меньше 
            double pressure = GetMinPressure(pShaftLimit, pShaftLimit2, pShaftLimit3);

            // The out flags are set to false on every path.
            isShaftWeak = false;
            isHubWeak = false;
            // The torque is π·d²·baseLength·0.14·p/9000, so it scales with the chosen pressure and
            // is 0 when GetMinPressure found no positive limit.
            return Math.PI * Math.Pow(shaftDiameter, 2) * baseLength *0.14* pressure / 9000;
        }

        private static double MaxTightness(double shaftDiameter)
        {
            // Linear estimate of the interference from the shaft diameter, e.g. d = 50 gives
            // 3.5529·50 + 77.813 ≈ 255.46.
            return 3.5529 * shaftDiameter + 77.813;
        }
    

        private static double CalculateShaftStiffnessValue(double shaftDiameter, double shaftCentralBoreDiameter, double shaftPoissonFactor)
        {
            // q = bore/d; a solid shaft gives 1 - ν. A bore equal to d makes the denominator 0.
            return ((1 + Math.Pow((shaftCentralBoreDiameter / shaftDiameter), 2)) / (1 - Math.Pow((shaftCentralBoreDiameter / shaftDiameter), 2))) - shaftPoissonFactor;
        }
        private static double CalculateHubStiffnessValue(double shaftDiameter, double hubDiameter, double hubPoissonFactor)
        {
            // Q = d/hubDiameter; Q = 0.5 gives 1.25/0.75 + ν ≈ 1.667 + ν. Q = 1 makes the
            // denominator 0, so the stiffness is infinite and the interference pressure 0, which
            // GetMinPressure then skips.
            return ((1 + Math.Pow((shaftDiameter / hubDiameter), 2)) / (1 - Math.Pow((shaftDiameter / hubDiameter), 2))) + hubPoissonFactor;
        }

        /// <summary>
        /// Searches for the nominal torque at which the safety factor from ExecuteMainAlgorithm
        /// meets DesirableSafetyFactor, bracketing between the friction torque and a closed-form
        /// upper estimate and refining by interpolation. Each evaluation writes the trial torque as
        /// both nominal and maximum torque with friction and reverse torques fixed, so the class
        /// state ends at the last trial. The nested functions read and change the outer locals.
        /// </summary>
        private double FindNominalTorque1(KeyTypeModelData keyTypeModelData, double frictionTorque, double reverseTorque)
        {
            double getMinimumStressLimit(double _keyStressLimit, double _shaftStressLimit, double _hubStressLimit)
            {
                // Returns the smallest of the three strengths; on a shaft-hub tie the hub value is
                // returned, and when the smaller of those equals the key strength the key value is
                // returned.
                if ((_shaftStressLimit < _hubStressLimit ? _shaftStressLimit : _hubStressLimit) < _keyStressLimit)
                {
                    if (_shaftStressLimit < _hubStressLimit)
                    {
                        return _shaftStressLimit;
                    }
                    else
                    {
                        return _hubStressLimit;
                    }
                }
                else
                {
                    return _keyStressLimit;
                }
            }
            // The enum is cast to its integer value, which multiplies the torque estimate and
            // selects the share factor: 1 for value 1, 0.75 otherwise.
            int keyNumber = (int)this.NumberOfkeys;

            double approxTargetSafetyValue = 0;
            double higherTorqueValue = 0;
            double targerMaximumNominalTorque = 0;
            double targerMaximumNominalTorqueBackup = 0;
            double targerMaximumMaximumTorque = 0;
            double targetFrictionTorque = 0;

            double targetSafetyFactor = keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor;
            double lowerSafetyValue = 0;
            double higherSafetyValue = 0;

            double keyStressLimit = KeyTensileStrength_kRm;
            double shaftStressLimit = ShaftTensileStrength_sRm;
            double hubStressLimit = HubTensileStrength_hRm;

            // The shorter of the shaft and hub supporting lengths governs the estimate.
            double lengthFactor = Math.Min(ShaftSupportingKeyLength_l1tr, HubSupportingKeyLength_l2tr);

            double stressLimit = getMinimumStressLimit(keyStressLimit, shaftStressLimit, hubStressLimit);

            double shaftDiameter = ShaftDiameter_d;
            double shareFactor = keyNumber == 1 ? 1 : 0.75;
            double usableKeyHeight = KeyHeight_h - ShaftGrooveDepth_st1;

            // Upper starting bound 0.45·Rm·(h - st1)·l·d·n·share/(1000·S). Example: Rm = 600, h -
            // st1 = 4, l = 40, d = 30, one key, S = 2 give 1296000/2000 = 648.
            double maximumNominalTorqueDIN6892C = 0.45 * stressLimit * usableKeyHeight * lengthFactor * shaftDiameter * keyNumber * shareFactor / (1000 * targetSafetyFactor);

            double precision = keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP;

            // The friction torque is the lower starting bound; the check before the final call
            // replaces a zero friction torque with 0.01.
            double lowerTorqueValue = frictionTorque;

            double FindMaxNominalTorqueStage1()
            {
                // Starting the estimate at ten times the target makes the loop condition true on
                // entry whenever 9·target exceeds the precision.
                approxTargetSafetyValue = 10 * targetSafetyFactor;
                higherTorqueValue = maximumNominalTorqueDIN6892C;
                // The first trial is the midpoint of the bounds, e.g. bounds 10 and 648 give 329.
                targerMaximumNominalTorque = (higherTorqueValue + lowerTorqueValue) / 2;
                targerMaximumNominalTorqueBackup = 0;
                targerMaximumMaximumTorque = targerMaximumNominalTorque;
                targetFrictionTorque = frictionTorque;

                // SetValues is called once with the full model data before any UpdateValues and
                // ExecuteMainAlgorithm pair below.
                SetValues(keyTypeModelData, targerMaximumNominalTorque, targerMaximumMaximumTorque, targetFrictionTorque, reverseTorque);

                // Runs until the evaluated safety factor lies within precision of the target; each
                // pass evaluates an interpolated torque and moves one bound to it.
                while (Math.Abs(targetSafetyFactor - approxTargetSafetyValue) > precision)
                {
                    targerMaximumNominalTorque = calculateApproxTorque(lowerTorqueValue, higherTorqueValue);

                    UpdateValues(targerMaximumNominalTorque, targerMaximumNominalTorque, targetFrictionTorque, reverseTorque);

                    approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                    // A factor at or above the target makes the torque the new lower bound,
                    // otherwise it becomes the upper bound. When a bound already equals the trial
                    // torque it is shifted by 0.00001 instead, so the next bracket differs.
                    if (targetSafetyFactor <= approxTargetSafetyValue)
                    {
                        targerMaximumNominalTorqueBackup = targerMaximumNominalTorque;
                        if (Utilities.DoublesAreEqual(lowerTorqueValue, targerMaximumNominalTorque))
                        {
                            lowerTorqueValue = targerMaximumNominalTorque - 0.00001;
                        }
                        else
                        {
                            lowerTorqueValue = targerMaximumNominalTorque;
                        }
                    }
                    else
                    {
                        if (Utilities.DoublesAreEqual(higherTorqueValue, targerMaximumNominalTorque))
                        {
                            higherTorqueValue = targerMaximumNominalTorque + 0.00001;
                        }
                        else
                        {
                            higherTorqueValue = targerMaximumNominalTorque;
                        }
                    }
                }

                // If the loop ended with the factor not above the target, the torque is lowered in
                // steps of precision·torque until an evaluation exceeds the target. Because the
                // decrement follows each evaluation, the value returned is one step below the
                // torque last evaluated.
                if (targetSafetyFactor >= approxTargetSafetyValue)
                {
                    double step = targerMaximumNominalTorque * precision;
                    while (targetSafetyFactor >= approxTargetSafetyValue)
                    {
                        UpdateValues(targerMaximumNominalTorque, targerMaximumNominalTorque, targetFrictionTorque, reverseTorque);
                        approxTargetSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                        targerMaximumNominalTorque = targerMaximumNominalTorque - step;
                    }
                }

                return targerMaximumNominalTorque;
            }

            double calculateApproxTorque(double lowerTorque, double higherTorque)
            {
                // The factor at the upper torque is kept as lowerSafetyValue, and the upper torque
                // is doubled and re-evaluated until that factor no longer exceeds the target.
                UpdateValues(higherTorque, higherTorque, targetFrictionTorque, reverseTorque);
                lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                double k = 1 + Math.Abs(targetSafetyFactor - approxTargetSafetyValue);
                k = 2;
                while (lowerSafetyValue > targetSafetyFactor)
                {
                    higherTorque *= k;
                    UpdateValues(higherTorque, higherTorque, targetFrictionTorque, reverseTorque);
                    lowerSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                }

                // Mirror step for the lower end: its factor is kept as higherSafetyValue, and the
                // lower torque is halved until that factor reaches the target.
                UpdateValues(lowerTorque, lowerTorque, targetFrictionTorque, reverseTorque);
                higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);

                while (higherSafetyValue < targetSafetyFactor)
                {
                    lowerTorque /= k;
                    UpdateValues(lowerTorque, lowerTorque, targetFrictionTorque, reverseTorque);
                    higherSafetyValue = ExecuteMainAlgorithm(keyTypeModelData);
                }

                // The end whose factor lies closer to the target is pulled halfway toward the
                // current estimate and written back to the outer bound, so the main loop sees the
                // narrower bracket. The factors used below are those measured before this move.
                if ((higherSafetyValue - targetSafetyFactor) < (targetSafetyFactor - lowerSafetyValue))
                {
                    lowerTorque = (lowerTorque + targerMaximumNominalTorque) / 2;
                    lowerTorqueValue = lowerTorque;
                }
                else
                {
                    higherTorque = ((higherTorque - targerMaximumNominalTorque) / 2) + targerMaximumNominalTorque;
                    higherTorqueValue = higherTorque;
                }

                // Linear interpolation of torque against safety factor between (lowerTorque,
                // higherSafetyValue) and (higherTorque, lowerSafetyValue). Example: ends 100 and
                // 300 with factors 3 and 1 and target 2 give 200·(2 - 3)/(1 - 3) + 100 = 200.
                targerMaximumNominalTorque = ((higherTorque - lowerTorque) * (targetSafetyFactor - higherSafetyValue) / (lowerSafetyValue - higherSafetyValue)) + lowerTorque;

                return targerMaximumNominalTorque;
            }

            // This runs before FindMaxNominalTorqueStage1 is called, and the local functions read
            // lowerTorqueValue only when they run, so a zero friction torque becomes a lower bound
            // of 0.01.
            if (Utilities.DoublesAreEqual(frictionTorque, 0))
            {
                lowerTorqueValue = 0.01;
            }

            return FindMaxNominalTorqueStage1();
        }
    }
}
