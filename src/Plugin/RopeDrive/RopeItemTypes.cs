namespace TFlex.Gears.Plugin.RopeDrive
{
	/// <summary>
	/// Rope drive item types; VBeltPulley is the only member and has the value 0.
	/// </summary>
	public enum RopeItemTypes
	{
		VBeltPulley
	}
}
