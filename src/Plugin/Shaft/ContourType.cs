namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Internal contour types; ShaftStep is the only member and has the value 0.
	/// </summary>
	internal enum ContourType
	{
		ShaftStep,
	}
}
