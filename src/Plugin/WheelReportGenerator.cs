/*
 * Builds the report for a wheel operation. Material parameters are reloaded from the document into
 * the operation, and the main parameters filler is kept if it accepts the chapter. That filler
 * writes an optional title and its section from the operation's input.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
namespace TFlex.Gears.Plugin
{
    internal class WheelReportGenerator : IReportGenerator
    {
        private readonly WheelOperation _wheelOperation;
        private readonly MaterialLoader _materialLoader;
        private readonly List<IWheelReportFiller> _reportFillers;

        public WheelReportGenerator(Document document, WheelOperation wheelOperation)
        {
            _wheelOperation = wheelOperation;
            _materialLoader = new MaterialLoader(document);
            _reportFillers = new List<IWheelReportFiller>
            {
                new WheelMainParamsReportFiller()
            };
        }

        /// <summary>
        /// If the filler rejects the chapter, nothing is added and the builder is built as it
        /// stands.
        /// </summary>
        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            _materialLoader.ReloadMaterialParameters(_wheelOperation);
            var activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
            FillReport(_wheelOperation, activeFillers, builder);
            return builder.Build();
        }

        /// <summary>
        /// Titles come before content, and a null or empty title adds the section with no heading.
        /// </summary>
        protected void FillReport(WheelOperation wheelOperation, IEnumerable<IWheelReportFiller> activeFillers, ReportTemplateBuilder builder)
        {
            foreach (var filler in activeFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, wheelOperation.Input);
            }
        }
    }
}
