namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Which two of the DIN 3967 thickness allowances of the worm pair are given; the third
    /// follows from them.
    /// </summary>
    public enum AccuracyDin3967ChosenParams
    {
        AsneAndAsni,
        AsneAndTsn,
        AsniAndTsn
    }
}
