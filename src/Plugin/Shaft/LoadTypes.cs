namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Five load types: radial force, axial force, moment, torque and rotation, with ordinals 0 to
	/// 4.
	/// </summary>
	public enum LoadTypes
	{
		RadialForce,
		AxialForce,
		Moment,
		Torque,
		Rotation
	}
}
