/*
 * Holds a pinion and wheel pair whose label and hint come from the DIN xs coefficient constants;
 * everything else is inherited from BasePairGroup.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class XsCoefficientPair : BasePairGroup
	{
		public XsCoefficientPair(IControlsData data) : base(data)
		{
			Parent.Label		= Constants.BevelSourceContour.DinXsCoefficient.Symbol;
			Parent.HintText = Constants.BevelSourceContour.DinXsCoefficient.Name;
		}
	}
}
