using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// GOST basic rack coefficients. The defaults are addendum 1 and radial clearance 0.2.
    /// </summary>
    public class StandardizedInputGost
    {
        /// <summary>
        /// Коэффициент высоты головки исходного контура
        /// </summary>
        public DoubleParameter HaCoefficient { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Коэффициент радиального зазора
        /// </summary>
        public DoubleParameter RadialGapCoefficient { get; set; } = new DoubleParameter(0.2);
        /// <summary>
        /// Коэффициент радиуса кривизны переходной кривой шестерни
        /// </summary>
        public DoubleParameter FilletRadiusCoefficientPinion { get; set; } = new DoubleParameter(0.25);
        /// <summary>
        /// Fillet radius coefficient of the wheel. It is overwritten by the calculated value unless
        /// FilletRadiusCoefficientType is Manual.
        /// </summary>
        public DoubleParameter FilletRadiusCoefficientWheel { get; set; } = new DoubleParameter(0.25);
        public FilletRadiusCoefficientType FilletRadiusCoefficientType { get; set; }

        /// <summary>
        /// Only the fillet mode is copied; the coefficient values are left as they are.
        /// </summary>
        internal void Assign(StandardizedInputGost gost)
        {
            FilletRadiusCoefficientType = gost.FilletRadiusCoefficientType;
        }
    }

    /// <summary>
    /// DIN tool basic rack coefficients. The defaults are addendum 1 and dedendum 1.2.
    /// </summary>
    public class StandardizedInputDin
    {
        /// <summary>
        /// Коэффициент высоты головки исходного контура инструмента
        /// </summary>
        public DoubleParameter HapCoefficient { get; set; } = new DoubleParameter(1);
        /// <summary>
        /// Коэффициент высоты ножки исходного контура инструмента
        /// </summary>
        public DoubleParameter HfpCoefficient { get; set; } = new DoubleParameter(1.2);
        /// <summary>
        /// Утолщение зубьев шестерни
        /// </summary>
        public DoubleParameter ThicknessCorrectionCoefPinion { get; set; } = new DoubleParameter(0);
        /// <summary>
        /// Утолщение зубьев колеса
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ThicknessCorrectionCoefWheel2")]
        public DoubleDefaultVarParameter ThicknessCorrectionCoefWheel { get; set; } = new DoubleDefaultVarParameter(0);
    }
}
