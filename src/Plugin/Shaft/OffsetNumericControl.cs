/*
 * Pairs a named numeric input with a small edit-icon button in a one-row grid. The grid is exposed
 * so other controls can place it. Only the numeric is created through the dialog events, and no
 * click handler is attached to the button here. UpdateData loads nothing.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class OffsetNumericControl : BaseProxyDialog
    {
        internal GridControl Grid = new GridControl("OffsetNumericControl", 1, 2);

        internal ButtonControl CutButton { get; set; }

        internal NumericInputControl Numeric { get; set; }


        public OffsetNumericControl(DialogEvents dialogEvents, string name)
        {
            CutButton = new ButtonControl()
            {
                Icon = ShaftCommandIcons.EditIcon,
                MaxWidth = 24,
                MaxHeight = 24,
                HorizontalAlignment = HorizontalAlignment.Left,
            };

            Numeric = dialogEvents.AddNumeric(name);

            Grid.SetControlsToGridRow(0, Numeric, CutButton);
            Grid.SetAutoWidth(1);

        }

        internal override void UpdateData(BaseDialogHandler handler)
        {
           
        }
    }
}
