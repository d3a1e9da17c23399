/*
 * Groups boolean flags that a caller sets to mark which key joint inputs have changed. Every flag
 * starts false, and the class has no logic, so whoever owns an instance decides when the flags are
 * read and cleared.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointRecalculateOptions
    {
        public bool KeyTypeChanged { get; set; } = false;
        public bool ShaftDiameterChanged { get; set; } = false;
        public bool CustomShaftLeftDiameterChanged { get; set; } = false;
        public bool CustomShaftRightDiameterChanged { get; set; } = false;
        public bool CustomShaftLengthChanged { get; set; } = false;
        public bool CustomHubLeftDiameterChanged { get; set; } = false;
        public bool CustomHubRightDiameterChanged { get; set; } = false;
        public bool CustomHubLengthChanged { get; set; } = false;
        public bool MinAllowableKeyLengthChanged { get; set; } = false;
        public bool StandartChanged { get; set; } = false;
        /// <summary>
        /// Unlike the other members, this flag's name does not end in Changed. It is still declared
        /// and defaulted the same way, so nothing in this class sets it apart from the change
        /// markers.
        /// </summary>
        public bool EnableManualKeyGaugeInput { get; set; } = false;
        public bool WoodruffSeriesChanged { get; set; } = false;
        public bool ShaftKeywayHeightChanged { get; set; } = false;
        public bool TypeOfFitChanged { get; set; } = false;
        public bool ToolChanged { get; set; } = false;
        public bool KeyFormTypeChanged { get; set; } = false;
        public bool TolerancesChangedManually { get; set; } = false;
        public bool KeyCreationTypeChanged { get; set; } = false;
        public bool CreateOnlyKeyChanged { get; set; } = false;
        public bool MethodOfStrengthCalculationChanged { get; set; } = false;
        /// <summary>
        /// The empty constructor adds nothing. The false defaults come from the property
        /// initializers, which run before its body.
        /// </summary>
        public KeyJointRecalculateOptions()
        {
        }
    }
}
