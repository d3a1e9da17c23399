namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// What the XAML compiler would generate for ThreePinionMechanismChooserWindow.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class ThreePinionMechanismChooserWindow : System.Windows.Window
    {
        internal System.Windows.Controls.Button okBtn;
        internal System.Windows.Controls.Button cancelBtn;
        internal System.Windows.Controls.DataGrid MainDataGrid;
        internal System.Windows.Controls.DataGridTemplateColumn firstColumn;

        private void InitializeComponent()
        {
            XamlComponentLoader.Load(this);
        }
    }
}
