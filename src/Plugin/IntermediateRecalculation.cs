/*
 * Keeps a preview gear pair, its calculated data and the dialog controls in step while the user
 * edits. Any input change runs a quick recalculation without plots and marks the refresh buttons
 * out of sync. Build, analyse and analysis-gear selection run RebuildPreviewModelAndPlots, which
 * recalculates with plots, then either recreates the preview document after a pairing change or
 * edits it in place, and finally refreshes intersections and plots. Every path reads the controls
 * into the gear pair first, and any exception becomes an InvalidCalcParameters message plus an
 * out-of-sync state.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	class IntermediateRecalculation
	{
		private readonly ControlsHandler _controlsHandler;
		private readonly Controls _controls;
		private readonly TFlex.Plugin _plugin;
		private readonly AnimationGearing _tempPair;
		private readonly RefreshButtonsHandler _refreshButtonsHandler;
		private readonly AnimationHandler _animationHandler;
		private readonly IntersectionHandler _intersectionHandler;
		private readonly PlotHandler _plotHandler;
		/// <summary>
		/// Flipped on each pairing selection change, so switching away and back again leaves it
		/// false, and the next rebuild then edits the existing preview instead of recreating it.
		/// </summary>
		private bool _pairingChanged;

	    public DiagnosticsHandler DiagnosticsHandler { get; }

		public IntermediateRecalculation(ControlsHandler controlsHandler, Controls controls,
			TFlex.Plugin owner, AnimationGearing tempPair, AnimationHandler animationHandler,
			IntersectionHandler intersectionHandler, PlotHandler plotHandler, Document document)
		{
			_controlsHandler = controlsHandler;
			_controls = controls;
			_plugin = owner;
			_tempPair = tempPair;
			_refreshButtonsHandler = new RefreshButtonsHandler(controls);
			_animationHandler = animationHandler;
			_intersectionHandler = intersectionHandler;
			_plotHandler = plotHandler;
            DiagnosticsHandler = new DiagnosticsHandler(document);

            controls.GeometricParametersGroup.PairingTypeRadioBtns.SelectedItemChanged += OnPairingChanged;
			controls.Build2DModelControl.Clicked += OnBuild2dModelClicked;
			controls.AnalyseButton.Clicked += OnBuild2dModelClicked;
			controls.AnalysisGearSelection.SelectedItemChanged += OnAnalysisGearSelectedItemChanged;
			_controls.InputChanged += OnControlsChanged;
		}

		private void OnControlsChanged(object sender, EventArgs e)
		{
			Recalculate();
		}

		private void OnAnalysisGearSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			RebuildPreviewModelAndPlots();
		}

		private void OnBuild2dModelClicked(object sender, Dialogs.BaseEventArgs e)
		{
			RebuildPreviewModelAndPlots();
		}

		private void OnPairingChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_pairingChanged = !_pairingChanged;
		}

		public void Recalculate()
		{
			_controlsHandler.UpdateGearPairFromControls();
			// Marked out of sync before calculating, because this path computes no plots and does
			// not touch the preview model.
			_refreshButtonsHandler.InSync = false;
			CalculatedGearData calculatedGearData = _tempPair.CalculatedGearData;
			calculatedGearData.Invalidate();
			try
			{
				calculatedGearData.Recalculate(new CalculationOptions());
				GearData data = calculatedGearData.GearData;
				if (data != null)
				{
					ShowIntermediateGearData(data);
				}
			}
			catch (Exception)
			{
				ShowExceptionMessage();
			}
		}

		public void RebuildPreviewModelAndPlots()
		{
			try
			{
				_refreshButtonsHandler.InSync = true;
				if (_pairingChanged)
				{
					_pairingChanged = false;
					// Animation is stopped and the old fragments are deleted before the document
					// is recreated for the new pairing type.
					_animationHandler.Stop();
					_tempPair?.DeleteFragments();
					_controlsHandler.UpdateGearPairFromControls();
					RecalculateTempPair();
					_tempPair.RecreateDocument(_tempPair.GearPair, _plugin);
					_controls.UpdatePreview(_tempPair.GearPair);
				}
				else
				{
					_controlsHandler.UpdateGearPairFromControls();
					RecalculateTempPair();
					_tempPair.EditAll();
				}

				ShowIntermediateGearData(_tempPair.CalculatedGearData.GearData);
				_intersectionHandler.UpdateIntersectionControls();
				_plotHandler.RecalculatePlots();
			}
			catch (Exception)
			{
				ShowExceptionMessage();
			}
		}

		internal void OnLoad()
		{
			_tempPair.CalculatedGearData.Invalidate();
			RebuildPlots();
			_controls.UpdateAvailability();
		}

		internal void RebuildPlots()
		{
			// Out of sync means the preview model may not match the inputs, so a full rebuild runs
			// instead of a plot-only update.
			if (!_refreshButtonsHandler.InSync)
			{
				RebuildPreviewModelAndPlots();
				return;
			}

			_refreshButtonsHandler.InSync = true;
			_controlsHandler.UpdateGearPairFromControls();
			try
			{
				RecalculateTempPair();
				ShowIntermediateGearData(_tempPair.CalculatedGearData.GearData);
				_intersectionHandler.UpdateIntersectionControls();
				_plotHandler.RecalculatePlots();
			}
			catch (Exception)
			{
				ShowExceptionMessage();
			}
		}

		/// <summary>
		/// Leaving the state out of sync makes the next RebuildPlots perform a full rebuild.
		/// </summary>
		private void ShowExceptionMessage()
		{
			_refreshButtonsHandler.InSync = false;
		    DiagnosticsHandler.UpdateMessages(ResultMessage.InvalidCalcParameters, false);
		    _controlsHandler.ShowResultMessage(ResultMessage.InvalidCalcParameters);
		}

		/// <summary>
		/// Requests plots through ComputePlots, unlike the plain calculation in Recalculate.
		/// </summary>
		public void RecalculateTempPair()
		{
			_tempPair.CalculatedGearData.Invalidate();
			_tempPair.CalculatedGearData.Recalculate(new CalculationOptions {ComputePlots = true});
		}

		private void ShowIntermediateGearData(GearData data)
		{
			// Standard input values are derived from the estimated parameters, and then the
			// controls are loaded with both sets.
			InputParametersGostDefine input = InputParametersGostDefine.CalculateInputParam(StandardValuesLoader.Instance, data.EstimatedParameters);
			_tempPair.GearPair.Parameters.AssignIntermediateParameters(data);
			_controls.LoadFromIntermediate(data, input, _tempPair.GearPair.Parameters);
		    // The second argument tells diagnostics whether any gearing intersections were found.
		    DiagnosticsHandler.UpdateMessages(data.ResultMessage, data.GearingIntersections.Count > 0);
		    _controlsHandler.ShowResultMessage(data.ResultMessage);
            _refreshButtonsHandler.ShowIntermediateData(data);
		}

		internal void Cleanup()
		{
			DiagnosticsHandler.ClearMessages();
		}
	}
}
