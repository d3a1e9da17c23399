/*
 * Puts together the rolling bearing dialog from seven panels that all share the inherited
 * DialogEvents. On UpdateData it casts the handler and forwards it to every panel in a fixed
 * order, so one IsSaved flag sets the direction for all of them.
 */
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class RollingBearingDialog : BaseProxyDialog
    {
        #region Vairables
        
        internal RollingBearingPositioningDialog PositioningDialog { get; }
        internal RollingBearingMainTypeParametersDialog MainTypeParametersDialog { get; }
        internal RollingBearingParametersInfoDialog ParametersInfoDialog { get; }
        internal RollingBearingAdditionalTypeParametersDialog AdditionalTypeParametersDialog { get; }
        internal RollingBearingOperatingDialog OperatingDialog { get; }
        internal RollingBearingModelOptionsDialog ModelOptionsDialog { get; }
        internal RollingBearingCalculationsDialog CalculationsDialog { get; }

        #endregion
        /// <summary>
        /// Every panel is built with the same DialogEvents instance, so changes from any panel's
        /// controls reach one shared subscription point.
        /// </summary>
        internal RollingBearingDialog()
        {
            PositioningDialog = new RollingBearingPositioningDialog(DialogEvents);
            MainTypeParametersDialog = new RollingBearingMainTypeParametersDialog(DialogEvents);
            ParametersInfoDialog = new RollingBearingParametersInfoDialog(DialogEvents);
            AdditionalTypeParametersDialog = new RollingBearingAdditionalTypeParametersDialog(DialogEvents);
            OperatingDialog = new RollingBearingOperatingDialog(DialogEvents);
            ModelOptionsDialog = new RollingBearingModelOptionsDialog(DialogEvents);
            CalculationsDialog = new RollingBearingCalculationsDialog(DialogEvents);
        }

        /// <summary>
        /// The cast throws if the handler is not a RollingBearingDialogHandler.
        /// </summary>
        internal override void UpdateData(BaseDialogHandler baseHandler)
        {
            RollingBearingDialogHandler handler = (RollingBearingDialogHandler)baseHandler;

            // Positioning runs first, and calculations run last, after all the input panels.
            PositioningDialog.UpdateData(handler);
            MainTypeParametersDialog.UpdateData(handler);
            ParametersInfoDialog.UpdateData(handler);
            AdditionalTypeParametersDialog.UpdateData(handler);
            OperatingDialog.UpdateData(handler);
            ModelOptionsDialog.UpdateData(handler);
            CalculationsDialog.UpdateData(handler);
        }
    }
}
