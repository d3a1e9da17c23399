namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Internal gear actions: none, take from the assembly, create as a subcommand, or remove from
	/// the shaft or wheel.
	/// </summary>
	internal enum OwnerActionWithGear
	{
		None,
		TakeFromAssembly,
		CreateAsSubcommand,
		RemoveFromShaftOrWheel
	}
}
