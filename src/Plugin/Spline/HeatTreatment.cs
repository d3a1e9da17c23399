/*
 * Four heat treatment states: none, quenched, tempered or cemented.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum HeatTreatment
    {
        NoHeatTreat,    // 0 - Heat_Treatment_1
        Quenched,       // 1 - Heat_Treatment_2
        Tempered,       // 2 - Heat_Treatment_3
        Cemented        // 3 - Heat_Treatment_4
    }
}
