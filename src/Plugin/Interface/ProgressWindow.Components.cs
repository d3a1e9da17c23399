namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// What the XAML compiler would generate for ProgressWindow.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class ProgressWindow : System.Windows.Window
    {
        private void InitializeComponent()
        {
            XamlComponentLoader.Load(this);
        }
    }
}
