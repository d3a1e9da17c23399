/*
 * Holds the shaft side of a Woodruff key joint: the keyway edge finish and its bounds, the keyway
 * offset and height, which shaft is chosen, whether its keyway is built, a cone compensation
 * length and custom shaft sizes. Assign copies the flags, the edge type, the bounds and the
 * compensation length, and the DoubleUnitParameter values keep this instance's objects.
 */
using System.Windows;
using System.Xml.Serialization;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Key
{
    public class WoodruffKeyJointShaftInput
    {
        public KeyEdgeType ShaftKeywayEdgeType              { get; set; }
        public bool IsShaftSliderVisible                    { get; set; }

        /// <summary>
        /// These are internal and excluded from XML, with the same 0.16 and 0.25 defaults as the
        /// hub's bounds.
        /// </summary>
        [XmlIgnore]
        internal double MinShaftKeywayEdgeRemovalValue      { get; set; } = 0.16;

        [XmlIgnore]
        internal double MaxShaftKeywayEdgeRemovalValue      { get; set; } = 0.25;

        /// <summary>
        /// Defaults to 0 mm, and this class does not check it against the bounds.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

        public DoubleUnitParameter ShaftKeywayOffsetAgaistBase { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

        /// <summary>
        /// Defaults to 5.5 mm, whereas the hub keyway height defaults to 2.3 mm.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayHeight        { get; set; } = new DoubleUnitParameter(5.5, Length.Millimeter);
        public bool IsNativeShaftSelected                   { get; set; }
        public bool IsPluginShaftSelected                   { get; set; }
        public bool IsShaftKeywayToBeCreated                { get; set; }
        /// <summary>
        /// A plain double with no unit, defaulting to 0, and unlike the sizes below it is copied by
        /// Assign.
        /// </summary>
        public double ConeCompensationForFakePrototypeLength { get; set; }

        /// <summary>
        /// The custom diameters default to 40 mm and 50 mm over a 100 mm length, the same defaults
        /// as the hub's custom sizes.
        /// </summary>
        public DoubleUnitParameter CustomShaftLeftDiameter { get; set; } = new DoubleUnitParameter(40, Length.Millimeter);
        public DoubleUnitParameter CustomShaftRightDiameter { get; set; } = new DoubleUnitParameter(50, Length.Millimeter);
        public DoubleUnitParameter CustomShaftLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

        /// <summary>
        /// A null other throws NullReferenceException at the first read.
        /// </summary>
        public void Assign(WoodruffKeyJointShaftInput other)
        {
            ShaftKeywayEdgeType                 = other.ShaftKeywayEdgeType;
            IsShaftSliderVisible                = other.IsShaftSliderVisible;
            MinShaftKeywayEdgeRemovalValue      = other.MinShaftKeywayEdgeRemovalValue;
            MaxShaftKeywayEdgeRemovalValue      = other.MaxShaftKeywayEdgeRemovalValue;
            IsNativeShaftSelected               = other.IsNativeShaftSelected;
            IsPluginShaftSelected               = other.IsPluginShaftSelected;
            IsShaftKeywayToBeCreated            = other.IsShaftKeywayToBeCreated;
            ConeCompensationForFakePrototypeLength = other.ConeCompensationForFakePrototypeLength;
        }
    }
}
