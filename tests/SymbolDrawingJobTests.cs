/*
 * Drives the SymbolDrawing command through a test session. OK with nothing picked leaves the
 * command running and silent. A picked projection that has no marker gets the plugin's
 * undefined-connector message, and the command keeps running. When a marker LCS is present, OK
 * inserts one symbol fragment on the projection's page: the internal gear's symbol if the marker
 * has a centre distance, the external one otherwise.
 */
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class SymbolDrawingJobTests : JobTest
    {
        [Fact]
        public void OkWaitsForAProjection()
        {
            var command = Session.Start("SymbolDrawing");

            ExampleHost.Session.PressOk(command);

            Assert.True(command.IsRunning);
            Assert.Empty(Session.Messages);
        }

        [Fact]
        public void ProjectionWithoutAConnectorGivesThePluginsMessage()
        {
            var projection = new SimpleDrawingProjection(Session.Document);
            var command = Session.Start("SymbolDrawing");
            // The command must accept the offered projection, so that the Enter that follows
            // selects it.
            Assert.True(command.OfferObject(new SelectEventArgs(SelectEventArgs.SelectMode.CheckObject, projection.GroupType, projection)));
            command.PressKey(KeyCode.Enter, projection);

            ExampleHost.Session.PressOk(command);

            Assert.Contains(Session.Messages, m => m.Contains(Resources.IDS_NotDefinedConnector));
            Assert.True(command.IsRunning);
            // The failed OK leaves exactly one projection in the document, neither removed nor
            // duplicated.
            Assert.Single(Session.Document.GetObjects().OfType<SimpleDrawingProjection>());
        }

        /// <summary>A marker with a centre distance is an internal gear's, and gets the internal gear's symbol.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GearMarkerOnTheProjectionGetsItsSymbolFragment(bool isInternal)
        {
            // The projection and a drawing view share this page, and the fragment is expected on
            // it too.
            var page = new Page(Session.Document);
            var projection = new SimpleDrawingProjection(Session.Document) { Page = page };
            new DrawingView(Session.Document) { ShowPage = page };
            var marker = new LCS(Session.Document);
            // The marker's connector parameters are its name and the half tip and half root
            // diameters, 22 and 17.5; only the internal case adds a centre distance of 30.
            marker.ConnectorParameters.SetTextValue("$name", "LorroRexSymbolDrawing");
            marker.ConnectorParameters.SetRealValue(Constants.HalfDa, 22);
            marker.ConnectorParameters.SetRealValue(Constants.HalfDf, 17.5);
            if (isInternal)
                marker.ConnectorParameters.SetRealValue(Constants.CenterDistanceVarName, 30);
            // The projection's outline is a line from (0, 0) to (0, 10) that ends in a 45-degree
            // profile arrow.
            new ProjectionOutline(Session.Document, projection)
            {
                Geometry = new LineGeometry { X1 = 0, Y1 = 0, X2 = 0, Y2 = 10 },
                EndArrowType = ArrowType.Profile45
            };
            var command = Session.Start("SymbolDrawing");
            command.PressKey(KeyCode.Enter, projection);

            ExampleHost.Session.PressOk(command);

            Assert.Empty(Session.Messages);
            // Exactly one fragment must be created, and its file link names the internal or the
            // external symbol file.
            var fragment = Session.Document.GetObjects().OfType<Fragment>().Single();
            Assert.EndsWith(isInternal ? Constants.SymbolDrawingGearInternalFileName : Constants.SymbolDrawingGearFileName, fragment.FileLink.FullFilePath);
            Assert.Same(page, fragment.Page);
            Assert.NotNull(fragment.StartNode);
            Assert.NotNull(fragment.EndNode);
            // The editor took the item, so the insertion was kept as an undo step.
            Assert.Contains(Resources.IDS_SymbolDrawing_Undo, Session.Document.UndoSteps);
        }
    }
}
