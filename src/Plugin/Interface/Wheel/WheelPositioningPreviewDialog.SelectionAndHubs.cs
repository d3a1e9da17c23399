/*
 * Marks the active wheel element on the two preview plots and draws one hub into a plot control.
 * SetSelectedElement turns the selection's active element type into a wheel entity kind and that
 * element's index, then gives the same active state to the front and left views. AddHub fills
 * three series in a row, starting at a given index: the hub contour, a closed outline down to the
 * axis, and a rotation section.
 */
using System.Drawing;
using System.Windows.Forms;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Диалог предпросмотра позиционирования колеса
    /// </summary>
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Выделяет на предпросмотре активный элемент
        /// </summary>
        private void SetSelectedElement(SelectionData selection)
        {
            // These defaults stay if the active type matches no case, so both views then get Hub
            // with index -1.
            int entityIndex = -1;
            var entityType = WheelEntity.Hub;

            switch (selection.ActiveElementType)
            {
                case ActiveElementType.Rim:
                {
                    entityType = WheelEntity.Rim;
                    entityIndex = selection.Rim.SelectedElementIndex;
                    break;
                }
                case ActiveElementType.Disk:
                {
                    entityType = WheelEntity.Disk;
                    entityIndex = selection.Disk.SelectedElementIndex;
                    break;
                }
                case ActiveElementType.Spokes:
                {
                    entityType = WheelEntity.Spoke;
                    entityIndex = selection.Spokes.SelectedElementIndex;
                    break;
                }
                case ActiveElementType.Hub:
                {
                    entityType = WheelEntity.Hub;
                    entityIndex = selection.Hub.SelectedElementIndex;
                    break;
                }
                case ActiveElementType.Slot:
                {
                    entityType = WheelEntity.Slot;
                    entityIndex = selection.Slot.SelectedElementIndex;
                    break;
                }
            }

            // Both views get the same entity and index, which keeps the front and left highlights
            // in step.
            PlotGraphicsControlFrontView.SetPreviewEntityState(entityType, entityIndex, PreviewEntityState.Active);
            PlotGraphicsControlLeftView.SetPreviewEntityState(entityType, entityIndex, PreviewEntityState.Active);
        }

        /// <summary>
        /// Добавляет ступицу на предпросмотре
        /// </summary>
        private void AddHub(WheelTypeModelData data, int entityIndexInPreview, int hubIndex, 
            PlotGraphicsControl plotGraphicsControl)
        {
            // Series entityIndexInPreview + 1 gets the hub's 2D points copied in their stored
            // order.
            for (int i = 0; i < data.Preview2DHubs[hubIndex].Points.Count; i++)
            {
                plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(
                    new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[i].X, data.Preview2DHubs[hubIndex].Points[i].Y));
            }

            // Series entityIndexInPreview gets a closed five-point outline from y = 0 up to the
            // hub and back, so the hub needs at least four points. Example: point 0 X = 10, point
            // 3 X = 20, point 1 Y = 5, point 2 Y = 6 gives (10,0), (10,5), (20,6), (20,0), (10,0).
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(
                new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[0].X, 0));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(
                new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[0].X, data.Preview2DHubs[hubIndex].Points[1].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(
                new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[3].X, data.Preview2DHubs[hubIndex].Points[2].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(
                new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[3].X, 0));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(
                new TFlex.Drawing.Point(data.Preview2DHubs[hubIndex].Points[0].X, 0));

            // The section comes from the Y values of points 0 and 1 and goes into series
            // entityIndexInPreview + 2.
            var points = GetProfileRotationSection(data.Preview2DHubs[hubIndex].Points[0].Y, data.Preview2DHubs[hubIndex].Points[1].Y);
            for (int i = 0; i < points.Count; i++)
            {
                plotGraphicsControl.Series[entityIndexInPreview + 2].Points.Add(
                    new TFlex.Drawing.Point(points[i].X, points[i].Y));
            }

            // Only the first two series are set to the unselected colour; the section series keeps
            // its colour.
            plotGraphicsControl.Series[entityIndexInPreview + 1].Color = CommonData.UnselectedColor;
            plotGraphicsControl.Series[entityIndexInPreview].Color = CommonData.UnselectedColor;
        }
    }
}
