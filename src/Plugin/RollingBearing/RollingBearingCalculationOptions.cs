/*
 * Rolling bearing calculation flags: MainGeometry is 2, InnerGeometry is 4 and Strength is 8; bit
 * 0 is unused, so all three together make 14.
 */
using System;

namespace TFlex.Gears.Plugin.RollingBearing
{
	[Flags]
	internal enum RollingBearingCalculationOptions
	{
		None				= 0,
		MainGeometry		= 1 << 1,
		InnerGeometry		= 1 << 2,
		Strength			= 1 << 3
	}
}
