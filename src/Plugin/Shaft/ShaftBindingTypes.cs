namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Five shaft binding kinds: two LCS options, then gearing, wheel and shaft.
	/// </summary>
	public enum ShaftBindingTypes
	{
		ToLcsAsMain,
		ToLcsFromStepBinding,
		ToGearing,
		ToWheel,
		ToShaft,
	}
}
