namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Plain holder of shaft dimensions. No range or sign checks are made here, so values are kept
    /// exactly as assigned.
    /// </summary>
    internal class IsoShaftParameters
    {
        /// <summary> Диаметр вала (Dsh) </summary>
        public double DiameterDsh { get; set; }

        /// <summary> Длина, от середины подшипника на стороне T1 до середины подшипника на стороне T2 (L) </summary>
        public double LengthL { get; set; }

        /// <summary> Расстояние от середины подшипника до червячного колеса ближайшей опоры (S) </summary>
        public double OffsetS { get; set; }
    }
}
