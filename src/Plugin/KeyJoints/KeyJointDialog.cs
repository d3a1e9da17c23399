/*
 * Provides the base key-joint dialog and the helpers that its pages share. KeyJointDialog creates
 * the model, connection, tolerance, operating and strength-results pages, all bound to one
 * DialogEvents instance. NewDialog picks the subclass from the key type, and
 * NewParallelKeyStrengthDialog picks the strength page from the calculation method. UpdateData
 * refreshes every page from a handler, and FillOptions records which control raised a change.
 * KeyJointAbstractDialog owns the GroupControl that its Add helpers fill. It also holds the
 * per-key-type rules for bore type, cone bores, shaft diameter editing and connected surface type.
 */
using System;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
	class KeyJointDialog : KeyJointAbstractDialog
	{
		#region Identificators

		//Группа свойств, связанных геометрией модели
		protected const string ModelGroupId              = "TFlexGearsPluginKeyJointModel";

		/// <summary>
		/// These identifiers are the group ids passed to PropertiesWindow.AppendTab, one per tab.
		/// </summary>
		protected const string ConnectionGroupId         = "TFlexGearsPluginKeyJointConnection";

		//Группа свойств, связанных сборкой
		protected const string AssemblyGroupId           = "TFlexGearsPluginKeyJointAssembly";

		protected const string KeyGroupId                = "TFlexGearsPluginKeyJointKey";

		//Группа свойств, связанных допусками и посадками
		protected const string ToleranceGroupId          = "TFlexGearsPluginKeyJointTolerance";

		protected const string ShaftGroupId              = "TFlexGearsPluginKeyJointShaft";

		protected const string HubGroupId                = "TFlexGearsPluginKeyJointHub";

		protected const string ToolGroupId               = "TFlexGearsPluginKeyJointTool";

		protected const string GeometryGroupId           = "TFlexGearsPluginKeyJointGeometry";

		protected const string OperatingGroupId          = "TFlexGearsPluginKeyJointOperating";

		protected const string StrengthGroupId           = "TFlexGearsPluginKeyJointStrength";

		/// <summary>
		/// Unlike the others, this value is its own name, "StrengthResultsGroupId", produced by
		/// nameof.
		/// </summary>
		protected const string StrengthResultsGroupId    = nameof(StrengthResultsGroupId);

		#endregion

		internal KeyJointModelDialog ModelDialog { get; }
		internal KeyJointConnectionDialog ConnectionDialog { get; }
		internal KeyJointToleranceDialog ToleranceDialog { get; }
		internal KeyJointOperatingDialog OperatingDialog { get; }

		/// <summary>
		/// The constructor does not create this page, unlike the others. It must be assigned before
		/// UpdateData runs, because UpdateData calls it without a null check.
		/// </summary>
		public KeyJointStrengthDialog StrengthDialog { get; set; }
		internal KeyJointStrengthResultsDialog StrengthResultsDialog { get; }

		/// <summary>
		/// Initialized before the constructor body runs, so every page built there receives this
		/// same non-null instance.
		/// </summary>
		internal DialogEvents DialogEvents { get; } = new DialogEvents();

		internal KeyJointDialog()
		{
			ModelDialog = new KeyJointModelDialog(DialogEvents);
			ConnectionDialog = new KeyJointConnectionDialog(DialogEvents);
			ToleranceDialog = new KeyJointToleranceDialog(DialogEvents);
			OperatingDialog = new KeyJointOperatingDialog(DialogEvents);
			StrengthResultsDialog = new KeyJointStrengthResultsDialog(DialogEvents);
		}

		/// <summary>
		/// Refreshes the pages in a fixed order: model, connection, tolerance, operating, strength,
		/// strength results.
		/// </summary>
		internal virtual void UpdateData(
			KeyJointDialogHandler handler
			)
		{
			ModelDialog.UpdateData(handler);
			ConnectionDialog.UpdateData(handler);
			ToleranceDialog.UpdateData(handler);
			OperatingDialog.UpdateData(handler);
			StrengthDialog.UpdateData(handler);
			StrengthResultsDialog.UpdateData(handler);
		}

		/// <summary>
		/// Adds only the model and connection tabs; the tolerance and operating tabs are added
		/// through the protected helpers below, so subclasses decide whether they appear.
		/// </summary>
		internal virtual void SetupPropertiesWindow(
			PropertiesWindow window
			)
		{
			window.AppendTab(ModelGroupId, ModelDialog.Parent, Resources.IDS_KeyJoint_Model_Title);
			window.AppendTab(ConnectionGroupId, ConnectionDialog.Parent, Resources.IDS_KeyJoint_Connection_Title);
		}

		protected void AppendToleranceTab(
			PropertiesWindow window
			)
		{
			window.AppendTab(ToleranceGroupId, ToleranceDialog.Parent, Resources.IDS_KeyJoint_Tolerance_Title);
		}

		/// <summary>
		/// Despite the plural name, only the operating tab is appended here.
		/// </summary>
		protected void AppendStrengthTabs(
			PropertiesWindow window
			)
		{
			window.AppendTab(OperatingGroupId, OperatingDialog.Parent, Resources.IDS_KeyJoint_Operating_Title);
		}

		/// <summary>
		/// Each flag is true only when sender is that exact control reference, and every flag is
		/// reassigned on each call, so flags from an earlier call do not carry over. For example, a
		/// sender equal to KeyTypeSelect sets KeyTypeChanged and leaves every other flag false.
		/// </summary>
		internal virtual void FillOptions(
			KeyJointRecalculateOptions options,
			Object sender
			)
		{
			options.KeyTypeChanged = sender == ModelDialog.KeyTypeSelect;

			// Any one of the five per-key-type standard selectors counts as a change of standard.
			options.StandartChanged = sender == ModelDialog.ParallelKeyStandardSelect ||
									  sender == ModelDialog.TangentialKeyStandardSelect ||
									  sender == ModelDialog.CylindricalKeyStandardSelect ||
									  sender == ModelDialog.WoodruffKeyStandardSelect ||
									  sender == ModelDialog.TaperKeyStandardSelect;

			// Only these three fit selectors raise TypeOfFitChanged.
			options.TypeOfFitChanged = sender == ToleranceDialog.ParallelTypeOfFitSelect ||
									   sender == ToleranceDialog.WoodruffTypeOfFitSelect ||
									   sender == ToleranceDialog.CylindricalVersion2TypeOfFitSelect;

			options.KeyCreationTypeChanged = sender == ModelDialog.KeyCreationTypeSelect;
			// A change on the keyways-to-create selector is reported as CreateOnlyKeyChanged.
			options.CreateOnlyKeyChanged = sender == ModelDialog.KeywaysToCreateSelect;
		}

		/// <summary>
		/// Picks the concrete dialog from CommonParameters.KeyType; any value outside the five
		/// handled key types throws ArgumentOutOfRangeException, with the key type text as the
		/// parameter name.
		/// </summary>
		internal static KeyJointDialog NewDialog(
			KeyJointInput input
			)
		{
			switch (input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return new KeyJointParallelDialog(input);
				case KeyType.Tangential:
					return new KeyJointTangentialDialog(input);
				case KeyType.Cylindrical:
					return new KeyJointCylindricalDialog(input);
				case KeyType.Woodruff:
					return new KeyJointWoodruffDialog(input);
				case KeyType.Taper:
					return new KeyJointTaperDialog(input);
				default:
					throw new ArgumentOutOfRangeException(input.CommonParameters.KeyType.ToString());
			}
		}

		/// <summary>
		/// Maps each parallel-key calculation method to its own strength page sharing the given
		/// DialogEvents; any other method value throws ArgumentOutOfRangeException.
		/// </summary>
		internal static KeyJointStrengthDialog NewParallelKeyStrengthDialog(
			CalculationMethodForParallelKey method,
			DialogEvents dialogEvents
			)
		{
			switch (method)
			{
				case CalculationMethodForParallelKey.Anuriev:
					return new AnurievParallelKeyStrengthDialog(dialogEvents);
				case CalculationMethodForParallelKey.Acherkan:
					return new AcherkanParallelKeyStrengthDialog(dialogEvents);
				case CalculationMethodForParallelKey.DIN6892B:
					return new DIN6892BParallelKeyStrengthDialog(dialogEvents);
				case CalculationMethodForParallelKey.DIN6892C:
					return new DIN6892CParallelKeyStrengthDialog(dialogEvents);
				case CalculationMethodForParallelKey.Niemann4:
					return new Niemann4ParallelKeyStrengthDialog(dialogEvents);
				case CalculationMethodForParallelKey.Niemann5:
					return new Niemann5ParallelKeyStrengthDialog(dialogEvents);
				default:
					throw new ArgumentOutOfRangeException(method.ToString());
			}
		}
	}

	/// <summary>
	/// Base for dialog pages: controls are added to Parent in call order, which sets their order on
	/// screen.
	/// </summary>
	abstract class KeyJointAbstractDialog
	{
		/// <summary>
		/// Creates an editable millimetre field with a spinner that accepts a variable. It
		/// subscribes the field to dialogEvents before adding it and returns the control that
		/// Parent.Add gives back.
		/// </summary>
		protected NumericInputControl AddNumeric(
			DialogEvents dialogEvents,
			String label
			)
		{
			var control = new NumericInputControl
			{
				Label = label,
				AllowVariable = true,
				HasUpDown = true,
				Unit = StandardUnits.Length.Millimeter
			};
			dialogEvents.SubscribeToChanges(control, false);
			return Parent.Add(control);
		}

		/// <summary>
		/// The field gets a lock toggle shown in the selection menu, starting in the given state
		/// (unchecked by default).
		/// </summary>
		internal NumericInputControl AddNumericWithLock(
			DialogEvents dialogEvents,
			String label,
			CheckState state = CheckState.Uncheck
			)
		{
			var control = new NumericInputControl
			{
				Label = label,
				AllowVariable = true,

				LockMode = ToolVisibility.SelectionMenu,
				LockBehavior = ControlLockBehavior.Toggle,
				LockState = state,

				HasUpDown = true
			};
			return Parent.Add(control);
		}

		public GroupControl Parent { get; } = new GroupControl();

		/// <summary>
		/// The group's own Parent, its numeric field and its slider are added as three separate
		/// children in that order. The group is returned so callers can reach both inputs.
		/// </summary>
		protected SliderNumericGroup AddSliderNumeric(
			DialogEvents dialogEvents,
			String label
			)
		{
			var control = new SliderNumericGroup(dialogEvents, label);

			Parent.Add(control.Parent);
			Parent.Add(control.ParameterValueNumeric);
			Parent.Add(control.ParameterValueSlider);

			return control;
		}

		/// <summary>
		/// Same layout as AddSliderNumeric, built with the log-scale slider group.
		/// </summary>
		protected SliderNumericLogGroup AddSliderNumericLog(
			DialogEvents dialogEvents,
			String label
			)
		{
			var control = new SliderNumericLogGroup(dialogEvents, label);

			Parent.Add(control.Parent);
			Parent.Add(control.ParameterValueNumeric);
			Parent.Add(control.ParameterValueSlider);

			return control;
		}

		/// <summary>
		/// Display-only field; unit defaults to null when the caller gives none.
		/// </summary>
		protected NumericInputControl AddReadonlyNumeric(
			String label,
			Unit unit = null
			)
		{
			return Parent.Add(new NumericInputControl
			{
				Label = label,
				Unit = unit,
				IsReadOnly = true
			});
		}

		/// <summary>
		/// Parallel and Woodruff joints return the cone or cylinder choice from HubBoreType when
		/// the bore type is editable or a native shaft or hub is chosen: Cylinder gives Cylinder,
		/// and any other value gives Cone. Taper, Tangential and Cylindrical joints always return
		/// the shaft surface type from their own model. Unknown key types throw.
		/// </summary>
		protected TypeOfConnectedSurface GetTypeOfConnectedSurface(
			KeyJointDialogHandler handler
			)
		{
			switch (handler.Input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:

					if (IsBoreTypeEditAllowed(handler) ||
						IsNativeEntityChosen(handler))
					{
						return handler.Input.CommonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder
							? TypeOfConnectedSurface.Cylinder
							: TypeOfConnectedSurface.Cone;
					}

					if (handler.Input.ParallelKey.Model.CreateOnlyKey ||
						handler.Input.ParallelKey.Model.KeywaysToCreate != KeywaysToCreate.HubKeyway)
					{
						return handler.Input.ParallelKey.Model.TypeOfConnectedShaftSurface;
					}

					if (handler.Input.CommonParameters.CreateBore)
					{
						return handler.Input.CommonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder
							? TypeOfConnectedSurface.Cylinder
							: TypeOfConnectedSurface.Cone;
					}

					return handler.Input.ParallelKey.Model.TypeOfConnectedHubSurface;

				case KeyType.Woodruff:

					if (IsBoreTypeEditAllowed(handler) ||
						IsNativeEntityChosen(handler))
					{
						return handler.Input.CommonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder
							? TypeOfConnectedSurface.Cylinder
							: TypeOfConnectedSurface.Cone;
					}

					if (handler.Input.Woodruff.Model.CreateOnlyKey ||
						handler.Input.Woodruff.Model.KeywaysToCreate != KeywaysToCreate.HubKeyway)
					{
						return handler.Input.Woodruff.Model.TypeOfConnectedShaftSurface;
					}

					if (handler.Input.CommonParameters.CreateBore)
					{
						return handler.Input.CommonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cylinder
							? TypeOfConnectedSurface.Cylinder
							: TypeOfConnectedSurface.Cone;
					}

					return handler.Input.Woodruff.Model.TypeOfConnectedHubSurface;

				case KeyType.Taper:
					return handler.Input.Taper.Model.TypeOfConnectedShaftSurface;

				case KeyType.Tangential:
					return handler.Input.Tangential.Model.TypeOfConnectedShaftSurface;

				case KeyType.Cylindrical:
					return handler.Input.Cylindrical.Model.TypeOfConnectedShaftSurface;


				default:
					// The helper only builds the exception; the throw keyword here raises it and
					// ends the switch path.
					throw ThrowArgumentOutOfRangeException(handler.Input.CommonParameters.KeyType);
			}
		}

		/// <summary>
		/// True when a native shaft or a native hub is picked for the current key type.
		/// </summary>
		protected Boolean IsNativeEntityChosen(
			KeyJointDialogHandler handler
			)
		{
			// Parallel reads both flags from its Model, while the other four key types read them
			// from their ShaftKeyway and HubKeyway sections.
			switch (handler.Input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return
						handler.Input.ParallelKey.Model.IsNativeShaftSelected ||
						handler.Input.ParallelKey.Model.IsNativeHubSelected;

				case KeyType.Woodruff:
					return
						handler.Input.Woodruff.ShaftKeyway.IsNativeShaftSelected ||
						handler.Input.Woodruff.HubKeyway.IsNativeHubSelected;

				case KeyType.Taper:
					return
						handler.Input.Taper.ShaftKeyway.IsNativeShaftSelected ||
						handler.Input.Taper.HubKeyway.IsNativeHubSelected;

				case KeyType.Tangential:
					return
						handler.Input.Tangential.ShaftKeyway.IsNativeShaftSelected ||
						handler.Input.Tangential.HubKeyway.IsNativeHubSelected;

				case KeyType.Cylindrical:
					return
						handler.Input.Cylindrical.ShaftKeyway.IsNativeShaftSelected ||
						handler.Input.Cylindrical.HubKeyway.IsNativeHubSelected;

				default:
					throw ThrowArgumentOutOfRangeException(handler.Input.CommonParameters.KeyType);
			}
		}

		/// <summary>
		/// The same rule holds for all five key types: editable only if no native shaft is selected
		/// and either no native hub is selected or a bore is being created. For example, a native
		/// hub with CreateBore false gives false, and with CreateBore true gives true.
		/// </summary>
		protected Boolean IsShaftDiameterAvailableToEditing(
			KeyJointDialogHandler handler
			)
		{
			switch (handler.Input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:
					return
						!handler.Input.ParallelKey.Model.IsNativeShaftSelected &&
						(!handler.Input.ParallelKey.Model.IsNativeHubSelected ||
						  handler.Input.CommonParameters.CreateBore);

				case KeyType.Woodruff:
					return
						!handler.Input.Woodruff.ShaftKeyway.IsNativeShaftSelected &&
						(!handler.Input.Woodruff.HubKeyway.IsNativeHubSelected ||
						  handler.Input.CommonParameters.CreateBore);

				case KeyType.Taper:
					return
						!handler.Input.Taper.ShaftKeyway.IsNativeShaftSelected &&
						(!handler.Input.Taper.HubKeyway.IsNativeHubSelected ||
						  handler.Input.CommonParameters.CreateBore);

				case KeyType.Tangential:
					return
						!handler.Input.Tangential.ShaftKeyway.IsNativeShaftSelected &&
						(!handler.Input.Tangential.HubKeyway.IsNativeHubSelected ||
						  handler.Input.CommonParameters.CreateBore);

				case KeyType.Cylindrical:
					return
						!handler.Input.Cylindrical.ShaftKeyway.IsNativeShaftSelected &&
						(!handler.Input.Cylindrical.HubKeyway.IsNativeHubSelected ||
						  handler.Input.CommonParameters.CreateBore);

				default:
					throw ThrowArgumentOutOfRangeException(handler.Input.CommonParameters.KeyType);
			}
		}

		/// <summary>
		/// Only Parallel and Woodruff joints can allow bore type editing. A native shaft forbids
		/// it. A native hub allows it only when CreateBore and the global AllowCreateConeBore
		/// setting are both true. With nothing native selected it is allowed. Taper, Tangential and
		/// Cylindrical joints always return false.
		/// </summary>
		protected Boolean IsBoreTypeEditAllowed(
			KeyJointDialogHandler handler
			)
		{
			switch (handler.Input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:

					if (handler.Input.ParallelKey.Model.IsNativeShaftSelected)
						return false;

					if (handler.Input.ParallelKey.Model.IsNativeHubSelected)
					{
						if (handler.Input.CommonParameters.CreateBore &&
							CommonSettings.AllowCreateConeBore)
						{
							return true;
						}
						else
						{
							return false;
						}
					}

					return true;

				case KeyType.Woodruff:

					if (handler.Input.Woodruff.ShaftKeyway.IsNativeShaftSelected)
						return false;

					if (handler.Input.Woodruff.HubKeyway.IsNativeHubSelected)
					{
						if (handler.Input.CommonParameters.CreateBore &&
							CommonSettings.AllowCreateConeBore)
						{
							return true;
						}
						else
						{
							return false;
						}
					}

					return true;

				case KeyType.Taper:
				case KeyType.Tangential:
				case KeyType.Cylindrical:
					return false;

				default:
					throw ThrowArgumentOutOfRangeException(handler.Input.CommonParameters.KeyType);
			}
		}

		/// <summary>
		/// For Parallel and Woodruff joints, a native shaft with a cylindrical surface rules out a
		/// cone bore. A native hub with a cylindrical surface allows one only when CreateBore and
		/// AllowCreateConeBore are both true. Any other case, such as a native hub with a cone
		/// surface, falls through to true. The other three key types return false.
		/// </summary>
		protected Boolean IsConeBoreTypeAllowed(
			KeyJointDialogHandler handler
			)
		{
			switch (handler.Input.CommonParameters.KeyType)
			{
				case KeyType.Parallel:

					if (handler.Input.ParallelKey.Model.IsNativeShaftSelected &&
						handler.Input.ParallelKey.Model.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
					{
						return false;
					}

					if (handler.Input.ParallelKey.Model.IsNativeHubSelected &&
						handler.Input.ParallelKey.Model.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cylinder)
					{
						if (handler.Input.CommonParameters.CreateBore &&
							CommonSettings.AllowCreateConeBore)
						{
							return true;
						}
						else
						{
							return false;
						}
					}

					return true;

				case KeyType.Woodruff:

					if (handler.Input.Woodruff.ShaftKeyway.IsNativeShaftSelected &&
						handler.Input.Woodruff.Model.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
					{
						return false;
					}

					if (handler.Input.Woodruff.HubKeyway.IsNativeHubSelected &&
						handler.Input.Woodruff.Model.TypeOfConnectedHubSurface == TypeOfConnectedSurface.Cylinder)
					{
						if (handler.Input.CommonParameters.CreateBore &&
							CommonSettings.AllowCreateConeBore)
						{
							return true;
						}
						else
						{
							return false;
						}
					}

					return true;

				case KeyType.Taper:
				case KeyType.Tangential:
				case KeyType.Cylindrical:
					return false;

				default:
					throw ThrowArgumentOutOfRangeException(handler.Input.CommonParameters.KeyType);
			}
		}

		/// <summary>
		/// Detaches any variable from the control, shows the parameter's plain value and syncs the
		/// control with the parameter. All of this happens while SuppressEvents is in effect, and
		/// the using block ends that suppression even if a step throws.
		/// </summary>
		protected void ReleaseVariable(
			NumericInputControl control,
			DoubleUnitParameter parameter
			)
		{
			using (control.SuppressEvents())
			{
				control.Variable = null;
				control.Value = parameter.Value;
				control.UpdateData(parameter, true);
			}
		}

		/// <summary>
		/// Moves a variable from one control to another and does nothing when the original has
		/// none. The target must take the variable before the original is released, since the
		/// release clears originalControl.Variable.
		/// </summary>
		protected void GiveAwayVariable(
			NumericInputControl originalControl,
			DoubleUnitParameter originalParameter,
			NumericInputControl targetControl,
			DoubleUnitParameter targetParameter
			)
		{
			if (originalControl.Variable == null)
				return;

			using (targetControl.SuppressEvents())
			{
				targetControl.Variable = originalControl.Variable;
				targetControl.Value = targetParameter.Value;
				targetControl.UpdateData(targetParameter, true);
			}

			ReleaseVariable(originalControl, originalParameter);
		}

		/// <summary>
		/// Returns the exception rather than throwing it, so call sites can write throw before it.
		/// The parameter name is "keyType" and the message is the key type's name.
		/// </summary>
		public ArgumentOutOfRangeException ThrowArgumentOutOfRangeException(
			KeyType keyType
			)
		{
			return new ArgumentOutOfRangeException(nameof(keyType), keyType.ToString());
		}
	}
}
