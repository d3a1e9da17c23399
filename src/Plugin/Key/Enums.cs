namespace TFlex.Gears.Plugin.Key {
	/// <summary>
	/// Represents the type of form to create a keyway.
	/// </summary>
	public enum KeyFormType {
		Type1,
		Type2,
		Type3,
		Type4,
		Type5,
		Type6,
		Type7,
		Type8,
		Type9,
		Type10,
		Type11,
		Type12,
		Type13,
		Type14
	}

	/// <summary>
	/// Represents interpolation methods.
	/// </summary>
	public enum InterpolationMethod {
		None,
		Linear,
		Square
	}

	/// <summary>
	/// Represents polynome factors types.
	/// </summary>
	public enum HelpCoefficientCalculationPolynomeFactorsType {
		BisquareLowPrecision,
		BisquareHighPrecision,
		LARHighPrecision,
		RobustOffHighPrecision
	}

	/// <summary>
	/// Represents materials of the hub.
	/// </summary>
	public enum HubMaterial {
		Steel,
		CastIron
	}

	/// <summary>
	/// Represents materials of the hub.
	/// </summary>
	public enum HubMaterialType {
		RawSteel,
		QuenchedSteel,
		CarburizedSteel,
		DuctileIron,
		CastSteel,
		FlakeGraphiteIron
	}

	/// <summary>
	/// Represents bore shapes.
	/// </summary>
	internal enum BoreForm {
		/// <summary>
		/// Numbering starts at 1, so Form3a..Form6 do not equal their form numbers: for example
		/// Form3b is 4.
		/// </summary>
		Form1 = 1,
		Form2 = 2,
		Form3a = 3,
		Form3b = 4,
		Form4a = 5,
		Form4b = 6,
		Form5 = 7,
		Form6 = 8
	}

	public enum KeyFormTypeForGOST10748
	{
		Version_1,
		Version_2
	}

	/// <summary>
	/// Defines key direction binding.
	/// </summary>
	public enum KeyDirectionBinding
	{
		ToAxis,
		ToSurface
	}

	/// <summary>
	/// KeyEdgeType
	/// </summary>
	public enum KeyEdgeType
	{
		Rounded,
		Chamfered
	}

	/// <summary>
	/// KeyFormTypeCustom
	/// </summary>
	public enum KeyFormTypeCustom
	{
		TwoRadiuses,
		OneRadius,
		NoRadiuses
	}

	/// <summary>
	/// KeyFormTypeForDIN6885_1
	/// </summary>
	public enum KeyFormTypeForDIN6885_1
	{
		A,
		AB,
		B,
		C,
		D,
		E,
		F,
		G,
		H,
		J
	}

	/// <summary>
	/// KeyFormTypeForDIN6885_2
	/// </summary>
	public enum KeyFormTypeForDIN6885_2
	{
		A,
		C,
		E
	}

	/// <summary>
	/// KeyFormTypeForDIN6885_3
	/// </summary>
	public enum KeyFormTypeForDIN6885_3
	{
		A,
		B,
		C,
		E
	}

	/// <summary>
	/// KeyFormTypeForDIN6886
	/// </summary>
	public enum KeyFormTypeForDIN6886
	{
		A,
		B
	}

	/// <summary>
	/// KeyFormTypeForDIN6887
	/// </summary>
	public enum KeyFormTypeForDIN6887
	{
		A
	}

	/// <summary>
	/// DIN6888KeyRow
	/// </summary>
	public enum DIN6888KeyRow
	{
		A,
		B
	}

	/// <summary>
	/// KeyFormTypeForDIN6888
	/// </summary>
	public enum KeyFormTypeForDIN6888
	{
		NormalForm
	}

	/// <summary>
	/// KeyFormTypeForDIN6889
	/// </summary>
	public enum KeyFormTypeForDIN6889
	{
		A
	}

	/// <summary>
	/// Represents key binding
	/// </summary>
	public enum KeyBinding
	{
		ToShaft,
		ToHub
	}

	/// <summary>
	/// None = 0 is the default, so an uninitialised bore reads as having no bore.
	/// </summary>
	internal enum BoreType
	{
		None = 0,
		Plain = 1,
		WithThread = 2,
		Rectanguar = 3,
		Elongated = 4,
		Blind = 5
	}

	internal enum AssemblyEntity
	{
		Key,
		ShaftKeyway,
		HubKeyway
	}

	/// <summary>
	/// KeyCreationType
	/// </summary>
	public enum KeyCreationType
	{
		Standard,
		Custom
	}

	/// <summary>
	/// Same names as the rolling-bearing enum of the same name but a distinct type, so converting
	/// between the two requires a cast.
	/// </summary>
	public enum GeometryCalculationWithTolerances
	{
		ByNominal,
		ByLowerLimit,
		ByMiddleOfToleranceRange,
		ByUpperLimit
	}

	/// <summary>
	/// Represents machine work mode.
	/// </summary>
	public enum DrivingMachineWorkingMode {
		/// <summary>
		/// Designates uniform work mode.
		/// The greatest torque in the work does not exceed the rated torque every 10 hours. The mean torque is 0.8 of the rated torque.
		/// </summary>
		Uniform,
		/// <summary>
		/// Designates light shocks work mode.
		/// The greatest torque in the work can exceed once the rated torque every 10 hours, but no more than 1.25 of the rated torque. 
		/// The mean torque is 0.75 of the rated torque.
		/// </summary>
		LightShocks,
		/// <summary>
		/// Designates moderate shocks work mode.
		/// The greatest torque in the work can exceed 5 - 15 times of the rated torque every 10 hours, but no more than 1.5 of the rated torque. 
		/// The mean torque is 0.5 of the rated torque.
		/// </summary>
		ModerateShocks,
		/// <summary>
		/// Designates heavy shocks work mode.
		/// The greatest torque in the work can exceed 15 - 30 times of the rated torque every 10 hours, but no more than 2.25 of the rated torque. 
		/// The mean torque is 0.3 of the rated torque.
		/// </summary>
		HeavyShocks
	}

	/// <summary>
	/// Same members and meanings as DrivingMachineWorkingMode; keep the two in the same order so
	/// that their values line up.
	/// </summary>
	public enum DrivenMachineWorkingMode {
		/// <summary>
		/// Designates uniform work mode.
		/// The greatest torque in the work does not exceed the rated torque every 10 hours. The mean torque is 0.8 of the rated torque.
		/// </summary>
		Uniform,
		/// <summary>
		/// Designates light shocks work mode.
		/// The greatest torque in the work can exceed once the rated torque every 10 hours, but no more than 1.25 of the rated torque. 
		/// The mean torque is 0.75 of the rated torque.
		/// </summary>
		LightShocks,
		/// <summary>
		/// Designates moderate shocks work mode.
		/// The greatest torque in the work can exceed 5 - 15 times of the rated torque every 10 hours, but no more than 1.5 of the rated torque. 
		/// The mean torque is 0.5 of the rated torque.
		/// </summary>
		ModerateShocks,
		/// <summary>
		/// Designates heavy shocks work mode.
		/// The greatest torque in the work can exceed 15 - 30 times of the rated torque every 10 hours, but no more than 2.25 of the rated torque. 
		/// The mean torque is 0.3 of the rated torque.
		/// </summary>
		HeavyShocks
	}

	/// <summary>
	/// The member names give the angle in degrees, but the underlying values are 0 and 1, not 120
	/// and 180.
	/// </summary>
	public enum AngleBetweenTangentialkeys {
		Angle120,
		Angle180
	}
}
