/*
 * Edge treatment kinds; DiskStep values are the disk-step groove variants.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	public enum EdgeElements
	{
		None,
		Rounding,
		Chamfer,
		ToolOut,
		DiskStepNoEdge,
		DiskStepRounding,
		DiskStepChamfer
	}
}
