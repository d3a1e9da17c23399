/*
 * Turns the application's beep setting off while an instance lives and restores the saved value on
 * dispose, so use it in a using block.
 */
namespace TFlex.Gears.Plugin
{
    internal class DocumentBeepSupressor : System.IDisposable
    {
        public DocumentBeepSupressor()
        {
            _initialBeepValue = Application.Settings.Control.BeepOn;
            Application.Settings.Control.BeepOn = false;
        }
        private readonly bool _initialBeepValue;

        public void Dispose()
        {
            Application.Settings.Control.BeepOn = _initialBeepValue;
        }
    }
}
