using OxyPlot;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Colours, sizes and tolerances shared by the 2D previews of the wheel dialog.
    /// </summary>
    internal static class CommonData
    {
        internal static readonly OxyColor BackgroundColor = OxyColors.White;
        internal static readonly OxyColor UnselectedColor = OxyColor.FromRgb(128, 128, 128);
        internal static readonly OxyColor SelectedColor = OxyColor.FromRgb(0, 120, 215);
        internal static readonly OxyColor ErrorColor = OxyColor.FromRgb(212, 61, 60);
        internal static readonly OxyColor AxisColor = OxyColors.Black;
        internal static readonly OxyColor HintColor = OxyColor.FromRgb(255, 133, 0);
        internal static readonly OxyColor OriginPointColor = OxyColors.Red;

        /// <summary>
        /// Margins of the plot area, in screen units.
        /// </summary>
        internal const double LeftPlotOffset = 10;
        internal const double TopPlotOffset = 10;
        internal const double RightPlotOffset = 10;
        internal const double BottomPlotOffset = 10;

        /// <summary>
        /// Smallest size of one plot; two plots stand side by side only when the panel is wider
        /// than twice the width.
        /// </summary>
        internal const int PlotWidth = 250;
        internal const int PlotHeight = 250;

        /// <summary>
        /// Distance, in model units, by which axis and outline lines are drawn apart from the
        /// contour.
        /// </summary>
        internal const double AxisOffset = 4;

        /// <summary>
        /// Largest chord deviation, in model units, allowed when an arc is drawn as a polyline.
        /// </summary>
        internal const double DrawingPrecision = 0.1;

        /// <summary>
        /// Points closer to the axis than this are taken as lying on it.
        /// </summary>
        internal const double GateValue = 1e-6;
    }
}
