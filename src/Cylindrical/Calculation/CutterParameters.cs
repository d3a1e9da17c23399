namespace TFlex.Gears.Cylindrical.Calculation
{
    // Параметры вершинного зацепления на основании виртуальных радиусов
    internal class CutterParameters
    {
        // Диаметр вершин на инструменте - для реечного на рейке, для долбяка на долбяке
        // Номер профиля 1. Определяется по обратной формуле по Da1
        public double PinionDa0 { get; set; }

        // Номер профиля 2. Определяется по обратной формуле по Da2
        public double GearDa0 { get; set; }

        /// <summary>
        /// Gear ratios of the pinion and of the gear to the cutting tool.
        /// </summary>
        public double RatioPinion0 { get; set; }

        public double RatioGear0 { get; set; }

        /// <summary>
        /// Centre distances from the tool to the pinion and from the tool to the gear.
        /// </summary>
        public double PinionCenterDistance { get; set; }

        public double GearCenterDistance { get; set; }

        /// <summary>
        /// Meshing angles of the tool with the pinion and with the gear.
        /// </summary>
        public double GearingAnglePinion { get; set; }

        public double GearingAngleGear { get; set; }

        /// <summary>
        /// Working diameters of each part and of the tool in each tool meshing.
        /// </summary>
        public double WorkingPinionToCutterDiameter { get; set; }

        public double WorkingCutterToPinionDiameter { get; set; }

        public double WorkingGearToCutterDiameter { get; set; }

        public double WorkingCutterToGearDiameter { get; set; }

        /// <summary>
        /// Tool angles used when the cutter circle is built.
        /// </summary>
        public double TetaCutterPinion { get; set; }

        public double TetaCutterGear { get; set; }

        /// <summary>
        /// Leveling factor for the tool meshing.
        /// </summary>
        public double LevelingFactorDy0 { get; set; }
    }
}
