/*
 * Holds check-point coordinates as a 2D array and angles as a 1D array; both start null.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Проверка объектов
    internal class CheckIntersections
    {
        public double[,] CoordinateCheckPoint { get; set; }

        public double[] IntersectionAnglePinion { get; set; }
    }
}
