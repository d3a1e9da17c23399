/*
 * Holds the parameters of the hub keyway, its edge treatment and the custom hub geometry, plus a
 * second class with the settings of the tool that cuts the keyway. Each class has an Assign that
 * copies flags, enum choices and plain doubles from another instance. It leaves the
 * DoubleUnitParameter values, such as keyway length, height, edge removal and tool size, as they
 * were.
 */
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Connector.Wheel;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Класс параметров моделирования шпоночного соединения, относящихся к компоненту паза во втулке 
    /// </summary>
    public class ParallelKeyJointHubInput
    {
        public bool IsKeywaySameAsHubLength { get; set; } = true;

        public DoubleUnitParameter HubKeywayLength { get; set; } = new DoubleUnitParameter(100.0, StandardUnits.Length.Millimeter);

        public TFlex.Gears.Plugin.Key.KeyEdgeType HubKeywayEdgeType { get; set; }

        public bool IsSliderVisible { get; set; }

        /// <summary>
        /// XmlSerializer skips the range bounds, so after loading they return to 0.25 and 0.4,
        /// while the serialized HubKeywayEdgeRemovalValue keeps its stored value. Nothing here
        /// clamps that value into the range.
        /// </summary>
        [XmlIgnore()]
        public double MinHubKeywayEdgeRemovalValue { get; set; } = 0.25;

        [XmlIgnore()]
        public double MaxHubKeywayEdgeRemovalValue { get; set; } = 0.4;

        /// <summary>
        /// The 0.325 default is the midpoint of the default range: (0.25 + 0.4) / 2 = 0.325.
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.325, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter HubKeywayHeight { get; set; } = new DoubleUnitParameter(3.8, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomHubLeftDiameter { get; set; } = new DoubleUnitParameter(40.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomHubRightDiameter { get; set; } = new DoubleUnitParameter(50.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomHubLength { get; set; } = new DoubleUnitParameter(100.0, StandardUnits.Length.Millimeter);

        public void Assign(ParallelKeyJointHubInput other)
        {
            this.IsKeywaySameAsHubLength = other.IsKeywaySameAsHubLength;
            this.HubKeywayEdgeType = other.HubKeywayEdgeType;
            this.IsSliderVisible = other.IsSliderVisible;
            this.MinHubKeywayEdgeRemovalValue = other.MinHubKeywayEdgeRemovalValue;
            this.MaxHubKeywayEdgeRemovalValue = other.MaxHubKeywayEdgeRemovalValue;
            this.HubThickness = other.HubThickness;
            this.HubOuterDiameter = other.HubOuterDiameter;
            this.AutoHubKeywayLength = other.AutoHubKeywayLength;
            this.KeyOffsetFromHubCenter = other.KeyOffsetFromHubCenter;
        }

        /// <summary>
        /// This and the three doubles below are declared after Assign but are copied by it. They
        /// are plain doubles without units and default to 0.
        /// </summary>
        public double HubThickness { get; set; }

        public double HubOuterDiameter { get; set; }

        public double AutoHubKeywayLength { get; set; }

        public double KeyOffsetFromHubCenter { get; set; }
    }

    public class ParallelKeyJointToolInput
    {

        public TFlex.Gears.Plugin.Key.KeywayToolType KeywayToolType { get; set; }

        public bool KeywayWayoffReverse { get; set; }

        public DoubleUnitParameter CutterToolDiameter { get; set; } = new DoubleUnitParameter(18.0, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter CutterToolHeight { get; set; } = new DoubleUnitParameter(30.0, StandardUnits.Length.Millimeter);

        public bool WayoffThrough { get; set; }

        /// <summary>
        /// Copies the tool type and the two wayoff flags. CutterToolDiameter and CutterToolHeight
        /// are not copied.
        /// </summary>
        public void Assign(ParallelKeyJointToolInput other)
        {
            this.KeywayToolType = other.KeywayToolType;
            this.KeywayWayoffReverse = other.KeywayWayoffReverse;
            this.WayoffThrough = other.WayoffThrough;
        }
    }




}
