namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Three fit kinds, Free, Normal and Close, with ordinals 0 to 2.
	/// </summary>
	public enum TypeOfFit
	{
		Free,
		Normal,
		Close
	}
}
