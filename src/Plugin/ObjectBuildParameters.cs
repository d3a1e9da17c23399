/*
 * Declares serializable input groups for building gear geometry: basic rack contour values, rack
 * radii, and gear-cutter settings, each with its own defaults. The contour values are
 * default-aware and carry explicit XML element names, so stored data is matched by those names.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    [Serializable]
    public class ContourInput
    {
        /// <summary>
        /// Every ContourInput member is written under a name ending in 2. XML that holds only the
        /// plain property names does not bind to these members.
        /// </summary>
        [XmlElement(ElementName = "PressureAngle2")]
        public DoubleDefaultUnitParameter PressureAngle { get; set; } = new DoubleDefaultUnitParameter(20.0, StandardUnits.Angle.Degree);

        [XmlElement(ElementName = "RadialBacklashCoefficient2")]
        public DoubleDefaultVarParameter RadialBacklashCoefficient { get; set; } = new DoubleDefaultVarParameter(0.25);

        [XmlElement(ElementName = "BoundaryToothDepthCoefficient2")]
        public DoubleDefaultVarParameter BoundaryToothDepthCoefficient { get; set; } = new DoubleDefaultVarParameter(1);

        [XmlElement(ElementName = "FilletRadius2")]
        public DoubleDefaultVarParameter FilletRadius { get; set; } = new DoubleDefaultVarParameter(0.38);

        [XmlElement(ElementName = "HfCoefficient2")]
        public DoubleDefaultVarParameter HfCoefficient { get; set; } = new DoubleDefaultVarParameter(1.25);
    }

    [Serializable]
    public class RackInput
    {
        public DoubleParameter RackRadius { get; set; } = new DoubleParameter(0.28);
        public DoubleParameter RackRadiusGear { get; set; } = new DoubleParameter(0.28);
    }

    [Serializable]
    public class GearCutterInput
    {
        /// <summary>
        /// Both cutters default to 18 teeth and a zero shift.
        /// </summary>
        public int PinionCutterTeethNumber { get; set; } = 18;
        public int GearCutterTeethNumber { get; set; } = 18;
        public DoubleParameter PinionCutterShift { get; set; } = new DoubleParameter(0);
        public DoubleParameter GearCutterShift { get; set; } = new DoubleParameter(0);
    }
}
