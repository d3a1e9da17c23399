using TFlex.Gears.Plugin;
using TFlex.Gears;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Выходные данные для расчета прямобочного профиля
    /// </summary>
    class StraightSplineCalcOutput
    {
        /// <summary>
        /// Траектория формирования образца в 3D
        /// </summary>
        public PipePathOperation ShaftSplineSection { get; set; } = new PipePathOperation();

        /// <summary>
        /// Hub counterpart of the shaft section; starts as an empty path object, never null, so
        /// callers can append without checking.
        /// </summary>
        public PipePathOperation HubSplineSection { get; set; } = new PipePathOperation();
    }

}
