/*
 * Builds a calculation report for a worm gear pair from a fixed, ordered list of section fillers:
 * one list for globoid worms and one for every other worm type. Fillers that accept the chapter
 * first widen the shared calculation options. A single recalculation then runs, and each filler
 * writes its section into one template builder.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm
{
    internal class ReportGenerator : IReportGenerator
    {

        private readonly WormGearPair _wormGear;
        private readonly List<IWormGearReportFiller> _reportFillers;
        #region Constructors

        public ReportGenerator(WormGearPair wormGear)
        {
            _wormGear = wormGear;

            // The choice is made once, here. Any worm type other than Globoid gets the cylindrical
            // fillers, and the order of the list is the order of sections in the report.
            if (_wormGear.Input.GeometryInput.CylindricalOrGloboid != WormType.Globoid)
            {
                _reportFillers = new List<IWormGearReportFiller>
                {
                    new MainParamsReport(),
                    new AccuracyReport(),
                    new GeomAnalysisReport(),
                    new StrengthTitleReport(),
                    new StrengthMaterialReport(),
                    new StrengthStressingReport(),
                    new StrengthCoefficientsReport(),
                    new StrengthResultsReport()
                };
            }
            else
            {
                _reportFillers = new List<IWormGearReportFiller>
                {
                    new MainParamsReport(),
                    new GloboidAccuracyReport(),
                    new GloboidGeomAnalysisReport(),
                    new GloboidStrengthTitleReport(),
                    new GloboidStrengthMaterialReport(),
                    new GloboidStrengthStressingReport(),
                    new GloboidStrengthCoefficientsReport(),
                    new GloboidStrengthResultsReport()
                };
            }
        }

        #endregion

        #region IReportGenerator members

        /// <summary>
        /// Returns null for any chapter that is not a GearingReportChapter.
        /// </summary>
        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            if (!(chapters is GearingReportChapter gearingChapter))
                return null;

            var reports = _reportFillers.Where(filler => filler.CanFill(gearingChapter)).ToList();

            var data = new CalculatedWormGearData(_wormGear, null);

            var options = WormCalculationOptions.Intermediate;

            // Options pass by ref so each filler can add what its section needs. This must finish
            // before Recalculate, which runs once for all sections.
            foreach (var report in reports)
                report.PrepareOptions(ref options, _wormGear);

            var geomData = data.Recalculate(options, false);

            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();

            foreach (var report in reports)
            {

                // A section with a null or empty title adds no title row but is still filled.
                if (!string.IsNullOrEmpty(report.GetTitle()))
                    builder.AddTitle(report.GetTitle());
                report.FillReport(builder, _wormGear.Input, geomData);
            }

            return builder.Build();
        }
        #endregion
    }
}
