namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which value column of a two-column parameter grid (pinion/worm first, gear/wheel second) a
    /// value control takes.
    /// </summary>
    internal enum ColumnPosition
    {
        /// <summary>The control spans both value columns.</summary>
        BothColumns,
        /// <summary>The first value column (pinion or worm).</summary>
        First,
        /// <summary>The second value column (gear or wheel).</summary>
        Second
    }
}
