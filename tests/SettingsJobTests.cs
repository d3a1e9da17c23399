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

        /// <summary>
        /// OK puts the panel's copy in force only when it differs: an unedited copy, or settings
        /// read back from their stored text, equal the settings in force and hash the same.
        /// </summary>
        [Fact]
        public void AnUneditedCopyEqualsTheSettingsInForce()
        {
            var settings = Settings.Instance.Clone();

            Assert.True(settings.Equals(Settings.Instance));
            Assert.Equal(Settings.Instance.GetHashCode(), settings.GetHashCode());
            var worm = Settings.Instance.WormSettings.ProductStructure;
            Assert.Equal(worm, ProductStructureSettings.FromBase64String(worm.ToBase64String()));
        }
    }
}
