using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Выбор модели для 3-х типа.
	/// </summary>
	/// <remarks>
	/// Способ расчета зубчатой пары (рисунок к параметрам 'Способ расчета 3-х типа')
	/// Расчет по двум межосевым расстояниям: межосевое расстояние второй(третьей) ступени, межосевое расстояние первой ступени;
	/// Расчет по межосевому расстоянию и числу зубьев: межосевое расстояние второй(третьей) ступени, число зубьев шестерни второй(третьей) ступени;
	/// Расчет по числу зубьев и межосевому расстоянию: число зубьев шестерни(первой) ступени, межосевое расстояние второй(третьей) ступени;
	/// Расчет по двум числам зубьев: число зубьев шестерни, число зубьев колеса второй(третьей) ступени.
	/// </remarks>
	internal class ThreeTypeChainModelSelectControl : EnumSelectControl<ThreePinionChainTypeModel>
	{
		/// <summary>
		/// Combo box for the four calculation methods of a three-stage chain. Changing the
		/// selection enables or disables the dependent inputs, then signals an input change.
		/// </summary>
		public ThreeTypeChainModelSelectControl(IControlsData controlsData)
		{
			Label = Properties.Resources.IDS_ModelRadioBtnsLbl;
			AddItem(ThreePinionChainTypeModel.TwoCentralDistance, Properties.Resources.IDS_ModelTwoCenterDistance);
			AddItem(ThreePinionChainTypeModel.CentralDistanceTeethNumber, Properties.Resources.IDS_ModelCenterDistanceTeeth);
			AddItem(ThreePinionChainTypeModel.TeethNumberCetralDistance, Properties.Resources.IDS_ModelTeethCenterDistance);
			AddItem(ThreePinionChainTypeModel.TwoTeethNumber, Properties.Resources.IDS_ModelTeethTeeth);
			SelectedItemChanged += (s, e) =>
			{
				// Availability is updated first so the input-changed handlers see the controls
				// that apply to the newly selected method.
				controlsData.UpdateAvailability();
				// A null argument signals a general change with no particular source control.
				controlsData.TriggerInputChanged(null);
			};
		}
	}
}
