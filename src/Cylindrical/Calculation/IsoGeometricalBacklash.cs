namespace TFlex.Gears.Cylindrical.Calculation
{
    // Предельные отклонения сопряженных размеров зубчатого колеса и зубчатого венца
    internal class IsoGeometricalBacklash
    {
        // Расчётный боковой зазор
        // 27.1
        public double BacklashJbn { get; set; }

        // Расчётный боковой зазор в зацеплении
        // 27.2
        public double BacklashJwt { get; set; }

        // Расчётный боковой зазор в радиальном направлении
        // 27.4
        public double BacklashJr { get; set; }
    }
}
