/*
 * Builds the report for a key joint. Material parameters are reloaded from the document into the
 * joint, and the main parameters and strength results fillers that accept the chapter are kept in
 * list order. Each writes an optional title and its section from the joint's input. No
 * recalculation happens here, so the fillers read the input as it stands.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
namespace TFlex.Gears.Plugin
{
    internal class KeyJointReportGenerator : IReportGenerator
    {
        private readonly KeyJoint _keyJoint;
        private readonly MaterialLoader _materialLoader;
        private readonly List<IKeyJointReportFiller> _reportFillers;

        public KeyJointReportGenerator(Document document, KeyJoint keyJoint)
        {
            _keyJoint = keyJoint;
            _materialLoader = new MaterialLoader(document);
            _reportFillers = new List<IKeyJointReportFiller>
            {
                new KeyMainParamsReportFiller(),
                new KeyStrengthResultsReportFiller()
            };
        }

        /// <summary>
        /// Any ReportChapterBase goes straight to the fillers' CanFill, with no chapter type check
        /// that returns null.
        /// </summary>
        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            _materialLoader.ReloadMaterialParameters(_keyJoint);
            var activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
            FillReport(_keyJoint, activeFillers, builder);
            return builder.Build();
        }

        /// <summary>
        /// A null or empty filler title adds the section with no heading.
        /// </summary>
        protected void FillReport(KeyJoint keyJoint, IEnumerable<IKeyJointReportFiller> activeFillers, ReportTemplateBuilder builder)
        {
            foreach (var filler in activeFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, keyJoint.Input);
            }
        }
    }
}
