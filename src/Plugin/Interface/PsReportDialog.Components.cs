namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// What the XAML compiler would generate for PsReportDialog.xaml: the fields of its named elements, and
    /// InitializeComponent, which loads the .xaml shipped as the plug-in's resource.
    /// </summary>
    public partial class PsReportDialog : System.Windows.Window
    {
        internal System.Windows.Controls.Button okBtn;
        internal System.Windows.Controls.Button cancelBtn;
        internal System.Windows.Controls.RadioButton BriefReport;
        internal System.Windows.Controls.RadioButton FullReport;
        internal System.Windows.Controls.DataGridTemplateColumn firstColumnInfo;
        internal System.Windows.Controls.DataGridTemplateColumn secondColumnInfo;
        internal System.Windows.Controls.DataGridTemplateColumn thirdColumnInfo;
        internal System.Windows.Controls.DataGridTemplateColumn page;

        private void InitializeComponent()
        {
            XamlComponentLoader.Load(this);
        }
    }
}
