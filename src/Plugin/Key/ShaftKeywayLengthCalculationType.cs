namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Basis for the shaft keyway length: the full length, or the positive direction only.
	/// </summary>
	public enum ShaftKeywayLengthCalculationType
	{
		FullLength,
		UseOnlyPositiveDirectionLength
	}
}
