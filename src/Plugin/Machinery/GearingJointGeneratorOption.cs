namespace TFlex.Gears.Plugin.Machinery
{
	/// <summary>
	/// Joint generator mode: FullUpdate (0) or SaveToProxy (1).
	/// </summary>
	public enum GearingJointGeneratorOption
	{
		FullUpdate,
		SaveToProxy
	}
}
