/*
 * Holds an edge and a normal picked for gear placement; GetDirection returns that normal, negated
 * when FlipNormal is set.
 */
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
	internal class BindingInfo
	{
		public bool FlipNormal { get; set; }

		public ModelEdge SelectedEdge { get; set; }

		public ModelDirection Normal { get; set; }

		public Direction GetDirection()
		{
			if (FlipNormal)
			{
				return Normal * -1;
			}

			return new Direction(Normal);
		}
	}
}
