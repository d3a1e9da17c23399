/*
 * Builds the page for the tool that profiles the shaft keyway: a no-tool message, a tool type
 * select, reverse and through wayoff toggles, and cutter diameter and height fields. A tool type
 * change only sets ToolTypeChanged. The next UpdateData uses that flag to zero the shaft keyway
 * offset against base for tools without wayout, then clears it. Values move between controls and
 * the tool model in the direction given by handler.IsSaved. Visibility follows which keyways are
 * created, the tool type and the shaft keyway binding.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.KeyJoints.CommonData;

namespace TFlex.Gears.Plugin.KeyJoints
{
	/// <summary>
	/// Диалог параметров инструмента профилировки паза
	/// </summary>
	class KeyJointToolDialog : KeyJointAbstractDialog
	{
		/// <summary>
		/// Текст
		/// </summary>
		internal StaticTextControl ThereIsNoToolText { get; }
		/// <summary>
		/// Выбор типа инструмента
		/// </summary>
		internal KeywayToolTypeSelect ToolTypeSelect { get; }
		/// <summary>
		/// Переключатель обратного врезания
		/// </summary>
		internal ToggleControl ReverseWayoffToggle { get; }
		/// <summary>
		/// Переключатель сквозного врезания
		/// </summary>
		internal ToggleControl KeywayThroughToggle { get; }
		/// <summary>
		/// Ввод диаметра режущего инструмента
		/// </summary>
		internal NumericInputControl CutterToolDiameterNumeric { get; }
		/// <summary>
		/// Ввод высоты режущего инструмента
		/// </summary>
		internal NumericInputControl CutterToolHeightNumeric { get; }

		/// <summary>
		/// Изменён тип инструмента
		/// </summary>
		private bool ToolTypeChanged { get; set; }

		internal KeyJointToolDialog(DialogEvents dialogEvents)
		{
			ThereIsNoToolText = Parent.Add(new StaticTextControl
			{
				Text = Properties.Resources.IDS_KeyJoint_Tool_ThereIsNoTool
			});
			ToolTypeSelect = Parent.Add(new KeywayToolTypeSelect());
			// Besides the general change subscription, a direct handler on the select raises the
			// ToolTypeChanged flag.
			ToolTypeSelect.SelectedItemChanged += ToolTypeSelect_SelectedItemChanged;
			dialogEvents.SubscribeToChanges(ToolTypeSelect);

			ReverseWayoffToggle = Parent.Add(new ToggleControl
			{
				Text = Resources.IDS_KeyJoint_Tool_ReverseWayoff
			});
			dialogEvents.SubscribeToChanges(ReverseWayoffToggle);

			KeywayThroughToggle = Parent.Add(new ToggleControl
			{
				Text = Resources.IDS_KeyJoint_Tool_KeywayThrough
			});
			dialogEvents.SubscribeToChanges(KeywayThroughToggle);

			CutterToolDiameterNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Shaft_CutterToolDiameter);
			CutterToolDiameterNumeric.AllowVariable = false;

			CutterToolHeightNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Shaft_CutterToolHeight);
			CutterToolHeightNumeric.AllowVariable = false;
		}

		/// <summary>
		/// This only sets a flag; the dependent offset reset happens in the next UpdateData, which
		/// reads the new tool type from the select before saving it to the model.
		/// </summary>
		private void ToolTypeSelect_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			ToolTypeChanged = true;
		}

		/// <summary>
		/// Обновляет значения в диалоге
		/// </summary>
		/// <param name="handler">Обработчик диалога</param>
		public void UpdateData(KeyJointDialogHandler handler)
		{
			var toolJointInput = handler.Input.ParallelKey.Tool;
			CutterToolDiameterNumeric.UpdateData(toolJointInput.CutterToolDiameter, handler.IsSaved);
			CutterToolHeightNumeric.UpdateData(toolJointInput.CutterToolHeight, handler.IsSaved);

			// Example: switching to FaceCutterWithoutWayout sets the offset to 0, while switching
			// to a type with wayout leaves it unchanged; the flag is cleared in both cases.
			if (ToolTypeChanged)
			{
				if ((ToolTypeSelect.SelectedEnum == KeywayToolType.EndmillCutterWithoutWayout) ||
					(ToolTypeSelect.SelectedEnum == KeywayToolType.FaceCutterWithoutWayout))
				{
					handler.Input.ParallelKey.ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
				}
				ToolTypeChanged = false;
			}

			if (handler.IsSaved)
			{
				// When saving, the select and both toggles are written to the tool model;
				// indeterminate toggles count as false.
				toolJointInput.KeywayToolType = ToolTypeSelect.SelectedEnum;
				toolJointInput.KeywayWayoffReverse = ReverseWayoffToggle.IsChecked ?? false;
				toolJointInput.WayoffThrough = KeywayThroughToggle.IsChecked ?? false;
			}
			else
			{
				// On load, the toggles are set with events suppressed, so refreshing them does not
				// count as a user change.
				ToolTypeSelect.Load(toolJointInput.KeywayToolType);
				using (var it = ReverseWayoffToggle.SuppressEvents())
				{
					ReverseWayoffToggle.IsChecked = toolJointInput.KeywayWayoffReverse;
				}

				using (var it = KeywayThroughToggle.SuppressEvents())
				{
					KeywayThroughToggle.IsChecked = toolJointInput.WayoffThrough;
				}
			}

			// For any surface other than a cone all four tool items are re-enabled; for a cone
			// their enabled state is left as it was.
			if (handler.Input.ParallelKey.Model.TypeOfConnectedShaftSurface != Key
				.TypeOfConnectedSurface.Cone)
			{
				ToolTypeSelect.Items[1].IsEnabled = true;
				ToolTypeSelect.Items[3].IsEnabled = true;
				ToolTypeSelect.Items[0].IsEnabled = true;
				ToolTypeSelect.Items[2].IsEnabled = true;
			}

			// Without a shaft keyway there is no tool to set up, so the message replaces the
			// select and both cutter fields.
			if (handler.Input.ParallelKey.Model.CreateOnlyKey ||
				handler.Input.ParallelKey.Model.KeywaysToCreate == Key.KeywaysToCreate.HubKeyway)
			{
				ThereIsNoToolText.IsVisible = true;
				ToolTypeSelect.IsVisible = false;
				CutterToolDiameterNumeric.IsVisible = false;
				CutterToolHeightNumeric.IsVisible = false;
			}
			else
			{
				ThereIsNoToolText.IsVisible = false;
				ToolTypeSelect.IsVisible = true;
				// Endmill types hide the diameter and face cutter types hide the height. The test
				// reads the model type, which a save in this call has already updated from the
				// select.
				CutterToolDiameterNumeric.IsVisible = toolJointInput.KeywayToolType != KeywayToolType.EndmillCutterWithoutWayout
					&& toolJointInput.KeywayToolType != KeywayToolType.EndmillCutterWithWayout;
				CutterToolHeightNumeric.IsVisible = toolJointInput.KeywayToolType != KeywayToolType.FaceCutterWithoutWayout
					&& toolJointInput.KeywayToolType != KeywayToolType.FaceCutterWithWayout;
			}

			// The through toggle is always hidden, though its value is still loaded and saved
			// above.
			KeywayThroughToggle.IsVisible = false;
			ReverseWayoffToggle.IsVisible = SetReverseWayoffVisibility();

			// The reverse wayoff toggle is visible only when a shaft keyway is made, its binding
			// is ToCenter and the model's tool type has a wayout.
			bool SetReverseWayoffVisibility()
			{
				if (handler.Input.ParallelKey.Model.CreateOnlyKey ||
					handler.Input.ParallelKey.Model.KeywaysToCreate == Key.KeywaysToCreate.HubKeyway)
					return false;
		
				if (handler.KeyModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions 
					!= Machinery.BindingOptions.ToCenter)
					return false;

				if (handler.Input.ParallelKey.Tool.KeywayToolType == Key.KeywayToolType.EndmillCutterWithoutWayout ||
					handler.Input.ParallelKey.Tool.KeywayToolType == Key.KeywayToolType.FaceCutterWithoutWayout)
					return false;

				return true;
			}
		}
	}
}
