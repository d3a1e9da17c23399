/*
 * Groups tooth-thickness figures for pinion and gear: working angular thickness against the cutter
 * and in mesh, transverse and normal pitch thickness, and angular thickness at the pitch, tip,
 * root and basic diameters. Each value is a plain double that defaults to zero. The values are
 * kept in separate pinion and gear properties instead of DoublePair.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Параметры зуба
    internal class ToothParameters
    {
        public double WorkingAngleThicknessPinionCutter { get; set; }

        public double WorkingAngleThicknessGearCutter { get; set; }

        public double WorkingAngleThicknessPinion { get; set; }

        public double WorkingAngleThicknessGear { get; set; }

        public double TransversePitсhThicknessPinion { get; set; }

        public double TransversePitсhThicknessGear { get; set; }

        public double NormalPithThicknessPinion { get; set; }

        public double NormalPithThicknessGear { get; set; }

        public double PithAngleThicknessPinion { get; set; }

        public double PithAngleThicknessGear { get; set; }

        public double DaAngleThicknessPinion { get; set; }

        public double DaAngleThicknessGear { get; set; }

        public double DfAngleThicknessPinion { get; set; }

        public double DfAngleThicknessGear { get; set; }

        public double BasicAngleThicknessPinion { get; set; }

        public double BasicAngleThicknessGear { get; set; }
    }
}
