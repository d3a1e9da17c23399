namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tooth form of a bevel gear by DIN 3971: straight, skew (schraeg) or curved (bogen).
    /// </summary>
    public enum BevelToothFormTypeDin
    {
        Straight,
        Schraeg,
        Bogen
    }
}
