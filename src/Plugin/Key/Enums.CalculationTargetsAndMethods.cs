/*
 * Enums that choose, for each key type, what the key calculation solves for and which method
 * computes it. Tangential keys add HubWidth as a target, and the shared CalculationTarget adds
 * KeyLength.
 */
namespace TFlex.Gears.Plugin.Key {
	public enum CalculationTargetForTangentialKey {
		MaximumTorque,
		MaximumStress,
		HubWidth
	}

	public enum CalculationTargetForWoodruffKey
	{
		MaximumTorque,
		MaximumStress
	}

	public enum CalculationMethodForTangentialKey {
		Acherkan,
		Kulick
	}

	public enum CalculationMethodForParallelKey
	{
		Anuriev,
		Acherkan,
		DIN6892B,
		DIN6892C,
		Niemann4,
		Niemann5
	}

	public enum CalculationMethodForWoodruffKey
	{
		Anuriev,
		Acherkan,
		Niemann4,
		Niemann5
	}

	public enum CalculationMethodForTaperKey
	{
		Acherkan,
		Avdonchenkova
	}

	public enum CalculationMethodForCylindricalKey
	{
		Acherkan,
		Avdonchenkova
	}

	/// <summary>
	/// MaximumTorque = 0 and MaximumStress = 1 match the per-key target enums, so these two members
	/// cast across them unchanged.
	/// </summary>
	public enum CalculationTarget
	{
		MaximumTorque,
		MaximumStress,
		KeyLength
	}
}
