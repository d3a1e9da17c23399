/*
 * Stands for an edge with no edge element: it reports type None, adds only the base point to the
 * prototype path, needs no recalculation, and converts to rounding, chamfer or tool-out inputs by
 * passing itself to their constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using TFlex.Gears.Plugin.Shaft;
using static TFlex.Gears.Plugin.Shaft.ShaftGeometryChecker;

namespace TFlex.Gears.Plugin.Shaft
{
    public class NoEdgeInput : EdgeElementInputBase
	{
		internal override EdgeElements Type
		{
			get { return EdgeElements.None; }
		}

		internal override List<PipePathPoint> PointsForPrototype(StepDimensionsResult previousAndNextStep, PipePathPoint basePoint, bool notGenerateForMult = true)
		{
			// Returns null, not an empty list, when adding points is not allowed.
			if (!IsAllowedToAddPoints) { return null; }

			// With no edge feature, the corner stays one point: the base point itself.
			return new List<PipePathPoint> { basePoint };
		}

		
		internal NoEdgeInput(ShaftStepInput ownerStep, EditedEdge edgeSide) : base(ownerStep, edgeSide) { }

		/// <summary>
		/// Takes the source's edge side for the new owner step, then calls Assign with the source.
		/// </summary>
		public NoEdgeInput(ShaftStepInput ownerStep, NoEdgeInput none) : base(ownerStep, none.EdgeSide) 
		{
			Assign(none);
		}

		internal NoEdgeInput(RoundingInput round) : base(round) { }

		internal NoEdgeInput(ChamferInput cmfer) : base(cmfer) { }

        internal NoEdgeInput(ToolOutInput toolOut) : base(toolOut) {}

		internal NoEdgeInput(NoEdgeInput noEdge) : base(noEdge) { }

		public NoEdgeInput() { }

		public override void RecalculateInput() {}

		public override EdgeElementInputBase ConvertTo(EdgeElements newType)
		{
		    switch (newType)
			{
			    case EdgeElements.None:
			        // Already this type, so the same instance is returned rather than a copy.
			        return this;
                case EdgeElements.Rounding:
			        return new RoundingInput(this);
			    case EdgeElements.Chamfer:
			        return new ChamferInput(this);
			    case EdgeElements.ToolOut:
			        return new ToolOutInput(this);

                // DiskStepChamfer and any unlisted type also get this instance back unchanged.
                case EdgeElements.DiskStepChamfer:
			    default:
					return this;
			}
		}
	}
}
