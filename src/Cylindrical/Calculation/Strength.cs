/*
 * Stores strength and kinematic results: contact and bending stresses, gearing radii, slip
 * velocities and coefficients, and gearing-point coordinates. These are three-dimensional arrays,
 * kept alongside extremum arrays and one-dimensional maximum-extremum arrays. Contact-line lengths
 * and their extremums are two-dimensional. Every array is null until a calculation assigns it.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class Strength
    {
        public double[,,] ConactStressPinion { get; set; }

        public double[,,] ConactStressGear { get; set; }

        public double[,,] BendingStressPinion { get; set; }

        public double[,,] BendingStressGear { get; set; }

        public double[,,] ExtremumBendingStressPinion { get; set; }

        public double[,,] ExtremumBendingStressGear { get; set; }

        /// <summary>
        /// Holds one value per index instead of a 3D grid; nothing in this class ties its length to
        /// the dimensions of the extremum arrays.
        /// </summary>
        public double[] MaxExtremumBendingStressPinion { get; set; }

        public double[] MaxExtremumBendingStressGear { get; set; }

        public double[,,] ХDataArray { get; set; }

        public double[,,] ExtremumConactStressPinion { get; set; }

        public double[,,] ExtremumConactStressGear { get; set; }

        public double[] MaxExtremumConactStressPinion { get; set; }

        public double[] MaxExtremumConactStressGear { get; set; }

        public double[,,] PinionGeringRadius { get; set; }

        public double[,,] GearGeringRadius { get; set; }

        // Длина линии контакта
        public double[,] LengthContactLine { get; set; }

        public double[,,] SlippingVelocity { get; set; }

        public double[,,] ExtremumSlippingVelocity { get; set; }

        public double[,] ExtremumContactLine { get; set; }

        public double[,,] SlippingCoefficientPinion { get; set; }

        public double[,,] SlippingCoefficientGear { get; set; }

        public double[,,] ExtremumSlippingCoefficientPinion { get; set; }

        public double[,,] ExtremumSlippingCoefficientGear { get; set; }

        public double[,,] XCoordinateGearingPoint { get; set; }

        public double[,,] YCoordinateGearingPoint { get; set; }
    }
}
