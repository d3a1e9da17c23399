using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ReportJobTests : JobTest
    {
        /// <summary>
        /// The report's window, chapters and background worker are WPF; what it gathers first is
        /// not: the gear pairs of the document, each of a type that has a gearing chapter.
        /// </summary>
        [Fact]
        public void ReportOffersTheGearPairOfTheDocument()
        {
            CylindricalGearingJobTests.PressOk(Session.Document, new CreateGearCommand(Session.Plugin, Session.Document).GearPair);

            var operation = new GearOperations(Session.Plugin, Session.Document).GetGearPairsExceptMechanisms().Single();

            Assert.Contains(operation.TypeID, new[] { 1, 4, 5 });
            Assert.IsType<GearPair>(operation.ConstObject);
        }

        /// <summary>
        /// A value with only an upper deviation, or with a symmetric one, prints that deviation
        /// beside the nominal, not in the cell the nominal's two rows cover.
        /// </summary>
        [Fact]
        public void ReportTableShowsTheUpperAndTheSymmetricDeviation()
        {
            var table = new FourColumnTable();
            table.AddRow(new FourColumnTableRow("Parameter", "Pinion", "Gearing", "Gear"));
            table.AddRow(new FourColumnTableRow("a_w", new GostDevietionsForTableValues(100, 0.054, 0)));
            table.AddRow(new FourColumnTableRow("f_a", new GostDevietionsForTableValues(100, 0.03, -0.03)));
            var builder = ReportTemplateBuilder.NewInstance();
            builder.AddTable(table);

            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.Contains(Utils.ToString(0.054, 3, true), html);
            Assert.Contains("±" + Utils.ToString(0.03, 3, true), html);
        }

        /// <summary>
        /// The DIN 3967 annex of a full pair's accuracy chapter prints the housing and wheel
        /// thermal expansion coefficients in their own rows.
        /// </summary>
        [Fact]
        public void DinAnnexShowsTheThermalExpansionCoefficients()
        {
            var data = new DialogData { GearEditMode = GearEditMode.Full };
            data.AccuracyAnalysisParameters.Standard = PrecisionAnalysisStandard.Din3962;
            var din = data.AccuracyAnalysisParameters.Din;
            din.Include3967Annex = true;
            din.TemperatureR.Value = 35;
            din.AlfaG.Value = 11.5;
            din.AlfaR.Value = 12.5;
            var builder = ReportTemplateBuilder.NewInstance();
            new AccuracyReportFiller().AddQualifiers(builder, data);

            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.Contains(Utils.ToString(11.5, 3), html);
            Assert.Contains(Utils.ToString(12.5, 3), html);
        }

        /// <summary>
        /// The qualifiers of a pinion and rack pair under GOST 10242 are its own grade, pairing,
        /// centre distance class and backlash type, not the DIN grades and series.
        /// </summary>
        [Fact]
        public void RackQualifiersShowTheGost10242GradeAndPairing()
        {
            var data = new DialogData { GearEditMode = GearEditMode.Full, Type = Type.Rack };
            data.AccuracyAnalysisParameters.Standard = PrecisionAnalysisStandard.Gost10242;
            data.AccuracyAnalysisParameters.RackGostAccuracyGrade = 9;
            var rack = data.AccuracyAnalysisParameters.RackGost;
            rack.PairingsType = PairingsTypeGost10242.A;
            rack.CenterDistanceAccuracyClass = CenterDistanceAccuracyClassGost10242.VI;
            var builder = ReportTemplateBuilder.NewInstance();
            new AccuracyReportFiller().AddQualifiers(builder, data);

            string html;
            using (var export = new FastReport.Export.Html.HTMLExport { SinglePage = true })
            using (var stream = new MemoryStream())
            {
                builder.Build().Export(export, stream);
                html = System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }

            Assert.Contains(Resources.IDS_AccuracyGrade, html);
            Assert.Contains(">9<", html);
            Assert.Contains(Resources.IDS_AccuracyAnalysis_PairingType, html);
            Assert.Contains(">VI<", html);
            Assert.DoesNotContain(Constants.AccuracyAnalysis.Din3967Abmassreiche, html);
        }
    }
}