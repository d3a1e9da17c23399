namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Allowance series of DIN 3967 for the tooth thickness.
    /// </summary>
    public enum Din3967Abmassreiche
    {
        NONE,
        ab,
        b,
        bc,
        c,
        cd,
        d,
        e,
        f,
        g,
        h,
    }
}
