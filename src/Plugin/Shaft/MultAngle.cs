namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Multangle diameter: InnerDiameter (0) or OuterDiameter (1).
	/// </summary>
	public enum MultAngle
	{
		InnerDiameter,
		OuterDiameter
	}
}
