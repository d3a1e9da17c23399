namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Five function markers: merge or subtract by rotation or by sweep, plus subtraction of an
	/// external fragment.
	/// </summary>
	public enum FunctionMarker
	{
		RotationMerge,
		RotationSubtract,
		SweepMerge,
		SweepSubtract,
		ExternalFragmentSubtract,
	}
}
