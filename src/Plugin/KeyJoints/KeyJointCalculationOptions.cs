/*
 * Bit flags for key joint calculation parts. Geometry is 2 and Strength is 4, while bit 0 is
 * unused, so both together make 6.
 */
using System;

namespace TFlex.Gears.Plugin.KeyJoints
{
	[Flags]
	internal enum KeyJointCalculationOptions
	{
		None = 0,

		Geometry = 1 << 1,

		Strength = 1 << 2
	}
}
