namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Connection kind: Fixed (0) or Sliding (1).
	/// </summary>
	public enum TypeOfConnection
	{
		Fixed,
		Sliding
	}
}
