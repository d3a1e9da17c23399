/*
 * Builds the tab control of ISO bending results, with one grid per side labelled drive or coast.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class IsoStrengthBendingResults
	{
		public TabControl Parent { get; }
		public IsoStrengthBendingResultsGrid DriveSide { get; }
		public IsoStrengthBendingResultsGrid CoastSide { get; }

		public IsoStrengthBendingResults(BevelGearPair bevelGear)
		{
			Parent = new TabControl();

			DriveSide = new IsoStrengthBendingResultsGrid()
			{
				Label = Resources.IDS_BevelStandardStrength_IsoResults_DriveSide
			};

			CoastSide = new IsoStrengthBendingResultsGrid()
			{
				Label = Resources.IDS_BevelStandardStrength_IsoResults_CoastSide
			};

			Parent.Tabs.Add(new Tab() { Control = DriveSide });

			// Only hypoid pairs get the coast-side tab, but the grid is still created, so loading
			// it never meets a null.
			if (bevelGear.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
			{
				Parent.Tabs.Add(new Tab() { Control = CoastSide });
			}
		}
	}
}
