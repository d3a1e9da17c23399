using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Dialog for an edge with no finishing element. It offers only the edge type select.
    /// </summary>
    internal class NoneEdgeGeometryDialog:ShaftStepEdgeBaseDialog
    {
        internal override EdgeElements Type { get; } = EdgeElements.None;

        public NoneEdgeGeometryDialog(DialogEvents dialogEvents, EditedEdge side)  : base(side)
        {
            EdgeTypeSelect.Load(EdgeElements.None);
            dialogEvents.SubscribeToChanges(EdgeTypeSelect);

            var parentGrid = new GridControl("ChamferDialogGrid", 1, 2);
            parentGrid.SetControlsToGridRow(0, EdgeTypeLabel, EdgeTypeSelect);
            parentGrid.SetAutoWidth(0);

            // Entity, Chamfers and Contour are hidden here, so this select offers only the
            // remaining edge types.
            EdgeTypeSelect.Items[(int)EdgeElements.Entity].IsVisible = false;
            EdgeTypeSelect.Items[(int)EdgeElements.Chamfers].IsVisible = false;
            EdgeTypeSelect.Items[(int)EdgeElements.Contour].IsVisible = false;

            Parent.Add(parentGrid);
        }

        /// <summary>
        /// There is no element data to load, so this does nothing.
        /// </summary>
        public override void UpdateData(EdgeElementInputBase input, bool isSaved)
        {
        }
    }
}
