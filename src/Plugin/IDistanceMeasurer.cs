namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Measures the centre distance between the binding elements of the pinion and the gear.
    /// </summary>
    internal interface IDistanceMeasurer
    {
        /// <summary>
        /// False when the elements give no distance (for instance, axes that are not parallel).
        /// </summary>
        bool TryGetDistance(out double xzDistance);
    }
}
