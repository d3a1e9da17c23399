namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// ДУ с поиском первой и второй производной
    /// </summary>
    internal class DeflectionEquations
    {
        private double thetha_0;
        private double deflection_y0;

        /// <summary>
        /// integral1 and integral2 are the second load integrals evaluated at coord1 and coord2;
        /// coord1 must differ from coord2.
        /// </summary>
        public DeflectionEquations(double coord1, double coord2, double integral1, double integral2)
        {
            FindThetha_0_And_Deflection_y0(integral1, integral2, coord1, coord2);
        }
        /// <summary>
        /// Найти thetha_0 и deflection_y0
        /// </summary>
        /// <param name="secondIntegral1"></param>
        /// <param name="secondIntegral2"></param>
        private void FindThetha_0_And_Deflection_y0(double secondIntegral1, double secondIntegral2, double coord1, double coord2)
        {
            thetha_0 = CalculateThetha_0(secondIntegral1, secondIntegral2, coord1, coord2);
            deflection_y0 = CalculateDeflectionY(thetha_0, secondIntegral2, coord2);
        }
        /// <summary>
        /// Угол поворота
        /// </summary>
        /// <param name="firstIntegral"></param>
        /// <returns></returns>
        public double FindDeflectionAngle(double firstIntegral)
        {
            // Slope at a point is theta_0 minus the first integral up to that point.
            return thetha_0 - firstIntegral;
        }
        /// <summary>
        /// Прогиб
        /// </summary>
        /// <param name="secondIntegral"></param>
        /// <returns></returns>
        public double FindDeflection(double secondIntegral, double coord)
        {
            // Deflection is y0 + theta_0·x - secondIntegral; by construction it is zero at coord1
            // and coord2.
            return deflection_y0 + thetha_0 * coord - secondIntegral;
        }
        /// <summary>
        /// Вычисление Threta_0
        /// </summary>
        /// <param name="secondIntegral1"></param>
        /// <param name="secondIntegral2"></param>
        /// <returns></returns>
        private double CalculateThetha_0(double secondIntegral1, double secondIntegral2, double coord1, double coord2)
        {
            // Comes from requiring y = 0 at both coordinates: theta_0 = (I1 - I2)/(x1 - x2), e.g.
            // I1 = 0, I2 = 4, x1 = 0, x2 = 2 gives theta_0 = 2.
            return (-secondIntegral2 + secondIntegral1) / (coord1 - coord2);
        }
        /// <summary>
        /// Вычисление Deflection
        /// </summary>
        /// <param name="thetha_0"></param>
        /// <param name="secondIntegralCoord2"></param>
        /// <param name="coord2"></param>
        /// <returns></returns>
        private double CalculateDeflectionY(double thetha_0, double secondIntegralCoord2, double coord2)
        {
            // y0 = I2 - theta_0·x2, which makes the deflection vanish at coord2; with the numbers
            // above it gives y0 = 0.
            return -(-secondIntegralCoord2 + thetha_0 * coord2);
        }
    }
}
