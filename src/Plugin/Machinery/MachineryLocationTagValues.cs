namespace TFlex.Gears.Plugin.Machinery
{
	/// <summary>
	/// Location tag values: Hub, Rim, InternalShaftStep and OuterShaftStep, with ordinals 0 to 3.
	/// </summary>
	public enum MachineryLocationTagValues
	{
		Hub,
		Rim,
		InternalShaftStep,
		OuterShaftStep
	}
}
