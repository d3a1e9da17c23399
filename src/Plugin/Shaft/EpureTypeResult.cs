namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Eleven shaft result diagram kinds, covering forces, moments, angles, deflection and
	/// stresses.
	/// </summary>
	public enum EpureTypeResult
	{
		ShearForce,
		BendingMoment,
		DeflectionAngle,
		Deflection,
		TwistAngle,
		BendingStress,
		ShearStress,
		TorsionalStress,
		TensionStress,
		TensionForce,
		Torque
	}
}
