namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Calculation method of ISO 23509; methods 1 to 3 apply to hypoid gears.
    /// </summary>
    public enum BevelISO23509Method
    {
        Method0,
        Method1,
        Method2,
        Method3
    }
}
