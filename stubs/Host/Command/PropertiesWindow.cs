// Stand-in for the CAD host: the properties panel of a running command. It keeps its tabs and
// forms, the header type and which header buttons are enabled; PressHeaderButton is the user's
// click on one of them.
using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Command
{
    public enum PropertiesWindowHeaderButton
    {
        Ok,
        OK = Ok,
        Cancel,
        Preview,
        CreateMechanism_Ok,
        CreateMechanism_Cancel,
        CreateMechanism_Preview,
        CreateMechanism_Delete,
        Help,
        Undo,
        Reset,
        Calculate,
        RecalculateGear,
    }

    public delegate void PropetiesWindowHeaderButtonPressedEventHandler(object sender, PropetiesWindowHeaderButtonPressedEventArgs e);

    public class PropetiesWindowHeaderButtonPressedEventArgs : System.EventArgs
    {
        public PropetiesWindowHeaderButtonPressedEventArgs(PropertiesWindowHeaderButton button)
        {
            Button = button;
        }

        public PropertiesWindowHeaderButton Button { get; }
    }

    public class PropertiesWindow
    {
        public enum HeaderType
        {
            OkCancel,
            PreviewAndOkHeader,
            PreviewAndPinGlassFit,
            CreateMechanism_OK_Preview_Cancel,
        }

        /// <summary>Id of the preview button a command may put in its automenu.</summary>
        public enum PreviewButton
        {
            Preview = 1,
        }

        /// <summary>One tab of the panel, in the order appended.</summary>
        public class Tab
        {
            internal Tab(int id, BaseControl control, string caption, bool first, bool second)
            {
                Id = id;
                Control = control;
                Caption = caption;
                FirstOption = first;
                SecondOption = second;
            }

            public int Id { get; }

            public BaseControl Control { get; }

            public string Caption { get; }

            /// <summary>First flag of AppendTab (defaultMode / instantly / isNotMainTab).</summary>
            public bool FirstOption { get; }

            /// <summary>Second flag of AppendTab (buttonMode / order / init).</summary>
            public bool SecondOption { get; }
        }

        private readonly List<Tab> _tabs = new List<Tab>();
        private readonly List<ControlsWindowForm> _forms = new List<ControlsWindowForm>();
        private readonly Dictionary<PropertiesWindowHeaderButton, bool> _enabled = new Dictionary<PropertiesWindowHeaderButton, bool>();

        public string Caption { get; set; }

        public HeaderType PropertiesHeaderType { get; set; }

        public IReadOnlyList<Tab> Tabs => _tabs;

        public IReadOnlyList<ControlsWindowForm> Forms => _forms;

        public event PropetiesWindowHeaderButtonPressedEventHandler HeaderButtonPressed;

        public void AppendTab(int id, BaseControl control, string caption)
        {
            _tabs.Add(new Tab(id, control, caption, false, false));
        }

        public void AppendTab(int id, BaseControl control, string caption, bool defaultMode, bool buttonMode)
        {
            _tabs.Add(new Tab(id, control, caption, defaultMode, buttonMode));
        }

        public void AppendTab(int id, BaseControl control, string caption, bool? instantly, bool? order)
        {
            _tabs.Add(new Tab(id, control, caption, instantly == true, order == true));
        }

        public void AppendTab(int id, BaseControl control, string caption, bool? isNotMainTab = null, bool? init = null, bool? isResulsTab = null)
        {
            _tabs.Add(new Tab(id, control, caption, isNotMainTab == true || isResulsTab == true, init == true));
        }

        public void AppendBaseForm(ControlsWindowForm form)
        {
            _forms.Add(form);
        }

        public void EnableHeaderButton(PropertiesWindowHeaderButton button, bool enable)
        {
            _enabled[button] = enable;
        }

        public bool IsHeaderButtonEnabled(PropertiesWindowHeaderButton button)
        {
            return _enabled.TryGetValue(button, out var enable) && enable;
        }

        /// <summary>Host side: the user clicks a header button; a disabled button does nothing.</summary>
        public bool PressHeaderButton(PropertiesWindowHeaderButton button)
        {
            if (!IsHeaderButtonEnabled(button))
                return false;
            PluginCommand.Dispatch(() => HeaderButtonPressed?.Invoke(this, new PropetiesWindowHeaderButtonPressedEventArgs(button)));
            return true;
        }
    }
}
