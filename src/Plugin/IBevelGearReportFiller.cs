using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A chapter of the bevel gear pair report.
    /// </summary>
    internal interface IBevelGearReportFiller : IReportFiller
    {
        /// <summary>
        /// Adds the analyses that the chapter needs to the options of the recalculation.
        /// </summary>
        void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair);

        void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData);
    }
}
