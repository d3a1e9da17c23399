// Stand-in for the CAD host's dialog API (TFlex.Dialogs): a modal dialog made of pages of controls.
// Nothing is shown: ShowDialog hands the dialog to ModalDialog.Interaction (set by a run), which finds
// controls, sets them as a user would and presses OK or Cancel. Without an interaction the dialog is
// cancelled.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex.Model;

namespace TFlex.Dialogs
{
    public class ModalDialog
    {
        public ModalDialog()
        {
        }

        public ModalDialog(string title)
        {
            Title = title;
        }

        /// <summary>What a run does while a dialog is shown: act on its controls, then call PressOk or PressCancel.</summary>
        public static Action<ModalDialog> Interaction { get; set; }

        public string Title { get; set; }

        public Collection<ModalDialogPage> Pages { get; } = new Collection<ModalDialogPage>();

        /// <summary>Panel with the "default parameters" actions of the edited object, or null.</summary>
        public DefaultParametersControl ObjectDefaultParametersControl { get; set; }

        /// <summary>True while <see cref="ShowDialog"/> runs.</summary>
        public bool IsShown { get; private set; }

        /// <summary>The button that closed the dialog: true for OK, false for Cancel, null while open.</summary>
        public bool? Result { get; private set; }

        /// <summary>Shows the dialog; returns true when it was closed with OK.</summary>
        public virtual bool ShowDialog()
        {
            Result = null;
            IsShown = true;
            try
            {
                Interaction?.Invoke(this);
            }
            finally
            {
                IsShown = false;
            }
            if (Result == null)
                Result = false;
            return Result.Value;
        }

        public void PressOk() => Result = true;

        public void PressCancel() => Result = false;

        /// <summary>Every control on the pages, depth first.</summary>
        public IEnumerable<BaseControl> AllControls()
        {
            foreach (var page in Pages)
            {
                if (page.Form == null)
                    continue;
                yield return page.Form;
                foreach (var control in page.Form.Descendants())
                    yield return control;
            }
        }

        /// <summary>Finds a control on the pages by name or label (first match), or null.</summary>
        public T FindControl<T>(string nameOrLabel) where T : BaseControl
        {
            var controls = AllControls().OfType<T>().ToList();
            return controls.FirstOrDefault(c => c.Name == nameOrLabel) ?? controls.FirstOrDefault(c => c.Label == nameOrLabel);
        }
    }

    /// <summary>A page of a <see cref="ModalDialog"/>.</summary>
    public class ModalDialogPage
    {
        public ModalDialogPage(ControlsWindowForm form)
        {
            Form = form;
        }

        public ControlsWindowForm Form { get; }

        public string Title { get; set; }
    }

    /// <summary>The "default parameters" panel of a modal dialog for an edited object; after the defaults are loaded it calls back.</summary>
    public class DefaultParametersControl
    {
        private readonly Action _defaultsLoaded;

        public DefaultParametersControl(ModelObject modelObject, Action defaultsLoaded)
        {
            ModelObject = modelObject;
            _defaultsLoaded = defaultsLoaded;
        }

        public ModelObject ModelObject { get; }

        /// <summary>Acts as a user pressing "Default". The stand-in keeps no stored defaults, so the object stays as it is; the callback runs.</summary>
        public void PerformLoadDefaults() => _defaultsLoaded?.Invoke();
    }
}
