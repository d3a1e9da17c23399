/*
 * Builds one group panel holding the loads-diagram scheme control and two toggles, and keeps those
 * toggles in step with the dialog handler's input. The constructor creates the controls and wires
 * their CheckedChanged handlers. UpdateData must run before any toggle is clicked, because both
 * handlers use _input and _dialogHandler, which only UpdateData assigns. On a saved handler the
 * toggle states and scheme movements flow into the input; otherwise the input flows back into the
 * toggles.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    internal class LoadsDiagramSchemeWindow
    {
        private LoadsDiagramInput _input;
        private LoadsDiagramDialogHandler _dialogHandler;
        internal LoadsDiagramScheme DiagramScheme { get; set; }
        internal GroupControl Parent { get; } = new GroupControl();
        internal ToggleControl LoadLineVisible { get; }
        internal ToggleControl UserMovements { get; }

        public LoadsDiagramSchemeWindow(DialogEvents dialogEvents)
        {
            DiagramScheme = new LoadsDiagramScheme();
            DiagramScheme.FinishSetup();
            Parent.Add(DiagramScheme.CreateNative());

            LoadLineVisible = new ToggleControl { Text = Resources.IDS_LoadsDiagram_LoadLineVisible };
            LoadLineVisible.CheckedChanged += OnLoadLineArrow;
            Parent.Add(LoadLineVisible);
            UserMovements = new ToggleControl { Text = Resources.IDS_LoadsDiagram_UserMovements };
            UserMovements.CheckedChanged += OnUserMovement;
            Parent.Add(UserMovements);
            // Child index 0 is the scheme control, since it was added first.
            Parent.SetChildFillType(0, GroupControlFillType.Horizontal);
        }

        public void UpdateData(LoadsDiagramDialogHandler dialogHandler)
        {
            _dialogHandler = dialogHandler;
            _input = dialogHandler.Input;
            if (dialogHandler.IsSaved)
            {
                // GetValueOrDefault turns an indeterminate (null) check state into false.
                _input.LoadLineVisible = LoadLineVisible.IsChecked.GetValueOrDefault();
                _input.UserMovements = UserMovements.IsChecked.GetValueOrDefault();
                _input.SchemObjectMovements = DiagramScheme.SchemObjectMovements;
            }
            else
            {
                // Suppressing events stops these assignments from firing OnLoadLineArrow or
                // OnUserMovement and starting a diagram recalculation while loading.
                using (LoadLineVisible.SuppressEvents())
                using (UserMovements.SuppressEvents())
                {
                    LoadLineVisible.IsChecked = _input.LoadLineVisible;
                    UserMovements.IsChecked = _input.UserMovements;
                }
            }
        }

        private void OnLoadLineArrow(object sender, CheckedChangedEventArgs e)
        {
            // Both flags are written back, not just the one that changed, so the input always
            // matches both toggles.
            _input.LoadLineVisible = LoadLineVisible.IsChecked.GetValueOrDefault();
            _input.UserMovements = UserMovements.IsChecked.GetValueOrDefault();
            _dialogHandler.CalcDiagram(false, false, false);
        }

        private void OnUserMovement(object sender, CheckedChangedEventArgs e)
        {
            _input.LoadLineVisible = LoadLineVisible.IsChecked.GetValueOrDefault();
            _input.UserMovements = UserMovements.IsChecked.GetValueOrDefault();
            // Same as OnLoadLineArrow except that the last CalcDiagram argument is true.
            _dialogHandler.CalcDiagram(false, false, true);
        }
    }
}
