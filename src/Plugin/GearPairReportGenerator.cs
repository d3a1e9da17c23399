/*
 * Produces the report for a cylindrical gear pair. Material parameters are first reloaded from the
 * document into the pair. A new CalculatedGearData is then recalculated with the options collected
 * from the fillers that accept the chapter, and each of those fillers writes its section in list
 * order. The pair's edit mode fixes the set of fillers at construction. Outside full edit mode,
 * the builder's column visibility follows which bodies are built in 3D.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class GearPairReportGenerator : IReportGenerator
    {
        private readonly GearPair _gearPair;
        private readonly MaterialLoader _materialLoader;
        private readonly List<IGearPairReportFiller> _reportFillers;

        public GearPairReportGenerator(Document document, GearPair gearPair)
        {
            _gearPair = gearPair;
            _materialLoader = new MaterialLoader(document);
            // Full edit mode adds the five strength sections. Any other mode offers only main
            // parameters, accuracy and control geometry analysis. The mode is read once here, so
            // the filler set does not follow later mode changes.
            if (gearPair.Parameters.GearEditMode == GearEditMode.Full)
            {
                _reportFillers = new List<IGearPairReportFiller>
                {
                    new MainParametersReportFiller(),
                    new AccuracyReportFiller(),
                    new ControlGeomAnalysisReportFiller(),
                    new StrengthTitleReportFiller(),
                    new StrengthMaterialReportFiller(),
                    new StrengthStressingReportFiller(),
                    new StrengthCoefficientsReportFiller(),
                    new StrengthResultsReportFiller()
                };
            }
            else
            {
                _reportFillers = new List<IGearPairReportFiller>
                {
                    new MainParametersReportFiller(),
                    new AccuracyReportFiller(),
                    new ControlGeomAnalysisReportFiller()
                };
            }
        }

        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            if (!(chapters is GearingReportChapter gearingChapter))
                return null;

            // Runs before CalculatedGearData is built, since that object receives this loader
            // along with the newly loaded material values.
            _materialLoader.ReloadMaterialParameters(_gearPair);

            CalculatedGearData calculatedGearData = new CalculatedGearData(_gearPair, _materialLoader);
            var activeFillers = _reportFillers.Where(filler => filler.CanFill(gearingChapter)).ToList();
            CalculationOptions options = PrepareOptions(activeFillers);
            calculatedGearData.Recalculate(options);

            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();

            DialogData dialogData = _gearPair.Parameters;

            // In full edit mode the builder's default column visibility is left as it is, and a
            // BuildType3D value not listed in the switch also leaves it unchanged.
            if (dialogData.GearEditMode != GearEditMode.Full)
            {
                switch (dialogData.BuildType3D)
                {
                    case BuildType3D.PinionAndGear:
                        builder.ColumnVisibility = ReportColumnVisibility.Both;
                        break;
                    case BuildType3D.Pinion:
                        builder.ColumnVisibility = ReportColumnVisibility.Pinion;
                        break;
                    case BuildType3D.Gear:
                        builder.ColumnVisibility = ReportColumnVisibility.Gear;
                        break;
                }
            }

            FillReport(_gearPair, calculatedGearData, activeFillers, builder);
            return builder.Build();
        }

        /// <summary>
        /// Each filler's title, if non-empty, is added before that filler writes its content from
        /// the pair's parameters and the calculated data.
        /// </summary>
        protected void FillReport(GearPair gearPair, CalculatedGearData calculatedGearData,
            IEnumerable<IGearPairReportFiller> activeFillers, ReportTemplateBuilder builder)
        {

            foreach (var filler in activeFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, gearPair.Parameters, calculatedGearData);
            }
        }

        /// <summary>
        /// Every active filler receives the same CalculationOptions object, so each can set its own
        /// requirements on it. With no active fillers, a default-constructed object is returned.
        /// </summary>
        private static CalculationOptions PrepareOptions(IEnumerable<IGearPairReportFiller> activeFillers)
        {
            var result = new CalculationOptions();

            foreach (var filler in activeFillers)
            {
                filler.PrepareOptions(result);
            }

            return result;
        }
    }
}
