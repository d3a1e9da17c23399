/*
 * A label generator for wheel commands that adds nothing to LabelGeneratorBase beyond passing the
 * document to its constructor.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Machinery
{
    internal class WheelCommandLabelGenerator : LabelGeneratorBase
    {
        public WheelCommandLabelGenerator(Document doc) : base(doc) { }
    }
}
