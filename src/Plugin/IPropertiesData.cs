using System;
using TFlex.Command;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// The controls of a mechanism command: shown in the properties window or in a modal dialog,
    /// loaded from the command's input and saved back to it. InputChanged is raised when the user
    /// changes a value.
    /// </summary>
    internal interface IPropertiesData<in TInput>
    {
        event EventHandler InputChanged;

        void LoadData(TInput input);

        void SaveFromControls(TInput input);

        PropertiesWindow SetupPropertiesWindow();

        ModalDialog SetupModalDialog();

        void UpdateAvailability();

        BindingSelectControl GetSelectControl();
    }
}
