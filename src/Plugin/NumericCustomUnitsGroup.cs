/*
 * Groups a static text label with a NumericCustomUnits input so that both can be placed and set
 * read-only together.
 */
using Dialogs = TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class NumericCustomUnitsGroup
    {
        #region Properties

        public Dialogs.StaticTextControl Label { get; private set; }
        public NumericCustomUnits Control { get; private set; }
        /// <summary>
        /// This property is write-only: it sets both parts at once and cannot be read back.
        /// </summary>
        public bool IsReadonly { set { Control.IsReadonly = value; Label.IsReadOnly = value; } }

        #endregion

        /// <summary>
        /// Defaults the units text to the micrometer symbol resource.
        /// </summary>
        public NumericCustomUnitsGroup(string label, string hint) : this(label, hint, Resources.IDS_MicrometerSymbol)
        {}

        public NumericCustomUnitsGroup(string label, string hint, string units)
        {
            Label = new Dialogs.StaticTextControl { Text = label, HintText = hint };
            Control = new NumericCustomUnits(units);
        }

        #region API

        internal void SetDefaultValue(double defaultValue)
        {
            Control.SetDefaultValue(defaultValue);
        }

        #endregion
    }
}
