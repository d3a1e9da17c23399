/*
 * Runs the rolling bearing dialog by keeping one shared Input model in step with the dialog
 * controls and with objects picked in the scene. Dialog changes arrive in OnDialogInputChanged. It
 * blocks re-entry, sends the change to a handler chosen by the sender's type, and then calls
 * RunIntermediateRecalculation, which runs SaveInput, Recalculate and LoadInput in that order.
 * Scene picks arrive in OnObjectSelected. There the command's InputState decides whether the pick
 * is bound to the inner ring (a shaft's outer step or an LCS) or to the outer ring (a wheel hub, a
 * shaft's internal step or an LCS). Recalculate rebuilds RollingBearingModelData from Input and
 * shows its error messages through the diagnostics handler.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.RollingBearing;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Holds no Input of its own: each property below casts a base-class object, so the command,
	/// operation and dialog given to the constructor must be the rolling bearing types, or the
	/// casts throw InvalidCastException.
	/// </summary>
	internal class RollingBearingDialogHandler : BaseDialogHandler
	{
		/// <summary>
		/// Replaced only when a Recalculate run completes its calculation; if the calculation
		/// throws, the previous model data stays.
		/// </summary>
		internal TFlex.Gears.Plugin.Connector.RollingBearing.RollingBearingTypeModelData RollingBearingModelData;
		internal bool IsEditMode { get; }
		internal RollingBearingOperation RollingBearing => (RollingBearingOperation) ProxyOperation;
		internal RollingBearingInput Input => RollingBearing.Input;
		private RollingBearingDialog RollingBearingDialog => (RollingBearingDialog) this.Dialog;
		public RollingBearingCommand RollingBearingCommand => (RollingBearingCommand) this.Command;
		/// <summary>
		/// While true, OnDialogInputChanged returns at once, so a change fired during the handling
		/// of another change is ignored instead of being handled recursively.
		/// </summary>
		private bool _blockUpdates = false;
		/// <summary>
		/// Cleared in the constructor and on every dialog change that gets past the re-entry guard;
		/// only the GOST18854 Calculate button sets it true, and the next change clears it again.
		/// </summary>
		internal bool IsCalculationActual { get; set; }
		internal RollingBearingDialogHandler(
			BaseProxyCommand command,
			BaseProxyOperation proxyOperation,
			BaseProxyDialog dialog,
			Document document)
			: base(command, proxyOperation, dialog, document)
		{
			// save is false, so construction runs only Recalculate and LoadInput; model data and
			// diagnostics exist before the first user change.
			this.IsCalculationActual = false;
			RunIntermediateRecalculation(false);

			var operation = this.RollingBearingCommand.ExternalOperation;

			// The change handler is attached to the command's external operation only when this
			// handler is not running as a subcommand.
			if (!IsSubcommand)
				this.RollingBearing.InitChangeHandler(document, operation);
		}
		/// <summary>
		/// Each flag switches off one step, but the steps never change order: SaveInput, then
		/// Recalculate, then LoadInput; with all defaults all three run.
		/// </summary>
		internal void RunIntermediateRecalculation(
			bool save = true,
			bool recalculate = true,
			bool load = true)
		{
			if (save) SaveInput();

			if (recalculate) Recalculate();

			if (load) LoadInput();
		}
		/// <summary>
		/// Messages are cleared first, so the diagnostics show only the current run; an exception
		/// anywhere in the try ends the method without showing messages or refreshing the command.
		/// </summary>
		private void Recalculate()
		{
			_diagnosticsHandler.ClearMessages();
			try
			{
				// A new calculation is built from RollingBearing.Input each time, so it sees
				// whatever the handlers wrote into Input before this call.
				var modelDataCalculation = new TFlex.Gears.Plugin.Connector.RollingBearing.RollingBearingModelDataCalculation(this.RollingBearing.Input);
				modelDataCalculation.Run();
				this.RollingBearingModelData = modelDataCalculation.ModelData;

				foreach (var message in modelDataCalculation.ModelData.AssemblyModelData.ErrorMessagesContainer.Messages)
				{
					_diagnosticsHandler.ShowMessage(message);
				}

				// Reached only when the calculation and message display completed without an
				// exception.
				this.RollingBearingCommand.ReinitAutomenuAndButtons();
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Returns at once when there is no command or no selection; otherwise the command's
		/// current InputState picks which local checks run, and no binding is made in the Default
		/// state.
		/// </summary>
		internal void OnObjectSelected(ModelObject selectedObject)
		{
			if (this.Command == null) return;

			if (selectedObject == null) return;

			// Binds the inner ring to a shaft: the selection's parent external operation must pass
			// the command's selector check and hold a ShaftOperation with a free outer step; only
			// then is connection data updated and, if no leading binding exists, a new one added.
			void CheckInPluginEnityConnectedAsShaft()
			{
				ExternalOperation externalShaftOperation =
					GearingAndJointHelper.FindParentExternalOperation(selectedObject, this.Document, 0);

				// A failed selector check discards the found operation, so the method returns
				// without touching Input.
				if (!this.Command.CheckExternalOperationSelector()) externalShaftOperation = null;

				if (externalShaftOperation == null) { return; }
				else
				{
					if (externalShaftOperation.ConstObject is ShaftOperation shaft)
					{
						// Runs before SetShaftData, which reads shaft.Operation and shaft.BaseLCS.
						shaft.UpdateReferences(this.Document);

						// False means the shaft has no operation or no free outer step; nothing is
						// bound in that case.
						if (!SetShaftData(shaft, this.RollingBearing, StepLocation.External))
						{
							externalShaftOperation = null;
							return;
						}

						RollingBearingGenerator.UpdateShaftConnectionData(
								this.RollingBearing,
								this.Document,
								Input);

						if (selectedObject is not Object3D) { return; }
						else
						{
							var superObject3D = selectedObject as Object3D;
							var o3D = superObject3D;

							if (superObject3D is ExternalOperation ext &&
							   ext.ConstObject is ShaftOperation)
							{
								superObject3D = (((ExternalOperation) superObject3D).ConstObject as ShaftOperation).BaseLCS.Value;
							}

							// The binding LCS comes from the parent external operation, while
							// ObjectId below comes from the object actually selected (o3D).
							var bindingLocalCoordinateSystem = WheelDialogHandler.GetBindingLCSFromObject(externalShaftOperation);

							// Only one leading binding is kept: if one already exists, the shaft
							// data above is still updated but no new binding is made.
							if (!Input.Model.BindingMaster.HasLeadingBinding())
							{
								// The LCS X direction becomes the leading axis direction, its Z
								// direction the zero-angle direction and its origin the leading
								// point; side Inner with index 0 is the entry the release handlers
								// delete.
								var binding = new RollingBearingBinding
								{
									ObjectId = o3D.GetObjectId(),
									LCSId = ((Object3D) bindingLocalCoordinateSystem).GetObjectId(),
									LeadingAxisDirection = new LeadingAxisDirection
									{
										X = bindingLocalCoordinateSystem.Geometry.DirectionX.X,
										Y = bindingLocalCoordinateSystem.Geometry.DirectionX.Y,
										Z = bindingLocalCoordinateSystem.Geometry.DirectionX.Z
									},

									ZeroAngleAxisDirection = new LeadingAxisDirection
									{
										X = bindingLocalCoordinateSystem.Geometry.DirectionZ.X,
										Y = bindingLocalCoordinateSystem.Geometry.DirectionZ.Y,
										Z = bindingLocalCoordinateSystem.Geometry.DirectionZ.Z
									},

									LeadingPoint = new LeadingPoint
									{
										X = bindingLocalCoordinateSystem.Geometry.Origin.X,
										Y = bindingLocalCoordinateSystem.Geometry.Origin.Y,
										Z = bindingLocalCoordinateSystem.Geometry.Origin.Z
									},
									Owner = RollingBearingBindingSide.Inner,
									OwnerIndex = 0
								};

								// Matches LeadingAxisDirection, which was copied from DirectionX.
								binding.LeadingAxis = LeadingAxis.X;

								// Updated against the document before it is added to the binding
								// master.
								binding.Update(this.Document);

								Input.Model.BindingMaster.AddBinding(binding);

								Input.Model.Positioning.LinkedEntityPosition = Connector.RollingBearing.LinkedEntityPosition.InnerSide;
							}
						}
					}
				}
			}
			// Binds the outer ring to a wheel hub or to a shaft's internal step. If the
			// ConstObject is neither type, no positioning data is written, but connection data is
			// still updated and a binding may still be made.
			void CheckInPluginEntityConnectedAsHub()
			{
				ExternalOperation externalWheelOperation =
												GearingAndJointHelper.FindParentExternalOperation(selectedObject, this.Document, 0);

				if (!this.Command.CheckExternalOperationSelector()) externalWheelOperation = null;

				if (externalWheelOperation == null) { return; }
				else
				{
					if (externalWheelOperation.ConstObject is WheelOperation wheel)
					{
						// False means the wheel has no operation or no free hub, and the method
						// returns before binding.
						if (!SetWheelData(wheel, this.RollingBearing))
						{
							externalWheelOperation = null;
							return;
						}
					}
					else if (externalWheelOperation.ConstObject is ShaftOperation shaft)
					{
						shaft.UpdateReferences(this.Document);

						// StepLocation.Internal sends the shaft data to the outer-ring entity with
						// the InternalShaftStep tag.
						if (!SetShaftData(shaft, this.RollingBearing, StepLocation.Internal))
						{
							externalWheelOperation = null;
							return;
						}
					}

					RollingBearingGenerator.UpdateWheelConnectionData(
							this.RollingBearing,
							this.Document,
							Input);

					if (!(selectedObject is Object3D prevO3D)) { return; }
					var superObject3D = prevO3D;
					var o3D = superObject3D;

					if (superObject3D is ExternalOperation ext)
					{
						if ((ext.ConstObject is WheelOperation))
							superObject3D = (((ExternalOperation) superObject3D).ConstObject as WheelOperation).BaseLCS.Value;

						if ((ext.ConstObject is ShaftOperation))
							superObject3D = (((ExternalOperation) superObject3D).ConstObject as ShaftOperation).BaseLCS.Value;
					}

					var bindingLocalCoordinateSystem = WheelDialogHandler.GetBindingLCSFromObject(externalWheelOperation);

					// Same single-leading-binding rule as the shaft path; the owner here is Outer
					// with index 0.
					if (!Input.Model.BindingMaster.HasLeadingBinding())
					{
						var binding = new RollingBearingBinding
						{
							ObjectId = o3D.GetObjectId(),
							LCSId = ((Object3D) bindingLocalCoordinateSystem).GetObjectId(),
							LeadingAxisDirection = new LeadingAxisDirection
							{
								X = bindingLocalCoordinateSystem.Geometry.DirectionX.X,
								Y = bindingLocalCoordinateSystem.Geometry.DirectionX.Y,
								Z = bindingLocalCoordinateSystem.Geometry.DirectionX.Z
							},

							ZeroAngleAxisDirection = new LeadingAxisDirection
							{
								X = bindingLocalCoordinateSystem.Geometry.DirectionZ.X,
								Y = bindingLocalCoordinateSystem.Geometry.DirectionZ.Y,
								Z = bindingLocalCoordinateSystem.Geometry.DirectionZ.Z
							},

							LeadingPoint = new LeadingPoint
							{
								X = bindingLocalCoordinateSystem.Geometry.Origin.X,
								Y = bindingLocalCoordinateSystem.Geometry.Origin.Y,
								Z = bindingLocalCoordinateSystem.Geometry.Origin.Z
							},
							Owner = RollingBearingBindingSide.Outer,
							OwnerIndex = 0
						};

						binding.LeadingAxis = LeadingAxis.X;

						binding.Update(this.Document);

						Input.Model.BindingMaster.AddBinding(binding);

						// Records that the bearing is positioned by its outer ring.
						Input.Model.Positioning.LinkedEntityPosition = Connector.RollingBearing.LinkedEntityPosition.OuterSide;
					}
				}
			}
			// Binds the given ring side directly to a picked PointsLCS. The LCS serves as both
			// ObjectId and LCSId, and no plugin entity data is written.
			void CheckInLCSConnected(RollingBearingBindingSide bindingSide)
			{
				if (!(selectedObject is PointsLCS lcs)) { return; }
				else
				{
					// Both callers run this after the plugin-entity check, so if that check
					// already added a leading binding, this one adds nothing.
					if (!Input.Model.BindingMaster.HasLeadingBinding())
					{
						var binding = new RollingBearingBinding
						{
							ObjectId = lcs.GetObjectId(),
							LCSId = lcs.GetObjectId(),
							LeadingAxisDirection = new LeadingAxisDirection
							{
								X = lcs.Geometry.DirectionX.X,
								Y = lcs.Geometry.DirectionX.Y,
								Z = lcs.Geometry.DirectionX.Z
							},

							ZeroAngleAxisDirection = new LeadingAxisDirection
							{
								X = lcs.Geometry.DirectionZ.X,
								Y = lcs.Geometry.DirectionZ.Y,
								Z = lcs.Geometry.DirectionZ.Z
							},

							LeadingPoint = new LeadingPoint
							{
								X = lcs.Geometry.Origin.X,
								Y = lcs.Geometry.Origin.Y,
								Z = lcs.Geometry.Origin.Z
							},
							Owner = bindingSide,
							OwnerIndex = 0
						};

						binding.LeadingAxis = LeadingAxis.X;

						binding.Update(this.Document);

						Input.Model.BindingMaster.AddBinding(binding);

						// Inner maps to InnerSide; any other side, in practice Outer from the hub
						// branch, maps to OuterSide.
						Input.Model.Positioning.LinkedEntityPosition = bindingSide == RollingBearingBindingSide.Inner ?
							TFlex.Gears.Plugin.Connector.RollingBearing.LinkedEntityPosition.InnerSide :
							TFlex.Gears.Plugin.Connector.RollingBearing.LinkedEntityPosition.OuterSide;
					}
				}
			}

			// A topology reference is swapped for the reference its Topol creates; if Topol is
			// null or nothing is created, the original object is kept.
			if (selectedObject is TopolReference tref) selectedObject = tref.Topol?.CreateReference() ?? selectedObject;

			// Start and end shaft states are treated the same here; both try a shaft first, then
			// an LCS, for the inner ring.
			if (this.RollingBearingCommand.InputState == InputState.BindingToShaftByStart ||
				this.RollingBearingCommand.InputState == InputState.BindingToShaftByEnd)
			{
				CheckInPluginEnityConnectedAsShaft();
				CheckInLCSConnected(RollingBearingBindingSide.Inner);
			}

			// Start and end hub states both try a wheel or shaft first, then an LCS, for the outer
			// ring.
			if (this.RollingBearingCommand.InputState == InputState.BindingToHubByStart ||
				this.RollingBearingCommand.InputState == InputState.BindingToHubByEnd)
			{
				CheckInPluginEntityConnectedAsHub();
				CheckInLCSConnected(RollingBearingBindingSide.Outer);
			}
		}
		/// <summary>
		/// External writes the shaft into the inner-ring entity with the OuterShaftStep tag;
		/// Internal writes it into the outer-ring entity with the InternalShaftStep tag. Any other
		/// location changes nothing and returns true. It returns false when the shaft has no
		/// operation or no step is free.
		/// </summary>
		public bool SetShaftData(ShaftOperation shaft, RollingBearingOperation rollingBearing, StepLocation stepLocation)
		{
			ExternalOperation operation = shaft.Operation;
			if (operation == null)
				return false;

			switch (stepLocation)
			{
				case StepLocation.External:
					// The external operation's id and name, and the shaft's base LCS id, are
					// stored as unsigned values.
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.Id = (ulong) operation.ObjectId;
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.Name = operation.Name;
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.BaseLCSId = (ulong) shaft.BaseLCS.Value.ObjectId;
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing = Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft;

					// The location tag is set before SetData and before the free-step search on
					// ShaftParent, which both follow.
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent.LocationTag =
							MachineryLocationTagValues.OuterShaftStep;

					Input.Model.Positioning.PluginEntityLinkedToInnerRing.SetData(operation);

					Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex =
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.FindFirstAvailableStep(
									Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent);

					// Index -1 means no free step; the id, name and tag written above stay in
					// Input when false is returned.
					if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex == -1)
						return false;

					// The current SelectedId is passed in along with the index, and the result
					// replaces it.
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId = WheelDialogHandler.GetShaftStepIdByIndex(
							shaft,
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex,
							StepLocation.External,
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId);

					// Keeps the shaft parent's selected id equal to the entity's SelectedId.
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId);
					break;
				case StepLocation.Internal:
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.Id = (ulong) operation.ObjectId;
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.Name = operation.Name;
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.BaseLCSId = (ulong) shaft.BaseLCS.Value.ObjectId;
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing = Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft;

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent.LocationTag =
							MachineryLocationTagValues.InternalShaftStep;

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SetData(operation);

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex =
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.FindFirstAvailableStep(
									Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent);

					if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex == -1)
						return false;

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId = WheelDialogHandler.GetShaftStepIdByIndex(
							shaft,
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex,
							StepLocation.Internal,
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);
					break;
				default:
					break;
			}

			return true;
		}
		/// <summary>
		/// A wheel always goes to the outer-ring entity with the Hub tag. The same failure rules
		/// apply as for a shaft: false with no operation, false when the hub search returns -1
		/// after the id fields are already written.
		/// </summary>
		public bool SetWheelData(WheelOperation wheel, RollingBearingOperation rollingBearing)
		{
			ExternalOperation operation = wheel.Operation;
			if (operation == null)
				return false;

			Input.Model.Positioning.PluginEntityLinkedToOuterRing.Id = (ulong) operation.ObjectId;
			Input.Model.Positioning.PluginEntityLinkedToOuterRing.Name = operation.Name;
			Input.Model.Positioning.PluginEntityLinkedToOuterRing.BaseLCSId = (ulong) wheel.BaseLCS.Value.ObjectId;
			Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing = Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel;

			Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent.LocationTag = MachineryLocationTagValues.Hub;

			Input.Model.Positioning.PluginEntityLinkedToOuterRing.SetData(operation);

			Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex =
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.FindFirstAvailableStep(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent);

			if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex == -1)
				return false;

			// Converts the found hub index into an id, with the current SelectedId passed along.
			Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId = WheelDialogHandler.GetConnectedWheelHubIdByIndex(
					wheel,
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex,
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);

			Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent.SetSelectedId(
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);
			return true;
		}
		public static void UpdateShaftOuterParts(
			ShaftOperation shaft,
			RollingBearingOperation rollingBearing,
			Document document)
		{
		}
		/// <summary>
		/// Reached only from OnDialogInputChanged for the two ring ObjectSelect controls. Starting
		/// a new edit arms InputState, so the next scene pick binds that ring; removing objects
		/// returns to Default.
		/// </summary>
		private void OnSelectControlChanged(object sender, EventArgs args)
		{
			if (this.RollingBearingCommand == null ||
				!(args is ObjectSelectControlStateUpdateEventArgs eventArgs))
			{
				return;
			}

			// Compared by reference with the dialog's controls; a sender that is neither changes
			// no state when a new edit begins.
			var isInnerSelect = sender == this.RollingBearingDialog.PositioningDialog.InnerRingBindingGroup.ObjectSelect;
			var isOuterSelect = sender == this.RollingBearingDialog.PositioningDialog.OuterRingBindingGroup.ObjectSelect;

			if (eventArgs.HasNewEditBegun)
			{
				if (isInnerSelect)
				{
					this.RollingBearingCommand.InputState = InputState.BindingToShaftByStart;
				}
				else if (isOuterSelect)
				{
					this.RollingBearingCommand.InputState = InputState.BindingToHubByStart;
				}
			}
			else if (ObjectSelectControlExtentions.HasActuallyRemovedObjects(eventArgs))
			{
				this.RollingBearingCommand.InputState = InputState.Default;
			}
		}
		private void OnMainTypeParametersChanged(object sender, EventArgs args)
		{
		}
		/// <summary>
		/// Handles every dialog change under the _blockUpdates guard; each change except the two
		/// ring ObjectSelect controls ends with a full intermediate recalculation.
		/// </summary>
		protected override void OnDialogInputChanged(object sender, EventArgs e)
		{
			if (_blockUpdates) return;

			// These two controls only change InputState; the actual binding happens later, in
			// OnObjectSelected.
			var isSelect =
				sender == this.RollingBearingDialog.PositioningDialog.InnerRingBindingGroup.ObjectSelect ||
				sender == this.RollingBearingDialog.PositioningDialog.OuterRingBindingGroup.ObjectSelect;

			try
			{
				_blockUpdates = true;

				this.IsCalculationActual = false;

				if (isSelect)
				{
					OnSelectControlChanged(sender, e);
					// Skips the recalculation below; finally still clears _blockUpdates.
					return;
				}
				else
				{
					// The first matching type case wins. Any other ObjectSelectControl goes to the
					// ObjectSelectControl overload, and LeadingAxisSelect and DataStringSelect
					// senders only trigger the recalculation.
					switch (sender)
					{
						case ObjectSelectControl select: OnButtonPressed(select); break;
						case ButtonControl button: OnButtonPressed(button); break;
						case PluginPartSelect pps: OnConnectedPluginPartChanged(pps); break;
						case PositioningOnShaftSelect ss: OnConnectedPluginPartPositioningChanged(); break;
						case LeadingAxisSelect la: break;
						case DataStringSelect ds: break;
						default: break;
					}
				}

				// All three flags default to true, so save, recalculate and load all run.
				this.RunIntermediateRecalculation(load: true);
			}
			catch (Exception)
			{
			}
			finally { _blockUpdates = false; }
		}
		/// <summary>
		/// Inner-side and outer-side part changes are handled; an index of -1 means nothing is
		/// selected, and no step id is looked up in that case.
		/// </summary>
		public void OnConnectedPluginPartChanged(PluginPartSelect pluginPartSelect)
		{
			// The picked index is stored before the -1 check, so clearing the picker is kept in
			// Input. The branch then follows the entity kind already stored; an entity that is
			// neither shaft nor wheel gets only the new index.
			if (pluginPartSelect.BindingSide == RollingBearingBindingSide.Inner)
			{
				Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex = pluginPartSelect.SelectedIndex;

				if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex == -1)
					return;

				if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId = WheelDialogHandler.GetShaftStepIdByIndex(
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent,
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex);

					Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId);

					// The picker is refreshed after the parent's selected id changes and before
					// the connection data is rebuilt from Input.
					pluginPartSelect.UpdateData(this);

					RollingBearingGenerator.UpdateShaftConnectionData(
							this.RollingBearing,
							this.Document,
							Input);
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					// For a wheel the hub id is looked up with a trailing argument of 0 rather
					// than the current SelectedId.
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId = WheelDialogHandler.GetWheelHubIdByIndex(
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.WheelParent,
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex, 0);

					Input.Model.Positioning.PluginEntityLinkedToInnerRing.WheelParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId);

					pluginPartSelect.UpdateData(this);

					RollingBearingGenerator.UpdateWheelConnectionData(
							this.RollingBearing,
							this.Document,
							Input);
				}
			}
			else if (pluginPartSelect.BindingSide == RollingBearingBindingSide.Outer)
			{
				// Mirrors the inner branch for the outer ring, with the same -1 rule and the same
				// step order.
				Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex = pluginPartSelect.SelectedIndex;

				if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex == -1)
					return;

				if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId = WheelDialogHandler.GetShaftStepIdByIndex(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent,
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex);

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);

					pluginPartSelect.UpdateData(this);

					RollingBearingGenerator.UpdateShaftConnectionData(
							this.RollingBearing,
							this.Document,
							Input);
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId = WheelDialogHandler.GetWheelHubIdByIndex(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent,
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex, 0);

					Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent.SetSelectedId(
							Input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);

					pluginPartSelect.UpdateData(this);

					RollingBearingGenerator.UpdateWheelConnectionData(
							this.RollingBearing,
							this.Document,
							Input);
				}
			}
		}
		public void OnConnectedPluginPartPositioningChanged()
		{
		}
		/// <summary>
		/// A change in a ring's ObjectSelected control unbinds that ring: it deletes binding index
		/// 0 for the side, clears the entity Id and resets the parent of the stored kind. The two
		/// checks are independent, and the entity kind itself is left as it was.
		/// </summary>
		private void OnButtonPressed(ObjectSelectControl button)
		{
			if (button == this.RollingBearingDialog.PositioningDialog.InnerRingBindingGroup.ObjectSelected)
			{
				Input.Model.BindingMaster.DeleteBinding(
						RollingBearingBindingSide.Inner, 0);

				Input.Model.Positioning.PluginEntityLinkedToInnerRing.Id = 0;

				if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent.Reset();
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.WheelParent.Reset();
				}
			}

			if (button == this.RollingBearingDialog.PositioningDialog.OuterRingBindingGroup.ObjectSelected)
			{
				Input.Model.BindingMaster.DeleteBinding(
						RollingBearingBindingSide.Outer, 0);

				Input.Model.Positioning.PluginEntityLinkedToOuterRing.Id = 0;

				if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent.Reset();
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent.Reset();
				}
			}
		}
		/// <summary>
		/// Handles the selection window, the ring release buttons and the GOST18854 Calculate
		/// button; each check compares the sender by reference, so a button with no matching
		/// control changes nothing before the recalculation.
		/// </summary>
		private void OnButtonPressed(ButtonControl button)
		{
			if (button == this.RollingBearingDialog.MainTypeParametersDialog.RollingBearingSelectionModalWindowButton)
			{
				RollingBearingSelectionWindow rollingBearingSelectionWindow =
						new RollingBearingSelectionWindow(this.RollingBearingDialog);

				// Data is written back only when the window closes with true; IsSaved is true only
				// while UpdateData runs.
				if (rollingBearingSelectionWindow.ShowDialog() == true)
				{
					this.IsSaved = true;

					rollingBearingSelectionWindow.UpdateData(this);

					this.IsSaved = false;
				}
			}

			var tolerancesButton = this.RollingBearingDialog.ModelOptionsDialog.RollingBearingTolerancesModalWindowButton;

			// A release button unbinds its ring exactly as the ring's ObjectSelected control does:
			// binding index 0 for the side is deleted, the Id is set to 0 and the parent of the
			// stored kind is reset.
			if (button == this.RollingBearingDialog.PositioningDialog.InnerRingBindingGroup.PluginEntityReleaseButton)
			{
				Input.Model.BindingMaster.DeleteBinding(
						RollingBearingBindingSide.Inner, 0);

				Input.Model.Positioning.PluginEntityLinkedToInnerRing.Id = 0;

				if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent.Reset();
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToInnerRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					Input.Model.Positioning.PluginEntityLinkedToInnerRing.WheelParent.Reset();
				}
			}

			if (button == this.RollingBearingDialog.PositioningDialog.OuterRingBindingGroup.PluginEntityReleaseButton)
			{
				Input.Model.BindingMaster.DeleteBinding(
						RollingBearingBindingSide.Outer, 0);

				Input.Model.Positioning.PluginEntityLinkedToOuterRing.Id = 0;

				if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Shaft)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent.Reset();
				}
				else if (Input.Model.Positioning.PluginEntityLinkedToOuterRing.PluginEntityConnectedToRollingBearing == Connector.RollingBearing.PluginEntityConnectedToRollingBearing.Wheel)
				{
					Input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent.Reset();
				}
			}

			// The calculation takes the bearing type from TypeInput, reads Input and writes the
			// safety factor and the sufficiency flag back into Input. IsCalculationActual was
			// cleared earlier in this same change, so this path is the only one that leaves it
			// true.
			if (button == this.RollingBearingDialog.CalculationsDialog.GOST18854Dialog.CalculateButton)
			{
				var calc = new GOST18854_2013Calculation { Type = Input.Model.TypeInput.Type };
				calc.GetData(Input);
				calc.Calculate();
				Input.PerformanceCalculationInput.GOST18854_2013Input.StaticSafetyFactor_S0.Set(calc.StaticSafetyFactor_S0);
				Input.PerformanceCalculationInput.GOST18854_2013Input.IsStaticSafetyFactorSufficient = calc.IsStaticSafetyFactorSufficient;

				this.IsCalculationActual = true;
			}
		}
	}
}
