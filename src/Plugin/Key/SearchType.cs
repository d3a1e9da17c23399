namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Search strategy: BinarySearch (0) or IncrementSearch (1).
	/// </summary>
	public enum SearchType
	{
		BinarySearch,
		IncrementSearch
	}
}
