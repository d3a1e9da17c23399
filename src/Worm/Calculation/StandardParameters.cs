/*
 * CalculateParam fills a new StandardParameters with the inspection dimensions for the one
 * standard chosen in wormGear.Input.StandardControllInput.Standard. The other two nested parameter
 * sets keep their freshly constructed state. Every branch reads the first GearData in calcData,
 * and an empty list skips all branches, so the object is returned untouched. The GOST and globoid
 * GOST branches work out chord, chord height and dimension over rolls from closed formulas in
 * GostParameters and GloboidGostParameters. The DIN branch mostly copies values already stored in
 * each entry's StandardControllDin, turns roll-centre diameters into dimensions over rolls, takes
 * maximum and minimum values from the second and third entries, and zeroes any group whose
 * validity flag fails in any of them.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Класс расчета стандартных расчетов
    /// </summary>
    partial class StandardParameters
    {
        /// <summary>
        /// Свойства параметров ГОСТа
        /// </summary>
        public GostParameters Gost { get; set; } = new GostParameters();

        /// <summary>
        /// Свойства параметров DIN
        /// </summary>
        public DinParameters Din { get; set; } = new DinParameters();

        /// <summary>
        /// Свойства параметров глобоидного ГОСТа
        /// </summary>
        public GloboidGostParameters GloboidGost { get; set; } = new GloboidGostParameters();

        /// <summary>
        /// Метод расчета классов стандартов
        /// </summary>
        /// <param name="wormGear">Класс червячной передачи</param>
        /// <param name="calcData">List расчетных червяков</param>
        /// <returns>Класс стандартных расчетов</returns>
        public static StandardParameters CalculateParam(WormGearPair wormGear, List<GearData> calcData)
        {
            // Result container; the three nested parameter objects are created by their property
            // initializers, so a branch that does not run leaves its set as constructed.
            StandardParameters standardOutParameters = new StandardParameters();
            // Расчет ГОСТа
            if (wormGear.Input.StandardControllInput.Standard == StandardParametersType.Gost && calcData.Count != 0)
            {
                // Only the first calculated entry feeds the GOST formulas; any further entries in
                // calcData are ignored on this path.
                GearData gearData0 = calcData[0];
                // The roll diameter comes from the user input, not from the calculation, and is
                // stored first because DimensionByRollWorm below reads it back from the output
                // object.
                standardOutParameters.Gost.RollDiameterWorm = wormGear.Input.StandardControllInput.Gost.RollDiameter_D.Value;
                // The thickness coefficient is multiplied by π before the call, and ChordCalc
                // returns that product times module times cos γ. For example, coefficient 0.5,
                // module 4 and γ = 0 give s* ≈ 1.5708 and a chord of ≈ 6.283.
                standardOutParameters.Gost.ChordWorm = GostParameters.ChordCalc(gearData0.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                                gearData0.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                                gearData0.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI);
                // Must run after ChordWorm is set, because the chord just computed is one of the
                // inputs to the height formula.
                standardOutParameters.Gost.HeightChordWorm = GostParameters.HeightChordCalc(gearData0.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                                            gearData0.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                                            gearData0.WormTypeModelData.BasicRack.AddendumCoefficient_star_ham.Worm,
                                                                                            standardOutParameters.Gost.ChordWorm,
                                                                                            gearData0.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm);
                // Uses the input roll diameter stored above. For example, d1 = 40, p1 = 4π ≈
                // 12.566, s*·m ≈ 6.283, γ = 0, α = 20° and D = 7 give 40 − 6.283/0.364 +
                // 7·(1/0.342 + 1) ≈ 40 − 17.263 + 27.466 ≈ 50.20.
                standardOutParameters.Gost.DimensionByRollWorm = GostParameters.DimensionByRollCalc(gearData0.WormStandardGeometricalParameters.Module.AxialModule_mx1,
                                                                                                    gearData0.WormStandardGeometricalParameters.Angle.ReferenceLeadAngle_gammam1,
                                                                                                    gearData0.WormStandardGeometricalParameters.Angle.NormalPressureAngle_alfan,
                                                                                                    gearData0.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm,
                                                                                                    gearData0.WormStandardGeometricalParameters.Pitch.AxialPitch_px1,
                                                                                                    gearData0.WormStandardGeometricalParameters.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI,
                                                                                                    standardOutParameters.Gost.RollDiameterWorm);
            }
            // Расчет DIN
            if (wormGear.Input.StandardControllInput.Standard == StandardParametersType.Din && calcData.Count != 0)
            {
                // The first entry supplies the nominal DIN values; the next two lines set up
                // placeholders for the maximum and minimum entries.
                GearData gearData0 = calcData[0];
                // These fresh objects stay in place unless calcData holds exactly three entries.
                // The validity checks further down read their flags in either case.
                GearData gearData1 = new GearData();
                GearData gearData2 = new GearData();
                // Chord and measuring diameter over rolls are not recalculated here; they are
                // copied from the values already stored in the first entry's StandardControllDin.
                standardOutParameters.Din.Chord.Worm                        = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                standardOutParameters.Din.Chord.Wheel                       = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;
                standardOutParameters.Din.MeasureDiameterByRoll.Worm        = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Worm;
                standardOutParameters.Din.MeasureDiameterByRoll.Wheel       = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterByRoll.Wheel;
                // The roll diameters come from the user input, cast to double, and are stored
                // before the DimensionByRollCalc calls that read them back.
                standardOutParameters.Din.RollDiameter.Worm                 = (double)wormGear.Input.StandardControllInput.Din.RollDiameter_D;
                standardOutParameters.Din.RollDiameter.Wheel                = (double)wormGear.Input.StandardControllInput.Din.RollDiameterWheel_D;
                // For the worm the tooth count argument is irrelevant, so 0 is passed and the
                // result is simply roll-centre diameter plus roll diameter.
                standardOutParameters.Din.DimensionByRoll.Worm              = DinParameters.DimensionByRollCalc(WormToothType.Worm,
                                                                                                                standardOutParameters.Din.RollDiameter.Worm,
                                                                                                                gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm,
                                                                                                                0);
                // For the wheel the tooth count decides the formula: with an even count the result
                // is centre diameter plus roll diameter, and with an odd count the centre diameter
                // is scaled by cos(π/(2z)) first.
                standardOutParameters.Din.DimensionByRoll.Wheel             = DinParameters.DimensionByRollCalc(WormToothType.Wheel,
                                                                                                                standardOutParameters.Din.RollDiameter.Wheel,
                                                                                                                gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                                                gearData0.WormStandardGeometricalParameters.TeethNumber_z.Wheel);
                // The general-normal results for the wheel are copied unchanged from the first
                // entry.
                standardOutParameters.Din.MeasureDiameterGeneralNormalWheel = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.MeasureDiameterGeneralNormalWheel;
                standardOutParameters.Din.GeneralNormalWheel                = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                // Maximum and minimum values are filled only when exactly three entries are
                // present: index 1 gives the maximum values and index 2 the minimum values. For
                // any other count these properties keep their constructed values.
                if (calcData.Count == 3)
                {
                    gearData1 = calcData[1];
                    gearData2 = calcData[2];
                    // Chord limits are copied from the second and third entries without
                    // recalculation.
                    standardOutParameters.Din.ChordMax.Worm                 = gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                    standardOutParameters.Din.ChordMax.Wheel                = gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;
                    standardOutParameters.Din.ChordMin.Worm                 = gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Worm;
                    standardOutParameters.Din.ChordMin.Wheel                = gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.Chord.Wheel;
                    // Maximum dimension over rolls uses the same input roll diameter as the
                    // nominal value, but the roll-centre diameter of the second entry.
                    standardOutParameters.Din.DimensionByRollMax.Worm       = DinParameters.DimensionByRollCalc(WormToothType.Worm,
                                                                                                                standardOutParameters.Din.RollDiameter.Worm,
                                                                                                                gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm,
                                                                                                                0);
                    // The wheel tooth count is always read from the first entry, even when the
                    // centre diameter comes from the second or third.
                    standardOutParameters.Din.DimensionByRollMax.Wheel      = DinParameters.DimensionByRollCalc(WormToothType.Wheel,
                                                                                                                standardOutParameters.Din.RollDiameter.Wheel,
                                                                                                                gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                                                gearData0.WormStandardGeometricalParameters.TeethNumber_z.Wheel);
                    // Minimum dimension over rolls is built the same way from the third entry's
                    // roll-centre diameter.
                    standardOutParameters.Din.DimensionByRollMin.Worm       = DinParameters.DimensionByRollCalc(WormToothType.Worm,
                                                                                                                standardOutParameters.Din.RollDiameter.Worm,
                                                                                                                gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Worm,
                                                                                                                0);
                    standardOutParameters.Din.DimensionByRollMin.Wheel      = DinParameters.DimensionByRollCalc(WormToothType.Wheel,
                                                                                                                standardOutParameters.Din.RollDiameter.Wheel,
                                                                                                                gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.RollCenterDiameter.Wheel,
                                                                                                                gearData0.WormStandardGeometricalParameters.TeethNumber_z.Wheel);
                    // General-normal limits come straight from the second and third entries.
                    standardOutParameters.Din.GeneralNormalWheelMax         = gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                    standardOutParameters.Din.GeneralNormalWheelMin         = gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.GeneralNormalWheel;
                }
                // The validity flags are copied from the first entry first; some of them are
                // cleared below if another entry fails.
                standardOutParameters.Din.WormChordIsCorrect                = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect;
                standardOutParameters.Din.WheelChordIsCorrect               = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelChordIsCorrect;
                standardOutParameters.Din.WormRusultRollIsCorrect           = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect;
                standardOutParameters.Din.WheelRusultRollIsCorrect          = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect;
                standardOutParameters.Din.WheelGeneralNormalIsCorrect       = gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect;
                // Удаление не корректных результатов в estimated
                if (!gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect 
                    || !gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect 
                    || !gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormChordIsCorrect)
                {
                    // If the worm chord is invalid in any of the three entries, nominal, maximum
                    // and minimum are zeroed together, so a partial set of chord values is never
                    // reported.
                    standardOutParameters.Din.Chord.Worm            = 0;
                    standardOutParameters.Din.ChordMax.Worm         = 0;
                    standardOutParameters.Din.ChordMin.Worm         = 0;
                }
                // The same all-or-nothing rule applies to the worm roll measurement; in this block
                // the output flag is also cleared, because the first entry alone may have reported
                // success.
                if (!gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect 
                    || !gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect 
                    || !gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.WormRusultRollIsCorrect)
                {
                    // All worm roll dimensions, including the measuring diameter, are zeroed so
                    // that no stale value remains next to a false flag.
                    standardOutParameters.Din.DimensionByRoll.Worm          = 0;
                    standardOutParameters.Din.DimensionByRollMax.Worm       = 0;
                    standardOutParameters.Din.DimensionByRollMin.Worm       = 0;
                    standardOutParameters.Din.MeasureDiameterByRoll.Worm    = 0;
                    standardOutParameters.Din.WormRusultRollIsCorrect       = false;
                }
                // Wheel roll measurement follows the same pattern, with the flags of all three
                // entries combined by OR.
                if (!gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect 
                    || !gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect 
                    || !gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelRusultRollIsCorrect)
                {
                    // Nominal, maximum and minimum wheel dimensions over rolls and the wheel
                    // measuring diameter are cleared together.
                    standardOutParameters.Din.DimensionByRoll.Wheel         = 0;
                    standardOutParameters.Din.DimensionByRollMax.Wheel      = 0;
                    standardOutParameters.Din.DimensionByRollMin.Wheel      = 0;
                    standardOutParameters.Din.MeasureDiameterByRoll.Wheel   = 0;
                    standardOutParameters.Din.WheelRusultRollIsCorrect      = false;
                }
                // The wheel general normal is treated the same way: one failing entry invalidates
                // the whole group.
                if (!gearData0.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect 
                    || !gearData1.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect 
                    || !gearData2.WormOutParameters.AdditionalOutParameters.StandardControllDin.WheelGeneralNormalIsCorrect)
                {
                    // The measuring diameter of the general normal is cleared as well, so that it
                    // cannot point to a position with no valid dimension.
                    standardOutParameters.Din.GeneralNormalWheel                = 0;
                    standardOutParameters.Din.GeneralNormalWheelMax             = 0;
                    standardOutParameters.Din.GeneralNormalWheelMin             = 0;
                    standardOutParameters.Din.MeasureDiameterGeneralNormalWheel = 0;
                    standardOutParameters.Din.WheelGeneralNormalIsCorrect       = false;
                }
            }
            // Расчет глобоидного ГОСТа
            if (wormGear.Input.StandardControllInput.Standard == StandardParametersType.GloboidGost && calcData.Count != 0)
            {
                // The globoid branch reads only the geometry of the first entry and computes
                // everything with closed formulas; it copies nothing.
                GeometricalParameters geomParam = calcData[0].WormStandardGeometricalParameters;
                // The worm chord is d2·sin(s/d2)·cos γ, with the wheel reference diameter used as
                // the arc diameter for the worm thread thickness.
                standardOutParameters.GloboidGost.ChordWorm             = GloboidGostParameters.ChordWormCalc(geomParam.Angle.ReferenceLeadAngle_gammam1,
                                                                                                              geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel,
                                                                                                              geomParam.Thickness.ReferenceAxialThreadThickness_smx1);
                // Height to the worm chord is ha1 − d2·sin²(s/(2·d2)); the sine term corrects the
                // addendum for the curvature of the arc.
                standardOutParameters.GloboidGost.HeightChordWorm       = GloboidGostParameters.HeightChordWormCalc(geomParam.Depth.ReferenceAddendum_ham.Worm,
                                                                                                                geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel,
                                                                                                                geomParam.Thickness.ReferenceAxialThreadThickness_smx1);
                // Passed as the thickness correction to ChordWheelCalc; at 0 that formula reduces
                // to d2·sin(sm2/d2)·cos γ.
                double delta_so = 0;
                // The wheel chord uses the transverse tooth thickness in the same arc-to-chord
                // conversion as the worm.
                standardOutParameters.GloboidGost.ChordWheel            = GloboidGostParameters.ChordWheelCalc(geomParam.Angle.ReferenceLeadAngle_gammam1,
                                                                                                              geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel,
                                                                                                              geomParam.Thickness.ReferenceTransverseToothThickness_sm2,
                                                                                                              delta_so);
                // Height to the wheel chord adds d2·sin²(sm2/(2·d2)) to the wheel addendum instead
                // of subtracting it.
                standardOutParameters.GloboidGost.HeightChordWheel      = GloboidGostParameters.HeightChordWheelCalc(geomParam.Depth.ReferenceAddendum_ham.Wheel,
                                                                                                                 geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel,
                                                                                                                 geomParam.Thickness.ReferenceTransverseToothThickness_sm2);
            }
            // Returned even when no branch ran, in which case all three parameter sets are as
            // constructed.
            return standardOutParameters;
        }
    }
}
