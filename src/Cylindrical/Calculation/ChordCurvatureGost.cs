/*
 * Computes the constant chord of a tooth, its height, the base helix angle βb and a value along
 * the line of action at the chord points. Three of the four methods use a sign of -1 when the
 * dialog type is Internal and the analysed object is the Gear, and +1 otherwise, so internal gear
 * teeth get mirrored terms. Calculate calls both CalculateConstantChord and CalculateBetaB, and
 * CalculateHeightChord calls CalculateConstantChord. No state is kept, so the calls can come in
 * any order.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс расчета хорды для зубчатого колеса и зубчатой рейки по ГОСТ 9178-81.
    /// </summary>
    class ChordCurvatureGost
    {
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset, double basicDiameter)
        {
            double signForInternalGear;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // The result is half of db·tan(TanPressureAngle) plus or minus the constant chord
            // times cos βb / cos(TanPressureAngle). The chord term is subtracted for an internal
            // gear.
            return 0.5 * (basicDiameter * Math.Tan(estimatedParameters.TanPressureAngle) + signForInternalGear * CalculateConstantChord(data, 
                typeObject, estimatedParameters, offset) * Math.Cos(CalculateBetaB(estimatedParameters)) / Math.Cos(estimatedParameters.TanPressureAngle));
        }

        // Формула 7.114, стр. 452, ч. 2 книги О.А. Баумана "Зубчатые колеса".
        public static double CalculateBetaB(EstimatedParameters estimatedParameters)
        {
            // βb = asin(sin β·cos α). With RadToothLeaningAngle = 0 it is 0, so cos βb = 1 and
            // straight teeth reduce to the plain transverse terms.
            return Math.Asin(Math.Sin(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        // Формулы 7.108 и 7.115, стр. 452 - 455, ч.2 книги Баумана.
        public static double CalculateConstantChord(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double offset)
        {
            double signForInternalGear;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // Chord = m·(π/2·cos²α ± x·sin 2α). Example: α = 20°, x = 0, m = 2 gives
            // 2·1.5708·0.8830 ≈ 2.774.
            return (0.5 * Math.PI * Math.Pow(Math.Cos(estimatedParameters.RadPressureAngle), 2) + signForInternalGear * offset * Math.Sin(2 * estimatedParameters.RadPressureAngle)) * estimatedParameters.Module;
        }

        public static double CalculateHeightChord(DialogData data, AnalysisType typeObject,  EstimatedParameters estimatedParameters, double offset, double Da, double pithDiameter)
        {
            double signForInternalGear;
            if (data.Type == Type.Internal && typeObject == AnalysisType.Gear)
            {
                signForInternalGear = -1;
            }
            else
            {
                signForInternalGear = 1;
            }
            // With the sign s, s·(Da − d) becomes d − Da for the internal gear, so the diameter
            // term stays positive when Da is below d.
            return 0.5 * ((signForInternalGear * Da - signForInternalGear * pithDiameter) - CalculateConstantChord(data, typeObject, estimatedParameters, offset) * 
                Math.Tan(estimatedParameters.RadPressureAngle));
        }

    } //conec class ChordCurvatureGost

} //end space TFlex.Gears.Cylindrical.Calculation
