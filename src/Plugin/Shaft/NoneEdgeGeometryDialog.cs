/*
 * Edge dialog for a step edge that has no edge element. It shows only the inherited edge type
 * label and select, placed in a one-row grid inside the inherited Parent group. Changes to the
 * select are reported through the dialog events. UpdateData is empty because this edge has no
 * parameters to load.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class NoneEdgeGeometryDialog:ShaftStepEdgeBaseDialog
    {
        internal override EdgeElements Type { get; } = EdgeElements.None;

        public NoneEdgeGeometryDialog(DialogEvents dialogEvents, EditedEdge side)  : base(side)
        {
            // The select starts on None, which matches the value of Type.
            EdgeTypeSelect.Load(EdgeElements.None);
            dialogEvents.SubscribeToChanges(EdgeTypeSelect);

            var parentGrid = new GridControl("ChamferDialogGrid", 1, 2);
            parentGrid.SetControlsToGridRow(0, EdgeTypeLabel, EdgeTypeSelect);
            parentGrid.SetAutoWidth(0);

            // The edge types of disk-step grooves are hidden here, so this select offers only the
            // edge types of a step edge.
            EdgeTypeSelect.Items[(int)EdgeElements.DiskStepNoEdge].IsVisible = false;
            EdgeTypeSelect.Items[(int)EdgeElements.DiskStepChamfer].IsVisible = false;
            EdgeTypeSelect.Items[(int)EdgeElements.DiskStepRounding].IsVisible = false;

            Parent.Add(parentGrid);
        }

        public override void UpdateData(EdgeElementInputBase input, bool isSaved)
        {
        }
    }
}
