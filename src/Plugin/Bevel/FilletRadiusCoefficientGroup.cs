/*
 * Holds the pinion and wheel fillet radius coefficients of the GOST source contour. Both are
 * editable only when the coefficient type is Manual.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class FilletRadiusCoefficientGroup : GearsNumericGroup
	{
		public FilletRadiusCoefficientGroup(IControlsData data) : base(data)
		{
			Parent.Label		= Constants.BevelSourceContour.GostFilletRadiusCoefficient.Symbol;
			Parent.HintText = Constants.BevelSourceContour.GostFilletRadiusCoefficient.Name;
		}

		public void Load(StandardizedInputGost input)
		{
			PinionControl.Load(input.FilletRadiusCoefficientPinion);
			WheelControl.Load(input.FilletRadiusCoefficientWheel);
			// enabled is true for any type other than Manual, and in that case both inputs are
			// disabled. Only Manual values can be typed in; every value is still saved.
			var enabled = input.FilletRadiusCoefficientType != FilletRadiusCoefficientType.Manual;
			PinionControl.IsEnabled = !enabled;
			WheelControl.IsEnabled =  !enabled;
		}

		public void Save(StandardizedInputGost input)
		{
			PinionControl.Save(input.FilletRadiusCoefficientPinion);
			WheelControl.Save(input.FilletRadiusCoefficientWheel);
		}
	}
}
