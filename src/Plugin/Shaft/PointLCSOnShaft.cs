/*
 * Holds an identifier and a coordinate along the shaft in millimeters. The coordinate defaults to
 * zero, and the value constructor loads it through the unit parameter.
 */
using System.Windows.Media.Media3D;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    public class PointLCSOnShaft
    {

        public ulong ID { get; set; }
        public DoubleDefaultUnitParameter Coordinate { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        public PointLCSOnShaft()
        {
        }

        public PointLCSOnShaft(ulong Id, double coord)
        {
            ID = Id;
            Coordinate.Load(coord);
        }
    }





}
