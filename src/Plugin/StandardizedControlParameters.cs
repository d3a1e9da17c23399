/*
 * Holds the measurement-check settings: the control standard, measuring roller diameters with
 * flags for custom ones, a DIN 21773 switch, pinion and gear teeth-count parameters with the
 * user's selected counts, and nested DIN/ISO control data. Assign copies the choices, flags,
 * selected counts, teeth-count parameters and DIN/ISO data from another instance.
 */
namespace TFlex.Gears.Plugin
{
    using System;
    using System.Xml.Serialization;
    using static TFlex.Model.Units.StandardUnits;

    /// <summary>
    /// Параметры стандарта для проверки измерения
    /// </summary>
    [Serializable]
    public class StandardizedControlParameters
    {
        /// <summary>
        /// Стандарт Контроля
        /// </summary>
        public ControlStandard ControlStandard { get; set; }

        /// <summary>
        /// Выбор: заданный диаметр
        /// </summary>
        [XmlElement( ElementName = "PinionMeasuringRollerDiameter2" )]
        public DoubleUnitParameter PinionMeasuringRollerDiameter { get; set; } =
            new DoubleUnitParameter( 0, Length.Millimeter );

        /// <summary>
        /// Сменный измерительный ролик шестерни
        /// </summary>
        public bool CustomPinionMeasuringRollerDiameter;

        /// <summary>
        /// Выбор: заданный диаметр
        /// </summary>
        [XmlElement( ElementName = "GearMeasuringRollerDiameter2" )]
        public DoubleUnitParameter GearMeasuringRollerDiameter { get; set; } =
            new DoubleUnitParameter( 0, Length.Millimeter );

        /// <summary>
        /// Сменный измерительный ролик колеса
        /// </summary>
        public bool CustomGearMeasuringRollerDiameter { get; set; }

        /// <summary>
        /// Использовать DIN 21773
        /// </summary>
        public bool UseDin21773 { get; set; }

        /// <summary>
        /// These hold the teeth counts as default parameters, while the Selected properties below
        /// hold the plain integer the user picked; Assign copies both.
        /// </summary>
        public IntDefaultParameter PinionNumberOfTeethInGeneralNormal { get; set; } = new IntDefaultParameter();

        public IntDefaultParameter GearNumberOfTeethInGeneralNormal { get; set; } = new IntDefaultParameter();

        public int SelectedPinionNumberOfTeethInGeneralNormal { get; set; }

        public int SelectedGearNumberOfTeethInGeneralNormal { get; set; }

        public DinIsoStandardizedControlParameters DinIsoParameters { get; set; } =
            new DinIsoStandardizedControlParameters();

        internal void Assign( StandardizedControlParameters other )
        {
            ControlStandard = other.ControlStandard;
            // Assign copies the custom flags but not the roller diameters themselves, so this
            // instance keeps its own diameter values.
            CustomPinionMeasuringRollerDiameter = other.CustomPinionMeasuringRollerDiameter;
            CustomGearMeasuringRollerDiameter = other.CustomGearMeasuringRollerDiameter;
            UseDin21773 = other.UseDin21773;
            SelectedPinionNumberOfTeethInGeneralNormal = other.SelectedPinionNumberOfTeethInGeneralNormal;
            SelectedGearNumberOfTeethInGeneralNormal = other.SelectedGearNumberOfTeethInGeneralNormal;
            // Copied through IntDefaultParameter.Assign into this instance's own parameter
            // objects.
            PinionNumberOfTeethInGeneralNormal.Assign( other.PinionNumberOfTeethInGeneralNormal );
            GearNumberOfTeethInGeneralNormal.Assign( other.GearNumberOfTeethInGeneralNormal );
            // DinIsoParameters.Assign takes over only its teeth-count pair, so its SizeDUnits
            // keeps this instance's value.
            DinIsoParameters.Assign( other.DinIsoParameters );
        }
    }
}
