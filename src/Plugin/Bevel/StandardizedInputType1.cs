using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Crown gear coefficients for the first ISO data type. The defaults are addendum 1 and
    /// dedendum 1.25 in module units.
    /// </summary>
    public class StandardizedInputType1
    {
        /// <summary>
        /// Коэффициент смещения производящего контура конического колеса
        /// </summary>
        public DoubleParameter ProfileShiftCoefficient { get; set; } = new DoubleParameter(0);
        /// <summary>
        /// Базовый коэффициент высоты головки зуба производящего контура конического колеса
        /// </summary>
        public DoubleParameter BasicCrownGearAddendumFactor { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Базовый коэффициент высоты ножки зуба производящего контура конического колеса
        /// </summary>
        public DoubleParameter BasicCrownGearDedendumFactor { get; set; } = new DoubleParameter(1.25);
        /// <summary>
        /// Коэффициент изменения толщины зуба производящего контура колеса
        /// </summary>
        public DoubleParameter ThicknessModificationCoefficient { get; set; } = new DoubleParameter();
    }
}
