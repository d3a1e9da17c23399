/*
 * Holds the coefficients of a·x² + b·x + c = 0 and computes its discriminant and both roots by the
 * quadratic formula on every read, with nothing cached. RootOne takes +√D and RootTwo takes −√D,
 * so RootOne ≥ RootTwo when a > 0. A negative discriminant makes both roots NaN, and a = 0 divides
 * by zero.
 */
using System;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс описывающий квадратное уравнение
    /// </summary>
    internal class QuadraticEquation
    {
        internal double Coeff_a { get; set; }

        internal double Coeff_b { get; set; }

        internal double Coeff_c { get; set; }

        internal double RootOne
        {
            get { return PositiveRoot(); }

        }

        internal double RootTwo
        {
            get { return NegativeRoot(); }

        }

        /// <summary>
        /// For b = 0, a = 1 and c = −16, the discriminant is 64, which gives roots 4 and −4.
        /// </summary>
        internal double Diskriminant { get { return Diskr(this.Coeff_a, this.Coeff_b, this.Coeff_c); } }

        private double Diskr(double coeff_a, double coeff_b, double coeff_c)
        {
            return (Math.Pow(coeff_b, 2) - (4 * coeff_a * coeff_c));
        }

        private double PositiveRoot()
        {
            return (((-1) * this.Coeff_b + Math.Sqrt(this.Diskriminant))) / (2 * this.Coeff_a);
        }

        private double NegativeRoot()
        {
            return (((-1) * this.Coeff_b - Math.Sqrt(this.Diskriminant))) / (2 * this.Coeff_a);
        }
    }


}
