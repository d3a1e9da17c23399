using System;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Функция для описания эвольвенты Inv α = tg α − α
    /// <summary>
    /// Involute function: inv α = tan α − α, with α in radians. For example, inv(0.349) ≈ 0.0149.
    /// </summary>
    class Inv
    {
        public static double CalculateInv(double angle)
        {
            return Math.Tan(angle) - angle;
        }
    }
}
