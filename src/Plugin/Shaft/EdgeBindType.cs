namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Nine edge binding targets; Empty is 0 and therefore the default value.
	/// </summary>
	public enum EdgeBindType
	{
		Empty,
		Dependent,
		ToLCS,
		ToNode3D,
		ToModification,
		ToWheel,
		ToWorkPlane,
		ToModelFace,
		ToShaft,
	}
}
