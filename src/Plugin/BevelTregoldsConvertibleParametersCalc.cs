/*
 * Builds the parameters of the equivalent cylindrical (transverse) gear pair for a bevel or hypoid
 * pair at a chosen cone distance, for either the ISO 23509, the GOST or the DIN calculation
 * standard. The main method fills a fresh BevelTregoldsСonvertibleParameters in a fixed order:
 * linear tooth angle and transverse module first, then pressure angle, pitch, base, tip and root
 * diameters and equivalent teeth numbers, then active diameters, arc thicknesses, rotation angles
 * and profile shift. Each later step reads fields written by earlier ones, so the order of blocks
 * matters. The static helpers hold the single-formula pieces used by the ISO path, such as
 * back-cone diameter, pressure-angle conversion and chord-to-angle conversion.
 */
using System;
using TFlex.Gears.Cylindrical;

using Inv = TFlex.Gears.Cylindrical.Calculation.Inv;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds no state: every value flows through the parameters and the returned object, so one
    /// instance can be reused for any number of calls.
    /// </summary>
    class BevelTregoldsСonvertibleParametersCalc
    {
        /// <summary>
        /// Расчёт преобразованных параметров по Трегольду
        /// </summary>
        /// <param name="typeModelData"></param>
        /// <param name="geomParam"></param>
        /// <param name="pressureAngle"></param>
        /// <param name="pressureAngleHyp"></param>
        /// <param name="spiraleAngle"></param>
        /// <param name="coneDistance"></param>
        /// <param name="coneChordTooth"></param>
        /// <param name="coneChordSpace"></param>
        /// <returns></returns>
        public BevelTregoldsСonvertibleParameters СonvertibleParametersCalc(BevelTypeModelData typeModelData,
            BevelStandardGeometricalParameters geomParam, double pressureAngle,
            BevelDoubleTypeSide pressureAngleHyp, BevelDoublePair spiraleAngle, BevelDoublePair coneDistance,
            BevelDoublePair coneChordTooth, BevelDoublePair coneChordSpace)
        {
            // Result object; every field set below goes onto it, and fields no branch reaches keep
            // whatever the constructor gives them.
            BevelTregoldsСonvertibleParameters convertibleParameters = new BevelTregoldsСonvertibleParameters();

            // Working pairs for the arc lengths and the space angle; they only carry intermediate
            // values into fields set later in the method.
            BevelDoublePair pitchTicknessChord = new BevelDoublePair();
            BevelDoublePair spaceChord = new BevelDoublePair();
            BevelDoublePair spaceAngle = new BevelDoublePair();

            // Virtual spiral-angle results for ISO hypoid pairs; they are only filled when the
            // condition below holds, and every read of wheelSpiraleAngle is behind that same
            // condition.
            BevelDoublePair wheelSpiraleAngle = new BevelDoublePair();
            BevelDoublePair wheelSpiraleAngleHyp = new BevelDoublePair();

            // Для ISO СК выводится в середине ширины зуба

            // Рассчитываем дополнительно наклон для смещения делит высненной на смещение цилиндровом плоскости для гепоидного колеса
            // по виртуальному углу наклона зуба                                                 
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // The virtual angles are only needed when a hypoid pair uses one of the two
                // common-linear-angle equivalent types; for other forms or standards both pairs
                // stay at their default values.
                if ((typeModelData.FormType == BevelToothFormType.Hypoid)
                    && ((typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle)
                    || (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel)))
                {
                    // The differential virtual spiral angle per member; it is used later to
                    // enlarge the equivalent pitch diameters by dividing by its cosine.
                    wheelSpiraleAngle = BevelOutParameters.HypoidVirtualSpiralAngleDifferent(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                        typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType,
                        geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle, Math.Abs(geomParam.Hypoid.HypoidOffset.DimensionV), geomParam.Hypoid.HypoidOffset.DimensionH,
                        geomParam.SpecialGeneralParamIso.OffsetInPitchPlane, typeModelData, geomParam, coneDistance.Pinion);

                    // The virtual spiral angle itself, which the hypoid branch below uses as the
                    // linear tooth angle when the equivalent type is not CommonLinearAngle.
                    wheelSpiraleAngleHyp = BevelOutParameters.HypoidVirtualSpiralAngle(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                        typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType, spiraleAngle,
                        geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle, Math.Abs(geomParam.Hypoid.HypoidOffset.DimensionV), geomParam.Hypoid.HypoidOffset.DimensionH,
                        geomParam.SpecialGeneralParamIso.OffsetInPitchPlane, typeModelData, geomParam, coneDistance.Pinion);

                }
            }

            // Picks the equivalent linear tooth angle and then the transverse module from it,
            // because TransverseModule divides the current normal module by the cosine of that
            // angle.
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // Расчет экв. линейного угла наклона
                if (typeModelData.FormType == BevelToothFormType.Oblique
                    && typeModelData.ObliqueCalculationType == BevelObliqueCalculationType.EquivalentToothAngleConstant)
                {
                    // Mean of the absolute mean spiral angles, so opposite hands do not cancel:
                    // pinion 35° and wheel −35° give (35 + 35) / 2 = 35°. Both members share this
                    // angle and module.
                    convertibleParameters.LinearToothAngle.Wheel = (Math.Abs(geomParam.Angles.MeanSpiralAngle.Pinion) + Math.Abs(geomParam.Angles.MeanSpiralAngle.Wheel)) / 2;
                    convertibleParameters.LinearToothAngle.Pinion = convertibleParameters.LinearToothAngle.Wheel;

                    // Computed once for the wheel and copied to the pinion, since with a shared
                    // linear angle the two modules are taken as equal.
                    convertibleParameters.TransverseModule.Wheel = EquivalentTransverseModule(geomParam, BevelToothType.Wheel, coneDistance,
                        spiraleAngle, convertibleParameters.LinearToothAngle.Wheel);
                    convertibleParameters.TransverseModule.Pinion = convertibleParameters.TransverseModule.Wheel;
                }
                else if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // CommonLinearAngle takes each member's own current spiral angle; any other
                    // hypoid type takes the virtual angles worked out above. Signs are dropped
                    // with Math.Abs in both cases.
                    if (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle)
                    {
                        convertibleParameters.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
                        convertibleParameters.LinearToothAngle.Pinion = Math.Abs(spiraleAngle.Pinion);
                    }
                    else
                    {
                        convertibleParameters.LinearToothAngle.Pinion = Math.Abs(wheelSpiraleAngleHyp.Pinion);
                        convertibleParameters.LinearToothAngle.Wheel = Math.Abs(wheelSpiraleAngleHyp.Wheel);
                    }
                    // Unlike the other forms, a hypoid pair keeps separate modules because its two
                    // linear angles can differ.
                    convertibleParameters.TransverseModule.Wheel = EquivalentTransverseModule(geomParam, BevelToothType.Wheel, coneDistance,
                        spiraleAngle, convertibleParameters.LinearToothAngle.Wheel);
                    convertibleParameters.TransverseModule.Pinion = EquivalentTransverseModule(geomParam, BevelToothType.Pinion, coneDistance,
                       spiraleAngle, convertibleParameters.LinearToothAngle.Pinion);
                }
                else
                {
                    // Default for the remaining tooth forms: same averaging as the oblique case,
                    // but it uses the spiral angles passed in for this cone distance, not the mean
                    // ones from geomParam.
                    convertibleParameters.LinearToothAngle.Wheel = (Math.Abs(spiraleAngle.Pinion) + Math.Abs(spiraleAngle.Wheel)) / 2;
                    convertibleParameters.LinearToothAngle.Pinion = convertibleParameters.LinearToothAngle.Wheel;
                    convertibleParameters.TransverseModule.Wheel = EquivalentTransverseModule(geomParam, BevelToothType.Wheel, coneDistance,
                        spiraleAngle, convertibleParameters.LinearToothAngle.Wheel);
                    convertibleParameters.TransverseModule.Pinion = convertibleParameters.TransverseModule.Wheel;
                }
            }

            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // Расчет экв. торцевого угла давления
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // Hypoid members have different linear angles, so each gets its own transverse
                    // pressure angle; the other forms compute the wheel value once and reuse it.
                    convertibleParameters.TransversePressureAngle.Wheel = TransversePressureAngle(pressureAngle,
                        convertibleParameters.LinearToothAngle.Wheel);

                    convertibleParameters.TransversePressureAngle.Pinion = TransversePressureAngle(pressureAngle,
                       convertibleParameters.LinearToothAngle.Pinion);
                }
                else
                {
                    convertibleParameters.TransversePressureAngle.Wheel = TransversePressureAngle(pressureAngle,
                        convertibleParameters.LinearToothAngle.Wheel);

                    convertibleParameters.TransversePressureAngle.Pinion = convertibleParameters.TransversePressureAngle.Wheel;
                }

                // расчет эквивалентного диаметра начальной окружности
                convertibleParameters.TransversePitchDiameter.Pinion = EquivalentPitchDiameterCalculation(
                    coneDistance.Pinion, geomParam.Angles.PitchAngle.Pinion);

                // Back-cone diameter 2·R·tan δ for each member at the requested cone distance, for
                // example R = 50 and δ = 30° give 2 · 50 · 0.57735 = 57.735.
                convertibleParameters.TransversePitchDiameter.Wheel = EquivalentPitchDiameterCalculation(
                    coneDistance.Wheel, geomParam.Angles.PitchAngle.Wheel);

                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // For the two common-linear-angle hypoid types the diameter is divided by the
                    // cosine of the virtual angle difference, for example 57.735 / cos 5° ≈
                    // 57.956; other hypoid types keep the plain back-cone value.
                    if ((typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle)
                        || (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel))
                    {
                        convertibleParameters.TransversePitchDiameter.Pinion /= Math.Cos(Math.Abs(wheelSpiraleAngle.Pinion));
                        convertibleParameters.TransversePitchDiameter.Wheel /= Math.Cos(Math.Abs(wheelSpiraleAngle.Wheel));
                    }
                }

                // расчет экв. основного диаметра
                convertibleParameters.TransversetBasicDiameter.Pinion = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Pinion,
                   convertibleParameters.TransversePressureAngle.Pinion);

                // Base diameters must come after the pitch-diameter correction above, because they
                // scale the already corrected diameter by the cosine of the transverse pressure
                // angle.
                convertibleParameters.TransversetBasicDiameter.Wheel = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Wheel,
                       convertibleParameters.TransversePressureAngle.Wheel);


                // Hypoid flanks can have different pressure angles, so drive and coast flanks each
                // get their own transverse pressure angle and base diameter on top of the shared
                // ones above.
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    convertibleParameters.HypoidParam.TransversePressureAngleDrive.Wheel = TransversePressureAngle(pressureAngleHyp.DriveSide,
                        convertibleParameters.LinearToothAngle.Wheel);
                    convertibleParameters.HypoidParam.TransversePressureAngleCoast.Wheel = TransversePressureAngle(pressureAngleHyp.CoastSide,
                        convertibleParameters.LinearToothAngle.Wheel);

                    convertibleParameters.HypoidParam.TransversePressureAngleDrive.Pinion = TransversePressureAngle(pressureAngleHyp.DriveSide,
                        convertibleParameters.LinearToothAngle.Pinion);
                    convertibleParameters.HypoidParam.TransversePressureAngleCoast.Pinion = TransversePressureAngle(pressureAngleHyp.CoastSide,
                        convertibleParameters.LinearToothAngle.Pinion);



                    // Drive and coast base diameters reuse the same equivalent pitch diameter and
                    // differ only through their flank pressure angles.
                    convertibleParameters.HypoidParam.TransversetBasicDiameterDrive.Pinion = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Pinion,
                       convertibleParameters.HypoidParam.TransversePressureAngleDrive.Pinion);
                    convertibleParameters.HypoidParam.TransversetBasicDiameterDrive.Wheel = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Wheel,
                       convertibleParameters.HypoidParam.TransversePressureAngleDrive.Wheel);

                    convertibleParameters.HypoidParam.TransversetBasicDiameterCoast.Pinion = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Pinion,
                       convertibleParameters.HypoidParam.TransversePressureAngleCoast.Pinion);
                    convertibleParameters.HypoidParam.TransversetBasicDiameterCoast.Wheel = EquivalentBaseDiameterCalculation(convertibleParameters.TransversePitchDiameter.Wheel,
                       convertibleParameters.HypoidParam.TransversePressureAngleCoast.Wheel);
                }

                // расчет диаметров вершин и впадин, чисел зубьев
                convertibleParameters.TransverseDaReal.Pinion = convertibleParameters.TransversePitchDiameter.Pinion
                    + 2 * CurrentAddendum(geomParam.Depth.MeanAddendum.Pinion, geomParam.Angles.AddendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);
                // Tip and root diameters add or remove twice the addendum or dedendum scaled from
                // the mean point to this cone distance along the face and root angles.
                convertibleParameters.TransverseDf.Pinion = convertibleParameters.TransversePitchDiameter.Pinion
                    - 2 * CurrentDedendum(geomParam.Depth.MeanDedendum.Pinion, geomParam.Angles.DedendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);

                convertibleParameters.TransverseDaReal.Wheel = convertibleParameters.TransversePitchDiameter.Wheel
                    + 2 * CurrentAddendum(geomParam.Depth.MeanAddendum.Wheel, geomParam.Angles.AddendumAngle.Wheel,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);
                convertibleParameters.TransverseDf.Wheel = convertibleParameters.TransversePitchDiameter.Wheel
                    - 2 * CurrentDedendum(geomParam.Depth.MeanDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                // Equivalent teeth numbers follow from diameter over module, so they are usually
                // fractional; a zero module yields infinity or NaN, not an exception.
                convertibleParameters.TeethNumber.Pinion = EquivalentTeethNumber(convertibleParameters.TransversePitchDiameter.Pinion, convertibleParameters.TransverseModule.Pinion);
                convertibleParameters.TeethNumber.Wheel = EquivalentTeethNumber(convertibleParameters.TransversePitchDiameter.Wheel, convertibleParameters.TransverseModule.Wheel);
            }
            // GOST path: both members take the wheel's absolute spiral angle, and module, pressure
            // angle and teeth numbers come from the GOST helper classes, with the module based on
            // the plane gear teeth number.
            if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                // расчет значений параметров эквивалентного цилиндрового колеса
                convertibleParameters.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
                convertibleParameters.LinearToothAngle.Pinion = convertibleParameters.LinearToothAngle.Wheel;

                convertibleParameters.TransverseModule.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseModule(
                    geomParam.SpecialGeneralParamGost.PlaneGearTeethNumber, coneDistance.Wheel);
                convertibleParameters.TransverseModule.Pinion = convertibleParameters.TransverseModule.Wheel;

                convertibleParameters.TransversePressureAngle.Wheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(
                    geomParam.Angles.MeanNormalPressureAngle, Math.Abs(spiraleAngle.Wheel));
                convertibleParameters.TransversePressureAngle.Pinion = convertibleParameters.TransversePressureAngle.Wheel;

                // GOST equivalent teeth numbers are computed before the pitch diameters because
                // AdjustedEquivPitchDiameter takes them as input.
                convertibleParameters.TeethNumber.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.EquivTeethNumber(
                    geomParam.TeethNumber.Pinion, geomParam.Angles.PitchAngle.Pinion);
                convertibleParameters.TeethNumber.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.EquivTeethNumber(
                    geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel);

                convertibleParameters.TransversePitchDiameter.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivPitchDiameter(
                    convertibleParameters.TeethNumber.Pinion, geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);
                convertibleParameters.TransversePitchDiameter.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivPitchDiameter(
                   convertibleParameters.TeethNumber.Wheel, geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Wheel,
                   geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                convertibleParameters.TransversetBasicDiameter.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBaseDiameter(
                    convertibleParameters.TransversePressureAngle.Pinion, convertibleParameters.TransversePitchDiameter.Pinion);
                convertibleParameters.TransversetBasicDiameter.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBaseDiameter(
                   convertibleParameters.TransversePressureAngle.Wheel, convertibleParameters.TransversePitchDiameter.Wheel);

                // GOST addenda and dedenda start from the outer (heel) values and outer cone
                // distance, while the ISO and DIN paths start from the mean values.
                double AdjustedAddendumPinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(
                    geomParam.Depth.OuterAddendum.Pinion, geomParam.Angles.AddendumAngle.Pinion,
                    geomParam.ConeDistance.OuterPitchConeDistance.Pinion, coneDistance.Pinion);
                double AdjustedAddendumWheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedAddendum(
                   geomParam.Depth.OuterAddendum.Wheel, geomParam.Angles.AddendumAngle.Wheel,
                   geomParam.ConeDistance.OuterPitchConeDistance.Wheel, coneDistance.Wheel);

                convertibleParameters.TransverseDaReal.Pinion =
                    BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(
                    convertibleParameters.TransversePitchDiameter.Pinion, AdjustedAddendumPinion);
                convertibleParameters.TransverseDaReal.Wheel =
                    BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(
                    convertibleParameters.TransversePitchDiameter.Wheel, AdjustedAddendumWheel);

                double AdjustedDedendumPinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(
                   geomParam.Depth.OuterDedendum.Pinion, geomParam.Angles.DedendumAngle.Pinion,
                   geomParam.ConeDistance.OuterPitchConeDistance.Pinion, coneDistance.Pinion);
                double AdjustedDedendumWheel = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedDedendum(
                   geomParam.Depth.OuterDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel,
                   geomParam.ConeDistance.OuterPitchConeDistance.Wheel, coneDistance.Wheel);

                convertibleParameters.TransverseDf.Pinion =
                    BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(
                    convertibleParameters.TransversePitchDiameter.Pinion, AdjustedDedendumPinion);
                convertibleParameters.TransverseDf.Wheel =
                    BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(
                    convertibleParameters.TransversePitchDiameter.Wheel, AdjustedDedendumWheel);
            }
            // DIN path: shared linear angle, module and pressure angle taken from the wheel, with
            // per-member diameters from the DIN helper class.
            if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // расчет значений параметров эквивалентного цилиндрового колеса
                convertibleParameters.LinearToothAngle.Wheel = Math.Abs(spiraleAngle.Wheel);
                convertibleParameters.LinearToothAngle.Pinion = convertibleParameters.LinearToothAngle.Wheel;

                convertibleParameters.TransverseModule.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedTransverseModule(
                    geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel, coneDistance.Wheel);
                convertibleParameters.TransverseModule.Pinion = convertibleParameters.TransverseModule.Wheel;

                convertibleParameters.TransversePressureAngle.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedTransversePressureAngle(
                    geomParam.Angles.MeanNormalPressureAngle, Math.Abs(spiraleAngle.Wheel));
                convertibleParameters.TransversePressureAngle.Pinion = convertibleParameters.TransversePressureAngle.Wheel;

                // Inline virtual teeth number z / cos δ, for example z = 20 and δ = 30° give 20 /
                // 0.86603 ≈ 23.09; δ near 90° makes it very large.
                convertibleParameters.TeethNumber.Pinion = geomParam.TeethNumber.Pinion / Math.Cos(geomParam.Angles.PitchAngle.Pinion);
                convertibleParameters.TeethNumber.Wheel = geomParam.TeethNumber.Wheel / Math.Cos(geomParam.Angles.PitchAngle.Wheel);

                convertibleParameters.TransversePitchDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentPitchDiameter(
                    geomParam.Angles.PitchAngle.Pinion, coneDistance.Pinion);
                convertibleParameters.TransversePitchDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentPitchDiameter(
                   geomParam.Angles.PitchAngle.Wheel, coneDistance.Wheel);

                // The DIN base diameter is computed straight from the normal pressure angle, pitch
                // angle and spiral angle rather than from the transverse pressure angle set above.
                convertibleParameters.TransversetBasicDiameter.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentBasicDiameter(geomParam.Angles.MeanNormalPressureAngle,
                    geomParam.Angles.PitchAngle.Pinion, Math.Abs(spiraleAngle.Pinion), coneDistance.Pinion);
                convertibleParameters.TransversetBasicDiameter.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivalentBasicDiameter(geomParam.Angles.MeanNormalPressureAngle,
                   geomParam.Angles.PitchAngle.Wheel, Math.Abs(spiraleAngle.Wheel), coneDistance.Wheel);

                convertibleParameters.TransverseDaReal.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivTipDiameter(
                    geomParam.Angles.PitchAngle.Pinion, geomParam.Depth.MeanAddendum.Pinion, geomParam.Angles.AddendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);
                convertibleParameters.TransverseDaReal.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivTipDiameter(
                   geomParam.Angles.PitchAngle.Wheel, geomParam.Depth.MeanAddendum.Wheel, geomParam.Angles.AddendumAngle.Wheel,
                   geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);

                convertibleParameters.TransverseDf.Pinion = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivBottomDiameter(
                    geomParam.Angles.PitchAngle.Pinion, geomParam.Depth.MeanDedendum.Pinion, geomParam.Angles.DedendumAngle.Pinion,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion, coneDistance.Pinion);
                convertibleParameters.TransverseDf.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedEquivBottomDiameter(
                   geomParam.Angles.PitchAngle.Wheel, geomParam.Depth.MeanDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel,
                   geomParam.ConeDistance.MeanPitchConeDistance.Wheel, coneDistance.Wheel);
            }

            // Расчет диаметров вершин зубьев
            double stepHeadCutPinion, stepHeadCutWheel;

            // Extra tip allowance of one eighth of the mean whole depth, scaled by the ratio of
            // equivalent to mean transverse module; with ha + hf = 8 and a ratio of 1 it is 1, so
            // TransverseDa exceeds TransverseDaReal by 2. It relies on TransverseModule having
            // been set by the standard branch that ran.
            stepHeadCutPinion = 0.125 * (geomParam.Depth.MeanAddendum.Pinion + geomParam.Depth.MeanDedendum.Pinion) *
                convertibleParameters.TransverseModule.Pinion / geomParam.Module.MeanTransverseModule.Pinion;
            stepHeadCutWheel = 0.125 * (geomParam.Depth.MeanAddendum.Wheel + geomParam.Depth.MeanDedendum.Wheel) *
                convertibleParameters.TransverseModule.Wheel / geomParam.Module.MeanTransverseModule.Wheel;

            // TransverseDa is the enlarged tip diameter, while TransverseDaReal keeps the
            // geometric one computed in the standard branches.
            convertibleParameters.TransverseDa.Pinion = convertibleParameters.TransverseDaReal.Pinion + 2 * stepHeadCutPinion;
            convertibleParameters.TransverseDa.Wheel = convertibleParameters.TransverseDaReal.Wheel + 2 * stepHeadCutWheel;

            // Рассчет эвольвентного активного диаметра
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // ISO hypoid pairs get one active diameter per flank, each with its own base
                // diameter and pressure angle; every other case fills the single ActiveDiameter
                // pair.
                if (typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // Each call passes the member's pitch, base and root diameters, module,
                    // pressure angle and fillet radius coefficient to
                    // BevelThrohoid.ThrohoidTopDiameterCalc, and its return value is stored as the
                    // active diameter.
                    convertibleParameters.HypoidParam.ActiveDiameterDrive.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                       convertibleParameters.TransversePitchDiameter.Pinion, convertibleParameters.HypoidParam.TransversetBasicDiameterDrive.Pinion, convertibleParameters.TransverseDf.Pinion,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Pinion,
                       convertibleParameters.HypoidParam.TransversePressureAngleDrive.Pinion, convertibleParameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
                    convertibleParameters.HypoidParam.ActiveDiameterDrive.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                       convertibleParameters.TransversePitchDiameter.Wheel, convertibleParameters.HypoidParam.TransversetBasicDiameterDrive.Wheel, convertibleParameters.TransverseDf.Wheel,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Wheel,
                       convertibleParameters.HypoidParam.TransversePressureAngleDrive.Wheel, convertibleParameters.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);


                    convertibleParameters.HypoidParam.ActiveDiameterCoast.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                       convertibleParameters.TransversePitchDiameter.Pinion, convertibleParameters.HypoidParam.TransversetBasicDiameterCoast.Pinion, convertibleParameters.TransverseDf.Pinion,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Pinion,
                       convertibleParameters.HypoidParam.TransversePressureAngleCoast.Pinion, convertibleParameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
                    convertibleParameters.HypoidParam.ActiveDiameterCoast.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                       convertibleParameters.TransversePitchDiameter.Wheel, convertibleParameters.HypoidParam.TransversetBasicDiameterCoast.Wheel, convertibleParameters.TransverseDf.Wheel,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Wheel,
                       convertibleParameters.HypoidParam.TransversePressureAngleCoast.Wheel, convertibleParameters.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
                }
                else
                {
                    convertibleParameters.ActiveDiameter.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                        convertibleParameters.TransversePitchDiameter.Pinion, convertibleParameters.TransversetBasicDiameter.Pinion, convertibleParameters.TransverseDf.Pinion,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Pinion,
                       convertibleParameters.TransversePressureAngle.Pinion, convertibleParameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
                    convertibleParameters.ActiveDiameter.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                        convertibleParameters.TransversePitchDiameter.Wheel, convertibleParameters.TransversetBasicDiameter.Wheel, convertibleParameters.TransverseDf.Wheel,
                       convertibleParameters.EquivalentPitchCircularSpaceThickness.Wheel,
                       convertibleParameters.TransversePressureAngle.Wheel, convertibleParameters.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
                }
            }
            else
            {
                // GOST and DIN use the shared transverse values, just like the non-hypoid ISO
                // case.
                convertibleParameters.ActiveDiameter.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                    convertibleParameters.TransversePitchDiameter.Pinion, convertibleParameters.TransversetBasicDiameter.Pinion, convertibleParameters.TransverseDf.Pinion,
                   convertibleParameters.EquivalentPitchCircularSpaceThickness.Pinion,
                   convertibleParameters.TransversePressureAngle.Pinion, convertibleParameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
                convertibleParameters.ActiveDiameter.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData,
                    convertibleParameters.TransversePitchDiameter.Wheel, convertibleParameters.TransversetBasicDiameter.Wheel, convertibleParameters.TransverseDf.Wheel,
                   convertibleParameters.EquivalentPitchCircularSpaceThickness.Wheel,
                   convertibleParameters.TransversePressureAngle.Wheel, convertibleParameters.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
            }

            // Gear ratio of the equivalent pair; a zero pinion teeth number gives infinity or NaN.
            convertibleParameters.Ratio = convertibleParameters.TeethNumber.Wheel / convertibleParameters.TeethNumber.Pinion;

            // Half the equivalent pitch diameter, that is, the equivalent pitch radius for each
            // member.
            convertibleParameters.CorrectionAlongEquivalentToothVertical.Pinion = 0.5 * convertibleParameters.TransversePitchDiameter.Pinion;
            convertibleParameters.CorrectionAlongEquivalentToothVertical.Wheel = 0.5 * convertibleParameters.TransversePitchDiameter.Wheel;

            // угол дуги постоянной хорды
            convertibleParameters.PitchTicknessAngle.Pinion = ChordToCircularAngle(coneChordTooth.Pinion,
                convertibleParameters.TransversePitchDiameter.Pinion);
            // Converts the cone chord tooth thickness into the central angle it subtends on the
            // equivalent pitch circle.
            convertibleParameters.PitchTicknessAngle.Wheel = ChordToCircularAngle(coneChordTooth.Wheel,
                convertibleParameters.TransversePitchDiameter.Wheel);

            // дуга толщины зуба
            pitchTicknessChord.Pinion = 0.5 * convertibleParameters.PitchTicknessAngle.Pinion *
                convertibleParameters.TransversePitchDiameter.Pinion;
            // Arc length is angle times radius, for example a 0.20034 rad angle on a 50 diameter
            // gives 0.5 · 0.20034 · 50 ≈ 5.008, slightly longer than the 5 chord it came from.
            pitchTicknessChord.Wheel = 0.5 * convertibleParameters.PitchTicknessAngle.Wheel *
                convertibleParameters.TransversePitchDiameter.Wheel;

            // угол дуги впадины зуба
            spaceAngle.Pinion = ChordToCircularAngle(coneChordSpace.Pinion, convertibleParameters.TransversePitchDiameter.Pinion);
            // The same chord-to-angle conversion, applied to the space width.
            spaceAngle.Wheel = ChordToCircularAngle(coneChordSpace.Wheel, convertibleParameters.TransversePitchDiameter.Wheel);

            // дуга впадины зуба
            spaceChord.Pinion = 0.5 * spaceAngle.Pinion * convertibleParameters.TransversePitchDiameter.Pinion;
            spaceChord.Wheel = 0.5 * spaceAngle.Wheel * convertibleParameters.TransversePitchDiameter.Wheel;

            // угол толщины зуба в основной окружности
            convertibleParameters.BasicTicknessAngle.Pinion = BasicThicknessAngleCalculation(
                convertibleParameters.PitchTicknessAngle.Pinion, convertibleParameters.TransversePressureAngle.Pinion);
            // Tooth thickness angle carried to the base circle by adding two involute values of
            // the transverse pressure angle to the pitch thickness angle.
            convertibleParameters.BasicTicknessAngle.Wheel = BasicThicknessAngleCalculation(
                convertibleParameters.PitchTicknessAngle.Wheel, convertibleParameters.TransversePressureAngle.Wheel);

            // расчёт угла поворота зубчатого венца до противоположной впадины
            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                // Start at zero so that a side type matching neither branch below yields zero
                // rotation angles on both sides.
                double invPitchThicknessChordAngleDrivePinion = 0;
                double invPitchThicknessChordAngleDriveWheel = 0;
                double invPitchThicknessChordAngleCoastPinion = 0;
                double invPitchThicknessChordAngleCoastWheel = 0;

                // Each flank angle is half the space angle less that flank's involute; with
                // DoNotChange the drive value uses the drive pressure angle.
                if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DoNotChange)
                {
                    invPitchThicknessChordAngleDrivePinion = 0.5 * spaceAngle.Pinion -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleDrive.Pinion);
                    invPitchThicknessChordAngleDriveWheel = 0.5 * spaceAngle.Wheel -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleDrive.Wheel);

                    invPitchThicknessChordAngleCoastPinion = 0.5 * spaceAngle.Pinion -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleCoast.Pinion);
                    invPitchThicknessChordAngleCoastWheel = 0.5 * spaceAngle.Wheel -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleCoast.Wheel);
                }
                // DriveSideIsRight swaps the pressure angles, so the drive variables take the
                // coast flank's involute and the coast variables take the drive flank's involute.
                if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                {
                    invPitchThicknessChordAngleDrivePinion = 0.5 * spaceAngle.Pinion -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleCoast.Pinion);
                    invPitchThicknessChordAngleDriveWheel = 0.5 * spaceAngle.Wheel -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleCoast.Wheel);

                    invPitchThicknessChordAngleCoastPinion = 0.5 * spaceAngle.Pinion -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleDrive.Pinion);
                    invPitchThicknessChordAngleCoastWheel = 0.5 * spaceAngle.Wheel -
                        Inv.CalculateInv(convertibleParameters.HypoidParam.TransversePressureAngleDrive.Wheel);
                }

                // The right rotation is positive and takes the coast result, while the left
                // rotation is the negated drive result, so the two sides can differ in size.
                convertibleParameters.RotationAngleToothToSpaceRight.Pinion = invPitchThicknessChordAngleCoastPinion;
                convertibleParameters.RotationAngleToothToSpaceRight.Wheel = invPitchThicknessChordAngleCoastWheel;

                convertibleParameters.RotationAngleToothToSpaceLeft.Pinion = -invPitchThicknessChordAngleDrivePinion;
                convertibleParameters.RotationAngleToothToSpaceLeft.Wheel = -invPitchThicknessChordAngleDriveWheel;
            }
            else
            {
                // Symmetric case: half of (space angle − 2·inv α) equals half the space angle
                // minus one involute, and the left side is simply its negative.
                double invPitchThicknessChordAnglePinion = spaceAngle.Pinion
                    - 2 * Inv.CalculateInv(convertibleParameters.TransversePressureAngle.Pinion);
                double invPitchThicknessChordAngleWheel = spaceAngle.Wheel
                    - 2 * Inv.CalculateInv(convertibleParameters.TransversePressureAngle.Wheel);

                convertibleParameters.RotationAngleToothToSpaceRight.Pinion = 0.5 * invPitchThicknessChordAnglePinion;
                convertibleParameters.RotationAngleToothToSpaceRight.Wheel = 0.5 * invPitchThicknessChordAngleWheel;

                convertibleParameters.RotationAngleToothToSpaceLeft.Pinion = -convertibleParameters.RotationAngleToothToSpaceRight.Pinion;
                convertibleParameters.RotationAngleToothToSpaceLeft.Wheel = -convertibleParameters.RotationAngleToothToSpaceRight.Wheel;
            }

            // толщины и впадины
            convertibleParameters.EquivalentPitchCircularToothThickness.Pinion = pitchTicknessChord.Pinion;
            // Thickness fields are written only at this point, after the active-diameter calls
            // above have already read the space thickness field.
            convertibleParameters.EquivalentPitchCircularToothThickness.Wheel = pitchTicknessChord.Wheel;
            convertibleParameters.EquivalentPitchCircularSpaceThickness.Pinion = spaceChord.Pinion;
            convertibleParameters.EquivalentPitchCircularSpaceThickness.Wheel = spaceChord.Wheel;

            if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                // ISO and DIN both use the profile shift coefficient, while GOST uses its own
                // offset coefficient; any other standard leaves Offset as constructed.
                convertibleParameters.Offset.Pinion = geomParam.Thickness.ProfileShiftCoefficient.Pinion;
                convertibleParameters.Offset.Wheel = geomParam.Thickness.ProfileShiftCoefficient.Wheel;
            }
            else if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                convertibleParameters.Offset.Pinion = geomParam.SpecialGeneralParamGost.OffsetCoef.Pinion;
                convertibleParameters.Offset.Wheel = geomParam.SpecialGeneralParamGost.OffsetCoef.Wheel;
            }
            else if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
            {
                // Assigns the whole pair object rather than copying its two values one by one.
                convertibleParameters.Offset = geomParam.Thickness.ProfileShiftCoefficient;
            }

            return convertibleParameters;
        }

        /// <summary>
        /// Расчёт диаметра делительного цилиндра
        /// </summary>
        /// <param name="coneDistance"></param>
        /// <param name="pitchAngle"></param>
        /// <returns></returns>
        public static double EquivalentPitchDiameterCalculation(double coneDistance, double pitchAngle)
        {
            // Back-cone (Tredgold) pitch diameter: twice the cone distance times the tangent of
            // the pitch angle; δ at 90° gives an unbounded result.
            return 2 * coneDistance * Math.Tan(pitchAngle);
        }
        /// <summary>
        /// Расчёт диаметра делительного цилиндра по данным хорды
        /// </summary>
        /// <param name="triangleSide"></param>
        /// <param name="triangleBase"></param>
        /// <returns></returns>
        public static double EquivalentPitchDiameterCalculationByChord(double triangleSide, double triangleBase)
        {
            // Altitude of an isosceles triangle with equal sides triangleSide and base
            // triangleBase, that is, sqrt(side² − (base/2)²); a base longer than twice the side
            // gives NaN.
            return Math.Sqrt(triangleSide * triangleSide - 0.5 * triangleBase * (0.5 * triangleBase));
        }

        /// <summary>
        /// Расчет угла зацепления в торцевом сечении
        /// </summary>
        /// <param name="equivToothLineanAngle"></param>
        /// <param name="PressureAngle"></param>
        /// <returns></returns>
        public static double TransversePressureAngle(double pressureAngle, double equivToothLineanAngle)
        {
            // Converts a normal pressure angle into the transverse section as atan(tan α / cos β);
            // α = 20° and β = 35° give atan(0.36397 / 0.81915) ≈ 23.96°. β = 0 returns α
            // unchanged. All angles are in radians, as Math expects.
            return Math.Atan(Math.Tan(pressureAngle) / Math.Cos(equivToothLineanAngle));
        }

        /// <summary>
        /// Расчёт диаметра основной окружности!!
        /// </summary>
        /// <param name="equivalentPitchDiameter"></param>
        /// <param name="transversePressureAngle"></param>
        /// <returns></returns>
        public static double EquivalentBaseDiameterCalculation(double equivalentPitchDiameter, double transversePressureAngle)
        {
            // Base diameter is pitch diameter times the cosine of the transverse pressure angle,
            // for example 57.735 · cos 23.96° ≈ 52.75.
            return equivalentPitchDiameter * Math.Cos(transversePressureAngle);
        }

        /// <summary>
        /// Расчет эквивалентного торцевого модуля
        /// </summary>
        /// <returns></returns>
        public static double EquivalentTransverseModule(BevelStandardGeometricalParameters geomParam, BevelToothType toothType, BevelDoublePair currentConeDistance, BevelDoublePair currentSpiralAngle, double equivToothLineanAngle)
        {
            // The current normal module from BevelCircularConeChordParametersCalc divided by the
            // cosine of the linear tooth angle, for example 4 / cos 35° ≈ 4.883; only
            // currentConeDistance, currentSpiralAngle and the tooth type reach the normal-module
            // call.
            return BevelCircularConeChordParametersCalc.CurrentNormalModuleCalculationISO(geomParam, toothType, currentConeDistance, currentSpiralAngle) / Math.Cos(equivToothLineanAngle);
        }

        /// <summary>
        /// Расчет эквивалентного числа зубьев
        /// </summary>
        /// <param name="pitchDiameter"></param>
        /// <param name="transverseModule"></param>
        /// <returns></returns>
        public static double EquivalentTeethNumber(double pitchDiameter, double transverseModule)
        {
            // No rounding: the equivalent teeth number stays fractional, as the ratio and diameter
            // formulas need.
            return pitchDiameter / transverseModule;
        }

        /// <summary>
        /// Расчёт эквивалентного угла толщины новобазового контура в основной окружности
        /// </summary>
        /// <param name="pitchThicknessAngle"></param>
        /// <param name="tanPresseAngle"></param>
        /// <returns></returns>
        public static double BasicThicknessAngleCalculation(double pitchThicknessAngle, double tanPresseAngle)
        {
            // Equals pitchThicknessAngle + 2·inv(angle); the caller passes the transverse pressure
            // angle itself, not its tangent.
            return 2 * (0.5 * pitchThicknessAngle + Inv.CalculateInv(tanPresseAngle));
        }

        /// <summary>
        /// Расчёт толщины впадин зубчатого колеса по образующей конуса в дополнительном конусе
        /// </summary>
        /// <param name="pressureAngle"></param>
        /// <param name="transversePressureAngle"></param>
        /// <param name="transverseDiameter"></param>
        /// <param name="teethNumber"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double EquivalentBasicSpaceThickness(double pressureAngle, double transversePressureAngle, double basicDiameter, double teethNumber, double offset)
        {
            // The pressure angle at the base circle, found by passing the base diameter as both
            // arguments of EquivalentCurrentPressureAngle.
            double basicPresseAngle = BevelOutParameters.EquivalentCurrentPressureAngle(basicDiameter, basicDiameter);

            // Base diameter times π, less the profile-shift term 4·x·tan α / (2z), less the
            // difference of involutes between the transverse and base pressure angles.
            return basicDiameter * (Math.PI - ((4 * offset * Math.Tan(pressureAngle)) / (2 * teethNumber)) - (Inv.CalculateInv(transversePressureAngle) - Inv.CalculateInv(basicPresseAngle)));

        }

        /// <summary>
        /// Расчёт толщины впадин зубчатого колеса по начальной окружности в дополнительном конусе
        /// </summary>
        /// <param name="pressureAngle"></param>
        /// <param name="basicDiameter"></param>
        /// <param name="teethNumber"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double EquivalentPitchTransverseSpaceThickness(double pressureAngle, double basicDiameter, double teethNumber, double offset)
        {
            // With zero offset this reduces to d_b·π / (2z); a positive offset narrows the space
            // by 4·x·tan α before dividing by 2z.
            return basicDiameter * ((Math.PI - 4 * offset * Math.Tan(pressureAngle)) / (2 * teethNumber));
        }

        public static double ChordToCircularAngle(double chord, double equivalentDiameter)
        {
            // Central angle 2·asin(s / d) for a chord s on a circle of diameter d: s = 5 and d =
            // 50 give 2·asin(0.1) ≈ 0.20034 rad. A chord longer than the diameter makes Math.Asin
            // return NaN.
            return 2 * Math.Asin(chord / equivalentDiameter);
        }

        /// <summary>
        /// Расчёт дистанции между средней точкой и текущим сечением по образующей конуса.
        /// </summary>
        /// <param name="meanConeDistance"></param>
        /// <param name="currentConeDistance"></param>
        /// <returns></returns>
        public static double CurrentDepthDistanceFormMeanPoint(double meanConeDistance, double currentConeDistance)
        {
            // Signed distance along the cone generator: positive when the current section lies
            // beyond the mean point, negative when it lies before it, zero at the mean point.
            return currentConeDistance - meanConeDistance;
        }

        /// <summary>
        /// Расчет текущей головки зуба
        /// </summary>
        /// <param name="meanAddendum"></param>
        /// <param name="addendumAngle"></param>
        /// <param name="meanConeDistance"></param>
        /// <param name="currentConeDistance"></param>
        /// <returns></returns>
        public static double CurrentAddendum(double meanAddendum, double addendumAngle, double meanConeDistance, double currentConeDistance)
        {
            double addendumApexDistance = CurrentDepthDistanceFormMeanPoint(meanConeDistance, currentConeDistance);
            // The mean addendum grows or shrinks linearly with the face angle: mean 3, addendum
            // angle 2° and sections at 60 and 70 give 3 + 10 · 0.03492 ≈ 3.349.
            return meanAddendum + addendumApexDistance * Math.Tan(addendumAngle);
        }

        /// <summary>
        /// Расчет текущей ножки зуба
        /// </summary>
        /// <param name="meanDedendum"></param>
        /// <param name="dedendumAngle"></param>
        /// <param name="meanConeDistance"></param>
        /// <param name="currentConeDistance"></param>
        /// <returns></returns>
        public static double CurrentDedendum(double meanDedendum, double dedendumAngle, double meanConeDistance, double currentConeDistance)
        {
            double dedendumApexDistance = CurrentDepthDistanceFormMeanPoint(meanConeDistance, currentConeDistance);
            // Same linear scaling as the addendum but along the root angle, so a section before
            // the mean point gives a dedendum smaller than the mean value.
            return meanDedendum + dedendumApexDistance * Math.Tan(dedendumAngle);
        }
    }
}
