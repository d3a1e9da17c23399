/*
 * Builds a grid row for a gear diameter in millimetres, next to the kind of diameter it refers to.
 * The row is visible only when the module/diameter choice is Diameter. Save writes the chosen kind
 * into BevelModuleType only in that mode; ModuleGroup writes the same field in Module mode.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class DiameterGroup
	{
		public GridControl Parent { get; }
		public NumericInputControl Diameter { get; }
		public DiameterTypeSelectControl DiameterType { get; }

		public DiameterGroup(IControlsData data)
		{
			Parent = new GridControl("DiameterGrid", 1, 2)
			{
				Label = Resources.IDS_BevelGearing_Main_Diameter,
				LabelPosition = LabelPosition.Left,
			};

			Diameter = new NumericInputControl()
			{
				AllowVariable = true,
				Unit = StandardUnits.Length.Millimeter,
			};

			DiameterType = new DiameterTypeSelectControl();

			Parent.SetControl(0, 0, Diameter);
			Parent.SetControl(0, 1, DiameterType);

			Diameter.ChangesApplied += (sender, args) => { data.TriggerInputChanged(); };
			DiameterType.SelectedItemChanged += (sender, args) => { data.TriggerInputChanged(); };
		}

		public void Load(GeometryCalcInput input)
		{
			bool visible = input.ModuleDiameterType == ModuleDiameterType.Diameter;
			Parent.IsVisible = visible;
			Diameter.Load(input.Diameter);
			// The diameter value is always loaded, but the type selector is filled only while the
			// row is visible.
			if (visible)
				DiameterType.Load(input);
		}

		public void Save(GeometryCalcInput input)
		{
			Diameter.Save(input.Diameter);

			if (input.ModuleDiameterType == ModuleDiameterType.Diameter)
			{
				input.BevelModuleType = DiameterType.SelectedEnum;
			}
		}
	}
}
