namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// Kind of cylindrical gearing: external pair, internal pair or rack and pinion. EditPinionCommand relies on External being zero.
    /// </summary>
    public enum Type
    {
        External = 0,
        Internal = 1,
        Rack = 2,
    }
}
