/*
 * Drives the intersection-browsing and zoom buttons of the gearing preview for a temporary
 * animated pair. UpdateIntersectionControls hides earlier intersection markers, resets the index,
 * and enables the next button only when intersections exist. It then refreshes the preview and
 * zooms to the gearing line. Each click on the next button moves cyclically to another
 * intersection and shows it. The zoom button switches between a box around the gearing line and
 * the full view.
 */
using System;
using TFlex.Drawing;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class IntersectionHandler
    {
        /// <summary>
        /// Reset to 0 on update; a click increments it before showing, so index 0 is shown only
        /// after wrapping around.
        /// </summary>
        private int _selectedIntersectionIndex;
        private readonly AnimationGearing _tempPair;
        private readonly Controls _controls;
        /// <summary>
        /// True while the preview is zoomed to the gearing line.
        /// </summary>
        private bool _zoomed;

        private static Icon NoIntersections = Utils.LoadIcon("gear_ok");
        private static Icon HasIntersections = Utils.LoadIcon("gear_error");

        public event EventHandler OnNextIntersectionShown;

        public IntersectionHandler(AnimationGearing tempPair, Controls _controls)
        {
            _tempPair = tempPair;
            this._controls = _controls;

            _controls.NextIntersection.Clicked += OnNextIntersectionButtonClicked;
            _controls.ToggleAnimationZoomControl.Clicked += OnZoomClicked;
        }


        private void OnZoomClicked(object sender, EventArgs e)
        {
            ToggleZoom();
        }

        /// <summary>
        /// Pads the gearing line's box by ZoomScale of its width and height on each side. For
        /// example, a line from (0,5) to (10,0) gives xInc 4 and yInc 2, with corners (-4,-2) and
        /// (14,7).
        /// </summary>
        private void ToggleZoom()
        {
            _zoomed = !_zoomed;
            var control = _controls.GearingPreviewControl;
            if (_zoomed)
            {
                var line = _tempPair.CalculatedGearData.GearData.GearingLine;
                var xInc = ZoomScale * Math.Abs(line.End.X - line.Start.X);
                var yInc = ZoomScale * Math.Abs(line.End.Y - line.Start.Y);
                var zoomLeft = new Point(line.Start.X - xInc, line.End.Y - yInc);
                var zoomRight = new Point(line.End.X + xInc, line.Start.Y + yInc);

                var zoomRect = new Rectangle(zoomLeft, zoomRight);

                control.SetZoomRectangle(zoomRect);
            }
            else
            {
                control.ZoomLimits();
            }
        }

        /// <summary>
        /// Fraction of the line's horizontal and vertical extent added on each side when zooming.
        /// </summary>
        private const double ZoomScale = 0.4;

        internal void HideIntersectionElements()
        {
            HideIntersectionElements(_tempPair.GearPair);
        }

        internal void UpdateIntersectionControls()
        {
            _selectedIntersectionIndex = 0;
            HideIntersectionElements(_tempPair.GearPair);

            var calculatedGearData = _tempPair.CalculatedGearData;

            var gearData = calculatedGearData.GearData;

            // Missing gear data is treated like having no intersections: the button is disabled.
            if (gearData != null && gearData.GearingIntersections.Count > 0)
            {
                _controls.NextIntersection.IsEnabled = true;
                _controls.NextIntersection.Icon = HasIntersections;
                _controls.NextIntersection.HintText = Resources.IDS_NextIntersectionButtonLabel;
            }
            else
            {
                _controls.NextIntersection.IsEnabled = false;
                _controls.NextIntersection.Icon = NoIntersections;
                _controls.NextIntersection.HintText = Resources.IDS_NoIntersections;
            }

            _controls.UpdatePreview(_tempPair.GearPair);

            ZoomIn();
        }

        /// <summary>
        /// Clears the flag before toggling, so the result is always zoomed in whatever the prior
        /// state.
        /// </summary>
        private void ZoomIn()
        {
            _zoomed = false;
            ToggleZoom();
        }

        private void OnNextIntersectionButtonClicked(object sender, EventArgs e)
        {
            var calculatedGearData = _tempPair.CalculatedGearData;

            var gearData = calculatedGearData.GearData;

            if (gearData.GearingIntersections != null)
            {
                // Raised before the index moves, and also when the list is empty.
                OnNextIntersectionShown?.Invoke(this, EventArgs.Empty);
                
                int count = gearData.GearingIntersections.Count;
                if (count > 0)
                {
                    // Wraps around; for example, with 3 intersections the index goes 1, 2, 0, 1.
                    _selectedIntersectionIndex++;
                    if (_selectedIntersectionIndex >= count)
                    {
                        _selectedIntersectionIndex = 0;
                    }

                    var selectedGearingIntersection = gearData.GearingIntersections[_selectedIntersectionIndex];

                     _tempPair.ShowIntersection(gearData, selectedGearingIntersection);

                    _controls.GearingPreviewControl.Redraw();
                }
            }
        }

        /// <summary>
        /// Hides the intersection area, circle and contact point inside one document change,
        /// skipping any that are absent.
        /// </summary>
        protected void HideIntersectionElements(GearPair gearPair)
        {
            _tempPair.Document.BeginChanges(Resources.IDS_HideIntersectionAction);

            Area area = gearPair.IntersectionArea.Value;
            if (area != null)
            {
                TFlexUtils.HideModelObject(area);
            }

            var intersectionCircle = gearPair.IntersectionCircle.Value;
            if (intersectionCircle != null)
            {
                TFlexUtils.HideModelObject(intersectionCircle);
            }

            var contactPoint = gearPair.ContactPoint.Value;
            if (contactPoint != null)
            {
                TFlexUtils.HideModelObject(contactPoint);
            }

            _tempPair.Document.EndChanges();
        }
    }
}
