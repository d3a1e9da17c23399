using System.ComponentModel;

namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// Base of the windows' view models: tells the bound views that a property changed.
    /// </summary>
    public class BaseVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaiseChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
