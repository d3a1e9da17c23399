namespace TFlex.Gears.Plugin.Interface.LoadsDiagram
{
    /// <summary>
    /// What the XAML compiler would generate for LoadsDiagramWindow.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class LoadsDiagramWindow : System.Windows.Window
    {
        private void InitializeComponent()
        {
            TFlex.Gears.Plugin.Interface.XamlComponentLoader.Load(this);
        }
    }
}
