/*
 * Code-behind for a WPF window that stores its view model in DataContext and reads it back from
 * there.
 */
using OxyPlot;
using System.Windows;
using System.Windows.Controls;
using WPF = System.Windows.Media;

namespace TFlex.Gears.Plugin.Interface.LoadsDiagram
{
	/// <summary>
	/// Логика взаимодействия для LoadsDiagramWindow.xaml
	/// </summary>
	public partial class LoadsDiagramWindow : Window
	{
		internal LoadsDiagramWindowVM VM
		{
			// Yields null if DataContext is unset or holds another type, because the as cast does
			// not throw.
			get { return DataContext as LoadsDiagramWindowVM; }
			set { DataContext = value; }
		}

		public LoadsDiagramWindow()
		{
			InitializeComponent();
		}
	}
}
