/*
 * Holds the hub side of a Woodruff key joint: keyway length, height and edge finish, the hub's own
 * sizes, and flags for which hub is chosen and whether its keyway is built. Assign copies the
 * flags, the edge type, the edge-removal bounds, HubLength and HubOuterDiameter, but not the
 * DoubleUnitParameter values or HubThickenss.
 */
using System.Windows;
using System.Xml.Serialization;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Key
{
    public class WoodruffKeyJointHubInput
    {
        /// <summary>
        /// Defaults to true, while HubKeywayLength keeps its own 100 mm default apart from this
        /// flag.
        /// </summary>
        public bool IsKeywaySameAsHubLength                 { get; set; } = true;
        public DoubleUnitParameter HubKeywayLength          { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);
        public double HubLength                             { get; set; }
        public KeyEdgeType HubKeywayEdgeType                { get; set; }
        
        public bool IsHubSliderVisible                      { get; set; }

        /// <summary>
        /// The min and max bounds are internal and left out of XML, so a deserialized instance
        /// holds the 0.16 and 0.25 defaults until Assign or other code sets them.
        /// </summary>
        [XmlIgnore]
        internal double MinHubKeywayEdgeRemovalValue        { get; set; } = 0.16;

        [XmlIgnore]
        internal double MaxHubKeywayEdgeRemovalValue        { get; set; } = 0.25;
        /// <summary>
        /// Defaults to 0 mm, and nothing in this class checks it against the min and max bounds.
        /// </summary>
        public DoubleUnitParameter HubKeywayEdgeRemovalValue{ get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubKeywayHeight          { get; set; } = new DoubleUnitParameter(2.3, Length.Millimeter);
        public bool IsNativeHubSelected                     { get; set; }
        public bool IsPluginHubSelected                     { get; set; }
        public bool IsHubKeywayToBeCreated                  { get; set; }

        public DoubleUnitParameter CustomHubLeftDiameter { get; set; } = new DoubleUnitParameter(40, Length.Millimeter);
        public DoubleUnitParameter CustomHubRightDiameter { get; set; } = new DoubleUnitParameter(50, Length.Millimeter);
        public DoubleUnitParameter CustomHubLength { get; set; } = new DoubleUnitParameter(100, Length.Millimeter);

        /// <summary>
        /// HubThickenss and HubOuterDiameter are plain doubles with no unit attached, unlike the
        /// DoubleUnitParameter sizes, and only HubOuterDiameter is copied by Assign.
        /// </summary>
        public double HubThickenss   { get; set; }
        public double HubOuterDiameter { get; set; }

        /// <summary>
        /// A null other throws NullReferenceException at the first read.
        /// </summary>
        public void Assign(WoodruffKeyJointHubInput other)
        {
            IsKeywaySameAsHubLength             = other.IsKeywaySameAsHubLength;
            HubKeywayEdgeType                   = other.HubKeywayEdgeType;
            IsHubSliderVisible                  = other.IsHubSliderVisible;
            MinHubKeywayEdgeRemovalValue        = other.MinHubKeywayEdgeRemovalValue;
            MaxHubKeywayEdgeRemovalValue        = other.MaxHubKeywayEdgeRemovalValue;
            HubLength                           = other.HubLength;
            IsNativeHubSelected                 = other.IsNativeHubSelected;
            IsPluginHubSelected                 = other.IsPluginHubSelected;
            IsHubKeywayToBeCreated              = other.IsHubKeywayToBeCreated;
            HubOuterDiameter = other.HubOuterDiameter;
        }
    }
}
