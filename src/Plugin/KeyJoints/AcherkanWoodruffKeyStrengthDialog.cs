/*
 * Woodruff key strength dialog variant that hands its dialog events to the base dialog and does
 * nothing when asked to update data from the handler.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class AcherkanWoodruffKeyStrengthDialog : KeyJointWoodruffKeyStrengthDialog
    {
        #region Constructor
        public AcherkanWoodruffKeyStrengthDialog
		(
			DialogEvents dialogEvents
		)
		:base(dialogEvents)
        {
		}
		#endregion Constructor

		#region Protected
		internal override void UpdateData(KeyJointDialogHandler handler)
		{
		}
        #endregion Protected
	}
}
