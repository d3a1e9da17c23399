using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс вычисляющий геометрию цилиндрической зубчатой передачи
    /// </summary>
    internal class CalculationVariants
    {
        /// <summary>
        /// Метод получения множества геометрии цилиндрической зубчатой передачи
        /// </summary>
        /// <param name="calculationInput"></param>
        /// <returns></returns>
        internal static GearData GetItems(CalculationInput calculationInput)
        {
            // Passes the input straight through; callers receive whatever the geometry calculation
            // returns, with no caching or validation here.
            return GeometryCalculation.Calculate(calculationInput);
        }
    }
}
