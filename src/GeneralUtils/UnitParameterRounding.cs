using TFlex.Gears.Plugin;

namespace TFlex.Gears.GeneralUtils
{
    /// <summary>
    /// Rounding of unit parameters for display.
    /// </summary>
    internal static class UnitParameterRounding
    {
        /// <summary>
        /// The parameter's value, as the parameter converts to a number, rounded to the precision
        /// of the plug-in's dialogs.
        /// </summary>
        public static double RoundByGeneralPrecision(this DoubleUnitParameter parameter)
        {
            return ((double)parameter).RoundByGeneralPrecision();
        }
    }
}
