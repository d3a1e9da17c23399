namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Four ways to enter cone size from its diameters, height and angle.
	/// </summary>
	public enum ConeEnter
	{
		DiamtersAndHeight,
		Diamter1HeightAngle,
		Diamter2HeightAngle,
		DiamtersAndAngle
	}
}
