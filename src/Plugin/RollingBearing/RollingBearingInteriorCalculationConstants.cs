/*
 * Static size tables for rolling elements. Several pairs of arrays have matching lengths and line
 * up entry for entry.
 */
#region Usings
#endregion

namespace TFlex.Gears.Plugin.RollingBearing
{
	/// <summary>
	/// All members are static, so an instance made by the empty constructor carries no state.
	/// </summary>
	internal class RollingBearingInteriorCalculationConstants
    {
		public RollingBearingInteriorCalculationConstants() { }

		/// <summary>
		/// Ball diameters in ascending order, from 0.25 to 150.
		/// </summary>
		internal static double[] BallDiametersAccordingToGOST3722 =
			{ 0.25, 0.30, 0.36, 0.397, 0.40, 0.50, 0.508, 0.60, 0.635, 0.68, 0.70, 0.794, 0.80, 0.84, 0.85, 1.0, 1.191, 1.20, 1.30,
			1.50, 1.588, 1.984, 2.0, 2.381, 2.5, 2.778, 3.0, 3.175, 3.5, 3.572, 3.969, 4.0, 4.366, 4.5, 4.763, 5.0, 5.159, 5.5, 5.556,
			5.80, 5.953, 6.0, 6.350, 6.5, 6.747, 7.0, 7.144, 7.5, 7.541, 7.938, 8.0, 8.334, 8.5, 8.731, 9.0, 9.128, 9.5, 9.525, 9.922,
			10.0, 10.319, 10.5, 10.716, 11.0, 11.112, 11.5, 11.509, 11.906, 12.0, 12.303, 12.5, 12.700, 13.00, 13.494, 14.0, 14.288,
			15.0, 15.081, 15.875, 16.00, 16.669, 17.0, 17.462, 18.0, 18.256, 19.0, 19.050, 19.844, 20.0, 20.50, 20.638, 21.0, 21.431, 22.0,
			22.225, 22.5, 23.0, 23.019, 23.812, 24.0, 24.606, 25.0, 25.40, 26.0, 26.194, 26.988, 27.781, 28.0, 28.575, 30.0, 30.162, 31.75,
			32.00, 32.544, 33.0, 33.338, 34.0, 34.925, 35.0, 35.719, 36.0, 36.512, 38.0, 38.10, 39.688, 40.0, 41.275, 42.862, 44.45, 45.0,
			46.038, 47.625, 49.212, 50.0, 50.8, 52.388, 53.975, 55.0, 57.15, 60.0, 60.325, 61.912, 63.50, 65.0, 66.675, 69.85, 70.0, 73.025,
			75.0, 76.2, 79.375, 80.0, 82.55, 85.0, 85.725, 88.9, 90.0, 92.075, 95.0, 95.25, 98.425, 100.0, 101.6, 104.775, 107.950, 108.0,
			110.0, 111.125, 114.3, 120.0, 127.0, 150.0
		};

		/// <summary>
		/// Seven {diameter, deviation} rows. The first column rises to 150, the largest entry of
		/// the ball list, and the deviations here are positive.
		/// </summary>
		internal static double[,] BallDiameterUpperToleranceAccordingToGOST3722 =
		{
			{ 1.5, 0.01 },
			{ 3.0, 0.01 },
			{ 6.0, 0.025 },
			{ 10.0, 0.05 },
			{ 18.0, 0.1 },
			{ 30.0, 0.15 },
			{ 150.0, 0.2 }
		};

		/// <summary>
		/// Same diameter column as the upper table, with negative deviations. The magnitudes match
		/// except in the 3.0 row.
		/// </summary>
		internal static double[,] BallDiameterLowerToleranceAccordingToGOST3722 =
		{
			{ 1.5, -0.01 },
			{ 3.0, -0.02 },
			{ 6.0, -0.025 },
			{ 10.0, -0.05 },
			{ 18.0, -0.1 },
			{ 30.0, -0.15 },
			{ 150.0, -0.2 }
		};

		/// <summary>
		/// 39 ascending roller diameters, from 3 to 50.
		/// </summary>
		internal static double[] RollerDiametersAccordingToGOST22696 =
			{ 3, 4, 4.5, 5, 5.5, 6, 6.5, 7, 7.5, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 28, 30, 32,
			34, 36, 38, 40, 42, 45, 48, 50
		};

