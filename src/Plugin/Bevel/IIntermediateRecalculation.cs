/*
 * Contract for objects told, with no arguments and no return value, that parameters have been
 * recalculated.
 */
namespace TFlex.Gears.Plugin.Bevel {
    internal interface IIntermediateRecalculation
    {
        void OnParametersRecalculated();
    }
}
