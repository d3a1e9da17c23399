namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Eight unit kinds for shaft values, from Length (0) through RigidityModulus (7).
	/// </summary>
	public enum UnitType
	{
		Length,
		PointForce,
		ContiniousForce,
		Density,
		InertiaMoment,
		Moment,
		ElastityModulus,
		RigidityModulus
	}
}
