/*
 * Groups a static text with a numeric input so that the write-only IsVisible shows or hides both
 * together.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class NumericWithStaticText
    {
        public StaticTextControl Text { get; set; }
        public NumericInputControl NumericControl { get; set; }

        public bool IsVisible
        {
            set
            {
                Text.IsVisible = value;
                NumericControl.IsVisible = value;
            }
        }
    }
}
