/*
 * Holds the parameters of the shaft keyway: whether it follows the key's dimensions, its length,
 * prototype length, offsets, edge treatment, height and width, the shaft inner diameter, and the
 * custom shaft geometry. Assign copies flags, enum choices, range bounds and plain doubles from
 * another instance. It copies none of the DoubleUnitParameter values, so keyway length, height,
 * offset, edge removal and the custom diameters and length keep this instance's values.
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
    /// Класс параметров моделирования шпоночного соединения, относящихся к компоненту паза на валу 
    /// </summary>
    public class ParallelKeyJointShaftInput
    {
        /// <summary>
        /// Размеры паза вала соответствуют размерам шпонки, неактивны все параметры паза вала
        /// </summary>
        public bool IsKeywaySameAsKeyDimentions { get; set; } = true;

        /// <summary>
        /// The 36 mm default equals ShaftKeywayPrototypeLength and the assembly's CurrentLength and
        /// CustomLength defaults. They are separate properties and are not linked here.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayLength { get; set; } = new DoubleUnitParameter(36.0, StandardUnits.Length.Millimeter);

        public bool ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions { get; set; }

        public DoubleUnitParameter ShaftKeywayPrototypeLength { get; set; } = new DoubleUnitParameter(36.0, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter ShaftKeywayOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Length.Millimeter);

        public bool IsShaftKeywayOffsetAgaistBaseReversed { get; set; }

        public DoubleUnitParameter ShaftKeywayMinXOffset { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Length.Millimeter);

        public TFlex.Gears.Plugin.Key.KeyEdgeType ShaftKeywayEdgeType { get; set; }

        public bool IsSliderVisible { get; set; }

        /// <summary>
        /// XmlSerializer skips these bounds, so after loading they return to 0.25 and 0.4. The
        /// serialized ShaftKeywayEdgeRemovalValue default of 0.325 is their midpoint, and nothing
        /// here clamps it into the range.
        /// </summary>
        [XmlIgnore()]
        public double MinShaftKeywayEdgeRemovalValue { get; set; } = 0.25;

        [XmlIgnore()]
        public double MaxShaftKeywayEdgeRemovalValue { get; set; } = 0.4;

        public DoubleUnitParameter ShaftKeywayEdgeRemovalValue { get; set; } = new DoubleUnitParameter(0.325, StandardUnits.Length.Millimeter);

        public double ShaftInnerDiameter { get; set; }

        /// <summary>
        /// This DoubleUnitParameter, 5.5 mm by default, is distinct from the plain double
        /// ShaftKeywayHeight on the assembly input, which starts at 0. Assign here does not copy
        /// it.
        /// </summary>
        public DoubleUnitParameter ShaftKeywayHeight { get; set; } = new DoubleUnitParameter(5.5, StandardUnits.Length.Millimeter);

        public double ShaftKeywayWidth { get; set; }

        public double ConeCompensationForFakePrototypeLength { get; set; }

        /// <summary>
        /// Смещение паза вдоль оси вала 
        /// </summary>
        public double ShaftKeywayOffsetFromCenter { get; set; }

        /// <summary>
        /// Смещение паза вдоль оси симметрии паза во втулке от координаты центра втулки
        /// </summary>
        public double ShaftKeywayOffsetFromHubCenter { get; set; }


        /// <summary>
        /// The left and right diameters default to 40 and 50 mm over a 100 mm length, the same
        /// defaults as the custom hub geometry.
        /// </summary>
        public DoubleUnitParameter CustomShaftLeftDiameter { get; set; } = new DoubleUnitParameter(40.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomShaftRightDiameter { get; set; } = new DoubleUnitParameter(50.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomShaftLength { get; set; } = new DoubleUnitParameter(100.0, StandardUnits.Length.Millimeter);

        public void Assign(ParallelKeyJointShaftInput other)
        {
            this.IsKeywaySameAsKeyDimentions = other.IsKeywaySameAsKeyDimentions;
            this.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions = other.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions;
            this.IsShaftKeywayOffsetAgaistBaseReversed = other.IsShaftKeywayOffsetAgaistBaseReversed;
            this.ShaftKeywayEdgeType = other.ShaftKeywayEdgeType;
            this.IsSliderVisible = other.IsSliderVisible;
            this.MinShaftKeywayEdgeRemovalValue = other.MinShaftKeywayEdgeRemovalValue;
            this.MaxShaftKeywayEdgeRemovalValue = other.MaxShaftKeywayEdgeRemovalValue;
            this.ShaftInnerDiameter = other.ShaftInnerDiameter;
            this.ShaftKeywayWidth = other.ShaftKeywayWidth;
            this.ConeCompensationForFakePrototypeLength = other.ConeCompensationForFakePrototypeLength;
            this.ShaftKeywayOffsetFromCenter = other.ShaftKeywayOffsetFromCenter;
            this.ShaftKeywayOffsetFromHubCenter = other.ShaftKeywayOffsetFromHubCenter;
        }
    }



}
