/*
 * Provides the closed-form fallbacks that CalculateParam uses for accuracy values when a
 * standard-table lookup misses. Most methods take a coefficient pair from four-entry arrays
 * indexed by accuracy grade minus 6, so they accept grades 6 to 9 only. They combine that pair
 * with the module, a diameter, an arc length or the centre distance. The rest either scale or
 * combine results of other methods, or take a coupling value of 1 to 5. All are static and hold no
 * state, so any order between them comes only from the caller passing earlier results in.
 */
using System;

namespace TFlex.Gears.Worm.Calculation
{
    internal class GloboidAccuracyFunction
    {
        #region Method_Kinematics

        #region Method_Fr
        /// <summary>
        /// Computes A·√d + B with the grade's pair; for grade 7 and d = 100 that is 4.45·10 + 9.0 =
        /// 53.5. A grade outside 6 to 9 indexes past the arrays and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static double Parameter_Fp(int accuracyGradeKinematicsWheel, double pitchDiameterWheel)
        {
            double[] coefficientA = new double[4] { 3.15, 4.45, 6.3, 9.0 };
            double[] coefficientB = new double[4] { 6.0, 9.0, 12.5, 18.0 };
            double parameter_fp = coefficientA[accuracyGradeKinematicsWheel - 6] * Math.Sqrt(pitchDiameterWheel) + coefficientB[accuracyGradeKinematicsWheel - 6];
            return parameter_fp;
        }
        /// <summary>
        /// Uses the same coefficients as Parameter_Fp, but scales the root term by 0.8 and takes it
        /// of the arc length, which CalculateParam passes as transverse pitch times
        /// KParameterWheel; grade 6 and length 100 give 0.8·3.15·10 + 6.0 = 31.2.
        /// </summary>
        public static double Parameter_Fpk(int accuracyGradeKinematicsWheel, double arcLengthWheel)
        {
            double[] coefficientA = new double[4] { 3.15, 4.45, 6.3, 9.0 };
            double[] coefficientB = new double[4] { 6.0, 9.0, 12.5, 18.0 };
            double parameter_fpk = 0.8 * coefficientA[accuracyGradeKinematicsWheel - 6] * Math.Sqrt(arcLengthWheel) + coefficientB[accuracyGradeKinematicsWheel - 6];
            return parameter_fpk;
        }
        /// <summary>
        /// Computes A·m + 0.25·A·√d + B; grade 6, m = 4 and d = 100 give 8.96 + 5.6 + 28 = 42.56.
        /// CalculateParam has no table for Fr, so this is its only source unless the user overrides
        /// it.
        /// </summary>
        public static double Parameter_Fr1(int accuracyGradeKinematicsWheel, double pitchDiameterWheel, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 2.24, 3.15, 4.0, 5.0 };
            double[] coefficientB = new double[4] { 28.0, 40.0, 50.0, 63.0 };
            double parameter_fr1 = coefficientA[accuracyGradeKinematicsWheel - 6] * moduleGearing + 0.25 * coefficientA[accuracyGradeKinematicsWheel - 6] * Math.Sqrt(pitchDiameterWheel) +
                coefficientB[accuracyGradeKinematicsWheel - 6];
            return parameter_fr1;
        }
        public static double Parameter_Fr2(int accuracyGradeKinematicsWheel, double pitchDiameterWheel)
        {
            double[] coefficientA = new double[4] { 1.0, 1.4, 1.75, 2.2 };
            double[] coefficientB = new double[4] { 12.0, 17.0, 21.0, 26.5 };
            double parameter_fr2 = 0.0;
            return parameter_fr2;
        }
        #endregion

        /// <summary>
        /// Raises the grade's A to the power B, multiplies by √d and adds B·d; for grade 6 and d =
        /// 100, 3.25^0.031 ≈ 1.037, giving about 10.37 + 3.1 = 13.47.
        /// </summary>
        public static double Parameter_Fc(int accuracyGradeKinematicsWheel, double pitchDiameterWheel)
        {
            double[] coefficientA = new double[4] { 3.25, 4.55, 5.68, 7.1 };
            double[] coefficientB = new double[4] { 0.031, 0.044, 0.055, 0.068 };
            double parameter_fc = Math.Pow(coefficientA[accuracyGradeKinematicsWheel - 6], coefficientB[accuracyGradeKinematicsWheel - 6]) * Math.Sqrt(pitchDiameterWheel) +
                coefficientB[accuracyGradeKinematicsWheel - 6] * pitchDiameterWheel;
            return parameter_fc;
        }

        #endregion

