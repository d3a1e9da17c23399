/*
 * Handles the plot buttons. Two buttons move the analysis sliders to the position of maximum
 * contact or bending stress, and others step the gearing position slider one unit back or forward.
 * Each of these ends with ControlsHandler.RebuildPlots. RecalculatePlots redraws the plots from
 * the working pair's analysis data, first moving the working pair to the selected gearing position
 * when that index is valid.
 */
using System;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    internal class PlotHandler
    {
        private AnimationGearing _tempPair;
        private readonly ControlsHandler _controlsHandler;
        private Controls _controls;

        public PlotHandler(Controls controls, AnimationGearing _tempPair, ControlsHandler controlsHandler)
        {
            this._tempPair = _tempPair;
            _controlsHandler = controlsHandler;
            _controls = controls;

            // Кнопки просмотра площадки максимального контактного напряжения и напряжения изгиба
            _controls.ViewContactStressButton.Clicked += ViewMaxContactStress;
            _controls.ViewBendingStressButton.Clicked += ViewMaxBendingStress;
            _controls.NextStepAnimationControl.Clicked += OnNextStepButtonClicked;
            _controls.PreviousStepAnimationControl.Clicked += OnPreviousStepButtonClicked;
            _controls.StopForwardAnimationControl.Clicked += OnStopButtonClicked;
        }

        /// <summary>
        /// Uses the extremum position stored in the analysis plot data of the current calculation.
        /// </summary>
        private void ViewMaxBendingStress(object sender, EventArgs e)
        {
            UpdatePlotPosition(_tempPair.CalculatedGearData.GearData.AnalysisPlotData.BendingStressExtremum);
        }

        private void ViewMaxContactStress(object sender, EventArgs e)
        {
            UpdatePlotPosition(_tempPair.CalculatedGearData.GearData.AnalysisPlotData.ContactStressExtremum);
        }

        private void UpdatePlotPosition(GraphPosition position)
        {
            _controls.UpdateAnalysisSliders(position);
            _controlsHandler.RebuildPlots();
        }

        /// <summary>
        /// Clamped at the slider minimum: a value of 0.4 with minimum 0 gives max(0, -0.6) = 0.
        /// Slider events are suppressed while the value is set, and the plots are rebuilt
        /// explicitly afterwards.
        /// </summary>
        private void OnPreviousStepButtonClicked(object sender, EventArgs e)
        {
            double value = Math.Max(_controls.GearingPositionSlider.Range.Min, _controls.GearingPositionSlider.Value - 1.0);
            using (_controls.GearingPositionSlider.SuppressEvents())
                _controls.GearingPositionSlider.Value = value;
            _controlsHandler.RebuildPlots();
        }

        /// <summary>
        /// Stopping the animation only rebuilds the plots for the current position.
        /// </summary>
        private void OnStopButtonClicked(object sender, BaseEventArgs e)
        {
            _controlsHandler.RebuildPlots();
        }

        private void OnNextStepButtonClicked(object sender, EventArgs e)
        {
            double value = Math.Min(_controls.GearingPositionSlider.Range.Max, _controls.GearingPositionSlider.Value + 1.0);
            using (_controls.GearingPositionSlider.SuppressEvents())
                _controls.GearingPositionSlider.Value = value;
            _controlsHandler.RebuildPlots();
        }

        /// <summary>
        /// Does nothing when there is no analysis plot data. The gearing position is applied only
        /// for an index inside the list; with 10 entries a position of 10 is skipped, but the plots
        /// are still redrawn.
        /// </summary>
        public void RecalculatePlots()
        {
            if (_tempPair.CalculatedGearData.GearData.AnalysisPlotData != null)
            {
                _controls.UpdateSliderLimits();
                var gearingInfoList = _tempPair.CalculatedGearData.GearData.AnalysisPlotData.GearingInfo;
                if (gearingInfoList != null)
                {
                    var gearingPosition = _tempPair.GearPair.Parameters.OperatingCharacteristics.SelectedGearingPosition;
                    if (0 <= gearingPosition && gearingPosition < gearingInfoList.Count)
                    {
                        this._tempPair.UpdateGearingPosition(this._tempPair.CalculatedGearData.GearData, gearingInfoList[gearingPosition]);
                    }
                }
                _controls.RedrawPlots(this._tempPair.CalculatedGearData.GearData.AnalysisPlotData, this._tempPair.GearPair.Parameters.OperatingCharacteristics);
                _controls.GearingPreviewControl.Redraw();
            }
        }
    }
}
