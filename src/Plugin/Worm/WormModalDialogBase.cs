using System.Collections.Generic;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// A modal window of the worm dialog made of accuracy tabs. All tabs report their edits
    /// through one DialogEvents, and UpdateData loads or saves every tab.
    /// </summary>
    internal class WormModalDialogBase : ModalDialog
    {
        private readonly List<WormAccuracyTabBase> _tabs = new List<WormAccuracyTabBase>();

        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        internal WormModalDialogBase(string title) : base(title)
        {
        }

        /// <summary>
        /// Appends the tab under its own name.
        /// </summary>
        protected void AddTab(WormAccuracyTabBase tab)
        {
            _tabs.Add(tab);
            this.AppendTab(tab.Parent, tab.GetName());
        }

        internal virtual void UpdateData(WormDialogHandler handler)
        {
            foreach (var tab in _tabs)
            {
                tab.UpdateData(handler);
            }
        }
    }
}
