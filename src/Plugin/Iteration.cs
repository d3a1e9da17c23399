namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Indices of the three points of the secant iteration.
    /// </summary>
    public enum Iteration
    {
        First = 0,
        Second = 1,
        Third = 2,
    }
}
