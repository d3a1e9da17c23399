namespace TFlex.Gears.Plugin.Key
{
	/// <summary>
	/// Fits for ISO3912 and DIN6888 Woodruff keys; Normal is 0 here but 1 in TypeOfFit.
	/// </summary>
	public enum TypeOfFitForWoodruffISO3912DIN6888
	{
		Normal,
		Close
	}
}
