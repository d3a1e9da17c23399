namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Leading entity when binding: None (the default 0), Shaft or Hub.
	/// </summary>
	public enum LeadingEntityOnBinding
	{
		None,
		Shaft,
		Hub
	}
}
