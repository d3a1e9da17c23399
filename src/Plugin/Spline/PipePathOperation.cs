/*
 * Wraps a list of pipe path segments that starts empty rather than null.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Spline
{
    internal class PipePathOperation
    {
        public List<PipePathSegment> PipePathSegments { get; set; } = new List<PipePathSegment>();
    }
}