        #region Method_Smooth
        /// <summary>
        /// Linear in module, A·m + B; grade 6 and m = 4 give 1.14·4 + 8.2 = 12.76. In
        /// CalculateParam the fh result also feeds Parameter_Ess and Parameter_Ts1.
        /// </summary>
        public static double Parameter_fh(int accuracyGradeSmoothOperationWorm, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 1.14, 1.8, 2.84, 4.54 };
            double[] coefficientB = new double[4] { 8.2, 13.0, 20.5, 32.9 };
            double parameter_fh = coefficientA[accuracyGradeSmoothOperationWorm - 6] * moduleGearing + coefficientB[accuracyGradeSmoothOperationWorm - 6];
            return parameter_fh;
        }
        /// <summary>
        /// Has the same linear form as Parameter_fh. Parameter_fhk, Parameter_fPx and
        /// Parameter_fPkx differ only in their coefficient tables.
        /// </summary>
        public static double Parameter_fhk(int accuracyGradeSmoothOperationWorm, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 2.28, 3.6, 5.7, 9.0 };
            double[] coefficientB = new double[4] { 16.5, 26.0, 41.0, 66.0 };
            double parameter_fhk = coefficientA[accuracyGradeSmoothOperationWorm - 6] * moduleGearing + coefficientB[accuracyGradeSmoothOperationWorm - 6];
            return parameter_fhk;
        }
        public static double Parameter_fPx(int accuracyGradeSmoothOperationWorm, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 0.76, 1.2, 1.9, 3.0 };
            double[] coefficientB = new double[4] { 5.7, 9.0, 14.2, 22.4 };
            double parameter_fPx = coefficientA[accuracyGradeSmoothOperationWorm - 6] * moduleGearing + coefficientB[accuracyGradeSmoothOperationWorm - 6];
            return parameter_fPx;
        }
        /// <summary>
        /// CalculateParam stores this result in Smooth.Parameter_fPxk.
        /// </summary>
        public static double Parameter_fPkx(int accuracyGradeSmoothOperationWorm, double moduleGearing)
        {
            double[] coefficientA1 = new double[4] { 1.33, 2.1, 3.3, 5.3 };
            double[] coefficientB1 = new double[4] { 10.1, 16.0, 25.0, 40.0 };
            double parameter_fPkx = coefficientA1[accuracyGradeSmoothOperationWorm - 6] * moduleGearing + coefficientB1[accuracyGradeSmoothOperationWorm - 6];
            return parameter_fPkx;
        }
        /// <summary>
        /// Has the same shape as Parameter_Fr1 with smaller coefficients; grade 6, m = 4 and d =
        /// 100 give 2.52 + 1.575 + 8.0 = 12.095.
        /// </summary>
        public static double Parameter_fPt2(int accuracyGradeSmoothOperationWheel, double pitchDiameterWheel, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 0.63, 0.9, 1.25, 1.8 };
            double[] coefficientB = new double[4] { 8.0, 11.2, 16.0, 22.4 };
            double parameter_fPt2 = coefficientA[accuracyGradeSmoothOperationWheel - 6] * moduleGearing + 0.25 * coefficientA[accuracyGradeSmoothOperationWheel - 6] *
                Math.Sqrt(pitchDiameterWheel) + coefficientB[accuracyGradeSmoothOperationWheel - 6];
            return parameter_fPt2;
        }
        /// <summary>
        /// Computes a power law A·m^X·z^Y with the grade's exponents; grade 6 with m = 1 and z = 1
        /// reduces to A = 5.135.
        /// </summary>
        public static double Parameter_fzzo(int accuracyGradeSmoothOperationWheel, double teethNumberWheel, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 5.135, 7.69, 10.8, 0.0 };
            double[] coefficientX = new double[4] { 0.344, 0.348, 0.346, 0.0 };
            double[] coefficientY = new double[4] { 0.126, 0.125, 0.127, 0.0 };
            double parameter_fzzo = coefficientA[accuracyGradeSmoothOperationWheel - 6] * Math.Pow(moduleGearing, coefficientX[accuracyGradeSmoothOperationWheel - 6]) *
                Math.Pow(teethNumberWheel, coefficientY[accuracyGradeSmoothOperationWheel - 6]);
            return parameter_fzzo;
        }
        /// <summary>
        /// Takes k and an Fr value, not a grade, and returns (k^-0.6 + 0.13)·Fr. So k = 1 gives
        /// 1.13·Fr, larger k shrinks the factor toward 0.13, and k = 0 makes it infinite.
        /// CalculateParam passes the wheel teeth number as k.
        /// </summary>
        public static double Parameter_fzk(double parameter_k, double parameter_Fr)
        {
            double parameter_fzk = (Math.Pow(parameter_k, -0.6) + 0.13) * parameter_Fr;
            return parameter_fzk;
        }
        #endregion

        #region Method_Contact
        /// <summary>
        /// Computes A·m + B; grade 6 and m = 4 give 5.32 + 8.2 = 13.52.
        /// </summary>
        public static double Parameter_ff1(int accuracyGradeContact, double moduleGearing)
        {
            double[] coefficientA = new double[4] { 1.33, 2.1, 3.3, 5.2 };
            double[] coefficientB = new double[4] { 8.2, 13.0, 20.5, 32.4 };
            double parameter_ff1 = coefficientA[accuracyGradeContact - 6] * moduleGearing + coefficientB[accuracyGradeContact - 6];
            return parameter_ff1;
        }
        /// <summary>
        /// Returns a fixed 1.25 multiple of ff1, so 13.52 gives 16.9.
        /// </summary>
        public static double Parameter_ff2(double parameter_ff1)
        {
            double parameter_ff2 = 1.25 * parameter_ff1;
            return parameter_ff2;
        }
        /// <summary>
        /// Grows with the cube root of the centre distance plus a small linear term, scaled by the
        /// grade's factor; a = 125 at grade 6 gives (0.45·5 + 0.125)·10 = 23.75.
        /// </summary>
        public static double Parameter_fa(int accuracyGradeContact, double centerDistance)
        {
            double[] coefficientA = new double[4] { 10, 16, 25, 40 };
            double parameter_fa = (0.45 * Math.Pow(centerDistance, 1.0 / 3.0) + 0.001 * centerDistance) * coefficientA[accuracyGradeContact - 6];
            return parameter_fa;
        }
        /// <summary>
        /// Returns a fixed 0.8 of fa, so 23.75 gives 19.0.
        /// </summary>
        public static double Parameter_fsumm(double parameter_fa)
        {
            double parameter_fsumm = 0.8 * parameter_fa;
            return parameter_fsumm;
        }
        /// <summary>
        /// Returns fa unchanged; CalculateParam uses it as the fallback for both fx1 and fx2.
        /// </summary>
        public static double Parameter_fx12(double parameter_fa)
        {
            double parameter_fx = parameter_fa;
            return parameter_fx;
        }
        #endregion

        #region Method_Backlash
        /// <summary>
        /// Uses the same centre-distance term as Parameter_fa, but indexes five factors by
        /// couplingAccuracy minus 1, so couplingAccuracy must be 1 to 5. For a = 125 and a coupling
        /// value of 1 the result is 2.375·16 = 38.
        /// </summary>
        public static double Parameter_jnmin(int couplingAccuracy, double centerDistance)
        {
            double[] coefficientA = new double[5] { 16, 25, 40, 64, 100 };
            double parameter_jnmin = (0.45 * Math.Pow(centerDistance, 1.0 / 3.0) + 0.001 * centerDistance) * coefficientA[couplingAccuracy - 1];
            return parameter_jnmin;
        }
        #region Method_jnp
        /// <summary>
        /// Adds 1.1·jnmin to the square root of a weighted sum of squares, with fa weighted 2.5 and
        /// x1 weighted 1.1. For example, jnmin 38 with every other input 0 gives 41.8.
        /// CalculateParam passes fx1 as x1.
        /// </summary>
        public static double Parameter_Ess(double parameter_jnmin, double parameter_Fvj, double parameter_fh, double parameter_fa, double parameter_x1, double parameter_fsumm)
        {
            double parameter_jnp = 1.1 * parameter_jnmin + Math.Sqrt(Math.Pow(parameter_Fvj, 2) + Math.Pow(parameter_fh, 2) + 2.5 * Math.Pow(parameter_fa, 2) + 1.1 * Math.Pow(parameter_x1, 2) +
                Math.Pow(parameter_fsumm, 2));
            return parameter_jnp;
        }
        #endregion
        /// <summary>
        /// Linear in fh, with its own slope and offset for each coupling value 1 to 5; any other
        /// value returns 0. A coupling value of 1 with fh = 12.76 gives 14.036 + 20 = 34.036.
        /// </summary>
        public static double Parameter_Ts1(int couplingAccuracy, double parameter_fh)
        {
            switch (couplingAccuracy)
            {
                case 1:
                    return 1.1 * parameter_fh + 20;
                case 2:
                    return 1.4 * parameter_fh + 25;
                case 3:
                    return 1.8 * parameter_fh + 32;
                case 4:
                    return 2.2 * parameter_fh + 40;
                case 5:
                    return 2.5 * parameter_fh + 50;
                default:
                    return 0.0;
            }
        }
        /// <summary>
        /// Depends only on Fvj, as 2.2·Fvj + 40, so an Fvj of 0 (left when its table lookup misses)
        /// still gives 40.
        /// </summary>
        public static double Parameter_Ts2(double parameter_Fvj)
        {
            double parameter_Ts2 = 2.2 * parameter_Fvj + 40;
            return parameter_Ts2;
        }
        #endregion
    }
}
