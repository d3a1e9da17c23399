using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class BearingTablesTests : JobTest
    {
        /// <summary>
        /// Each standard of the embedded database lists its sizes from its own table: after the
        /// standard is chosen, its first diameter series holds the bearing of the chosen bore.
        /// </summary>
        [Theory]
        [InlineData("Gost831", "40", "36208 ГОСТ 520-2011")]
        [InlineData("Gost4657", "40", "4074108 ГОСТ 520-2011")]
        [InlineData("Gost7872", "20", "8104 ГОСТ 7872-89")]
        [InlineData("Gost8328", "40", "2208 ГОСТ 520-2011")]
        [InlineData("Gost27365", "40", "7208А ГОСТ 520-2011")]
        public void OkLeavesTheBearingOfTheChosenStandardAndBore(string standard, string innerDiameter, string expected)
        {
            var command = Session.Start("RollingBearing");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters standard name"] = standard,
            }));
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Rolling bearing main type parameters inner diameter"] = innerDiameter,
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var bearing = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<RollingBearingOperation>().Single();
            Assert.Equal(expected, bearing.Input.Model.DatabaseInput.SelectedName);
            Assert.Single(Session.Document.GetObjects().OfType<Fragment3D>());
        }

        /// <summary>
        /// Rolling elements take the nearest size of their standard: a 7.45 mm ball the 7.5 of
        /// GOST 3722, and a 58 mm long needle of the largest GOST 6870 diameter, 6 mm, the 59.8 of
        /// its own row of lengths (49.8 to 59.8).
        /// </summary>
        [Fact]
        public void RollingElementsTakeTheNearestSizeOfTheirStandardRow()
        {
            Assert.Equal(7.5, Plugin.RollingBearing.Utilities.FindNearestStandardBallDiameter(7.45));
            Assert.Equal(59.8, Plugin.RollingBearing.Utilities.FindNearestStandardNeedleLength(6.0, 58));
        }
    }
}
