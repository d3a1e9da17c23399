/*
 * Builds the spline joint report in two parts. The geometry part always gets a main title. The
 * strength part appears only when at least one strength filler accepts the chapter. Strength input
 * is recalculated from the joint's input before any filler runs. Each filler writes an optional
 * subtitle and its section from the whole joint.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class SplineJointreportGenerator : IReportGenerator
    {
        private readonly SplineJoint _spline;
        private readonly MaterialLoader _materialLoader;
        /// <summary>
        /// Dimension fillers feed the geometry part and strength fillers the strength part; list
        /// order sets the order within each part.
        /// </summary>
        private readonly List<ISplineReportFiller> _dimensionReportFillers;
        private readonly List<ISplineReportFiller> _strengthReportFillers;

        public SplineJointreportGenerator(Document document, SplineJoint spline)
        {
            _spline = spline;
            _materialLoader = new MaterialLoader(document);
            _dimensionReportFillers = new List<ISplineReportFiller>
            {
                new SplineMainDataReportFiller(),
                new SplineStandardDimensionsReportFiller(),
            };

            _strengthReportFillers = new List<ISplineReportFiller>
            {
                new SplineStrengthCommonDataReportFiller(),
                new SplineStrengthLoadReportFiller(),
                new SplineStrengthStressReportFiller(),
                new SplineStrengthFactorsReportFiller(),
                new SplineStrengthMaterialReportFiller(),
                new SplineStrengthResultReportFiller(),
            };
        }

        protected void FillReport(SplineJoint spline, IEnumerable<ISplineReportFiller> activeFillers, ReportTemplateBuilder builder)
        {
            foreach (var filler in activeFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddTitle(filler.GetTitle());

                filler.FillReport(builder, spline);
            }
        }

        public FastReport.Report MakeReport(ReportChapterBase chapters)
        {
            // Any chapter other than a SplineJointReportChapter yields no report.
            if (!(chapters is SplineJointReportChapter splineChapter))
                return null;

            var activeDimensionFillers = _dimensionReportFillers.Where(filler => filler.CanFill(splineChapter)).ToList();
            var activeStrengthFillers = _strengthReportFillers.Where(filler => filler.CanFill(splineChapter)).ToList();

            ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();

            // Recalculated before the fillers run, so strength fillers read values that match the
            // current input. This happens even when no strength filler is active.
            _spline.Input.StrengthInput.Recalculate(_spline.Input);

            // The geometry title is added even when no dimension filler is active, which leaves it
            // with no content beneath it.
            builder.AddTitle(TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_MainParams_ReportGeometry);
            foreach (ISplineReportFiller filler in activeDimensionFillers)
            {
                if (!string.IsNullOrEmpty(filler.GetTitle()))
                    builder.AddSubtitle(filler.GetTitle());

                filler.FillReport(builder, _spline);
            }

            // The strength title is added only when at least one strength filler will write under
            // it.
            if (activeStrengthFillers.Count != 0)
            {
                builder.AddTitle(TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Strength_CalculationTab);
                foreach (ISplineReportFiller filler in activeStrengthFillers)
                {
                    if (!string.IsNullOrEmpty(filler.GetTitle()))
                        builder.AddSubtitle(filler.GetTitle());

                    filler.FillReport(builder, _spline);
                }
            }

            

            return builder.Build();
        }
    }
}
