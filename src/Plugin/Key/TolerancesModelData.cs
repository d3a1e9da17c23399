/*
 * Holds the tolerance inputs for a key connection: a calculation mode, a manual-input flag, and
 * lower/upper tolerance pairs. The pairs cover key width, height and length, shaft width, height
 * and length, hub width and height, and the edge removal values of shaft and hub. The class has no
 * logic, and every tolerance starts at zero until set.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Key
{
	internal class TolerancesModelData
	{
		public GeometryCalculationWithTolerances GeometryCalculationWithTolerances { get; set; }
		public bool IsManualnputOfTolerancesUsed { get; set; }

		/// <summary>
		/// Values come in lower/upper pairs, and nothing here checks that a lower value is below
		/// its upper value.
		/// </summary>
		public double KeyWidthLowerTolerance_kWLT { get; set; }
		public double KeyWidthUpperTolerance_kWUT { get; set; }
		public double KeyHeightLowerTolerance_kHLT { get; set; }
		public double KeyHeightUpperTolerance_kHUT { get; set; }
		public double KeyLengthLowerTolerance_kLLT { get; set; }
		public double KeyLengthUpperTolerance_kLUT { get; set; }

		public double ShaftWidthLowerTolerance_shWLT { get; set; }
		public double ShaftWidthUpperTolerance_shWUT { get; set; }
		public double ShaftHeightLowerTolerance_shHLT { get; set; }
		public double ShaftHeightUpperTolerance_shHUT { get; set; }
		public double ShaftLengthLowerTolerance_shLLT { get; set; }
		public double ShaftLengthUpperTolerance_shLUT { get; set; }

		public double HubWidthLowerTolerance_hWLT { get; set; }
		public double HubWidthUpperTolerance_hWUT { get; set; }
		public double HubHeightLowerTolerance_hHLT { get; set; }
		public double HubHeightUpperTolerance_hHUT { get; set; }

		public double ShaftKeywayEdgeRemovalValueLowerTolerance_shKERVLT { get; set; }
		public double ShaftKeywayEdgeRemovalValueUpperTolerance_shKERVUT { get; set; }
		public double HubKeywayEdgeRemovalValueLowerTolerance_hKERVLT { get; set; }
		public double HubKeywayEdgeRemovalValueUpperTolerance_hKERVUT { get; set; }
	}
}
