/*
 * Builds the cone distance row: a millimetre input beside a mean/outer type selector, both
 * reporting edits through TriggerInputChanged. The row is shown, and the type is loaded and saved,
 * only when ModuleDiameterType is ConeDistance.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;


namespace TFlex.Gears.Plugin.Bevel
{
	internal class ConeDistanceGroup
	{
		public GridControl Parent { get; }
		public NumericInputControl ConeDistance { get; }
		public ConeDistanceTypeSelectControl ConeDistanceType { get; }
		public ConeDistanceGroup(IControlsData data)
		{
			Parent = new GridControl("ConeDistanceGrid", 1, 2)
			{
				Label = Resources.IDS_BevelGearing_Main_ConeDistance,
				LabelPosition = LabelPosition.Top
			};
			ConeDistance = new NumericInputControl
			{
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter
			};	
			ConeDistanceType = new ConeDistanceTypeSelectControl();
			Parent.SetControl(0, 0, ConeDistance);
			Parent.SetControl(0, 1, ConeDistanceType);

			ConeDistance.ChangesApplied += (sender, args) => data.TriggerInputChanged(null);
			ConeDistanceType.SelectedItemChanged += (sender, args) => data.TriggerInputChanged(null);
		}
		public void Load(GeometryCalcInput input)
		{
			bool showConeDistance = input.ModuleDiameterType == ModuleDiameterType.ConeDistance;
			Parent.IsVisible = showConeDistance;
			// The value is loaded, and in Save written back, even while the row is hidden; only
			// the type selection depends on the row being shown.
			ConeDistance.Load(input.ConeDistance);
			if (showConeDistance)
				ConeDistanceType.Load(input);
		}
		public void Save(GeometryCalcInput input)
		{
			ConeDistance.Save(input.ConeDistance);
			// The type selector writes into BevelModuleType, which the module and diameter
			// selectors also edit, so it is saved only when cone distance is the active input.
			if (input.ModuleDiameterType == ModuleDiameterType.ConeDistance)
				input.BevelModuleType = ConeDistanceType.SelectedEnum;
		}
	}
}
