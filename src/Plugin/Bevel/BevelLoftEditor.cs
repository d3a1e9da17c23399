/*
 * Adapts the loft editor to a bevel gear by building one loft section per output section from six
 * point segments. It also supplies a single match group taken from those sections.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelLoftEditor : BaseLoftEditor
	{
		protected readonly BevelGearOutParameters Parameters;

		public BevelLoftEditor(Document fragmentDocument, BevelGearOutParameters parameters) : base(fragmentDocument)
		{
			Parameters = parameters;

			// The segment order here is the order of the pipe path segments, and the constructor
			// adds one loft section per entry in parameters.Sections.
			Sections.AddRange(parameters.Sections.Select(it => new Section
			{
				Segments = new List<Segment>
				{
					new Segment(it.BottomArcPathSegment1),
					new Segment(it.LeftThrohoidPathSegment2),
					new Segment(it.LeftEvolPathSegment3),
					new Segment(it.TipArcPathSegment4),
					new Segment(it.RightEvolPathSegment5),
					new Segment(it.RightThrohoidPathSegment6),
				}
			}));
		}

		protected override IEnumerable<MatchGroup> GetMatchGroups()
		{
			return new List<MatchGroup>
			{
				new MatchGroup
				{
					// Takes the first point of segment 5 from each section and drops nulls, so
					// each section adds at most one point to the match.
					Items = Parameters.Sections.Select(it => it.RightEvolPathSegment5.FirstOrDefault()).Where(it=>it!=null).ToList()
				}
			};
		}
	}
}
