/*
 * Builds the operating characteristics page: a drive parameters group plus key, shaft and hub
 * material pickers, each subscribed to dialogEvents. UpdateData first raises power, rotation speed
 * and torque in the model to at least 0.00001. It then syncs the materials and the by-diagram
 * choice in the direction given by handler.IsSaved and passes the load values to
 * DriveParametersControl. Finally it unlocks the torque for maximum-stress targets and hides the
 * load object field.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Диалог эксплуатационных характеристик
	/// </summary>
	class KeyJointOperatingDialog : KeyJointAbstractDialog
	{
		/// <summary>
		/// Группа ввода параметров анализа
		/// </summary>
		internal DriveParametersControl DriveParametersControl { get; }
		/// <summary>
		/// Группа ввода материала шпонки
		/// </summary>
		internal MaterialControl KeyMaterial { get; }
		/// <summary>
		/// Группа ввода материала вала
		/// </summary>
		internal MaterialControl ShaftMaterial { get; }
		/// <summary>
		/// Группа ввода материала ступицы
		/// </summary>
		internal MaterialControl HubMaterial { get; }

		internal KeyJointOperatingDialog(DialogEvents dialogEvents) : base()
		{
			DriveParametersControl = new DriveParametersControl(dialogEvents);
			Parent.Add(DriveParametersControl.Parent);

			KeyMaterial = new MaterialControl
			{
				Label = Resources.IDS_KeyJoint_Operating_KeyJointMaterial
			};
			Parent.Children.Add(KeyMaterial.CompoundControl);
			dialogEvents.SubscribeToChanges(KeyMaterial);

			ShaftMaterial = new MaterialControl
			{
				Label = Resources.IDS_KeyJoint_Operating_ShaftMaterial
			};
			Parent.Children.Add(ShaftMaterial.CompoundControl);
			dialogEvents.SubscribeToChanges(ShaftMaterial);

			HubMaterial = new MaterialControl
			{
				Label = Resources.IDS_KeyJoint_Operating_HubMaterial
			};
			Parent.Children.Add(HubMaterial.CompoundControl);
			dialogEvents.SubscribeToChanges(HubMaterial);
		}

		/// <summary>
		/// Обновляет значения в диалоге
		/// </summary>
		/// <param name="handler">Обработчик диалога</param>
		internal void UpdateData(KeyJointDialogHandler handler)
		{
			var input = handler.Input.OperatingCharacteristics;

			// The floor is written into the model with Set before any control reads it; for
			// example, a power of 0 becomes 0.00001, while 0.5 is left unchanged.
			if (input.Power.Value < 0.00001)
			{
				input.Power.Set(0.00001);
			}

			if (input.RotationSpeed.Value < 0.00001)
			{
				input.RotationSpeed.Set(0.00001);
			}

			if (input.Torque.Value < 0.00001)
			{
				input.Torque.Set(0.00001);
			}

			UpdateMaterial(KeyMaterial, input.KeyMaterial, handler.IsSaved);
			UpdateMaterial(ShaftMaterial, input.ShaftMaterial, handler.IsSaved);
			UpdateMaterial(HubMaterial, input.HubMaterial, handler.IsSaved);

			var blockLoadByDiagram = false;

			// A load defined in the assembly for either the shaft or the hub owner blocks load by
			// diagram; the flag goes only to DriveParametersControl.UpdateData.
			if (handler.Input.CommonParameters.KeyCreationInfo.ShaftParent.OwnerLoad.IsDefineInAssembly
				|| handler.Input.CommonParameters.KeyCreationInfo.HubParent.OwnerLoad.IsDefineInAssembly)
			{
				blockLoadByDiagram = true;
			}

			if (handler.IsSaved)
			{
				// When saving, the analysis selection and the by-diagram state move from the
				// control to the model; an indeterminate check counts as false.
				input.SelectedAnalysisParameters = DriveParametersControl.SelectedAnalysisParameters;
				input.IsByDiagram = DriveParametersControl.ByDiagram.IsChecked ?? false;
			}
			else
			{
				// Loading the check with events suppressed keeps this refresh from being reported
				// as a user change.
				using (var it = DriveParametersControl.ByDiagram.SuppressEvents())
				{
					DriveParametersControl.ByDiagram.IsChecked = input.IsByDiagram ? true : false;
				}

				DriveParametersControl.SelectedAnalysisParameters = input.SelectedAnalysisParameters;
			}

			// This runs after the by-diagram flag has been synced in either direction, so it
			// receives the current IsByDiagram.
			DriveParametersControl.UpdateData(input.Power, input.RotationSpeed, input.Torque, input.IsByDiagram, handler.IsSaved, blockLoadByDiagram);

			// Any of the three stress calculation targets unlocks the torque, whichever key type
			// it belongs to.
			if (handler.Input.Strength.CalculationTarget == CalculationTarget.MaximumStress)
			{
				// These unlocks run after DriveParametersControl.UpdateData, so for a
				// maximum-stress target the torque ends this call unlocked.
				DriveParametersControl.TorqueControl.LockState = CheckState.Unchecked;
			}

			if (handler.Input.Strength.CalculationTargetForWoodruffKey == CalculationTargetForWoodruffKey.MaximumStress)
			{
				DriveParametersControl.TorqueControl.LockState = CheckState.Unchecked;
			}

			if (handler.Input.Strength.CalculationTargetForTangentialKey == CalculationTargetForTangentialKey.MaximumStress)
			{
				DriveParametersControl.TorqueControl.LockState = CheckState.Unchecked;
			}
			// The load object field is hidden on every update.
			DriveParametersControl.LoadObject.IsVisible = false;
		}

		/// <summary>
		/// Обновляет материал в зависимости от того, сохранено значение или нет
		/// </summary>
		/// <param name="materialControl">Элемент управления материалом</param>
		/// <param name="material">Входные данные материала</param>
		/// <param name="isSaved">Данные сохранены</param>
		private void UpdateMaterial(MaterialControl materialControl, KeyJointMaterial material, bool isSaved)
		{
			// Saving resets the model material and then copies back only the name from the
			// control; loading pushes the model name into the control with the second argument
			// true.
			if (isSaved)
			{
				material.Reset();
				material.Name = materialControl.MaterialName;
			}
			else
			{
				materialControl.SetMaterialName(material.Name, true);
			}
		}
	}
}
