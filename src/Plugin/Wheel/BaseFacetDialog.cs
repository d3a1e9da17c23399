/*
 * Gives each derived facet dialog one shared FacetDialog built from the dialog events and placed
 * in this dialog's own Parent group or in a given group control.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class BaseFacetDialog : WheelEntityAbstractDialog
    {
        internal FacetDialog FacetDialog { get; }

        #region Constructors

        public BaseFacetDialog(DialogEvents dialogEvents)
        {
            FacetDialog = new FacetDialog(dialogEvents, Parent);
        }

        /// <summary>
        /// Use this overload to place the facet controls in another group instead of Parent.
        /// </summary>
        public BaseFacetDialog(DialogEvents dialogEvents, GroupControl groupControl)
        {
            FacetDialog = new FacetDialog(dialogEvents, groupControl);
        }
        #endregion


    }
}
