// Stand-in for the CAD host: the selection-filter panel of a command. It keeps which object types
// have a button, whether each is pressed and its tooltip, plus the custom buttons a command adds.
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex.Command
{
    public delegate void SelectionFilterButtonClickEventHandler(object sender, SelectionFilterButtonClickEventArgs args);

    public class FilterOwner
    {
        private readonly Dictionary<ObjectType, bool> _pressed = new Dictionary<ObjectType, bool>();
        private readonly Dictionary<ObjectType, string> _toolTips = new Dictionary<ObjectType, string>();
        private readonly List<ObjectType> _shown = new List<ObjectType>();
        private readonly List<SelectionFilterButton> _customButtons = new List<SelectionFilterButton>();
        private int _suspended;

        /// <summary>Raised when the user clicks a custom filter button.</summary>
        public event SelectionFilterButtonClickEventHandler SelectionFilterButtonClick;

        public void SuspendSelectionFilterNotifications()
        {
            _suspended++;
        }

        public void ResumeSelectionFilterNotifications()
        {
            if (_suspended > 0)
                _suspended--;
        }

        public void HideAllSelectionFilterButtons()
        {
            _shown.Clear();
            foreach (var button in _customButtons)
                button.Visible = false;
        }

        public void ShowSelectionFilterButton(ObjectType type)
        {
            if (!_shown.Contains(type))
                _shown.Add(type);
            if (!_pressed.ContainsKey(type))
                _pressed[type] = true;
        }

        public void SetSelectionFilterButtonState(ObjectType type, bool pressed)
        {
            _pressed[type] = pressed;
        }

        public void SetSelectionFilterButtonToolTip(ObjectType type, string toolTip)
        {
            _toolTips[type] = toolTip;
        }

        /// <summary>False when the type has no button; otherwise reports whether it is pressed.</summary>
        public bool GetSelectionFilterButtonState(ObjectType type, out bool pressed, out bool valid)
        {
            valid = _shown.Contains(type);
            pressed = valid && _pressed.TryGetValue(type, out var state) && state;
            return valid;
        }

        public SelectionFilterButton CreateSelectionFilterButton(Guid iconId, string toolTip)
        {
            var button = new SelectionFilterButton(iconId, toolTip);
            _customButtons.Add(button);
            return button;
        }

        /// <summary>Host side: the user clicks a custom filter button.</summary>
        public void ClickSelectionFilterButton(SelectionFilterButton button)
        {
            SelectionFilterButtonClick?.Invoke(this, new SelectionFilterButtonClickEventArgs(button));
        }
    }

    public class SelectionFilterButton
    {
        internal SelectionFilterButton(Guid iconId, string toolTip)
        {
            IconId = iconId;
            ToolTip = toolTip;
        }

        public Guid IconId { get; }

        public string ToolTip { get; }

        public bool Visible { get; set; }

        public bool Checked { get; set; }
    }

    public class SelectionFilterButtonClickEventArgs : EventArgs
    {
        public SelectionFilterButtonClickEventArgs(SelectionFilterButton button)
        {
            Button = button;
        }

        public SelectionFilterButton Button { get; }
    }

    /// <summary>Icons registered for automenu and filter buttons, by id.</summary>
    public static class CustomCommand
    {
        private static readonly Dictionary<Guid, byte[]> _icons = new Dictionary<Guid, byte[]>();

        public static void RegisterAutomenuIcon(Guid id, System.IO.Stream icon)
        {
            if (icon == null)
                return;
            using (var copy = new System.IO.MemoryStream())
            {
                icon.CopyTo(copy);
                _icons[id] = copy.ToArray();
            }
        }
    }
}
