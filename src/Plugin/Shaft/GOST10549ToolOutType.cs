namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// GOST10549 tool outlet type: Normal (0) or Tight (1).
	/// </summary>
	public enum GOST10549ToolOutType
	{
		Normal,
		Tight
	}
}
