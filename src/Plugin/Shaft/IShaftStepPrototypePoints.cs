/*
 * Supplies PipePathPoint lists for a step prototype: before the left edge, between the edges, and
 * after the right edge.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Shaft
{
	interface IShaftStepPrototypePoints
	{
		List<PipePathPoint> PointsForPrototypeAfterRightEdge();
		List<PipePathPoint> PointsForPrototypeBeforeLeftEdge();
		List<PipePathPoint> PointsForPrototypeBetweenEdges();
	}
}
