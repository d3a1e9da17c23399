namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Number of key assemblies; One is set to 1, so each value equals its count (Two is 2), and
	/// the default value 0 matches no member.
	/// </summary>
	public enum NumberOfKeyAssembles
	{
		One = 1,
		Two
	}
}
