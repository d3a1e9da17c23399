/*
 * Collects the limits of the meshing zone. These are the side and total lengths, two point arrays
 * with their radii, the center distances for the pair and for the rack, the working diameters and
 * angles, and the start and end angles of the pinion profile. Every member is an auto-property
 * with no initial value.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Границы зацепления, Ширина и длина Области взаимодействия зубьев КС и ШС
    internal class GearingBorders
    {
        public double PinionTriangleFirst { get; set; }

        public double PinionTriangleSecond { get; set; }

        public double LengthFirst { get; set; }

        public double LengthSecond { get; set; }

        public double TotalGearingLength { get; set; }

        /// <summary>
        /// Both point arrays stay null until assigned, while the doubles default to zero, so an
        /// unset length reads as zero instead of failing.
        /// </summary>
        public double[,] FirstPoint { get; set; }

        public double[,] SecondPoint { get; set; }

        public double FirstRadius { get; set; }

        public double SecondRadius { get; set; }

        public double CentralDistance { get; set; }

        public double RackCentralDistance { get; set; }

        public double PinionWorkingDiameter { get; set; }

        public double GearWorkingDiameter { get; set; }

        public double WorkingAngleThicknessPinion { get; set; }

        public double WorkingAngleThicknessGear { get; set; }

        public double AngleToGearing { get; set; }

        public double GearingAngle { get; set; }

        public double StartAnglePinion { get; set; }

        public double EndAnglePinion { get; set; }
    }
}
