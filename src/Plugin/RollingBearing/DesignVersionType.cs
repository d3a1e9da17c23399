namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Bearing design diameter versions: regular, specific or small.
	/// </summary>
	public enum DesignVersionType
	{
		RegularDiameter,
		SpecificDiameter,
		SmallDiameter
	}
}
