namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Twenty thread pitch names, from P040 (0) through P600 (19), listed in increasing order of
	/// their digits.
	/// </summary>
	public	enum ThreadPitch
	{
		P040,
		P045,
		P050,
		P060,
		P070,
		P075,
		P080,
		P100,
		P125,
		P150,
		P175,
		P200,
		P250,
		P300,
		P350,
		P400,
		P450,
		P500,
		P550,
		P600
	}
}
