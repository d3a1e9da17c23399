/*
 * A drop-down for the arrangement figure that is labelled on the left, shows each value's
 * description and starts at TypeA.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal class ArrangementFigureSelectControl : EnumSelectControl<ArrangementFigure>
	{

		#region .ctor

		public ArrangementFigureSelectControl()
			:  base(val => val.GetDescription())
		{
			LabelPosition = LabelPosition.Left;
			SelectedEnum = ArrangementFigure.TypeA;
		}

		#endregion
	}
}
