namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tells whether the pinion or the gear is bound to a shaft, so the dialog can lock the
    /// values that the shafts fix.
    /// </summary>
    internal interface IObjectBinder
    {
        bool IsPinionShaftBound();

        bool IsGearShaftBound();

        /// <summary>
        /// True when at most one of the pinion's and gear's binding objects is chosen.
        /// </summary>
        bool HasSingleOrNoBinding();
    }
}
