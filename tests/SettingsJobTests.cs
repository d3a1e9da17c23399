using Xunit;

namespace TFlex.Gears.Tests
{
    public class SettingsJobTests : JobTest
    {
        [Fact]
        public void SettingsStopOnlyAtTheirWpfWindow()
        {
            var error = Record.Exception(() => Session.Start("Settings"));

            Assert.NotNull(error);
            Assert.True(ExampleHost.Session.NeedsWpf(error), error.ToString());
        }

        [Fact]
        public void PanelEditsACopyAndNotTheSettingsInForce()
        {
            var settings = Settings.Instance.Clone();
            var vm = new SettingsVM(settings);
            Assert.NotEmpty(vm.ModuleStandards);

            var precision = Settings.Instance.ControlPrecisionValue;
            vm.CommonSettingsVm.Settings.ControlPrecisionValue = precision * 2;

            Assert.False(settings.Equals(Settings.Instance));
            Assert.Equal(precision, Settings.Instance.ControlPrecisionValue);
        }
    }
}
