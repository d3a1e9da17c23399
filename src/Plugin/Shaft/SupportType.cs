namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Support kind: Fixed (0) or Movable (1).
	/// </summary>
	public enum SupportType
	{
		Fixed,
		Movable
	}
}
