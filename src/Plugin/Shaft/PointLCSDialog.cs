/*
 * Frame for adding a point coordinate system on the shaft. The first row holds a coordinate
 * numeric and a create button, and the row below holds an edge binding select. UpdateData must run
 * before the button is clicked, because it stores the handler that the click reads. It also writes
 * the edge selection back into the handler's created-LCS input, loads the coordinate number and
 * enables the frame's children. A click opens the shaft fragment's document, adds the point there
 * for the selected step, saves and closes it, fully regenerates the document that was current
 * before, and resets the coordinate to zero.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class PointLCSDialog
    {
        internal FrameControl FrameControl { get; }

        /// <summary>
        /// Assigned by UpdateData and used by ButtonClicked, so it stays null until the first
        /// UpdateData call.
        /// </summary>
        private ShaftDialogHandler _handler;

        public NumericInputControl CoordinateNumeric { get; }

        public StaticTextControl CoordinateLabel { get; }

        public StaticTextControl EdgeSelectLabel { get; }

        public ButtonControl PointLCSCreateButton { get; }

        public EdgeBindingSelect EdgeSelect { get; }

        public PointLCSDialog(DialogEvents dialogEvents)
        {
            FrameControl = new FrameControl() { HeaderText = Resources.IDS_Shaft_Geometry_AddPointLCS};
            var parentGrid = new GridControl("PointLCSDialogGrid", 2, 3);
            CoordinateNumeric =  dialogEvents.AddNumeric("");
            CoordinateLabel = new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_LCSCoordinate };
            EdgeSelectLabel = new StaticTextControl() { Label = Resources.IDS_Shaft_Geometry_EdgeSelectionLabel };
            EdgeSelect = new EdgeBindingSelect();

            PointLCSCreateButton = new ButtonControl();
            PointLCSCreateButton.Icon = ShaftCommandIcons.CreateIcon;
            PointLCSCreateButton.MaxWidth = 20;
            PointLCSCreateButton.IsVisible = true;
            PointLCSCreateButton.Clicked += ButtonClicked;

            parentGrid.SetControlsToGridRow(0, CoordinateLabel, CoordinateNumeric, PointLCSCreateButton);
            parentGrid.SetControlsToGridRow(1, EdgeSelectLabel, EdgeSelect);

            parentGrid.SetAutoWidth(0);
            parentGrid.SetAutoWidth(2);
            // Row 1 has only two controls, so the edge select in column 1 is spanned to take the
            // place under the button.
            parentGrid.SetColumnSpan(1, 1, 2);

            FrameControl.Add(parentGrid);
            dialogEvents.SubscribeControlsToChanges(CoordinateNumeric, PointLCSCreateButton, EdgeSelect);
        }

        private void ButtonClicked(object sender, System.EventArgs e)
        {
            var createdLCS = _handler.Shaft.Input.CreatedLCS;
            var shaftStepInput = _handler.Input.Geometry.SelectedStep;
            var shaftFragment = _handler.Shaft.ShaftFragment;
            var oldDoc = _handler.Shaft.DocumentChangeHandler.Document;
            var fragmentDoc = Application.OpenDocument(shaftFragment.Value.FileLink, false, false);
            // A null document ends the click before anything is added, saved or regenerated.
            if (fragmentDoc == null)
            {
                return;
            }
            createdLCS.AddPoint(shaftStepInput, fragmentDoc);

            fragmentDoc.Save();
            fragmentDoc.Close();
            // After the fragment is saved, the previously current document is regenerated in full,
            // including product structures.
            var regenerateOptions = new TFlex.Model.RegenerateOptions()
            {
                UpdateProductStructures = true,
                Full = true
            };
            oldDoc.Regenerate(regenerateOptions);

            CoordinateNumeric.Value = 0;
        }

        public void UpdateData(ShaftDialogHandler handler)
        {
            _handler = handler;
            CreatedLCSContainer createdLCS = _handler.Input.CreatedLCS;

            bool isSaved = _handler.IsSaved;
            // The select returns the value to keep, and that value is stored back into the input
            // so the input and the dialog match.
            createdLCS.EdgeSelectionInDialog = EdgeSelect.UpdateData(createdLCS.EdgeSelectionInDialog, isSaved);
            
            CoordinateNumeric.UpdateData(createdLCS.CurrentNumberInDialog, isSaved);

            ShaftUtils.IsControlsEnabled(true, FrameControl.Children);
        }
    }
}
