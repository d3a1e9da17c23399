/*
 * Tests how gear pairs built in a document become product-structure rows and report tables,
 * without opening the WPF windows that normally stop these jobs. The helper methods build a worm
 * pair, a key joint and a bevel pair, then call the private structure update the generator runs.
 * The tests then drive the settings and report view models the same way their OK buttons would.
 * Each step changes the shared Session.Document, so the later steps read what the earlier ones
 * left there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model;
using Xunit;
using Res = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The product structure (jobs 19, 28) and the parameter table (job 20) stop at their WPF
    /// windows; they are driven from the code the window follows or precedes.
    /// </summary>
    public class ProductStructureJobTests : JobTest
    {
        private void MakeWormPair()
        {
            var command = Session.Start("WormGearing");
            // The wheel tooth count of 42 is the value the tests later look for as the worm's
            // WheelTeethNumber row.
            ExampleHost.Session.Apply(command, new Dictionary<string, string> { ["Worm gearing wheel"] = "42" });
            ExampleHost.Session.PressOk(command);
        }

        private void MakeKeyJoint()
        {
            var command = Session.Start("KeyJoint");
            // Controls are picked by type with Single, so this throws if the panel shows zero or
            // several selectors of that type.
            ExampleHost.Session.Controls(command).OfType<ParallelKeyStandardSelect>().Single().UserSelect("Key joint parallel model standard GOST 23360");
            ExampleHost.Session.Controls(command).OfType<KeywaysToCreateSelect>().Single().LockState = CheckState.Checked;
            ExampleHost.Session.PressOk(command);
        }

        /// <summary>The bevel panel is WPF: the pair is built as its OK does, by the builder.</summary>
        private void MakeBevelPair()
        {
            var pair = new CreateBevelGearingCommand(Session.Plugin, Session.Document).CreateNewGearPair();
            pair.InitChangeHandler(Session.Document, null);
            // BeginChanges must come before the builder runs, and EndChanges must come after
            // CreateGearing, because it is passed the builder's ExternalOperation.
            pair.DocumentChangeHandler.BeginChanges();
            var builder = new BevelGearsBuilder(pair, Session.Document, Session.Plugin);
            builder.CreateGearing();
            pair.DocumentChangeHandler.EndChanges(builder.ExternalOperation);
        }

        /// <summary>What ProductStructureGenerator.Generate runs before its settings window.</summary>
        private ProductStructure UpdateProductStructure() => (ProductStructure)typeof(ProductStructureGenerator)
            .GetMethod("UpdateProductStructure", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(new ProductStructureGenerator(Session.Plugin, Session.Document), null);

        /// <summary>
        /// The gearing name matches by substring, so "worm" finds any gearing whose name contains
        /// it. The parameter name and value must match exactly, as strings.
        /// </summary>
        private static bool HasRow(IEnumerable<ProductStructureRowElement> rows, string gearing, string parameter, string value)
            => rows.Any(row => ((string)row.GetCell(PsParameters.GearingName).Value).Contains(gearing)
                && (string)row.GetCell(PsParameters.ParameterName).Value == parameter
                && (string)row.GetCell(PsParameters.ParameterValue).Value == value);

        [Fact]
        public void StructureGetsTheComputedRowsOfTheWormAndBevelPairsOnce()
        {
            MakeWormPair();
            MakeKeyJoint();
            MakeBevelPair();

            // The structure is built after all three objects exist, so the rows of every pair are
            // gathered in one pass.
            var structure = UpdateProductStructure();
            int count = structure.GetAllRowElements().Count();
            // A second update returns the same instance, so the structure is reused rather than
            // created again.
            Assert.Same(structure, UpdateProductStructure());

            Assert.Equal(ProductStructureGenerator.SCHEME_ID, Assert.Single(Session.Document.GetProductStructures()).SchemeId);
            // The row count is taken again after the second update; an equal count shows that the
            // rows were not added twice.
            Assert.Equal(count, structure.GetAllRowElements().Count());
            var rows = structure.GetAllRowElements().ToList();
            Assert.True(HasRow(rows, "worm", Res.IDS_WormPsTableParameter_WheelTeethNumber, "42"));
            // The worm's module row is found under the bevel table's module parameter name, with
            // the value 4.
            Assert.True(HasRow(rows, "worm", Res.IDS_BevelPsTableParameter_OuterTransverseModule, "4"));
            Assert.True(HasRow(rows, "bevel", Res.IDS_BevelPsTableParameter_TeethNumber, "25"));
            Assert.True(HasRow(rows, "bevel", Res.IDS_BevelPsTableParameter_OuterTransverseModule, "3"));
            // The worm's dimension by roll comes from its DIN control dimensions.
            Assert.Contains(rows, row => (string)row.GetCell(PsParameters.ParameterName).Value == Res.IDS_WormPsTableParameter_WormDimensionByRoll
                && ((string)row.GetCell(PsParameters.ParameterValue).Value).StartsWith("42.679"));
        }

        [Fact]
        public void TableOfEachSelectedPageIsGeneratedIntoItsFragmentWithTheRows()
        {
            MakeWormPair();
            var structure = UpdateProductStructure();
            // The OK of the document settings window: the edited copy is written to the structure.
            var settings = new DocumentPsSettings();
            // Load returns true when the settings could be read from this structure.
            Assert.True(settings.Load(structure));
            var edited = settings.Clone();
            var window = new PsSettingsDocumentWindowVM(edited);
            window.WormVm.ReportTableName = "Worm table";
            // OnClosing copies the view model's edits into the copy. Without it, Save would write
            // the old table name and the check on TableName below would fail.
            window.OnClosing();
            edited.Save(structure);

            // The OK of the table window with every page selected.
            var dialog = new PsReportDialogVm(BaseFragmentTableInfo.FindAllFromPs(structure).SelectMany(info => info.GetFragmentPagesInfo()));
            // This selects every page, so each fragment page gets a report.
            dialog.ToggleFragmentSelection();
            // The overload is chosen by its exact parameter types, because this is a private
            // method found through reflection.
            var generate = typeof(PsReportGenerator).GetMethod("GenerateReport", BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(ProductStructure), typeof(FragmentPageItemVm), typeof(bool) }, null);
            foreach (var page in dialog.Pages)
                generate.Invoke(new PsReportGenerator(Session.Plugin, Session.Document), new object[] { structure, page, true });

            // One report for the worm and one for the wheel, in that order.
            Assert.Equal(new[] { "Worm1.grb", "WormWheel1.grb" }, structure.Reports.Select(report => Path.GetFileName(report.ReportDocument.FileName)));
            // Zip pairs each report with a page by position, so the checks rely on the reports
            // being in the same order as the dialog's pages.
            foreach (var (report, page) in structure.Reports.Zip(dialog.Pages, (report, page) => (report, page)))
            {
                var attributes = report.Generator.Props.Attributes;
                Assert.Equal(page.Item.FullPsName, attributes["DetailFilter"].Value);
                Assert.True(attributes["BriefReportFilter"].ValueAsBool);
                Assert.Equal("Worm table", attributes["TableName"].Value);
                Assert.Same(report.ReportDocument, report.Generator.CurrentPageOverrideRectangle.Page.Document);
                Assert.True(HasRow(report.Rows, "worm", Res.IDS_WormPsTableParameter_WheelTeethNumber, "42"));
            }
        }

        [Fact]
        public void DefaultsResetReachesTheEditedDocumentSettings()
        {
            var structure = UpdateProductStructure();
            var settings = new DocumentPsSettings();
            Assert.True(settings.Load(structure));
            var edited = settings.Clone();
            // The name is set to something other than the default, so the assertion below can only
            // pass if the reset reached this copy.
            edited.Worm.ReportTableName = "Worm table";

            // Defaults, then OK: the closing writes into the copy the window was given.
            var window = new PsSettingsDocumentWindowVM(edited);
            // Defaults come first, then the closing; this is the order in which the window applies
            // them.
            window.OnRefreshClicked();
            window.OnClosing();

            Assert.Equal(Settings.Instance.WormSettings.ProductStructure.ReportTableName, edited.Worm.ReportTableName);
        }
    }
}
