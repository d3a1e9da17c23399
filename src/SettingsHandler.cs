/*
 * Opens the settings dialog on the object returned by Settings.Instance.Clone(), and passes it to
 * Settings.Reset only when the dialog is confirmed and that object no longer equals the shared
 * instance.
 */
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears
{
    /// <summary>
    /// Класс отвечающий за показ панели настроек
    /// </summary>
    internal class SettingsHandler
    {
        /// <summary>
        /// Показать панель настроек
        /// </summary>
        internal static void ShowSettings()
        {
            var window = new SettingsWindow();
            var initialSettings = Settings.Instance;
            var settings = initialSettings.Clone();
            var vm = new SettingsVM(settings);
            window.VM = vm;
            // The `is true` pattern treats both a false and a null dialog result as cancel,
            // leaving the shared settings untouched.
            if (window.ShowDialog() is true)
            {
                if (!settings.Equals(initialSettings))
                {
                    Settings.Reset(settings);
                }
            }
        }
    }
}
