/*
 * Names sixteen material groups; with no explicit values they number in declaration order, from St
 * as 0 to IF as 15, so reordering changes each name's number.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Material groups of ISO 6336-5.
    /// </summary>
    public enum IsoMaterialsAbbreviation
    {
        St,
        StCast,
        GTSperl,
        GGGperl,
        GGGbai,
        GGGferr,
        GG,
        VCarbonSteels,
        VAlloySteels,
        VCastCarbonSteels,
        VCastAlloySteels,
        NVNitr,
        NVNitrocar,
        NTNitr,
        Eh,
        IF,
    }
}
