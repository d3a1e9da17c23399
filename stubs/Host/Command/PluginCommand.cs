// Stand-in for the CAD host: the base of an interactive command. It shows nothing: Run raises
// Initialize, the run's own code then acts as the user would (PressKey, OfferObject, the panel's
// header buttons), and Terminate raises Exit: at once, or, when the command is terminated from
// inside one of these events, once the event's handlers have returned.
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Command
{
    public delegate void InitializeEventHandler(object sender, InitializeEventArgs e);

    public delegate void ExitEventHandler(object sender, ExitEventArgs e);

    public delegate void KeyPressedEventHandler(object sender, KeyEventArgs e);

    public delegate void SelectEventHandler(object sender, SelectEventArgs e);

    public class PluginCommand : FilterOwner
    {
        private static readonly System.Collections.Generic.List<PluginCommand> _running = new System.Collections.Generic.List<PluginCommand>();
        private static readonly System.Collections.Generic.List<PluginCommand> _exiting = new System.Collections.Generic.List<PluginCommand>();
        private static int _dispatching;

        /// <summary>Host side: raises one event of a command; commands terminated in it get their Exit when it has been handled.</summary>
        internal static void Dispatch(System.Action raise)
        {
            _dispatching++;
            try
            {
                raise();
            }
            finally
            {
                if (--_dispatching == 0)
                {
                    while (_exiting.Count > 0)
                    {
                        var command = _exiting[0];
                        _exiting.RemoveAt(0);
                        command.Exit?.Invoke(command, new ExitEventArgs());
                    }
                }
            }
        }

        public PluginCommand(Plugin owner)
        {
            Owner = owner;
        }

        public Plugin Owner { get; }

        public virtual int ID => 0;

        /// <summary>View the command runs in; null until Run.</summary>
        public View View { get; private set; }

        public bool IsRunning { get; private set; }

        public Automenu Automenu { get; set; }

        public PropertiesWindow PropertiesWindow { get; set; }

        public event InitializeEventHandler Initialize;

        public event KeyPressedEventHandler KeyPressed;

        public event ExitEventHandler Exit;

        public event SelectEventHandler Select;

        public bool Run(View view)
        {
            if (IsRunning)
                return false;
            View = view;
            IsRunning = true;
            _running.Add(this);
            var args = new InitializeEventArgs(view);
            Dispatch(() => Initialize?.Invoke(this, args));
            return IsRunning;
        }

        public void Terminate()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            _running.Remove(this);
            if (_dispatching > 0)
                _exiting.Add(this);
            else
                Exit?.Invoke(this, new ExitEventArgs());
        }

        internal static void TerminateRunning()
        {
            for (int i = _running.Count - 1; i >= 0; i--)
            {
                if (i < _running.Count)
                    _running[i].Terminate();
            }
        }

        /// <summary>Host side: a key or an automenu button pressed by the user, with the object under the cursor.</summary>
        public bool PressKey(KeyCode code, ModelObject selectedObject = null)
        {
            if (!IsRunning)
                return false;
            // The key of a disabled automenu button does nothing, as clicking that button does nothing.
            if (Automenu != null && System.Linq.Enumerable.Any(Automenu.Buttons, b => b.Code == code && b.ButtonStyle == Button.Style.Disabled))
                return false;
            var args = new KeyEventArgs(code, selectedObject);
            Dispatch(() => KeyPressed?.Invoke(this, args));
            return args.Handled;
        }

        /// <summary>Host side: asks the command whether an object (or group type) may be picked.</summary>
        public bool OfferObject(SelectEventArgs args)
        {
            if (!IsRunning || Select == null)
                return false;
            Dispatch(() => Select(this, args));
            return args.Result;
        }
    }

    public class InitializeEventArgs : System.EventArgs
    {
        public InitializeEventArgs(View view)
        {
            View = view;
        }

        public View View { get; }
    }

    public class ExitEventArgs : System.EventArgs
    {
    }
}
