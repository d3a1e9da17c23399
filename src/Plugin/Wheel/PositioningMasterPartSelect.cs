/*
 * Keeps a string selector in step with the shaft step or wheel hub that a hub is positioned
 * against. UpdateData picks the start-side or end-side creation info and connected-entity record
 * by ShaftStepBinding, then refreshes the info from the parent operation found in the document.
 * When IsSaved is set, it stores the selected index back as a part id. Otherwise it maps the
 * stored part id to an index and loads names and enabled flags into the control. The local helpers
 * fill a shared availabilities list that the load branch passes on.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class PositioningMasterPartSelect : StringEnumerableSelectControl
	{
		public PositioningStepBinding ShaftStepBinding { get; set; }

		internal PositioningMasterPartSelect(string label) : base()
		{
			Label = label;
		}

		public void UpdateData(WheelDialogHandler dialogHandler, int index, int stepIndex)
		{
			void UpdateWheelConnectedAsShaft()
			{
			}

			Document document = dialogHandler.Document;
			HubInput hubInput = dialogHandler.Input.Hub;
			ShaftOperation shaftOperation = null;
			WheelOperation wheelOperation = null;

			// StepStart selects the start collections below, and every other value selects the end
			// ones, for both the creation info and the connected entity.
			WheelPositioningOnShaft wheelPositioningOnShaft =
				ShaftStepBinding == PositioningStepBinding.StepStart ? WheelPositioningOnShaft.AlignStepStart : WheelPositioningOnShaft.AlignStepEnd;

			HubCreationInfo positioningMasterInfo = wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart
				? hubInput.HubStartCreationInfos.Get(index, stepIndex)
				: hubInput.HubEndCreationInfos.Get(index, stepIndex);

			ConnectedPluginEntity connectedPluginEntity =
				wheelPositioningOnShaft == WheelPositioningOnShaft.AlignStepStart
					? hubInput.ConnectedToStartPositioningMasters.Get(index, stepIndex)
					: hubInput.ConnectedToEndPositioningMasters.Get(index, stepIndex);

			List<bool> availabilities = new List<bool>();
			// As a precondition, Get must return an info for this index and step pair, because it
			// is dereferenced here at once.
			ParentInformation parentProxyInfo = positioningMasterInfo.PositioningMasterParent;

			// Adds one flag per parent step, taken from that step's IsEnabled. The hub variant
			// below fills the list the same way.
			void UpdateShaftConnectedAsShaft()
			{
				for (int i = 0; i < parentProxyInfo.Steps.Count; i++)
				{
					availabilities.Add(parentProxyInfo.Steps.ElementAt(i).IsEnabled);
				}
			}

			void UpdateShaftConnectedAsHub()
			{
				for (int i = 0; i < parentProxyInfo.Steps.Count; i++)
				{
					availabilities.Add(parentProxyInfo.Steps.ElementAt(i).IsEnabled);
				}
			}

			// Marks every wheel hub selectable by adding one true per parent step, whatever that
			// step's own flag is.
			void UpdateWheelConnectedAsHub()
			{
				for (int i = 0; i < parentProxyInfo.Steps.Count; i++)
				{
					availabilities.Add(true);
				}
			}

			// Reads PositioningMasterParent at call time instead of the captured parentProxyInfo,
			// so it runs after any SetData below.
			List<string> GetStepNames()
			{
				List<string> names = new List<string>();
				foreach (ParentInformation.StepInfo stepInfo in positioningMasterInfo.PositioningMasterParent.Steps)
				{
					names.Add(stepInfo.Name);
				}

				return names;
			}

			// If the object is missing, or is not an external operation, the refresh is skipped
			// and the rest of the method runs on the stored info.
			var userObject = document.GetObjectById(parentProxyInfo.ParentProxyId) as ExternalOperation;

			if (userObject != null)
			{
				shaftOperation = userObject.ConstObject as ShaftOperation;

				// For a shaft parent, references are refreshed against the document before the
				// connected shaft parts are updated, and SetData then reloads the info from the
				// operation.
				if (shaftOperation != null)
				{
					shaftOperation.UpdateReferences(dialogHandler.Document);
					WheelDialogHandler.UpdateConnectedShaftParts(shaftOperation, dialogHandler.Wheel, index, wheelPositioningOnShaft);
					positioningMasterInfo.SetData(userObject);
				}

				wheelOperation = userObject.ConstObject as WheelOperation;
				// For a wheel parent, the connected hub parts are updated instead, and SetData is
				// again called afterwards.
				if (wheelOperation != null)
				{
					WheelDialogHandler.UpdateConnectedWheelHubParts(wheelOperation, dialogHandler.Wheel, index, wheelPositioningOnShaft);
					positioningMasterInfo.SetData(userObject);
				}
			}

			// A parent whose EntityNumber is exactly 1 takes the second load branch, which uses
			// GetNames(1) for a shaft or the parent's own step names for a wheel. Any other number
			// uses GetNames(0).
			bool available = positioningMasterInfo.PositioningMasterParent.EntityNumber != 1;

			if (dialogHandler.IsSaved)
			{
				// Saving goes from index to id. The control's index is stored first and then
				// turned into a part id through the shaft's external steps or the wheel's hubs,
				// with the previous id passed along.
				connectedPluginEntity.SelectedIndex = SelectedIndex;
				if (shaftOperation != null)
				{
					connectedPluginEntity.SelectedPartId = WheelDialogHandler.GetShaftStepIdByIndex(shaftOperation, connectedPluginEntity.SelectedIndex,
						StepLocation.External, connectedPluginEntity.SelectedPartId);
				}

				if (wheelOperation != null)
				{
					connectedPluginEntity.SelectedPartId =
						WheelDialogHandler.GetConnectedWheelHubIdByIndex(wheelOperation, connectedPluginEntity.SelectedIndex, connectedPluginEntity.SelectedPartId);
				}

				// A saved selection always marks the positioning master as OnPluginDetail, and
				// SetData runs again after the id has changed.
				positioningMasterInfo.PositioningMaster = GearingCreationMode.OnPluginDetail;
				if (userObject != null)
				{
					positioningMasterInfo.SetData(userObject);
				}
			}
			else
			{
				if (available)
				{
					// Loading goes from id to index, the reverse of the save path, so the two must
					// use matching lookups. An entity that is neither a ConnectedShaft nor a
					// ConnectedWheel leaves the control as it was.
					if (connectedPluginEntity is ConnectedShaft)
					{
						connectedPluginEntity.SelectedIndex = WheelDialogHandler.GetShaftStepIndexById(positioningMasterInfo.PositioningMasterParent, connectedPluginEntity.SelectedPartId);
						UpdateShaftConnectedAsShaft();
						Load(connectedPluginEntity.GetNames(0), connectedPluginEntity.SelectedIndex);
						LoadAvailability(availabilities);
					}
					else if (connectedPluginEntity is ConnectedWheel)
					{
						connectedPluginEntity.SelectedIndex =
							WheelDialogHandler.GetConnectedWheelHubIndexById(positioningMasterInfo.PositioningMasterParent, connectedPluginEntity.SelectedPartId);
						UpdateWheelConnectedAsShaft();
						Load(connectedPluginEntity.GetNames(0), connectedPluginEntity.SelectedIndex);
						LoadAvailability(availabilities);
					}
				}
				else
				{
					if (connectedPluginEntity is ConnectedShaft)
					{
						// This uses the same id-to-index lookup as the first branch, but for
						// EntityNumber 1 the names come from GetNames(1).
						connectedPluginEntity.SelectedIndex = WheelDialogHandler.GetShaftStepIndexById(positioningMasterInfo.PositioningMasterParent, connectedPluginEntity.SelectedPartId);
						UpdateShaftConnectedAsHub();
						Load(connectedPluginEntity.GetNames(1), connectedPluginEntity.SelectedIndex);
						LoadAvailability(availabilities);
					}
					else if (connectedPluginEntity is ConnectedWheel)
					{
						connectedPluginEntity.SelectedIndex =
							WheelDialogHandler.GetConnectedWheelHubIndexById(positioningMasterInfo.PositioningMasterParent, connectedPluginEntity.SelectedPartId);
						UpdateWheelConnectedAsHub();
						// Here the names come from the parent's steps rather than the connected
						// entity, paired with the all-true flags from UpdateWheelConnectedAsHub.
						Load(GetStepNames(), connectedPluginEntity.SelectedIndex);
						LoadAvailability(availabilities);
					}
				}
			}
		}
	}
}
