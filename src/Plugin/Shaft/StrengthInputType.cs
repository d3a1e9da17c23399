namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Strength input kind: Supports (0) or Loads (1).
	/// </summary>
	public enum StrengthInputType
	{
		Supports,
		Loads
	}
}
