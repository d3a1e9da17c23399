/*
 * Builds a FastReport report for a bevel gear pair from a fixed, ordered list of section fillers.
 * MakeReport keeps only the fillers that accept the requested gearing chapter and lets each add
 * its calculation flags. It then recalculates a new CalculatedBevelGearData once, using those
 * flags plus every geometric and accuracy analysis flag. Finally each filler writes its titled
 * section in list order.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin
{
    internal class BevelGearPairReportGenerator : IReportGenerator
    {
        private readonly BevelGearPair _bevelGear;
        private readonly List<IBevelGearReportFiller> _reportFillers;

        public BevelGearPairReportGenerator(BevelGearPair bevelGear)
        {
            _bevelGear = bevelGear;
            // List order is the order of the sections in the report.
            _reportFillers = new List<IBevelGearReportFiller>
            {
                new BevelMainParamsReportFiller(),
                new BevelAccuracyReportFiller(),
                new BevelGeomAnalysisReportFiller(),
                new BevelStrengthTitleReportFiller(),
                new BevelStrengthMaterialReportFiller(),
                new BevelStrengthStressingReportFiller(),
                new BevelStrengthCoefficientsReportFiller(),
                new BevelStrengthResultsReportFiller()
            };
        }

        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            // Any chapter other than a GearingReportChapter yields no report.
            if (!(chapters is GearingReportChapter gearingChapter))
                return null;
            var activeFillers = _reportFillers.Where(filler => filler.CanFill(gearingChapter)).ToList();
            // A new calculated data object is created on every call, with null as its second
            // argument.
            var calculatedGearData = new CalculatedBevelGearData(_bevelGear, null);
            BevelCalcOptions options = BevelCalcOptions.None;
            foreach (var filler in activeFillers)
            {
                // The options gathered here are added to a fixed set that forces every geometric
                // and accuracy analysis.
                filler.PrepareOptions(ref options, _bevelGear);
            }
            calculatedGearData.Recalculate(options | BevelCalcOptions.ForceGostGeometricalAnalysis | BevelCalcOptions.ForceIsoGeometricalAnalysis | BevelCalcOptions.ForceDinGeometricalAnalysis | BevelCalcOptions.ForceGostAccuracyAnalysis | BevelCalcOptions.ForceDinAccuracyAnalysis | BevelCalcOptions.ForceIsoAccuracyAnalysis, true, true);
            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
            foreach (var filler in activeFillers)
            {
                // A filler whose title is null or empty adds its content without a heading.
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, _bevelGear.Parameters, calculatedGearData.ComputedBevelData);
            }
            return builder.Build();
        }
    }
}
