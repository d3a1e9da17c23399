using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm
{
    /// <summary>
    /// A chapter of the worm gear pair report.
    /// </summary>
    internal interface IWormGearReportFiller : IReportFiller
    {
        /// <summary>
        /// Adds the calculations that the chapter needs to the options of the recalculation.
        /// </summary>
        void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair);

        void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData);
    }
}
