using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// The message of a gearing calculation in the properties window: the icon of the result and
    /// its text in the result's colour. Setting VM shows another result.
    /// </summary>
    public class CalculationMessage : UserControl
    {
        private readonly Image _icon = new Image { Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0), VerticalAlignment = VerticalAlignment.Top };
        private readonly TextBlock _text = new TextBlock { TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center };
        private CalculationMessageVM _vm;

        public CalculationMessage()
        {
            var panel = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(_icon, Dock.Left);
            panel.Children.Add(_icon);
            panel.Children.Add(_text);
            Content = panel;
        }

        public CalculationMessageVM VM
        {
            get => _vm;
            set
            {
                _vm = value;
                DataContext = value;
                _icon.Source = value?.Icon;
                _text.Text = value?.Message ?? string.Empty;
                _text.Foreground = value?.Color ?? Brushes.Black;
            }
        }
    }
}
