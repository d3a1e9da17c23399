/*
 * Each test runs a plugin command through the session, takes the one operation it left in the
 * document and, where the filler needs it, reloads materials and recalculates. The object's
 * main-parameters filler then writes its chapter under a title into a fresh report template.
 * ReportRows exports that template as an HTML file and scrapes its table cells back, and AssertRow
 * checks that a labelled row ends with the expected values. The session has to press OK before
 * Operation is called, and the recalculation has to come before FillReport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// Job 21 after its window: the chapters the user ticks are WPF check boxes, so each test runs
    /// the main-parameters filler of the object's report generator as its MakeReport does once
    /// the chapter asks for it (with the recalculation before), and writes the report with the
    /// exporter that ReportFileGenerator takes for HTML.
    /// </summary>
    public class ReportFileJobTests : JobTest
    {
        /// <summary>
        /// Single throws when the document holds no operation of type T or more than one, so every
        /// test must leave exactly one such object behind.
        /// </summary>
        private T Operation<T>() => Session.Document.GetObjects().OfType<ExternalOperation>()
            .Select(operation => operation.ConstObject).OfType<T>().Single();

        /// <summary>The filler's title and chapter in a new report, written to an HTML file; the cells of its table rows.</summary>
        private List<string[]> ReportRows(IReportFiller filler, Action<ReportTemplateBuilder> fill)
        {
            // A new builder on each call keeps a report free of the chapters of earlier calls.
            var builder = ReportTemplateBuilder.NewInstance();
            builder.AddTitle(filler.GetTitle());
            fill(builder);
            // Every call writes to the same path, so each report overwrites the one before it.
            var path = Path.Combine(Session.WorkDirectory, "report.html");
            // Having written the file, the exporter opens it in the system's viewer, which Mono
            // cannot do for a file that is not a program.
            try { new HtmlExporter().Export(builder.Build(), path); }
            catch (Win32Exception) { }

            // Without RegexOptions.Singleline the dot stops at a newline, so a row or cell is
            // matched only if it sits on one line of the file. Cell text is HTML-decoded so that
            // it compares as plain text.
            return Regex.Matches(File.ReadAllText(path), "<tr.*?</tr>").Cast<Match>()
                .Select(row => Regex.Matches(row.Value, "<td[^>]*>(.*?)</td>").Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(cell.Groups[1].Value)).ToArray())
                .ToList();
        }

        /// <summary>A row whose label starts with the name ends with the values.</summary>
        private static void AssertRow(List<string[]> rows, string name, params string[] values) =>
            Assert.Contains(rows, row => row[0].StartsWith(name) && row.Skip(row.Length - values.Length).SequenceEqual(values));

        [Fact]
        public void WheelReportHoldsTheSizesOfItsHubAndRim()
        {
            var command = Session.Start("Wheel");
            // Only the hub outer diameter is entered, so the hub length of 100 and the rim
            // diameter of 300 are the command's own defaults.
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Wheel hub outer diameter"] = "150" });
            ExampleHost.Session.PressOk(command);
            var wheel = Operation<WheelOperation>();

            // Material parameters are loaded from the document into the operation before the
            // filler reads its input.
            new MaterialLoader(Session.Document).ReloadMaterialParameters(wheel);
            var filler = new WheelMainParamsReportFiller();
            var rows = ReportRows(filler, builder => filler.FillReport(builder, wheel.Input));

            AssertRow(rows, Resources.IDS_Wheel_Hub_Length, "100");
            AssertRow(rows, Resources.IDS_Wheel_Hub_OuterDiameter, "150");
            AssertRow(rows, Resources.IDS_Wheel_Rim_OuterDiameter, "300");
        }

        [Fact]
        public void RollingBearingReportNamesTheChosenBearing()
        {
            // The bearing is built from the panel's defaults, which pick the 307 row.
            ExampleHost.Session.PressOk(Session.Start("RollingBearing"));
            var bearing = Operation<RollingBearingOperation>();

            new MaterialLoader(Session.Document).ReloadMaterialParameters(bearing);
            var filler = new RollingBearingMainParamsReportFiller();
            var rows = ReportRows(filler, builder => filler.FillReport(builder, bearing.Input));

            AssertRow(rows, Resources.IDS_RollingBearing_MainParameters_Name, "307 ГОСТ 520-2011");
            // The load ratings of the 307 row (GOST 8338: C0 18 kN, C 33.2 kN), in N.
            AssertRow(rows, Resources.IDS_RollingBearing_MainParameters_StaticLoad, "18000");
            AssertRow(rows, Resources.IDS_RollingBearing_MainParameters_DynamicLoad, "33200");
            // The radial force of 1000 is the dialog's default, because the test does not enter
            // one.
            AssertRow(rows, Resources.IDS_RollingBearing_OperatingDialog_RadialForce, "1000");
        }

        [Fact]
        public void WormReportHoldsThePairsComputedGeometry()
        {
            var command = Session.Start("WormGearing");
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" });
            ExampleHost.Session.PressOk(command);
            var pair = Operation<WormGearPair>();

            // PrepareOptions adds to the intermediate options, by ref, what this filler's rows
            // need, and the recalculation then uses the widened set.
            var filler = new MainParamsReport();
            var options = WormCalculationOptions.Intermediate;
            filler.PrepareOptions(ref options, pair);
            var data = new CalculatedWormGearData(pair, null).Recalculate(options, false);
            var rows = ReportRows(filler, builder => filler.FillReport(builder, pair.Input, data));

            // With module 4 and 42 wheel teeth, the wheel's reference diameter is 4 · 42 = 168,
            // and the centre distance is (32 + 168) / 2 = 100.
            AssertRow(rows, Constants.WormNominal.CentreDistance.Name, "100");
            AssertRow(rows, Constants.WormNominal.AxialModule.Name, "4");
            AssertRow(rows, Constants.WormNominal.TeethNumber.Name, "42");
            // This row holds a value for the worm and one for the wheel, with an empty cell
            // between them.
            AssertRow(rows, Constants.WormNominal.ReferenceDiameter.Name, "32", "", "168");
        }

        [Fact]
        public void GearPairReportHoldsThePairsComputedGeometry()
        {
            // The pair is set up directly on the command's GearPair instead of through the panel,
            // and is then confirmed.
            var pair = new CreateGearCommand(Session.Plugin, Session.Document).GearPair;
            var data = pair.Parameters;
            data.Model = Plugin.Model.NumberGearTeeth;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(20);
            data.GearTeethNumber.Set(40);
            data.Module.Set(2);
            // With straight teeth the pitch diameters are m · z, 2 · 20 = 40 and 2 · 40 = 80,
            // which gives a centre distance of (40 + 80) / 2 = 60.
            data.ToothLeaningAngle.Value = 0;
            CylindricalGearingJobTests.PressOk(Session.Document, pair);
            // Confirming puts a new operation into the document, so the pair is read back from
            // there.
            pair = Operation<GearPair>();

            var materials = new MaterialLoader(Session.Document);
            materials.ReloadMaterialParameters(pair);
            var calculated = new CalculatedGearData(pair, materials);
            var filler = new MainParametersReportFiller();
            var options = new CalculationOptions();
            // This filler fills in a CalculationOptions object it is given, unlike the worm
            // filler's ref parameter.
            filler.PrepareOptions(options);
            calculated.Recalculate(options);
            var rows = ReportRows(filler, builder => filler.FillReport(builder, pair.Parameters, calculated));

            AssertRow(rows, Constants.NominalParameters.TeethNumber.Name, "20", "40");
            AssertRow(rows, Constants.NominalParameters.PitchDiameter.Name, "40", "80");
            AssertRow(rows, Constants.NominalParameters.CentralDistance.Name, "60");
        }

        [Fact]
        public void GearPairReportListsTheGearsCutterWhenOnlyTheGearIsCutByOne()
        {
            var pair = new CreateGearCommand(Session.Plugin, Session.Document).GearPair;
            // The pinion is cut by a rack and only the gear by a 25-tooth cutter, so the cutter's
            // row shows that one count.
            pair.Parameters.GearManufacturingType = GearManufacturingType.RoundedRack;
            pair.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            pair.Parameters.GearCutterInput.GearCutterTeethNumber = 25;
            CylindricalGearingJobTests.PressOk(Session.Document, pair);
            pair = Operation<GearPair>();

            var materials = new MaterialLoader(Session.Document);
            materials.ReloadMaterialParameters(pair);
            var calculated = new CalculatedGearData(pair, materials);
            var filler = new MainParametersReportFiller();
            var options = new CalculationOptions();
            filler.PrepareOptions(options);
            calculated.Recalculate(options);
            var rows = ReportRows(filler, builder => filler.FillReport(builder, pair.Parameters, calculated));

            AssertRow(rows, Resources.IDS_GearCutterTeethNumber, "25");
        }
    }
}
