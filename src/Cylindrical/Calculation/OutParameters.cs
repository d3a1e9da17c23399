/*
 * Holds the computed profile output for pinion and gear. For each wheel it stores three involute
 * and three trochoid point arrays, top and bottom arcs, start angles, and left- and right-flank
 * angle and curvature arrays per node. It also holds the pinion end angle, the overlap values and
 * the top-thickness coefficients. Every array is null until assigned, and every double starts at
 * zero.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Выходные параметры
    internal class OutParameters
    {
        public double[,] PinionEvolventa0 { get; set; }

        public double[,] PinionEvolventa1 { get; set; }

        public double[,] PinionEvolventa2 { get; set; }

        public double[,] GearEvolventa0 { get; set; }

        public double[,] GearEvolventa1 { get; set; }

        public double[,] GearEvolventa2 { get; set; }

        public double[,] PinionThrohoid0 { get; set; }

        public double[,] PinionThrohoid1 { get; set; }

        public double[,] PinionThrohoid2 { get; set; }

        public double[,] GearThrohoid0 { get; set; }

        public double[,] GearThrohoid1 { get; set; }

        public double[,] GearThrohoid2 { get; set; }

        public double[,] PinionTopArc { get; set; }

        public double[,] PinionBottomArc { get; set; }

        public double[,] GearTopArc { get; set; }

        public double[,] GearBottomArc { get; set; }

        // Profile start angle
        public double StartAnglePinion { get; set; }

        /// <summary>
        /// The gear has a start angle here, but unlike the pinion it has no stored end angle.
        /// </summary>
        public double StartAngleGear { get; set; }

        // Profile end angle
        public double EndAnglePinion { get; set; }

        public double SectionOverlap { get; set; }

        // Перекрытие
        public double GeneralOverlap { get; set; }

        /// <summary>
        /// One top-thickness coefficient per wheel; it reads as zero if the calculation never sets
        /// it.
        /// </summary>
        public double PinionTopThicknessCoefficient { get; set; }

        public double GearTopThicknessCoefficient { get; set; }

        // Ноды углов слева и справа по шестерни
        public double[] PinionLeftEvolventaAngle { get; set; }

        public double[] PinionRightEvolventaAngle { get; set; }

        // Ноды углов слева и справа по колесу
        public double[] GearLeftEvolventaAngle { get; set; }

        public double[] GearRightEvolventaAngle { get; set; }

        // Ноды кривизн слева и справа по шестерни
        public double[] PinionLeftEvolventaCurvature { get; set; }

        public double[] PinionRightEvolventaCurvature { get; set; }

        // Ноды кривизн слева и справа по колесу
        public double[] GearLeftEvolventaCurvature { get; set; }

        public double[] GearRightEvolventaCurvature { get; set; }
    }
}
