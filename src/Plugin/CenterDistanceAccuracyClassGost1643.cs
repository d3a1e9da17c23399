namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Centre distance accuracy class of GOST 1643-81. The number is the class, as the tables read it.
    /// </summary>
    public enum CenterDistanceAccuracyClassGost1643
    {
        II = 2,
        III = 3,
        IV = 4,
        V = 5,
        VI = 6,
    }
}
