using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Wheel profile factors for the second ISO data type. They start unset and have no defaults.
    /// </summary>
    public class StandardizedInputType2
    {
        /// <summary>
        /// Коэффициент головки зуба профиля зуба колеса
        /// </summary>
        public DoubleParameter MeanAddendumFactorOfWheel { get; set; } = new DoubleParameter();
        /// <summary>
        /// Коэффициент высоты зуба колеса
        /// </summary>
        public DoubleParameter DepthFactor { get; set; } = new DoubleParameter();
        /// <summary>
        /// Коэффициент радиального зазора профиля зуба колеса
        /// </summary>
        public DoubleParameter ClearanceFactor { get; set; } = new DoubleParameter();
        /// <summary>
        /// Коэффициент толщины зуба профиля зуба колеса
        /// </summary>
        public DoubleParameter ThicknessFactor { get; set; } = new DoubleParameter();
    }
}
