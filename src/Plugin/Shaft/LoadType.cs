namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Internal load kinds; None is last (4) rather than 0, so the default value is RadialForce.
	/// </summary>
	internal enum LoadType
	{
		RadialForce,
		BendingMoment,
		TorsionMoment,
		AxialForce,
		None
	}
}
