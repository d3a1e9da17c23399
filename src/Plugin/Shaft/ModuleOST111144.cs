namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Thirty-two OST1_11144 module names, from M030 (0) through M1200 (31), listed in increasing
	/// order of their digits.
	/// </summary>
	public	enum ModuleOST111144
	{
		M030,
		M040,
		M050,
		M060,
		M070,
		M080,
		M090,
		M100,
		M125,
		M150,
		M175,
		M200,
		M225,
		M250,
		M275,
		M300,
		M325,
		M350,
		M375,
		M400,
		M425,
		M450,
		M500,
		M550,
		M600,
		M650,
		M700,
		M800,
		M900,
		M1000,
		M1100,
		M1200
	}
}
