/*
 * Six hardness and treatment grades, listed in order of the HRC figure in their names, from 20 up
 * to 60.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum HeatTreat
    {
        HRC20HB218NoHeattreat,      // 0 - Charactirestiqes_1
        HRC28HB270Quenched,         // 1 - Charactirestiqes_2
        HRC40Tempered,              // 2 - Charactirestiqes_3
        HRC45Tempered,              // 3 - Charactirestiqes_4
        HRC52Tempered,              // 4 - Charactirestiqes_5
        HRC60Tempered               // 5 - Charactirestiqes_6
    }
}
