/*
 * A select control that lists the given integer accuracy grades and labels them with the
 * accuracy-grade resource string.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class AccuracyPrecisionSelectControl : EnumerableSelectControl
    {
        public AccuracyPrecisionSelectControl(IEnumerable<int> items) : base(items)
        {
            Label = Resources.IDS_AccuracyGrade;
        }
    }
}
