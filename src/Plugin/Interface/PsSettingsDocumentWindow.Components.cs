namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// What the XAML compiler would generate for PsSettingsDocumentWindow.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class PsSettingsDocumentWindow : System.Windows.Window
    {
        internal System.Windows.Controls.Button okBtn;
        internal System.Windows.Controls.Button cancelBtn;

        private void InitializeComponent()
        {
            XamlComponentLoader.Load(this);
        }
    }
}
