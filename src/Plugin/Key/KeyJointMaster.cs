namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Master choice for a key joint: None (the default value 0), Shaft or Wheel.
	/// </summary>
	public enum KeyJointMaster
	{
		None,
		Shaft,
		Wheel
	}
}
