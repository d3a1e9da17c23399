/*
 * Lets the user pick one report chapter by its operation name and shows that chapter's controls in
 * a shared panel. The view model takes the chapter list, exposes the names as items and selects
 * the first one. On each selection it refills the panel with that chapter's controls. OK is
 * enabled only while a name is selected, and the list box handlers swallow mouse presses and the
 * space key inside it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TFlex.Gears.Bevel;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;

namespace TFlex.Gears.Plugin.Interface
{
    public partial class ReportWindow
    {
        internal ReportWindowVM VM
        {
            get => DataContext as ReportWindowVM;
            set => DataContext = value;
        }

        internal ReportWindow(ReportWindowVM vm)
        {
            // DataContext is set before InitializeComponent so that bindings find the view model
            // as the markup loads.
            VM = vm;
            InitializeComponent();
            Utils.SetTFlexDefaultOwner(this);
            Loaded += (a, b) => this.PrepareDialogWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            e.Handled = true;
        }

        private void OnCanOkExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
            e.CanExecute = VM?.SelectedItem != null;
        }

        private void OnOkExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = true;
            DialogResult = true;
        }

        private void ListBox_Scroll(object sender, ScrollEventArgs e)
        {
            //https://stackoverflow.com/questions/7260940/how-to-prevent-listboxes-scroll-from-changing-its-selection
        }

        private void ListBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void ListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Space)
            {
                e.Handled = true;
            }
        }
    }

    internal class ReportWindowVM : BaseVM
    {
        private string _selectedItem;
        private static List<ReportChapterBase> SavedChapters { get; set; } = new List<ReportChapterBase>();
        /// <summary>
        /// Static, so the list passed to the newest view model replaces the one seen by any earlier
        /// instance.
        /// </summary>
        private static List<ReportChapterBase> _reportChapters { get; set; } = new List<ReportChapterBase>();
        /// <summary>
        /// Returns the first chapter whose operation name equals the selection, or null when none
        /// matches.
        /// </summary>
        public ReportChapterBase CurrentChapter => _reportChapters.Find(it => it.OperationName == SelectedItem);

        public IEnumerable<string> Items { get; private set; }

        public string SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;

                UpdateateStackPanel();
            }
        }

        public ReportFileType FileType { get; set; }
        StackPanel _activePanel = new StackPanel();

        public StackPanel ActivePanel
        {
            get => _activePanel;
            set
            {
                if (_activePanel != value)
                {
                    _activePanel = value;
                    RaiseChanged(nameof(ActivePanel));
                }
            }
        }

        public ReportWindowVM(List<ReportChapterBase> chapters)
        {
            _reportChapters = chapters;
            Items = _reportChapters.Select(it => it.OperationName);
            // Assigning through the property fills the panel for the first chapter at once. With
            // an empty list the selection stays null and OK stays disabled.
            SelectedItem = Items.FirstOrDefault();
        }

        private void UpdateateStackPanel()
        {
            // When no chapter matches or it returns no controls, the panel keeps its previous
            // children.
            var controls = CurrentChapter?.GetControlsToDisplay()?.ToList();
            if (controls == null)
            {
                return;
            } 
            // The same panel instance is refilled, so no ActivePanel change is raised here.
            ActivePanel.Children.Clear();
            foreach (var element in controls)
            {
                ActivePanel.Children.Add(element);
            }
        }
    }
}
