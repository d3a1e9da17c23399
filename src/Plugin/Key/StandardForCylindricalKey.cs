namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Standards for cylindrical keys: GOST3128 (0) and GOST12207 (1).
	/// </summary>
	public enum StandardForCylindricalKey
	{
		GOST3128,
		GOST12207
	}
}
