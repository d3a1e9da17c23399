
namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary> Диалог для взаимодействия с валом. </summary>
	internal class ShaftDialog : BaseProxyDialog
	{
		/// <summary> Гарфическое окно основного диалога. </summary>
		internal MainDialog MainDialog { get; }
		/// <summary> Графическое окно редактирования шага. </summary>
		internal ShaftStepEdit ShaftStepEdit { get; }
		/// <summary> Графическое окно статических элементов. </summary>
		internal ShaftBinding BindingTab { get; }
		/// <summary> Графическое окно редактирования преветнтации модели. </summary>
		internal PreviewTab Preview { get; }
		/// <summary> Графическое окно редактирования прочности. </summary>
		internal StrengthMainSettings StrengthMainSettings { get; }

		/// <summary>
		/// All panels except the preview share DialogEvents, so their events go through this
		/// dialog.
		/// </summary>
		public ShaftDialog()
		{
			MainDialog = new MainDialog(DialogEvents);
			BindingTab = new ShaftBinding(DialogEvents, true);
			ShaftStepEdit = new ShaftStepEdit(DialogEvents);
			Preview = new PreviewTab();
			StrengthMainSettings = new StrengthMainSettings(DialogEvents);
		}
		/// <summary> Перезапись данных с обновлением диалога. </summary>
		/// <param name="baseHandler"> Обработчик диалога. </param>
		internal override void UpdateData(BaseDialogHandler baseHandler)
		{
			// The cast throws InvalidCastException unless this dialog is driven by a
			// ShaftDialogHandler.
			ShaftDialogHandler handler = (ShaftDialogHandler)baseHandler;
			// Recalculation runs first so every panel below refreshes against the updated
			// availability of properties.
			Recalculate(handler);
			MainDialog.UpdateData(handler);
			BindingTab.UpdateData(handler);
			ShaftStepEdit.UpdateData(handler);
			// Indices are refreshed after the step editor updates and before the preview reads
			// them, so the preview sees the current list order.
			handler.Shaft.Input.Geometry.HandledList.UpdateIndices();
			Preview.UpdateData(handler);
			StrengthMainSettings.UpdateData(handler);
		}
		/// <summary> Пересчет досягаемости свойств. </summary>
		/// <param name="handler"> Обработчик диалога. </param>
		internal void Recalculate(ShaftDialogHandler handler)
		{
			ShaftStepEdit.Recalculate(handler);
		}
		/// <summary> Доступность редактирования геометрии. </summary>
		/// <param name="isEnable"> Флаг доступности. </param>
		internal void IsEnabledGeometryEdit(bool isEnable)
		{
			// Enabling and disabling covers the main dimensions and both edge panels of the step
			// together.
			ShaftUtils.IsControlsEnabled(isEnable, this.ShaftStepEdit.StepDimensions.MainDimensionsDialog.Parent.Children);
			ShaftUtils.IsControlsEnabled(isEnable, this.ShaftStepEdit.StepDimensions.LeftEdgeDialog.Parent.Children);
			ShaftUtils.IsControlsEnabled(isEnable, this.ShaftStepEdit.StepDimensions.RightEdgeDialog.Parent.Children);
		}
	}
}
