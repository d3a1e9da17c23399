/*
 * Holds the assembly-level settings of a Woodruff key joint: how the key gauge is chosen, the
 * shaft diameter, key series and row, key direction, rotation and offset, custom key sizes, hub
 * bore and cone slope. Lengths and angles are DoubleUnitParameter objects that the initializers
 * create with their units, while choices and flags are plain ints, bools and enums. Assign copies
 * only those plain values from another instance, so the unit-bearing parameters and the gauge list
 * stay as they are.
 */
using System.Collections.Generic;
using static TFlex.Model.Units.StandardUnits;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Connector.Wheel;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Key
{
    public class WoodruffKeyJointAssemblyInput
    {
        /// <summary>
        /// This property is internal and excluded from XML serialization, so a new or deserialized
        /// instance starts with an empty list and it is filled only in memory.
        /// </summary>
        [XmlIgnore]
        internal List<AvailableGauge> AvailableGauges { get; set; } = new List<AvailableGauge>();

        public bool IsKeyGaugeSelectionManual               { get; set; }
        public int GaugeNumber                              { get; set; }
        public int OrdinalNumber                            { get; set; }
        /// <summary>
        /// Defaults to 20 mm, and each instance gets its own parameter object from the initializer.
        /// </summary>
        public DoubleUnitParameter ShaftDiameter            { get; set; } = new DoubleUnitParameter(20, Length.Millimeter);
        public WoodruffKeyTypeSeries WoodruffKeyTypeSeries  { get; set; }
        public DIN6888KeyRow DIN6888KeyRow                  { get; set; } 
        public KeyDirectionBinding KeyDirectionBinding      { get; set; }
        public bool IsKeyOffsetAgainstBaseReversed          { get; set; }
        public bool IsAssemblyCrucial                       { get; set; }
        public DoubleUnitParameter AngleOfKeyRotation       { get; set; } = new DoubleUnitParameter(0, Angle.Degree);
        public DoubleUnitParameter KeyOffsetAgainstBase     { get; set; } = new DoubleUnitParameter(10, Length.Millimeter);
        /// <summary>
        /// The custom key sizes default to 7.5 mm, 5 mm, 19 mm and 1.5 mm, and Assign does not copy
        /// them.
        /// </summary>
        public DoubleUnitParameter CustomHeight             { get; set; } = new DoubleUnitParameter(7.5, Length.Millimeter);
        public DoubleUnitParameter CustomWidth              { get; set; } = new DoubleUnitParameter(5, Length.Millimeter);
        public DoubleUnitParameter CustomDiameter           { get; set; } = new DoubleUnitParameter(19, Length.Millimeter);
        public DoubleUnitParameter CustomWhitneyOffset      { get; set; } = new DoubleUnitParameter(1.5, Length.Millimeter);
        public HubBoreType HubBoreType                      { get; set; }
        public ConeSide ConeSide                            { get; set; }
        public bool IsConeSlopeUsed                         { get; set; } = true;
        /// <summary>
        /// The angle default of 2.862405° and the slope default of 10 are set separately, and
        /// nothing in this class derives one from the other.
        /// </summary>
        public DoubleUnitParameter ShaftSlopeAngle          { get; set; } = new DoubleUnitParameter(2.862405, Angle.Degree);
        public DoubleParameter ShaftSlope                   { get; set; } = new DoubleParameter(10);

        /// <summary>
        /// Copies only the int, bool and enum properties of other, so ShaftDiameter, every other
        /// DoubleUnitParameter, ShaftSlope and AvailableGauges keep this instance's objects. A null
        /// other throws NullReferenceException at the first read.
        /// </summary>
        public void Assign(WoodruffKeyJointAssemblyInput other)
        {
            IsKeyGaugeSelectionManual                   = other.IsKeyGaugeSelectionManual;
            GaugeNumber                                 = other.GaugeNumber;
            OrdinalNumber                               = other.OrdinalNumber;
            WoodruffKeyTypeSeries                       = other.WoodruffKeyTypeSeries;
            DIN6888KeyRow                               = other.DIN6888KeyRow;
            KeyDirectionBinding                         = other.KeyDirectionBinding;
            IsKeyOffsetAgainstBaseReversed              = other.IsKeyOffsetAgainstBaseReversed;
            IsAssemblyCrucial                           = other.IsAssemblyCrucial;
            HubBoreType                                 = other.HubBoreType;
            ConeSide                                    = other.ConeSide;
            IsConeSlopeUsed                             = other.IsConeSlopeUsed;
        }
    }
}
