namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Ten geometry targets for shaft operations, from single step merge or subtract up to
	/// whole-shaft and preview fragments, with ordinals 0 to 9.
	/// </summary>
	public enum TargetGeometry
	{
		ShaftStepBodySingleMerge,
		ShaftStepBodySingleSubtract,
		MultAngleFragmentToSubtract,
		EntireShaftRotation,
		WormOperationAdditionalSubtractBoolean,
		BevelOperationAdditionalMergeBoolean,
		ExternalOperationMainSubtractBoolean,
		StepsAsOneFragment,
		InternalStepsAsOneFragment,
		PreviewFragment,
	}
}
