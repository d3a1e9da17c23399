/*
 * Builds the GOST 18854-2013 static check tab and moves its values between its controls and the
 * handler's GOST18854_2013Input. The constructor adds the controls in display order and registers
 * the origin selector, the numeric inputs and the button with dialogEvents. UpdateData is then
 * called with the handler, whose IsSaved flag picks the direction: when saving, the controls write
 * into the input; otherwise the input fills the controls. The safety factor S0 only ever goes from
 * the input to its read-only control.
 */
namespace TFlex.Gears.Plugin.RollingBearing
{
    using TFlex.Dialogs;
    using TFlex.Gears.Plugin.Connector.RollingBearing;
    using TFlex.Gears.Plugin.Properties;

    /// <summary>
    /// Static load rating check by GOST 18854-2013: the input values, the button that runs the
    /// check and the static safety factor it found.
    /// </summary>
    internal class GOST18854_2013CalculationTab : RollingBearingPerformanceCalculationTab
    {
        internal EnumSelectControl<GOST18854_2013_InputDataOriginType> InputDataOriginType { get; }
        internal NumericInputControl BasicStaticAxialLoad { get; }
        internal NumericInputControl BasicStaticRadialLoad { get; }
        internal NumericInputControl PitchDiameter { get; }
        internal NumericInputControl BallDiameter { get; }
        internal NumericInputControl RollerDiameter { get; }
        internal NumericInputControl EffectiveRolerLength { get; }
        internal NumericInputControl ContactAngle { get; }
        internal NumericInputControl NumberOfRows { get; }
        internal ButtonControl CalculateButton { get; }
        internal NumericInputControl StaticSafetyFactor { get; }

        internal GOST18854_2013CalculationTab(DialogEvents dialogEvents)
        {
            // The enum values are shown under the texts that
            // RollingBearingEnumNames.GetDescription gives. The control is added to Parent first
            // and then subscribed, so its changes reach the dialog handler.
            InputDataOriginType = Parent.Add(new EnumSelectControl<GOST18854_2013_InputDataOriginType>(RollingBearingEnumNames.GetDescription)
            {
                Label = Resources.IDS_RollingBearing_GOST18854_2013_InputDataOriginTypeSelect
            });
            dialogEvents.SubscribeToChanges(InputDataOriginType);

            BasicStaticAxialLoad = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_BasicStaticAxialLoad);
            BasicStaticRadialLoad = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_BasicStaticRadialLoad);
            PitchDiameter = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_PitchDiameterNumeric);
            BallDiameter = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_BallDiameterNumeric);
            RollerDiameter = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_RollerDiameterNumeric);
            EffectiveRolerLength = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_EffectiveRolerLengthNumeric);
            ContactAngle = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_ContactAngleNumeric);
            NumberOfRows = AddNumeric(dialogEvents, Resources.IDS_RollingBearing_CalculationDialog_NumberOfRowsNumeric);

            // The click reaches the dialog handler, which runs the check and stores S0.
            CalculateButton = Parent.Add(new ButtonControl { Text = Resources.IDS_RollingBearing_CalculationDialog_Calculate });
            dialogEvents.SubscribeToChanges(CalculateButton);

            // This control is added last, below the button. AddReadonlyNumeric takes no
            // dialogEvents, so S0 cannot be edited and sent back through a change event.
            StaticSafetyFactor = AddReadonlyNumeric(Resources.IDS_RollingBearing_CalculationDialog_StaticSafetyFactor);
        }

        public override string GetName()
        {
            return Resources.IDS_RollingBearing_PerformanceCalculation_GOST18854_2013_TabName;
        }

        /// <summary>
        /// Saves the inputs when the handler saves and loads them otherwise; the safety factor is
        /// only shown. The button icon tells whether the result is up to date.
        /// </summary>
        internal void UpdateData(RollingBearingDialogHandler handler)
        {
            // The input is fetched again on each call and not kept in a field, so the tab always
            // works on the handler's current input object.
            var input = handler.Input.PerformanceCalculationInput.GOST18854_2013Input;
            bool isSaved = handler.IsSaved;

            // The origin type is an enum select rather than a numeric control. Its value is
            // therefore moved by hand: SelectedEnum on save and Load otherwise.
            if (isSaved)
                input.InputDataOriginType = InputDataOriginType.SelectedEnum;
            else
                InputDataOriginType.Load(input.InputDataOriginType);

            BasicStaticAxialLoad.UpdateData(input.BasicStaticAxialLoad_C0a, isSaved);
            BasicStaticRadialLoad.UpdateData(input.BasicStaticRadialLoad_C0r, isSaved);
            PitchDiameter.UpdateData(input.PitchDiameter_Dpw, isSaved);
            BallDiameter.UpdateData(input.BallDiameter_Dw, isSaved);
            RollerDiameter.UpdateData(input.RollerDiameter_Dwe, isSaved);
            EffectiveRolerLength.UpdateData(input.EffectiveRolerLength_Lwe, isSaved);
            ContactAngle.UpdateData(input.ContactAngle_alpha, isSaved);
            NumberOfRows.UpdateData(input.NumberOfRows_i, isSaved);
            // Passing false forces a load even while saving. This keeps a save from overwriting
            // the stored S0 with whatever the read-only control shows.
            StaticSafetyFactor.UpdateData(input.StaticSafetyFactor_S0, false);

            // The icon is checked on every call in both directions, so the hint and the icon
            // follow each save and each load.
            if (handler.IsCalculationActual)
            {
                CalculateButton.HintText = Resources.IDS_RollingBearing_CalculationDialog_CalculationActual;
                CalculateButton.Icon = IconActual;
            }
            else
            {
                CalculateButton.HintText = Resources.IDS_RollingBearing_CalculationDialog_CalculationNonActual;
                CalculateButton.Icon = IconNotActual;
            }
        }
    }
}
