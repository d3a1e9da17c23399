/*
 * Holds backlash-related accuracy parameters for a gear pair, along with two static conversions.
 * Parameter_j_nmin and Parameter_fa are single AccuracyDataObj values and the rest are
 * AccuracyDataPair values, all created at construction. Both static methods use one formula: they
 * divide a value by sin(angleAlfaD) times cos of the angle from ChordCurvatureGost.CalculateBetaB,
 * then round to a whole number.
 */
using TFlex.Gears.Cylindrical.Calculation;
using System;


namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyBacklash
    {
        /// <summary>
        /// Math.Sin and Math.Cos take radians, so angleAlfaD must be in radians. Math.Round rounds
        /// to the nearest integer, with halves going to even. Example: 20 divided by 0.342 times 1
        /// is 58.48, which rounds to 58.
        /// </summary>
        public static double CalculateParameterEMs(EstimatedParameters estimatedParameters, double angleAlfaD, double parameterEWmsi)
        {
            var parameterBeta_b = ChordCurvatureGost.CalculateBetaB(estimatedParameters);
            var parameterEms = Math.Round(parameterEWmsi / (Math.Sin(angleAlfaD) * Math.Cos(parameterBeta_b)));
            return parameterEms;
        }
        /// <summary>
        /// Uses the same divisor as CalculateParameterEMs. If sin(angleAlfaD) is zero, the result
        /// is infinity or NaN, and Math.Round returns that unchanged.
        /// </summary>
        public static double CalculateParameterTM(EstimatedParameters estimatedParameters, double angleAlfaD, double parameterTWm)
        {
            var parameterBeta_b = ChordCurvatureGost.CalculateBetaB(estimatedParameters);
            var parameterTm = Math.Round(parameterTWm / (Math.Sin(angleAlfaD) * Math.Cos(parameterBeta_b)));
            return parameterTm;
        }

        public AccuracyDataObj Parameter_j_nmin { get; set; } = new AccuracyDataObj();
        public AccuracyDataObj Parameter_fa { get; set; } = new AccuracyDataObj();
        public AccuracyDataPair ParameterEHsi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTH { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEWsi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEWmsi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTWm { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTW { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEcs { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTc { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEalfaDoubledash_s { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEalfaDoubledash_i { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterEMs { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTM { get; set; } = new AccuracyDataPair();
    }
}
