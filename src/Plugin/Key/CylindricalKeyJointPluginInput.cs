/*
 * Holds the settings of a cylindrical key joint as plain read-write properties, split into
 * model-level choices, assembly sizing, key form and pressure data, shaft, hub and tool data. Each
 * class has an Assign method that copies values from another instance of the same class into this
 * one, so an existing object can be updated in place while its reference stays the same. The
 * classes share no state and need no call order, and each Assign works on its own. Because the
 * attribute comes from System.Xml.Serialization, the public properties are what XmlSerializer
 * would write, except members marked XmlIgnore.
 */
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Model.Units;
using System.Collections.Generic;
using TFlex.Model;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Model-level options: the chosen standard, how the key is created, which keyways to build and
    /// what kind of surface each keyway meets. The base class supplies further key model fields,
    /// which Assign copies through the base call.
    /// </summary>
    public class CylindricalKeyJointModelInput : KeyJointBaseKeyModelInput
    {
        public StandardForCylindricalKey Standard { get; set; }
        
        /// <summary>
        /// Наличие файлов элементов моделей - выступа (вала) и выемки (ступицы)
        /// если они были заранее сформированы в другой сборке
        /// </summary>
        public KeyCreationType KeyCreationType { get; set; }

        #region Keyways creation
        /// <summary>
        /// Наличие шпоночного паза
        /// </summary>
        public KeywaysToCreate KeywaysToCreate {get;set;} = KeywaysToCreate.Both;
        public bool CreateOnlyKey { get; set; }
        /// <summary>
        /// Наличие файла модели выемки для вала
        /// </summary>
        public bool IsShaftKeywaySetupGotFromAnotherAssembly {get;set;}
        /// <summary>
        /// Наличие файла модели выступа для ступицы
        /// </summary>
        public bool IsHubKeywaySetupGotFromAnotherAssembly {get;set;}
        public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }
        public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }
        #endregion
        
        /// <summary>
        /// свойство, используемое для определения свободного выбора и вывода из проверки с того момента
        /// </summary>
        public bool IsKeyFreed { get; set; }

        /// <summary>
        /// истина - если выбраны сущности
        /// </summary>
        public bool AreEntitiesChosen { get; set; } = true;

        /// <summary>
        /// Overwrites this instance with the other one's values. The base part is copied first and
        /// the fields of this class after it, so this class's values are the ones that remain.
        /// IsKeyFreed is not among the copied fields, so it keeps this instance's value.
        /// </summary>
        public void Assign(CylindricalKeyJointModelInput other)
        {
            base.Assign(other);
            Standard = other.Standard;
            KeyCreationType = other.KeyCreationType;
            CreateOnlyKey = other.CreateOnlyKey;
            KeywaysToCreate = other.KeywaysToCreate;
            IsShaftKeywaySetupGotFromAnotherAssembly = other.IsShaftKeywaySetupGotFromAnotherAssembly;
            IsHubKeywaySetupGotFromAnotherAssembly = other.IsHubKeywaySetupGotFromAnotherAssembly;
            TypeOfConnectedShaftSurface = other.TypeOfConnectedShaftSurface;
            TypeOfConnectedHubSurface = other.TypeOfConnectedHubSurface;
            AreEntitiesChosen = other.AreEntitiesChosen;
        }
    }

    /// <summary>
    /// Sizing state for the joint assembly: the gauge and length selection, the shaft diameter, the
    /// key count, rotation and offset, and custom key dimensions. Numeric values that carry a unit
    /// are wrapped in DoubleUnitParameter, for example 50 mm for the shaft diameter or 0 degrees
    /// for the rotation angle.
    /// </summary>
    public class CylindricalKeyJointAssemblyInput
    {
        /// <summary>
        /// Внутренние переменные - индекс и текущая длина шпонки, минимальная длина
        /// </summary>
        public int GaugeNumber { get; set; }
        public int OrdinalNumber { get; set; }

        /// <summary>
        /// Not written to XML. After deserialization the initializer leaves an empty list, so the
        /// list has to be rebuilt before anything reads from it.
        /// </summary>
        [XmlIgnore]
        internal List<AvailableGauge> AvailableGauges { get; set; } = new List<AvailableGauge>();

        /// <summary>
        /// Index and current length of the selected key length, kept together with MinLength as the
        /// joint's internal selection state.
        /// </summary>
        public int LengthIndex { get; set; }
        public double CurrentLength { get; set; }

        /// <summary>
        /// Like AvailableGauges, this list is kept out of XML and starts empty after
        /// deserialization.
        /// </summary>
        [XmlIgnore]
        internal List<double> AvailableLengths { get; set; } = new List<double>();

        public double MinLength { get; set; }

        public bool IsLengthsActual { get; set; }

        public DoubleUnitParameter ShaftDiameter { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Флаг, означающий, что выбор, сделанный в параметрах, не требует вычислений
        /// </summary>
        public bool IgnoreKeyLengthCalculation { get; set; }

        /// <summary>
        /// Defaults to a single key, with no rotation and no offset from the base in the next two
        /// properties.
        /// </summary>
        public IntParameter NumberOfKeys { get; set; } = new IntParameter(1);
        public DoubleUnitParameter AngleOfKeyRotation { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);
        public DoubleUnitParameter KeyOffsetAgainstBase { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public bool IsKeyOffsetAgainstBaseReversed { get; set; }
        public double PreviousKeyLength { get; set; } = 0;
        /// <summary>
        /// Default custom key size: 6 mm diameter and 12 mm length, with a 1 mm facet in each
        /// direction.
        /// </summary>
        public DoubleUnitParameter CustomDiameter { get; set; } = new DoubleUnitParameter(6, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomLength { get; set; } = new DoubleUnitParameter(12, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomFacetVertical { get; set; } = new DoubleUnitParameter(1, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter CustomFacetHorizontal { get; set; } = new DoubleUnitParameter(1, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter KeywayPrototypeLength { get; set; } = new DoubleUnitParameter(1, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Copies only the plain value fields listed below. The DoubleUnitParameter and
        /// IntParameter properties and the two lists are not copied, so this instance keeps its own
        /// parameter objects and lists.
        /// </summary>
        public void Assign(CylindricalKeyJointAssemblyInput other)
        {
            GaugeNumber = other.GaugeNumber;
            OrdinalNumber = other.OrdinalNumber;
            LengthIndex = other.LengthIndex;
            CurrentLength = other.CurrentLength;
            MinLength = other.MinLength;
            IsLengthsActual = other.IsLengthsActual;
            IsKeyOffsetAgainstBaseReversed = other.IsKeyOffsetAgainstBaseReversed;
            PreviousKeyLength = other.PreviousKeyLength;
            IgnoreKeyLengthCalculation = other.IgnoreKeyLengthCalculation;
        }
    }

    /// <summary>
    /// Key form for each supported standard, the minimum allowed key length, and for both the shaft
    /// and the hub the X and Y coordinates of the centre of gravity and the pressure area.
    /// </summary>
    public class CylindricalKeyJointKeyInput
    {
        public KeyFormTypeForGOST3128 GOST3128Vesion { get; set; }
        public KeyFormTypeForGOST12207 GOST12207Vesion { get; set; }
        public KeyFormType KeyFormType { get; set; }
        public double MinAllowableKeyLength { get; set; }

        public double KeyXGravityCoordinateForShaft { get; set; }
        public double KeyYGravityCoordinateForShaft { get; set; }
        public double KeyPressureAreaForShaft { get; set; }

        public double KeyXGravityCoordinateForHub { get; set; }
        public double KeyYGravityCoordinateForHub { get; set; }
        public double KeyPressureAreaForHub { get; set; }

        /// <summary>
        /// Copies every property of the class, so after the call this instance matches the other
        /// one field by field.
        /// </summary>
        public void Assign(CylindricalKeyJointKeyInput other)
        {
            GOST3128Vesion = other.GOST3128Vesion;
            GOST12207Vesion = other.GOST12207Vesion;
            KeyFormType = other.KeyFormType;
            MinAllowableKeyLength = other.MinAllowableKeyLength;
            KeyXGravityCoordinateForShaft = other.KeyXGravityCoordinateForShaft;
            KeyYGravityCoordinateForShaft = other.KeyYGravityCoordinateForShaft;
            KeyPressureAreaForShaft = other.KeyPressureAreaForShaft;
            KeyXGravityCoordinateForHub = other.KeyXGravityCoordinateForHub;
            KeyYGravityCoordinateForHub = other.KeyYGravityCoordinateForHub;
            KeyPressureAreaForHub = other.KeyPressureAreaForHub;
        }
    }

    /// <summary>
    /// Tells whether the shaft keyway shape was chosen as native geometry or through a plugin,
    /// along with the computed and the manually entered tool length for the shaft.
    /// </summary>
    public class CylindricalKeyJointShaftInput
    {
        /// <summary>
        /// Выбранный шейп вала (выемка для шпонки) - или контурная система либо плагинами
        /// </summary>
        public bool IsNativeShaftSelected { get; set; }
        public bool IsPluginShaftSelected { get; set; }


        public double ShaftToolLength { get; set; }
        public double ManualShaftToolLength { get; set; }

        /// <summary>
        /// Copies all four shaft properties.
        /// </summary>
        public void Assign(CylindricalKeyJointShaftInput other)
        {
            IsNativeShaftSelected = other.IsNativeShaftSelected;
            IsPluginShaftSelected = other.IsPluginShaftSelected;
            ShaftToolLength = other.ShaftToolLength;
            ManualShaftToolLength = other.ManualShaftToolLength;
        }
    }

    /// <summary>
    /// Hub-side counterpart of the shaft input, with the hub's outer diameter and length added. The
    /// bore is treated as equal to the hub length unless the first flag is cleared, since it
    /// defaults to true.
    /// </summary>
    public class CylindricalKeyJointHubInput
    {
        /// <summary>
        /// Выбранный шейп ступицы (выступ для шпонки) - или контурная система либо плагинами
        /// </summary>
        public bool IsBoreSameAsHubLength { get; set; } = true;

        public bool IsNativeHubSelected { get; set; }
        public bool IsPluginHubSelected { get; set; }

        public double HubOuterDiameter { get; set; }
        public double HubToolLength { get; set; }
        public double ManualHubToolLength { get; set; }
        public double HubLength { get; set; }

        /// <summary>
        /// Copies all seven hub properties, including the flag that ties the bore to the hub
        /// length.
        /// </summary>
        public void Assign(CylindricalKeyJointHubInput other)
        {
            IsBoreSameAsHubLength = other.IsBoreSameAsHubLength;
            IsNativeHubSelected = other.IsNativeHubSelected;
            IsPluginHubSelected = other.IsPluginHubSelected;
            HubOuterDiameter = other.HubOuterDiameter;
            HubToolLength = other.HubToolLength;
            ManualHubToolLength = other.ManualHubToolLength;
            HubLength = other.HubLength;
        }
    }

    /// <summary>
    /// Tool lengths used to cut the keyways. Each length starts at 50 mm, and the flag picks manual
    /// entry or selection from the standard list.
    /// </summary>
    public class CylindricalKeyJointToolInput
    {
        public DoubleUnitParameter ToolKeywayLength { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Длина инструмента для вала, не редактируется. Вычисляется исходя из требований
        /// наличия уступа и диаметра вала
        /// </summary>
        public DoubleUnitParameter ToolShaftKeywayLength { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Длина инструмента для ступицы, не редактируется, Вычисляется исходя из требований
        /// наличия уступа и диаметра вала
        /// </summary>
        public DoubleUnitParameter ToolHubKeywayLength { get; set; } = new DoubleUnitParameter(50, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Флаг, эеределяющий способ ввода длины инструмента, 1 - ввод в ручном режиме,
        /// 0- ввод из списка стандартных длин инструментов
        /// </summary>
        public bool IsKeywaysLengthManualInput { get; set; }
        /// <summary>
        /// Copies only the manual-input flag. The three DoubleUnitParameter lengths keep this
        /// instance's own objects and values.
        /// </summary>
        public void Assign(CylindricalKeyJointToolInput other)
        {
            IsKeywaysLengthManualInput = other.IsKeywaysLengthManualInput;
        }
    }
}