		/// <summary>
		/// One row for each of the 39 roller diameters, in the same order, each holding two radii
		/// with the smaller first. Index 0 (diameter 3) gives 0.1 and 0.4.
		/// </summary>
		internal static double[,] RollerFilletRadiusesAccordingToGOST22696 =
		{
			{ 0.1, 0.4 }, // D 3
			{ 0.2, 0.5 }, // D 4
			{ 0.2, 0.5 }, // D 4.5
			{ 0.2, 0.5 }, // D 5
			{ 0.2, 0.5 }, // D 5.5
			{ 0.2, 0.5 }, // D 6
			{ 0.2, 0.8 }, // D 6.5
			{ 0.2, 0.8 }, // D 7
			{ 0.2, 0.8 }, // D 7.5
			{ 0.3, 0.8 }, // D 8
			{ 0.3, 0.8 }, // D 9
			{ 0.3, 0.8 }, // D 10
			{ 0.3, 1.0 }, // D 11
			{ 0.3, 1.0 }, // D 12
			{ 0.3, 1.2 }, // D 13
			{ 0.3, 1.2 }, // D 14
			{ 0.4, 1.2 }, // D 15
			{ 0.4, 1.2 }, // D 16
			{ 0.4, 1.2 }, // D 17
			{ 0.4, 1.2 }, // D 18
			{ 0.4, 1.5 }, // D 19
			{ 0.4, 1.5 }, // D 20
			{ 0.5, 1.5 }, // D 21
			{ 0.5, 1.5 }, // D 22
			{ 0.5, 1.5 }, // D 23
			{ 0.5, 1.5 }, // D 24
			{ 0.5, 1.7 }, // D 25
			{ 0.5, 1.7 }, // D 26
			{ 0.6, 1.7 }, // D 28
			{ 0.6, 1.7 }, // D 30
			{ 0.6, 2.2 }, // D 32
			{ 0.6, 2.2 }, // D 34
			{ 0.7, 2.2 }, // D 36
			{ 0.7, 2.2 }, // D 38
			{ 0.7, 2.2 }, // D 40
			{ 0.7, 2.2 }, // D 42
			{ 0.7, 2.2 }, // D 45
			{ 0.7, 2.2 }, // D 48
			{ 0.7, 2.2 }, // D 50
		};

		/// <summary>
		/// Ten ascending values, from 1.0 to 4.5.
		/// </summary>
		internal static double[] PhiAccordingToGOST27365 = { 1.0, 1.25, 1.5, 1.75, 2.0, 2.5, 3.0, 3.5, 4.0, 4.5 };

		/// <summary>
		/// Ten needle diameters, which line up with the rows of
		/// NeedleAvailableLengthsAccordingToGOST6870.
		/// </summary>
		internal static double[] NeedleDiametersAccordingToGOST6870 = { 1, 1.5, 1.6, 2.0, 2.5, 3.0, 3.5, 4.0, 5.0, 6.0 };

		/// <summary>
		/// A {shortest, longest} row for each needle diameter. Both ends are entries of
		/// NeedleLengthsAccordingToGOST6870, so each row bounds a span of that list. Diameter 2.0,
		/// at index 3, spans 6.3 to 19.8.
		/// </summary>
		internal static double[,] NeedleAvailableLengthsAccordingToGOST6870 = 
		{   { 5.8, 9.8 }, {  5.8, 13.8 }, {  7.8, 15.8 }, {  6.3, 19.8 }, {  7.8, 23.8 },
			{ 9.8, 29.8 }, { 11.8, 34.8 }, { 15.8, 39.8 }, { 19.8, 49.8 }, { 49.8, 59.8 }
		};

		/// <summary>
		/// 21 needle lengths in ascending order, from 5.8 to 59.8.
		/// </summary>
		internal static double[] NeedleLengthsAccordingToGOST6870 =
		{ 5.8, 6.3, 6.8, 7.8, 9.8, 11.8, 13.8, 15.8, 17.8, 19.8, 21.8, 23.8, 24.8, 25.8, 27.8, 29.8, 34.8, 39.8, 44.8,
		  49.8, 59.8 };
	}
}
