using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The part files that a job's editors wrote, read back through the host: an editor saves its
    /// part only when it found and edited every object of its prototype.
    /// </summary>
    internal static class PartFile
    {
        public static List<Point3D> PathPoints(string path)
        {
            var part = Application.OpenDocument(path, false);
            var points = new List<Point3D>();
            foreach (var pipePath in part.GetObjects().OfType<PipePath3D>())
            {
                for (int i = 0; i < pipePath.CountSegments; i++)
                {
                    if (pipePath.GetSegment(i) is PipePath3D.Segment<PipePath3D.PointPolyline> polyline)
                        points.AddRange(Enumerable.Range(0, polyline.CountPoints).Select(j => polyline.GetPoint(j).Position));
                    if (pipePath.GetSegment(i) is PipePath3D.Segment<PipePath3D.PointSpline> spline)
                        points.AddRange(Enumerable.Range(0, spline.CountPoints).Select(j => spline.GetPoint(j).Position));
                }
            }

            part.Close();
            return points;
        }
    }

    public class PrototypeDocumentsJobTests : JobTest
    {
        [Fact]
        public void FullCalculatedBearingGetsItsRingsAndBalls()
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing type of creation"] = Resources.IDS_RollingBearing_TypeOfCreation_FullCalculated,
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            // 307: its rings span d/2 = 17.5 to D/2 = 40; the first ball and 7 copies around the axis make its 8 balls.
            var rings = new[] { 1, 2 }.SelectMany(i => PartFile.PathPoints(Path.Combine(Session.WorkDirectory, Resources.IDS_RollingBearing_FragmentPrefix_Ring + i + ".grb"))).ToList();
            Assert.Contains(rings, p => p.Z == 17.5);
            Assert.Contains(rings, p => p.Z == 40);
            var balls = Application.OpenDocument(Path.Combine(Session.WorkDirectory, Resources.IDS_RollingBearing_FragmentPrefix_RollingBody + "1.grb"), false);
            Assert.Equal(7, balls.GetObjects().OfType<CopyOperation2>().Count());
        }

        [Fact]
        public void PolygonShaftStepIsCutBySweepingItsProfile()
        {
            var command = Session.Start("Shaft");
            ExampleHost.Session.Controls(command).OfType<ShaftStepTypeSelect>().Single().UserSelect(Resources.IDS_ShaftGeometry_MultStep);
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            // The cut profile runs the whole step (100 long) at the polygon's inner radius (25).
            Assert.Contains(PartFile.PathPoints(Path.Combine(Session.WorkDirectory, Resources.IDS_Shaft_SweepPrototypePrefix + "1.grb")), p => p.X == 100 && p.Y == 25);
        }
    }
}
