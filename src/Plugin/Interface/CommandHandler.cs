/*
 * Wraps a parameterless action and its enable check as a WPF ICommand. The command parameter is
 * ignored. Enable state is re-queried whenever WPF's CommandManager raises RequerySuggested.
 */
using System;
using System.Windows.Input;

namespace TFlex.Gears.Plugin.Interface
{
    public class CommandHandler : ICommand
    {
        private Action _action;
        private Func<bool> _canExecute;

        public CommandHandler(Action action, Func<bool> canExecute)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // This class never raises the event itself; WPF raises RequerySuggested after input
            // and focus changes.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute.Invoke();
        }

        public void Execute(object parameter)
        {
            _action.Invoke();
        }
    }
}
