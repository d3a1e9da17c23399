/*
 * Edge dialog for a rounding on a disk step: one radius numeric under the edge-type selector in a
 * two-row grid. UpdateData exchanges the radius with a RoundingInput in the direction set by
 * isSaved, and other input types are ignored. Unlike the chamfer dialog there is only one input,
 * so no SetEnable override switches visibility.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class DiskStepRoundingDialog : ShaftStepEdgeBaseDialog
    {
        internal override EdgeElements Type => EdgeElements.DiskStepRounding;
        public NumericInputControl RoundingNumeric { get; }
        public StaticTextControl RoundingLabel { get; }

        public DiskStepRoundingDialog(DialogEvents dialogEvents, EditedEdge side)
            : base(side)
        {
            EdgeTypeSelect.Load(EdgeElements.DiskStepRounding);
            dialogEvents.SubscribeToChanges(EdgeTypeSelect);

            RoundingLabel = new StaticTextControl { Label = Resources.IDS_SplineJoint_Chamfer_Radius };
            RoundingNumeric = dialogEvents.AddNumeric();

            var grid = new GridControl("DiskStepRoundingDialogGrid", 2, 2);
            grid.SetControlsToGridRow(0, EdgeTypeLabel, EdgeTypeSelect);
            grid.SetControlsToGridRow(1, RoundingLabel, RoundingNumeric);
            grid.SetAutoWidth();

            // As in the chamfer dialog, the first four edge types are hidden, leaving only the
            // remaining entries.
            EdgeTypeSelect.Items[0].IsVisible = false;
            EdgeTypeSelect.Items[2].IsVisible = false;
            EdgeTypeSelect.Items[1].IsVisible = false;
            EdgeTypeSelect.Items[3].IsVisible = false;

            Parent.Add(grid);
            // Radius precision is 10^-3 = 0.001, set once the numeric exists.
            SetPrecision(Math.Pow(10, -3));
        }

        public override void UpdateData(EdgeElementInputBase input, bool isSaved)
        {
            if (input is not RoundingInput modification)
                return;
            RoundingNumeric.UpdateData(modification.Rounding, isSaved);
        }

        protected override void SetPrecision(double precision)
        {
            RoundingNumeric.Precision = precision;
        }
    }
}
