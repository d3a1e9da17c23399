namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Step position relative to LCSs: before any, between, or after any, with first, last and
	/// single variants, at ordinals 0 to 7.
	/// </summary>
	public enum StepRelatedToLCS
	{
		BeforeAnyLCS,
		BeforeAnyLCSLast,

		BetweenLCSFirst,
		BetweenLCS,
		BetweenLCSLast,
		BetweenLCSSingle,

		AfterAnyLCSFirst,
		AfterAnyLCS
	}
}
