/*
 * Holds the key's own parameters: a form type for each supported standard, jacking screw use, edge
 * type and edge removal with its allowed range, and the minimum allowable length. It also holds
 * gravity coordinates and pressure areas computed for the shaft side and the hub side. Each
 * standard's form type has its own property, so choosing one leaves the others as set. Assign
 * copies form, edge and computed geometry values from another instance. EdgeRemovalValue,
 * ActiveKeyLength, PreviousKeyLength, Width and IsMinAllowableKeyLengthChanged stay untouched.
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
    /// Класс параметров моделирования шпоночного соединения, относящихся к компоненту шпонки
    /// </summary>
    public class ParallelKeyJointKeyInput
    {
        public bool IsKeyReversed { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeCustom KeyFormTypeCustom { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForGOST23360 Gost23360Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForGOST29175ISOR773ISO2491 IsoR773Gost29175Iso2491Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForDIN6885_1 Din6885_1Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForDIN6885_2 Din6885_2Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForDIN6885_3 Din6885_3Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormTypeForGOST10748 Gost10748Version { get; set; }

        public TFlex.Gears.Plugin.Key.KeyFormType KeyFormType { get; set; }

        public bool IsJackingScrewUsed { get; set; } = true;

        /// <summary>
        /// Defaults to Chamfered, whereas the hub and shaft keyway edge types start at their enum's
        /// zero value.
        /// </summary>
        public TFlex.Gears.Plugin.Key.KeyEdgeType KeyEdgeType { get; set; } = TFlex.Gears.Plugin.Key.KeyEdgeType.Chamfered;

        public bool IsSliderVisible { get; set; }

        /// <summary>
        /// Like the hub and shaft ranges, these bounds are not serialized and return to 0.4 and 0.6
        /// after loading. The default EdgeRemovalValue of 0.5 is their midpoint: (0.4 + 0.6) / 2.
        /// </summary>
        [XmlIgnore()]
        public double MinEdgeRemovalValue { get; set; } = 0.4;

        [XmlIgnore()]
        public double MaxEdgeRemovalValue { get; set; } = 0.6;

        public DoubleUnitParameter EdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.5, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Not serialized, so after loading it is 0, while the serialized
        /// IsMinAllowableKeyLengthChanged may still be true. Assign copies this value but not that
        /// flag.
        /// </summary>
        [XmlIgnore()]
        public double MinAllowableKeyLength { get; set; }

        public bool IsMinAllowableKeyLengthChanged { get; set; }

        public double ActiveKeyLength { get; set; }

        public double PreviousKeyLength { get; set; }
        /// <summary>
        /// These six values come in a shaft set and a hub set, and Assign copies all of them,
        /// unlike ActiveKeyLength, PreviousKeyLength and Width around them.
        /// </summary>
        public double KeyXGravityCoordinateForShaft { get; set; }
        public double KeyYGravityCoordinateForShaft { get; set; }
        public double KeyPressureAreaForShaft { get; set; }
        public double KeyXGravityCoordinateForHub { get; set; }
        public double KeyYGravityCoordinateForHub { get; set; }
        public double KeyPressureAreaForHub { get; set; }
        public double Width { get; set; }

        public void Assign(ParallelKeyJointKeyInput other)
        {
            this.IsKeyReversed = other.IsKeyReversed;
            this.KeyFormTypeCustom = other.KeyFormTypeCustom;
            this.Gost23360Version = other.Gost23360Version;
            this.IsoR773Gost29175Iso2491Version = other.IsoR773Gost29175Iso2491Version;
            this.Din6885_1Version = other.Din6885_1Version;
            this.Din6885_2Version = other.Din6885_2Version;
            this.Din6885_3Version = other.Din6885_3Version;
            this.Gost10748Version = other.Gost10748Version;
            this.IsJackingScrewUsed = other.IsJackingScrewUsed;
            this.KeyFormType = other.KeyFormType;
            this.KeyEdgeType = other.KeyEdgeType;
            this.IsSliderVisible = other.IsSliderVisible;
            this.MinEdgeRemovalValue = other.MinEdgeRemovalValue;
            this.MaxEdgeRemovalValue = other.MaxEdgeRemovalValue;
            this.MinAllowableKeyLength = other.MinAllowableKeyLength;
            this.KeyXGravityCoordinateForShaft = other.KeyXGravityCoordinateForShaft;
            this.KeyYGravityCoordinateForShaft = other.KeyYGravityCoordinateForShaft;
            this.KeyPressureAreaForShaft = other.KeyPressureAreaForShaft;
            this.KeyXGravityCoordinateForHub = other.KeyXGravityCoordinateForHub;
            this.KeyYGravityCoordinateForHub = other.KeyYGravityCoordinateForHub;
            this.KeyPressureAreaForHub = other.KeyPressureAreaForHub;
        }


    }
}
