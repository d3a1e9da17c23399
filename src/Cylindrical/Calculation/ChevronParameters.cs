using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Groove data for chevron gears, kept separately for the pinion and the gear. The limit depth
    /// is held next to the chosen depth so the two can be compared.
    /// </summary>
    class ChevronParameters
    {
        /// <summary>
        /// Глубина канавки
        /// </summary>
        public DoublePair ChannelDepth { get; set; } = new DoublePair();
        /// <summary>
        /// Глубина канавки предельнодопустимая
        /// </summary>
        public DoublePair ChannelDepthLimit { get; set; } = new DoublePair();
        /// <summary>
        /// Половина глубины канавки
        /// </summary>
        public DoublePair ChannelHalfDepth { get; set; } = new DoublePair();
        /// <summary>
        /// Диаметр канавки
        /// </summary>
        public DoublePair ChannelDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Радиус канавки
        /// </summary>
        public DoublePair ChannelRadius { get; set; } = new DoublePair();
    }
}
