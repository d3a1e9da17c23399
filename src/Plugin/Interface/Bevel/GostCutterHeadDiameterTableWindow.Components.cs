namespace TFlex.Gears.Plugin.Interface.Bevel
{
    /// <summary>
    /// What the XAML compiler would generate for GostCutterHeadDiameterTableWindow.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class GostCutterHeadDiameterTableWindow : System.Windows.Window
    {
        internal System.Windows.Controls.DataGrid MainDataGrid;
        internal System.Windows.Controls.DataGridTemplateColumn firstColumn;

        private void InitializeComponent()
        {
            TFlex.Gears.Plugin.Interface.XamlComponentLoader.Load(this);
        }
    }
}
