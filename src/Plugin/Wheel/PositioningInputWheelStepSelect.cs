/*
 * Fills a string selector with the steps of a wheel that serves as a hub's positioning parent, and
 * marks each step enabled or disabled. UpdateData picks the start or end creation info by
 * ShaftStepBinding and resolves the parent's proxy id to an external operation in the document. It
 * goes on only when that operation wraps a WheelOperation.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class PositioningInputWheelStepSelect : StringEnumerableSelectControl
	{
		public PositioningStepBinding ShaftStepBinding { get; set; }

		internal PositioningInputWheelStepSelect(string label) : base()
		{
			Label = label;
		}

		public void UpdateData(WheelDialogHandler dialogHandler, int index, int stepIndex)
		{
			Document document = dialogHandler.Document;
			HubInput hubInput = dialogHandler.Input.Hub;

			// Only StepStart maps to the start side, and every other binding uses the end side.
			// For example, StepEnd reads HubEndCreationInfos.Get(index, stepIndex).
			var wheelPositioningOnShaft = ShaftStepBinding == PositioningStepBinding.StepStart
				? WheelPositioningOnShaft.AlignStepStart
				: WheelPositioningOnShaft.AlignStepEnd;

			HubCreationInfo positioningMasterInfo = wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart
				? hubInput.HubStartCreationInfos.Get(index, stepIndex)
				: hubInput.HubEndCreationInfos.Get(index, stepIndex);

			// A missing info or parent leaves the control with its previous contents.
			var positioningParent = positioningMasterInfo?.PositioningMasterParent;
			if (positioningParent == null)
				return;

			var userObject = document.GetObjectById(positioningParent.ParentProxyId) as ExternalOperation;
			if (userObject == null)
				return;

			// A parent that is a shaft, or any other non-wheel operation, also returns early and
			// leaves the control unchanged.
			var wheelOperation = userObject.ConstObject as WheelOperation;
			if (wheelOperation == null)
				return;


			var stepNames = new System.Collections.Generic.List<string>();
			var availabilities = new System.Collections.Generic.List<bool>();
			// Names and flags come from the parent's Steps entry at index, not at stepIndex, and
			// ElementAt throws if index is past the end. Both lists are kept in the same order so
			// that LoadAvailability pairs each flag with its name.
			foreach (var step in positioningParent.Steps.ElementAt(index).Infos)
			{
				stepNames.Add(step.Name);
				availabilities.Add(step.IsEnabled);
			}
			// stepIndex becomes the selected item after the names are loaded.
			Load(stepNames, stepIndex);
			LoadAvailability(availabilities);
		}
	}
}
