/*
 * Builds the report for a rolling bearing operation. Material parameters are reloaded from the
 * document into the operation, and the fillers that accept the chapter are kept in list order.
 * Each writes an optional title and then its section from the operation's input.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
namespace TFlex.Gears.Plugin
{
    internal class RollingBearingReportGenerator : IReportGenerator
    {
        private readonly RollingBearingOperation _rollingBearingOperation;
        private readonly MaterialLoader _materialLoader;
        private readonly List<IRollingBearingReportFiller> _reportFillers;

        public RollingBearingReportGenerator(Document document, RollingBearingOperation rollingBearingOperation)
        {
            _rollingBearingOperation = rollingBearingOperation;
            _materialLoader = new MaterialLoader(document);
            // Main parameters come before strength results in the report because fillers run in
            // list order.
            _reportFillers = new List<IRollingBearingReportFiller>
            {
                new RollingBearingMainParamsReportFiller(),
                new RollingBearingStrengthResultsReportFiller()
            };
        }

        /// <summary>
        /// Any chapter type goes straight to CanFill. If no filler accepts it, the builder is still
        /// built with nothing added.
        /// </summary>
        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            _materialLoader.ReloadMaterialParameters(_rollingBearingOperation);
            var activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
            FillReport(_rollingBearingOperation, activeFillers, builder);
            return builder.Build();
        }

        protected void FillReport(RollingBearingOperation bearing, IEnumerable<IRollingBearingReportFiller> activeFillers, ReportTemplateBuilder builder)
        {
            foreach (var filler in activeFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, bearing.Input);
            }
        }
    }
}
