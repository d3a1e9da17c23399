/*
 * Checks that Application.Exit writes the plug-in's settings to the settings file. Two settings
 * are changed on the shared Settings.Instance, exit is called, and the file is read back with
 * XmlSerializer and compared. The finally block restores both values so later tests see the
 * original settings.
 */
using System.IO;
using System.Xml.Serialization;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    public class ExitJobTests : JobTest
    {
        [Fact]
        public void ExitWritesTheSettingsFile()
        {
            var settings = Settings.Instance;
            var precision = settings.ControlPrecisionValue;
            var labels = settings.UseLabelsForSelection;
            try
            {
                settings.ControlPrecisionValue = 0.0125;
                // Negating the current value makes it differ from the old one whichever way it was
                // set.
                settings.UseLabelsForSelection = !labels;
                var path = Application.GetSystemFilePath(Constants.SettingsFileName, false);

                Application.Exit();

                Settings written;
                using (var stream = File.OpenRead(path))
                    written = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
                Assert.Equal(0.0125, written.ControlPrecisionValue);
                Assert.Equal(!labels, written.UseLabelsForSelection);
                Assert.Equal(settings.WormSettings.CalculationStandard, written.WormSettings.CalculationStandard);
            }
            finally
            {
                settings.ControlPrecisionValue = precision;
                settings.UseLabelsForSelection = labels;
            }
        }
    }
}
