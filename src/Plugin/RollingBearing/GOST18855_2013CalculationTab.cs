namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Properties;

    /// <summary>
    /// Tab of the GOST 18855-2013 calculation. Its input holds no data yet, so the tab has no
    /// controls and nothing to load or save.
    /// </summary>
    internal class GOST18855_2013CalculationTab : RollingBearingPerformanceCalculationTab
    {
        internal GOST18855_2013CalculationTab(DialogEvents dialogEvents)
        {
        }

        public override string GetName()
        {
            return Resources.IDS_RollingBearing_PerformanceCalculation_GOST18855_2013_TabName;
        }

        internal void UpdateData(RollingBearingDialogHandler handler)
        {
        }
    }
}
