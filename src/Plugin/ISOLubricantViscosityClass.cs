namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// ISO VG viscosity class of the lubricant.
    /// </summary>
    public enum ISOLubricantViscosityClass
    {
        VG32,
        VG46,
        VG68,
        VG100,
        VG150,
        VG220,
        VG320,
    }
}
