namespace TFlex.Gears.Plugin.Machinery
{
	/// <summary>
	/// Joint part: Shaft (0) or Hub (1).
	/// </summary>
	public enum JointPart
	{
		Shaft,
		Hub
	}
}
