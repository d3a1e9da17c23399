using TFlex.Gears.Plugin.ExtendedUI.Helpers;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace TFlex.Gears.Plugin.Machinery
{
    /// <summary>
    /// Adds nothing to the base class yet; only the document is passed on.
    /// </summary>
    internal class WheelCommandLabelGenerator : LabelGeneratorBase
    {
        public WheelCommandLabelGenerator(Document doc) : base(doc) { }
    }
}
