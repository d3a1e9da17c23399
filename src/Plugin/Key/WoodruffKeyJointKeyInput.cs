/*
 * Holds the key's own settings: the edge finish and its bounds, a form variant for each of three
 * standards plus an overall form type, and plain double figures for active length, gravity
 * coordinates and pressure areas toward the shaft and the hub. Assign copies the variants, edge
 * type, slider flag, bounds and the six gravity and pressure figures, but not KeyFormType,
 * ActiveKeyLength or EdgeRemovalValue.
 */
using System.Windows;
using System.Xml.Serialization;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Key
{
    public class WoodruffKeyJointKeyInput
    {
        /// <summary>
        /// Defaults to Chamfered, whereas the shaft and hub keyway edge types start at the enum's
        /// zero value.
        /// </summary>
        public KeyEdgeType KeyEdgeType { get; set; } = KeyEdgeType.Chamfered;

        /// <summary>
        /// These bounds are internal and excluded from XML, so after deserialization they hold 0.25
        /// and 0.4 rather than stored values.
        /// </summary>
        [XmlIgnore]
        internal double MinEdgeRemovalValue { get; set; } = 0.25;

        [XmlIgnore]
        internal double MaxEdgeRemovalValue { get; set; } = 0.4;
        
        /// <summary>
        /// Defaults to 0 mm, and nothing here ties it to the 0.25 to 0.4 bounds.
        /// </summary>
        public DoubleUnitParameter EdgeRemovalValue { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
       
        public bool IsSliderVisible { get; set; }

        /// <summary>
        /// Each standard keeps its own variant, so all three are stored side by side whichever
        /// standard is in use.
        /// </summary>
        public KeyFormTypeForGOST24071 GOST24071Version { get; set; }
        public KeyFormTypeForISO3912 ISO3912Version { get; set; }
        public KeyFormTypeForDIN6888 DIN6888Version { get; set; }
        
        public KeyFormType KeyFormType { get; set; }

        public double ActiveKeyLength { get; set; }
        public double KeyXGravityCoordinateForShaft { get; set; }
        public double KeyYGravityCoordinateForShaft { get; set; }
        public double KeyPressureAreaForShaft { get; set; }
        public double KeyXGravityCoordinateForHub { get; set; }
        public double KeyYGravityCoordinateForHub { get; set; }
        public double KeyPressureAreaForHub { get; set; }

        /// <summary>
        /// A null other throws NullReferenceException at the first read.
        /// </summary>
        public void Assign(WoodruffKeyJointKeyInput other)
        {
            GOST24071Version            = other.GOST24071Version;
            ISO3912Version              = other.ISO3912Version;
            DIN6888Version              = other.DIN6888Version;
            KeyEdgeType                 = other.KeyEdgeType;
            IsSliderVisible             = other.IsSliderVisible;
            MinEdgeRemovalValue         = other.MinEdgeRemovalValue;
            MaxEdgeRemovalValue         = other.MaxEdgeRemovalValue;
            KeyXGravityCoordinateForShaft = other.KeyXGravityCoordinateForShaft;
            KeyYGravityCoordinateForShaft = other.KeyYGravityCoordinateForShaft;
            KeyPressureAreaForShaft = other.KeyPressureAreaForShaft;
            KeyXGravityCoordinateForHub = other.KeyXGravityCoordinateForHub;
            KeyYGravityCoordinateForHub = other.KeyYGravityCoordinateForHub;
            KeyPressureAreaForHub = other.KeyPressureAreaForHub;
        }
    }
}
