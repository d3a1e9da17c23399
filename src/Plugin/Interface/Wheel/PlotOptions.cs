namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// How the front view of the wheel preview is placed on the plot: mirrored about the Y axis
    /// or not, and then shifted along X by Offset.
    /// </summary>
    internal class PlotOptions
    {
        public bool IsReversed { get; }

        public double Offset { get; }

        public PlotOptions(bool isReversed, double offset)
        {
            IsReversed = isReversed;
            Offset = offset;
        }
    }
}
