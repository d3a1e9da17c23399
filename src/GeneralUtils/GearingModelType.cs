namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// Kind of gearing a fragment table or a domain calculation is made for.
    /// </summary>
    public enum GearingModelType
    {
        Сylindrical,
        Bevel,
        Worm,
        Spline,
        GostStandard,
    }
}
