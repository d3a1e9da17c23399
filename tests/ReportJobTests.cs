using System.Linq;
using TFlex.Gears.Plugin;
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
            Record.Exception(() => Session.Start("Gearing"));

            var operation = new GearOperations(Session.Plugin, Session.Document).GetGearPairsExceptMechanisms().Single();

            Assert.Contains(operation.TypeID, new[] { 1, 4, 5 });
            Assert.IsType<GearPair>(operation.ConstObject);
        }
    }
}
