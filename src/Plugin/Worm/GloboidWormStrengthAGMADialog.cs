/*
 * Builds the input group for the AGMA strength check of a globoid worm gear: three bearing-spacing
 * length inputs in millimetres and a centred results button, all registered with the shared
 * DialogEvents. The constructor creates and subscribes the controls once. UpdateData is then
 * called with the worm dialog handler, and each spacing input is synced with the GloboidAGMA
 * section of the strength input using the handler's IsSaved flag.
 */
using TFlex.Model.Units;
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Worm
{
    internal class GloboidWormStrengthAGMADialog
    {
        /// <summary>
        /// Unlabelled group that holds the controls in the order the constructor adds them.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();

        public NumericInputControl BearingSpacing_l1 { get; }
        public NumericInputControl BearingSpacing_l11 { get; }
        public NumericInputControl BearingSpacing_l12 { get; }
        public ButtonControl AGMAResultsButton { get; }

        public GloboidWormStrengthAGMADialog(DialogEvents dialogEvents)
        {
            #region Управляющие элементы
  
            // The three spacing inputs reuse the ISO other-tab labels, accept a variable in place
            // of a number, and share the lock settings of the ISO tab's spacing inputs.
            BearingSpacing_l1 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(BearingSpacing_l1, false);

            BearingSpacing_l11 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(BearingSpacing_l11, false);

            BearingSpacing_l12 = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12,
                AllowVariable = true,
                Unit = StandardUnits.Length.Millimeter,
                LockMode = ToolVisibility.Auto,
                LockBehavior = ControlLockBehavior.AllExceptCurrent,
            });
            dialogEvents.SubscribeToChanges(BearingSpacing_l12, false);


            // The button is wrapped in a compact horizontal grid, and that grid, not the button
            // itself, is centred in the group.
            AGMAResultsButton = new ButtonControl()
            {
                Text = Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsButton_Name,

            };
            Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(AGMAResultsButton))
                .HorizontalAlignment = HorizontalAlignment.Center;
            // Unlike the numeric inputs, the button is subscribed without the extra false
            // argument.
            dialogEvents.SubscribeToChanges(AGMAResultsButton);

            #endregion
        }

        /// <summary>
        /// Each spacing input gets its GloboidAGMA value together with IsSaved, the same flag the
        /// ISO tabs use to choose between storing control values and loading model values.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            StrengthInput strInput = dialogHandler.Input.StrengthInput;
            BearingSpacing_l1.UpdateData(strInput.GloboidAGMA.BearingSpacing_l1, dialogHandler.IsSaved);
            BearingSpacing_l11.UpdateData(strInput.GloboidAGMA.BearingSpacing_l11, dialogHandler.IsSaved);
            BearingSpacing_l12.UpdateData(strInput.GloboidAGMA.BearingSpacing_l12, dialogHandler.IsSaved);

        }
    }
}
