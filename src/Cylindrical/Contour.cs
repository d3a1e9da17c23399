/*
 * Holds a contour as a settable list of drawing points.
 */
using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Model.Model2D;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Cylindrical
{
	internal class Contour
	{
		public List<TFlex.Drawing.Point> Points { get; set; }
	}
}
