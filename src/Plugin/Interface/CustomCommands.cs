using System.Windows.Input;

namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// Routed commands shared by the dialog windows in this namespace.
    /// </summary>
    public static class CustomCommands
    {
        /// <summary>
        /// Хак для видимости кнопки Enter в диалоговом окне. 
        /// Для смены текста заменить в файле .tld.
        /// </summary>
        public static RoutedUICommand OKCommand { get; } = new RoutedUICommand("OK", nameof(OKCommand), typeof(CustomCommands));
    }
}
