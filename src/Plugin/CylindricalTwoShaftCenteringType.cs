namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Centering of a two-shaft cylindrical drive.
    /// </summary>
    public enum CylindricalTwoShaftCenteringType
    {
        ByPinion,
        ByGear,
    }
}
