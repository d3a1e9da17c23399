/*
 * Lays out a roughness list group as a select control, an edit box and a units text, clearing the
 * base's children first. Whenever the selection changes, it refreshes availability and raises an
 * input change.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class RoughnessListGroup : CustomListParameterGroup
	{
		public RoughnessListGroup(IControlsData controlsData, string name)
			: base (controlsData, name, StandardValuesLoader.Instance.Roughness)
		{
			Children.Clear();

			this.Add(SelectControl);
			this.Add(EditBox);
			this.Add(new StaticTextControl { Text = Resources.IDS_OperationalIsoAnalysis_RoughnessUnits });
			SelectControl.SelectedItemChanged += (sender, args) =>
			{
				controlsData.UpdateAvailability();
				controlsData.TriggerInputChanged(null);
			};
		}
	}
}
