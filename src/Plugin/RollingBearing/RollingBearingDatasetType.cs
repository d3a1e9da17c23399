namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// Six rolling bearing dataset standards, from GOST831 (0) through GOST27365 (5).
	/// </summary>
	public enum RollingBearingDatasetType
	{
		GOST831,
		GOST4657,
		GOST7872,
		GOST8328,
		GOST8338,
		GOST27365
	}
}
