namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Properties;

    /// <summary>
    /// Tab of the ISO/TS 16281:2008 calculation. Its input holds no data yet, so the tab has no
    /// controls and nothing to load or save.
    /// </summary>
    internal class ISO_TS16281_2008CalculationTab : RollingBearingPerformanceCalculationTab
    {
        internal ISO_TS16281_2008CalculationTab(DialogEvents dialogEvents)
        {
        }

        public override string GetName()
        {
            return Resources.IDS_RollingBearing_PerformanceCalculation_ISO_TS16281_2008_TabName;
        }

        internal void UpdateData(RollingBearingDialogHandler handler)
        {
        }
    }
}
