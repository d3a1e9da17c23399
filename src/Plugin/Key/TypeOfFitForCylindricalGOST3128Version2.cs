namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Fits for GOST3128 version 2 cylindrical keys: Free (0) or Normal (1).
	/// </summary>
	public enum TypeOfFitForCylindricalGOST3128Version2
	{
		Free,
		Normal
	}
}
