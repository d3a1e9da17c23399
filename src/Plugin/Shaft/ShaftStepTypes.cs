namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Seven shaft step types, from Cylinder (0) through CenterHoleStepInput (6).
	/// </summary>
	public enum ShaftStepTypes
	{
		Cylinder,
		Cone,
		Mult,
		BevelWorpieceStepInput,
		DiskStepInput,
		BlindHole,
		CenterHoleStepInput
	}
}
