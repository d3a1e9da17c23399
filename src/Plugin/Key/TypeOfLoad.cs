namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Load kind: WithoutReverse (0) or WithReverse (1).
	/// </summary>
	public enum TypeOfLoad
	{
		WithoutReverse,
		WithReverse
	}
}
