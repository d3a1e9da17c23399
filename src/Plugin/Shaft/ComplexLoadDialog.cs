/*
 * Shows only the base class's in-calculation and graph-visibility checkboxes inside a titled
 * load-input frame. UpdateData just forwards to the base, so StrengthInputValues does all the data
 * loading.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ComplexLoadDialog : StrengthInputValues
    {
        public ComplexLoadDialog(DialogEvents dialogEvents, bool isGearingDisplayMode = false) : base(dialogEvents, isGearingDisplayMode)
        {
            var frame = new FrameControl();
            frame.HeaderText = Resources.IDS_Shaft_Strength_LoadInputFrameHeader;
            frame.Add(IsUsedInCalculation);
            frame.Add(IsVisibleOnGraph);
            Parent.Add(frame);
        }

        internal override void UpdateData(ShaftDialogHandler handler)
        {
            base.UpdateData(handler);
        }
    }
}
