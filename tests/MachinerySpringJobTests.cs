using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spring;
using TFlex.Model.Model3D;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class MachinerySpringJobTests : JobTest
    {
        // F2 = 80 N, F1 = 20 N, h = 30 mm: c = (F2 - F1) / h = 2 N/mm, F3 within 84..107 N, D1 of 10..12 mm.
        private CompressionSpringGost13765Input RunWithEndurance(string endurance)
        {
            var command = Session.Start("MachinerySpring");
            Assert.Empty(ExampleHost.Session.Apply(command, new Dictionary<string, string>
            {
                ["Compression spring geometry working deformation force"] = "80",
                ["Compression spring geometry pretension deformation force"] = "20",
                ["Compression spring geometry operating run"] = "30",
                ["Compression spring operation endurance"] = endurance,
            }));
            ExampleHost.Session.PressOk(command);

            Assert.False(command.IsRunning);
            var spring = Session.Document.GetObjects().OfType<ExternalOperation>()
                .Select(operation => operation.ConstObject).OfType<MachinerySpringOperation>().Single();
            return Assert.IsType<CompressionSpringGost13765Input>(spring.Input.Data);
        }

        [Fact]
        public void OkLeavesTheSpringPickedFromTheStandardTable()
        {
            var data = RunWithEndurance("100000");

            // Class II: the 1.4 x 10 mm spring of GOST 13770, c1 = 59.26 N/mm.
            Assert.Equal(2, data.SpringRigidity_c.Value, 6);
            Assert.Equal(59.26, data.SingleTurnRigidity_c1.Value, 6);
            Assert.Equal(59.26 / 2, data.WorkingTurns_n.Value, 6);
        }

        [Fact]
        public void AnEnduranceBeyondClassTwoTakesAClassOneSpring()
        {
            var data = RunWithEndurance("10000000");

            // Class I: the 1.6 x 10 mm spring of GOST 13766, c1 = 108.5 N/mm.
            Assert.Equal(108.5, data.SingleTurnRigidity_c1.Value, 6);
        }
    }
}
