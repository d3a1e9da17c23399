using Xunit;

namespace TFlex.Gears.Tests
{
    public class SettingsClosingJobTests : JobTest
    {
        /// <summary>
        /// The settings window edits a copy; its Closing handler writes the product-structure
        /// pages back into that copy, which OK then puts in force when it differs.
        /// </summary>
        [Fact]
        public void ClosingWritesTheProductStructureEditsIntoTheCopy()
        {
            var settings = Settings.Instance.Clone();
            var vm = new SettingsVM(settings);
            vm.WormProductStructureVM.ReportTableName = "Worm table";
            vm.StraightShaftSplineSettingsVm.ReportTableName = "Spline table";

            vm.OnClosing();

            Assert.Equal("Worm table", settings.WormSettings.ProductStructure.ReportTableName);
            Assert.Equal("Spline table", settings.SplineSettings.StraightShaftProductStructure.SplineReportTableName);
            Assert.False(settings.Equals(Settings.Instance));
        }
    }
}
