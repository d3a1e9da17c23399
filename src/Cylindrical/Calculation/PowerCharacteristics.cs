/*
 * Holds torque, power, two revolution values, a limit figure and three transverse forces as plain
 * doubles that default to zero; nothing here derives one from another.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс силовых характеристик
    /// </summary>
    internal class PowerCharacteristics
    {
        public double Torque { get; set; }

        public double Power { get; set; }

        public double Revolution { get; set; }

        public double RevolutionSec { get; set; }

        public double LimitNumberDelta { get; set; }

        public double CircumferentialTransverseForce { get; set; }

        public double NormalTransverseForce { get; set; }

        public double RadialTransverseForce { get; set; }
    }
}
