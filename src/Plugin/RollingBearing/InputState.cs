namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Rolling bearing input states: Default, four shaft or hub binding states, and ModelChoicing.
	/// </summary>
	public enum InputState
	{
		Default,
		BindingToShaftByStart,
		BindingToShaftByEnd,
		BindingToHubByStart,
		BindingToHubByEnd,
		ModelChoicing
	}
}
