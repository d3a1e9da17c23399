/*
 * Carries assembly-level settings for a parallel key joint: the chosen gauge and length, custom
 * key dimensions, how many key assemblies there are and how they are placed, the shaft diameter
 * and cone slope, and the shaft step, hub and keyway lengths. XmlSerializer writes and reads the
 * public read-write properties except those marked XmlIgnore. The two internal lists fall outside
 * it as well and come back as empty lists after deserialization. Assign copies a chosen subset of
 * members from another instance into this one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Connector.Wheel;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.KeyJoints
{
    public class ParallelKeyJointAssemblyInput
    {
        /// <summary>
        /// Starts at -1, a value no zero-based list position takes, so it stays distinct from the
        /// first entry. OrdinalNumber uses the same default.
        /// </summary>
        public Int32 GaugeNumber { get; set; } = -1;

        /// <summary>
        /// XmlSerializer skips this list and Assign does not copy it. A deserialized instance
        /// therefore keeps the empty list from the initializer, and an assigned one keeps its own
        /// entries.
        /// </summary>
        [XmlIgnore()]
        internal List<AvailableGauge> AvailableGauges { get; set; } = new List<AvailableGauge>();

        public Int32 OrdinalNumber { get; set; } = -1;

        public bool IsKeyGaugeSelectionManual { get; set; }

        public Int32 LengthNumber { get; set; }

        [XmlIgnore()]
        internal List<Double> AvailableLengths { get; set; } = new List<Double>();

        /// <summary>
        /// The 36 default matches CustomLength's 36 mm default, but the two are separate properties
        /// and nothing here keeps them equal.
        /// </summary>
        public Double CurrentLength { get; set; } = 36;

        public Double MinLength { get; set; }

        public DoubleUnitParameter CustomHeight { get; set; } = new DoubleUnitParameter(9.0, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter CustomWidth { get; set; } = new DoubleUnitParameter(14.0, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter CustomLength { get; set; } = new DoubleUnitParameter(36.0, StandardUnits.Length.Millimeter);

        #region Параметры сборки
        public TFlex.Gears.Plugin.Key.NumberOfKeyAssembles NumberOfKeyAssemblies { get; set; } = TFlex.Gears.Plugin.Key.NumberOfKeyAssembles.One;
        public DoubleUnitParameter AngleBetweenKeyAssembles { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Angle.Degree);
        public TFlex.Gears.Plugin.Key.KeyDirectionBinding KeyDirectionBinding { get; set; }
        public DoubleUnitParameter ShaftDiameter { get; set; } = new DoubleUnitParameter(50.0, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter AngleOfKeyRotation { get; set; } = new DoubleUnitParameter(0.0, StandardUnits.Angle.Degree);
        public bool IsKeyOffsetAgainstBaseReversed { get; set; }
        public TFlex.Gears.Plugin.Key.TypeOfConnection TypeOfConnection { get; set; }
        public DoubleUnitParameter KeyOffsetAgainstBase { get; set; } = new DoubleUnitParameter(10.0, StandardUnits.Length.Millimeter);
        public bool IsAssemblyCrucial { get; set; }

        /// <summary>
        /// Флаг того, что включены ссылочные режимы назначения параметров сборки
        /// </summary>
        public bool IsSetupGotFromAnotherAssembly { get; set; }
        

        public bool IsConeSlopeUsed { get; set; } = true;
        /// <summary>
        /// ShaftSlopeAngle and ShaftSlope are independent defaults, so changing one does not update
        /// the other. Assign copies IsConeSlopeUsed but neither of these two.
        /// </summary>
        public DoubleUnitParameter ShaftSlopeAngle { get; set; } = new DoubleUnitParameter(2.862405, StandardUnits.Angle.Degree);
        public DoubleParameter ShaftSlope { get; set; } = new DoubleParameter(10);
        public bool IgnoreKeyLengthCalculation { get; set; }
        #endregion

        public bool IsLengthsActual { get; set; }

        public double ShaftStepLength { get; set; }

        public double HubLength { get; set; }

        public double KeyLength { get; set; }

        public double ShaftKeywayHeight { get; set; }

        public HubBoreType HubBoreType { get; set; }

        public ConeSide ConeSide { get; set; }


        /// <summary>
        /// Copies the gauge and length selection, key placement flags, shaft step, hub and keyway
        /// lengths, bore type and cone side from other. The DoubleUnitParameter properties, both
        /// lists, KeyLength and IsLengthsActual keep this instance's values. A null other throws
        /// NullReferenceException on the first read.
        /// </summary>
        public void Assign(ParallelKeyJointAssemblyInput other)
        {
            this.IsKeyGaugeSelectionManual = other.IsKeyGaugeSelectionManual;
            this.GaugeNumber = other.GaugeNumber;
            this.OrdinalNumber = other.OrdinalNumber;
            this.LengthNumber = other.LengthNumber;
            this.CurrentLength = other.CurrentLength;
            this.MinLength = other.MinLength;
            this.NumberOfKeyAssemblies = other.NumberOfKeyAssemblies;
            this.KeyDirectionBinding = other.KeyDirectionBinding;
            this.TypeOfConnection = other.TypeOfConnection;
            this.IsKeyOffsetAgainstBaseReversed = other.IsKeyOffsetAgainstBaseReversed;
            this.IsAssemblyCrucial = other.IsAssemblyCrucial;
            this.IsSetupGotFromAnotherAssembly = other.IsSetupGotFromAnotherAssembly;
            this.IgnoreKeyLengthCalculation = other.IgnoreKeyLengthCalculation;
            this.ShaftKeywayHeight = other.ShaftKeywayHeight;
            this.ShaftStepLength = other.ShaftStepLength;
            this.HubLength = other.HubLength;
            this.HubBoreType = other.HubBoreType;
            this.ConeSide = other.ConeSide;
            this.IsConeSlopeUsed = other.IsConeSlopeUsed;
        }
    }
}
