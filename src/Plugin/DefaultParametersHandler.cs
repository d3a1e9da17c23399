/*
 * Backs the default-parameters part of a modal dialog with a temporary ExternalOperation over the
 * animation's gear pair, created on the first InitModalDialog call. Control edits are copied into
 * that operation's pair. The dialog callback copies parameters back into the gearing pair and
 * refreshes controls, materials and intermediate parameters. Cleanup deletes the operation.
 */
using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin
{
	internal class DefaultParametersHandler
	{
		private readonly Controls _controls;
		private readonly AnimationGearing _gearing;
		private readonly MaterialHandler _materialHandler;
		private readonly ControlsHandler _controlsHandler;
		private ExternalOperation _modalExternalOperation;

		public DefaultParametersHandler(Controls controls, AnimationGearing gearing, MaterialHandler materialHandler, ControlsHandler controlsHandler)
		{
			_controls = controls;
			_gearing = gearing;
			_materialHandler = materialHandler;
			_controlsHandler = controlsHandler;
		}

		internal void InitModalDialog(ModalDialog dialog)
		{
			_controlsHandler.DocHandler.BeginChanges();
			if (_modalExternalOperation == null)
				_modalExternalOperation = new ExternalOperation(_gearing.GearPair, _controlsHandler.DocHandler.Document, LorroRex.CurrentInstance);
			dialog.ObjectDefaultParametersControl = new DefaultParametersControl(_modalExternalOperation, () =>
			{
				var sourcePair = (GearPair)_modalExternalOperation.VolatileObject;
				var currentPair = _gearing.GearPair;
				currentPair.LoadOnlyParameters(sourcePair);

				_controls.UpdateFromModel(currentPair);
				_materialHandler.ReloadGearPairMaterials(currentPair);
				_controlsHandler.RecalculateIntermediateParameters();
			});
		}

		internal void OnInputChanged(object sender, EventArgs e)
		{
			// Does nothing until InitModalDialog has created the temporary operation.
			if (_modalExternalOperation == null)
				return;
			_controls.UpdateGearPairFromControls(_modalExternalOperation.VolatileObject as GearPair);
		}

		internal void Cleanup()
		{
			if (_modalExternalOperation == null) //Кнопка 'По умолчанию' не было нажато
				return;
			_controlsHandler.DocHandler.BeginChanges();
			// The deletion is silent and wrapped in its own change block. Clearing the field lets
			// the next InitModalDialog create a new operation.
			_modalExternalOperation.Document.DeleteObjects(new ObjectArray(_modalExternalOperation), new DeleteOptions { Silent = true });
			_controlsHandler.DocHandler.ApplyChanges();
			_modalExternalOperation = null;
		}
	}
}
