/*
 * Defines input parameters that hold an int, a double, a double with units, or a double with a
 * default-or-user flag, plus a growable array of RealParameter. Any of them can be linked to a
 * model Variable through a ReferenceHolder created by CreateHolder. Values come in through Set,
 * Assign, SetDouble and Load. Regenerate compares a linked variable's RealValue with the stored
 * Value, reports any difference and optionally copies it in. State is saved through
 * SerializationInfo constructors and GetObjectData, or as XML attributes keyed by "Value",
 * "UnitIndex", "BaseUnitIndex" and "UseValue". Units are stored as indexes and resolved again
 * through Application.Units.FindUnit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Plain record of the values reached at one optimisation step; it has no behaviour of its own.
    /// </summary>
    internal class OptimisationStepProgress
    {
        public int Iteration { get; set; }
        public double CurrentOffsetPinion { get; set; }
        public double CurrentOffsetGear { get; set; }
        public double CurrentStressMaximum { get; set; }
        public double PinionTopThicknessCoefficient { get; set; }
        public double GearTopThicknessCoefficient { get; set; }
        public double SectionOverlap { get; set; }
    }

    /// <summary>
    /// Входной параметр. Является базовым классом для более сложных параметров со ссылкой и единицами измерения.
    /// </summary>
    public abstract class InputParameter : IInputParameter
    {
        /// <summary>
        /// Stays null until one of the CreateHolder overloads runs, and every Set variant checks
        /// for null, so a parameter without a holder keeps only its value.
        /// </summary>
        [XmlIgnore]
        public ReferenceHolder<Variable> VariableHolder { get; private set; }


        /// <summary>
        /// Присвоено другое значение. Только для параметров значений, описанных в этом файле.
        /// </summary>
        /// <param name="withReferences">Присваивать со ссылками на переменные.</param>
        /// <param name="copyObject">Copy the whole parameter, its variable reference included.</param>
        /// <param name="assignUseValue">When false, the own UseValue mode is kept.</param>
        public virtual void Assign(IInputParameter other, bool withReferences = false, bool copyObject = false, bool assignUseValue = true)
        {
            // Only InputParameter sources are handled; any other IInputParameter, such as a
            // RealParameterArray, leaves this parameter unchanged.
            switch (other)
            {
                case InputParameter param:
                    // The current flag is saved before Set runs, because RealParameter.Set
                    // overwrites UseValue from the source; it is restored below when
                    // assignUseValue is false. For targets that are not RealParameter it is null
                    // and unused.
                    bool? ownUseValue = (this as RealParameter)?.UseValue;
                    // Dispatches to the subclass override, which copies only when the source type
                    // matches. For an IntParameter target, this step already copies the source's
                    // variable reference, whatever withReferences says.
                    Set(param);
                    if (!assignUseValue && this is RealParameter real)
                        real.UseValue = ownUseValue;
                    // The reference is copied only when both sides have a holder; otherwise the
                    // reference stays as Set left it.
                    if ((withReferences || copyObject) && VariableHolder != null && param.VariableHolder != null)
                        VariableHolder.Assign(param.VariableHolder);

                    break;
            }
        }

        /// <summary>
        /// Interface entry point; it keeps copyObject false and assignUseValue true.
        /// </summary>
        void IInputParameter.Assign(IInputParameter other, bool withReferences) => Assign(other, withReferences);

        /// <summary>
        /// Replaces any existing holder with one whose two indices are both 0. The overloads below
        /// supply positions, which RealParameterArray uses to give each element its own index.
        /// </summary>
        public void CreateHolder(int id, ProxyOperation owner)
        {
            VariableHolder = new ReferenceHolder<Variable>(id, owner, 0, 0);
        }

        internal void CreateHolder(int id, ProxyOperation owner, int index)
        {
            VariableHolder = new ReferenceHolder<Variable>(id, owner, index, 0);
        }

        internal void CreateHolder(int id, ProxyOperation owner, int index, int index1)
        {
            VariableHolder = new ReferenceHolder<Variable>(id, owner, index, index1);
        }

        /// <summary>
        /// In the implementations below, this returns true only when a linked variable's RealValue
        /// differs from Value, and it changes Value only when shouldRewrite is true.
        /// </summary>
        public abstract bool Regenerate(bool shouldRewrite);

        internal abstract void Set(InputParameter parameter);
        /// <summary>
        /// In the implementations below, SetDouble stores a raw number and sets the holder's
        /// reference to null.
        /// </summary>
        internal abstract void SetDouble(double value);

        /// <summary>
        /// Used both as the SerializationInfo key and as the XML attribute name of the value.
        /// </summary>
        protected static string ValueKey = "Value";
    }

    [Serializable]
    public class IntParameter : InputParameter, IXmlSerializable
    {
        public int Value { get; set; }


        public IntParameter()
        {
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above, because C#
        /// prefers the overload that needs no default arguments.
        /// </summary>
        public IntParameter(int value = default)
        {
            Value = value;
        }

        /// <summary>
        /// Deserialisation constructor; it reads the same key that GetObjectData writes.
        /// </summary>
        public IntParameter(SerializationInfo info, StreamingContext context)
        {
            Value = (int) info.GetValue(ValueKey, typeof(int));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ValueKey, Value);
        }

        public override bool Regenerate(bool shouldRewrite)
        {
            if (VariableHolder?.Value is Variable variable)
            {
                // The stored int is compared as a double, so an int value of 2 against a variable
                // value of 2.6 counts as a change.
                if (!Utils.DoublesAreEqual(variable.RealValue, Value))
                {
                    if (shouldRewrite)
                        Value = (int) Math.Round(variable.RealValue);
                    return true;
                }
            }

            return false;
        }

        internal override void SetDouble(double value)
        {
            // Same rounding as Regenerate, then Set(int), which also clears the variable
            // reference.
            int parameter = (int) Math.Round(value);
            Set(parameter);
        }

        /// <summary>
        /// Присваивает другой параметр и ссылку
        /// </summary>
        public void Set(int value, Variable variable)
        {
            Value = value;
            if (VariableHolder != null) VariableHolder.Value = variable;
        }

        /// <summary>
        /// Storing a plain value drops any linked variable, so later Regenerate calls report no
        /// change.
        /// </summary>
        public void Set(int value)
        {
            Value = value;
            if (VariableHolder != null) VariableHolder.Value = null;
        }

        /// <summary>
        /// Присваивает другой параметр и ссылку
        /// </summary>
        public void Set(IntParameter other)
        {
            Value = other.Value;
            // Takes the source's reference object as is, or null when the source has no holder.
            if (VariableHolder != null) VariableHolder.Value = other.VariableHolder?.Value;
        }

        internal override void Set(InputParameter parameter)
        {
            if (parameter is IntParameter param)
            {
                Value = param.Value;
                if (VariableHolder != null) VariableHolder.Value = param.VariableHolder?.Value;
            }
        }

        #region Chunk serialization

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The attribute is mandatory; int.Parse throws on a missing one. NumberStyles.Any also
            // accepts signs, thousands separators and currency symbols. The single Read then moves
            // past the element, which is written with no child content.
            Value = int.Parse(reader.GetAttribute(ValueKey), NumberStyles.Any, CultureInfo.InvariantCulture);
            reader.Read();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the attribute; the element itself is written by the caller, the
            // serializer.
            writer.WriteAttributeString(ValueKey, Value.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        /// <summary>
        /// Dereferences the parameter, so converting a null parameter throws.
        /// </summary>
        public static implicit operator int(IntParameter parameter)
        {
            return parameter.Value;
        }
    }

    [Serializable]
    public class DoubleParameter : InputParameter, IXmlSerializable
    {
        public double Value { get; set; }

        public DoubleParameter()
        {
        }

        public DoubleParameter(double value)
        {
            Value = value;
        }

        /// <summary>
        /// Reads only Value; subclass deserialisation constructors chain here and then read their
        /// own keys.
        /// </summary>
        public DoubleParameter(SerializationInfo info, StreamingContext context)
        {
            Value = (double) info.GetValue(ValueKey, typeof(double));
        }

        /// <summary>
        /// Unlike IntParameter, no rounding is needed; Set(double) clears the reference.
        /// </summary>
        internal override void SetDouble(double value)
        {
            Set(value);
        }

        /// <summary>
        /// Присваивает другой параметр и ссылку
        /// </summary>
        public void Set(double value, Variable variable)
        {
            Value = value;
            if (VariableHolder != null) VariableHolder.Value = variable;
        }

        public void Set(double value)
        {
            Value = value;
            if (VariableHolder != null) VariableHolder.Value = null;
        }

        public override bool Regenerate(bool shouldRewrite)
        {
            // Same rule as IntParameter.Regenerate, but the variable's value is copied without
            // rounding.
            if (VariableHolder?.Value is Variable variable)
            {
                if (!Utils.DoublesAreEqual(variable.RealValue, Value))
                {
                    if (shouldRewrite)
                        Value = variable.RealValue;
                    return true;
                }
            }

            return false;
        }

        #region Chunk serialization

        /// <summary>
        /// Delegates to the virtual writer, so each subclass appends its keys after the base ones,
        /// in the same order its constructor reads them back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            WriteSerializationInfo(info, context);
        }

        protected virtual void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(ValueKey, Value);
        }

        /// <summary>
        /// Copies only the number: neither the variable reference nor a subclass's units or flag
        /// are copied here. Sources that are not DoubleParameter are ignored.
        /// </summary>
        internal override void Set(InputParameter parameter)
        {
            if (parameter is DoubleParameter myParameter)
            {
                Value = myParameter.Value;
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Kept non-virtual; subclasses extend the virtual Read and Write instead. The single
        /// reader.Read runs after all levels have read their attributes.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            Read(reader);
            reader.Read();
        }

        protected virtual void Read(XmlReader reader)
        {
            Value = double.Parse(reader.GetAttribute(ValueKey), NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        public void WriteXml(XmlWriter writer)
        {
            Write(writer);
        }

        protected virtual void Write(XmlWriter writer)
        {
            writer.WriteAttributeString(ValueKey, Value.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        public static implicit operator double(DoubleParameter parameter)
        {
            return parameter.Value;
        }

        /// <summary>
        /// Produces a new parameter with no holder, so it carries no variable reference.
        /// </summary>
        public static explicit operator DoubleParameter(double val)
        {
            return new DoubleParameter(val);
        }
    }
    /// <summary>
    /// Pairs the pinion and gear values of one quantity. The Load overloads fill both sides from
    /// calculated data, mapping Wheel to Gear, while each side keeps a value the user set.
    /// </summary>
    [Serializable]
    public class DoubleDefaultUnitPair
    {
        public DoubleDefaultUnitParameter Pinion { get; set; }
        public DoubleDefaultUnitParameter Gear { get; set; }

        /// <summary>
        /// Both sides start with value 0 and null units.
        /// </summary>
        public DoubleDefaultUnitPair()
        {
            Pinion = new DoubleDefaultUnitParameter();
            Gear = new DoubleDefaultUnitParameter();
        }
        /// <summary>
        /// Chains to the value constructor with 0, so both sides start at zero in the given unit.
        /// </summary>
        public DoubleDefaultUnitPair(Unit units) : this(0, units)
        {

        }

        public DoubleDefaultUnitPair(double value, Unit units)
        {
            Pinion = new DoubleDefaultUnitParameter(value, units);
            Gear = new DoubleDefaultUnitParameter(value, units);
        }

        internal void Load(ContactStressDataObj data)
        {
            Pinion.Load(data.Pinion);
            Gear.Load(data.Gear);
        }

        internal void Load(BendingStressDataObj data)
        {
            Pinion.Load(data.Pinion);
            Gear.Load(data.Gear);
        }

        internal void Load(BevelDoublePair data)
        {
            Pinion.Load(data.Pinion);
            Gear.Load(data.Wheel);
        }

        /// <summary>
        /// Unwraps each side's Value before loading it as a default.
        /// </summary>
        internal void Load(BevelAccuracyDoublePair data)
        {
            Pinion.Load(data.Pinion.Value);
            Gear.Load(data.Wheel.Value);
        }

        /// <summary>
        /// Resolves to DoubleDefaultUnitParameter.Assign(DoubleDefaultUnitParameter), because an
        /// applicable method declared in the derived class wins over the inherited virtual Assign.
        /// It copies value, flag and units but not references.
        /// </summary>
        public void Assign(DoubleDefaultUnitPair other)
        {
            Pinion.Assign(other.Pinion);
            Gear.Assign(other.Gear);

        }

        /// <summary>
        /// Clearing both flags lets the next Load overwrite both sides with defaults.
        /// </summary>
        public void MarkUnused()
        {
            Pinion.UseValue = false;
            Gear.UseValue = false;
        }

    }

    /// <summary>
    /// Value is held in Unit. BaseUnit is the unit that implicit conversion to double returns, and
    /// both start as the constructor's unit.
    /// </summary>
    [Serializable]
    public class DoubleUnitParameter : DoubleParameter
    {
        private static readonly string UnitIndexKey = "UnitIndex";
        private static readonly string BaseUnitIndexKey = "BaseUnitIndex";
        public Unit Unit { get; set; }
        public Unit BaseUnit { get; set; }

        public DoubleUnitParameter()
        {
        }

        public DoubleUnitParameter(double value, Unit unit) : base(value)
        {
            Unit = unit;
            BaseUnit = unit;
        }

        /// <summary>
        /// Units are restored from their indexes; both keys must be present, as
        /// WriteSerializationInfo writes them.
        /// </summary>
        public DoubleUnitParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            int unitIndex = (int) info.GetValue(UnitIndexKey, typeof(int));
            Unit = Application.Units.FindUnit(unitIndex);

            int baseUnitIndex = (int) info.GetValue(BaseUnitIndexKey, typeof(int));
            BaseUnit = Application.Units.FindUnit(baseUnitIndex);
        }

        /// <summary>
        /// Set(value, variable) updates value and reference first. Only Unit is replaced; BaseUnit
        /// stays as it was.
        /// </summary>
        public void Set(double value, Variable variable, Unit unit)
        {
            Set(value, variable);
            Unit = unit;
        }

        /// <summary>
        /// Requires non-null Unit and BaseUnit, since both are dereferenced here. The XML writer
        /// below writes -1 instead.
        /// </summary>
        protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            base.WriteSerializationInfo(info, context);
            info.AddValue(UnitIndexKey, Unit.Index);
            info.AddValue(BaseUnitIndexKey, BaseUnit.Index);
        }

        /// <summary>
        /// Unlike the base, a source that is a plain DoubleParameter is ignored completely, so its
        /// value is not taken either.
        /// </summary>
        internal override void Set(InputParameter parameter)
        {
            if (parameter is DoubleUnitParameter param)
            {
                base.Set(parameter);
                Unit = param.Unit;
                BaseUnit = param.BaseUnit;
            }
        }

        /// <summary>
        /// Shows Value in its own Unit, not converted to BaseUnit, followed by the unit's short
        /// name. This needs a non-null Unit.
        /// </summary>
        public override string ToString()
        {
            return $"{Utils.ToString(Value, 2, false)}, {Unit.ShortName}";
        }

        #region Chunk serialization

        /// <summary>
        /// Both unit attributes are mandatory. An index of -1, written for a null unit, is passed
        /// to FindUnit as is.
        /// </summary>
        protected override void Read(XmlReader reader)
        {
            base.Read(reader);

            int unitIndex = int.Parse(reader.GetAttribute(UnitIndexKey), NumberStyles.Any, CultureInfo.InvariantCulture);
            Unit = Application.Units.FindUnit(unitIndex);

            int baseUnitIndex = int.Parse(reader.GetAttribute(BaseUnitIndexKey), NumberStyles.Any, CultureInfo.InvariantCulture);
            BaseUnit = Application.Units.FindUnit(baseUnitIndex);
        }

        protected override void Write(XmlWriter writer)
        {
            base.Write(writer);
            writer.WriteAttributeString(UnitIndexKey, GetSafeUnitIndex(Unit).ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(BaseUnitIndexKey, GetSafeUnitIndex(BaseUnit).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Maps a missing unit to -1 so that writing never dereferences null.
        /// </summary>
        private static int GetSafeUnitIndex(Unit unit)
        {
            return unit != null ? unit.Index : -1;
        }

        #endregion

        /// <summary>
        /// Converts from Unit to BaseUnit. Without a Unit the raw Value is returned; BaseUnit
        /// itself is not checked for null.
        /// </summary>
        public static implicit operator double(DoubleUnitParameter parameter)
        {
            Unit unit = parameter.Unit;
            return unit != null
                ? unit.ConvertTo(parameter.BaseUnit, parameter.Value)
                : parameter.Value;
        }
    }
    /// <summary>
    /// UseValue true marks the value as the user's own; while it is false, each Load replaces the
    /// value with the supplied default.
    /// </summary>
    [Serializable]
    public class DoubleDefaultVarParameter : DoubleParameter
    {
        private static readonly string UseValueKey = "UseValue";

        public bool UseValue { get; set; }

        public DoubleDefaultVarParameter()
        {
        }

        public DoubleDefaultVarParameter(double value) : base(value)
        {
        }

        public DoubleDefaultVarParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            UseValue = info.GetBoolean(UseValueKey);
        }

        protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            base.WriteSerializationInfo(info, context);
            info.AddValue(UseValueKey, UseValue);
        }

        /// <summary>
        /// Copies the number for any DoubleParameter source, but copies the flag only from a
        /// DoubleDefaultVarParameter, so other sources leave the flag unchanged.
        /// </summary>
        internal override void Set(InputParameter parameter)
        {
            base.Set(parameter);

            if (parameter is DoubleDefaultVarParameter param) UseValue = param.UseValue;
        }

        protected override void Read(XmlReader reader)
        {
            base.Read(reader);
            // The attribute is mandatory; bool.Parse accepts only "True" or "False", in any case.
            UseValue = bool.Parse(reader.GetAttribute(UseValueKey));
        }

        protected override void Write(XmlWriter writer)
        {
            base.Write(writer);
            writer.WriteAttributeString(UseValueKey, UseValue.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// When it takes the default, it also clears the variable reference, so Regenerate stops
        /// pulling from a variable.
        /// </summary>
        public void Load(double defaultValue)
        {
            if (!UseValue)
                Set(defaultValue, null);
        }

        /// <summary>
        /// Same rule as Load(double), taking the default from the strength calculation's Value.
        /// </summary>
        internal void Load(StrengthCalculationIso.SterngthParameter defaultValue)
        {
            if (!UseValue)
                Set(defaultValue.Value);
        }
    }
    /// <summary>
    /// Combines a unit-aware value with a user flag. Load calls replace the value with calculated
    /// defaults only while UseValue is false, and the default is stored as is in the current Unit,
    /// with no conversion.
    /// </summary>
    [Serializable] 
    public class DoubleDefaultUnitParameter : DoubleUnitParameter
    {
        private static readonly string UseValueKey = "UseValue";

        public bool UseValue { get; set; }

        public DoubleDefaultUnitParameter()
        {
        }

        public DoubleDefaultUnitParameter(double value, Unit unit) : base(value, unit)
        {
        }

        public DoubleDefaultUnitParameter(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            UseValue = info.GetBoolean(UseValueKey);
        }

        protected override void WriteSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            base.WriteSerializationInfo(info, context);
            info.AddValue(UseValueKey, UseValue);
        }

        internal override void Set(InputParameter parameter)
        {
            // The base copies value and units only from a DoubleUnitParameter source; the flag is
            // copied only from this same type.
            base.Set(parameter);

            if (parameter is DoubleDefaultUnitParameter param)
            {
                UseValue = param.UseValue;
                BaseUnit = param.BaseUnit;
            }
               
        }

        protected override void Read(XmlReader reader)
        {
            base.Read(reader);
            UseValue = bool.Parse(reader.GetAttribute(UseValueKey));
        }

        protected override void Write(XmlWriter writer)
        {
            base.Write(writer);
            writer.WriteAttributeString(UseValueKey, UseValue.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Keeps Unit as it is and clears the variable reference when it takes the default.
        /// </summary>
        public void Load(double defaultValue)
        {
            if (!UseValue)
                Set(defaultValue, null);
        }

        /// <summary>
        /// Used by DoubleDefaultUnitPair for accuracy data; same rule as Load(double).
        /// </summary>
        internal void Load(BevelAccuracyParameter parameter)
        {
            if (!UseValue)
                Set(parameter.Value, null);
        }

        internal void Load(StrengthCalculationIso.SterngthParameter defaultValue)
        {
            if (!UseValue)
                Set(defaultValue.Value);
        }

        /// <summary>
        /// Copies value, flag and both units, but leaves VariableHolder and its reference
        /// untouched.
        /// </summary>
        public void Assign(DoubleDefaultUnitParameter other)
        {
            Value = other.Value;
            UseValue = other.UseValue;
            Unit = other.Unit;
            BaseUnit = other.BaseUnit;
        }

        /// <summary>
        /// Same as Assign, but it keeps this parameter's own UseValue flag.
        /// </summary>
        public void AssigWithExceptions(DoubleDefaultUnitParameter other)
        {
            Value = other.Value;
            Unit = other.Unit;
            BaseUnit = other.BaseUnit;
        }


    }

    /// <summary>
    /// Параметр с ссылкой на переменную и единицами измерения.
    /// </summary>
    [Serializable]
    public class RealParameter : InputParameter, IXmlSerializable
    {
        /// <summary>
        /// Held in Unit; implicit conversion returns it in BaseUnit.
        /// </summary>
        public double Value { get; set; }
        public Unit Unit { get; set; }
        [XmlIgnore]
        public Unit BaseUnit { get; private set; }
        /// <summary>
        /// Three states: null means Load never changes the value, false means Load replaces it with
        /// the default, and true keeps the user's value.
        /// </summary>
        public bool? UseValue { get; set; }

        private static readonly string UseValueKey = "UseValue";
        private static readonly string UnitIndexKey = "UnitIndex";

        public RealParameter()
        {
        }

        public RealParameter(double value, Unit unit = null, bool? useValue = null)
        {
            Value = value;
            Unit = unit;
            BaseUnit = unit;
            UseValue = useValue;
        }

        /// <summary>
        /// A new instance has no holder yet, so the check in Assign skips references even when
        /// withRefs is true. Only value, unit and flag are copied.
        /// </summary>
        public RealParameter(RealParameter other, bool withRefs = false)
        {
            Assign(other, withRefs);
        }

        public override bool Regenerate(bool shouldRewrite)
        {
            if (!(VariableHolder?.Value is Variable variable))
                return false;

            // Equal values count as no change, so the parameter reports nothing and keeps its
            // Value.
            if (Utils.DoublesAreEqual(variable.RealValue, Value))
                return false;

            if (shouldRewrite)
                Value = variable.RealValue;
            return true;
        }

        internal override void Set(InputParameter parameter)
        {
            // Cases go from most to least derived; the compiler rejects a base-type case placed
            // before a derived one. In every case BaseUnit becomes the source's Unit, not its
            // BaseUnit, and the variable reference is never touched. A DoubleDefaultVarParameter
            // falls into the last case, so its flag becomes null.
            switch (parameter)
            {
                case RealParameter real:
                    Value = real.Value;
                    Unit = real.Unit;
                    BaseUnit = Unit;
                    UseValue = real.UseValue;
                    break;
                case DoubleDefaultUnitParameter dunit:
                    Value = dunit.Value;
                    Unit = dunit.Unit;
                    BaseUnit = Unit;
                    UseValue = dunit.UseValue;
                    break;
                case DoubleUnitParameter unit:
                    Value = unit.Value;
                    Unit = unit.Unit;
                    BaseUnit = Unit;
                    UseValue = null;

                    break;
                case DoubleParameter double1:
                    Value = double1.Value;
                    Unit = null;
                    BaseUnit = Unit;
                    UseValue = null;
                    break;
            }
        }

        /// <summary>
        /// Clears the reference and keeps Unit, because a null unit argument never replaces Unit.
        /// </summary>
        internal override void SetDouble(double value)
        {
            Set(value, null, null);
        }
        #region Chunk serialization

        public XmlSchema GetSchema() => null;

        public void ReadXml(XmlReader reader)
        {
            // The attributes are read while the reader is still on the element. Disposing the
            // subtree reader then skips any child content, and the final Read moves past the
            // element.
            using (var subReader = reader.ReadSubtree())
            {
                subReader.MoveToContent();

                ReadXmlSubtree(reader);
            }

            reader.Read();
        }

        protected virtual void ReadXmlSubtree(XmlReader reader)
        {
            // Each attribute is optional; a missing one leaves the current field as it is.
            // XmlConvert parses culture-independently.
            string valueAttribute = reader.GetAttribute(ValueKey);
            if (valueAttribute != null)
                Value = XmlConvert.ToDouble(valueAttribute);

            string unitAttribute = reader.GetAttribute(UnitIndexKey);
            if (unitAttribute != null)
            {
                int unitIndex = XmlConvert.ToInt32(unitAttribute);
                Unit = Application.Units.FindUnit(unitIndex);
            }

            string useValueAttribute = reader.GetAttribute(UseValueKey);
            if (useValueAttribute != null)
                UseValue = XmlConvert.ToBoolean(useValueAttribute);
        }

        /// <summary>
        /// Omits Unit and UseValue when they are null; ReadXmlSubtree then keeps its existing
        /// values for them.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(ValueKey, XmlConvert.ToString(Value));
            if (Unit != null)
                writer.WriteAttributeString(UnitIndexKey, XmlConvert.ToString(Unit.Index));
            if (UseValue.HasValue)
                writer.WriteAttributeString(UseValueKey, XmlConvert.ToString(UseValue.Value));
        }

        #endregion

        /// <summary>
        /// With either unit missing, it returns Value unconverted, so a parameter with no unit
        /// works as a plain number.
        /// </summary>
        internal double GetValueAs(Unit unit)
        {
            return Unit == null || unit == null
                ? Value
                : Unit.ConvertTo(unit, Value);
        }

        /// <summary>
        /// Only an explicit false takes the default; null or true keep the current value. The
        /// default is treated as being in BaseUnit, and any reference is cleared.
        /// </summary>
        internal void Load(double defaultValue)
        {
            if (UseValue.HasValue)
            {
                if (!UseValue.Value)
                    Set(defaultValue, null, BaseUnit);
            }
        }

        /// <summary>
        /// Unit changes only when both the current and the new unit are non-null, so a parameter
        /// without a unit never gains one here, and a null argument keeps the current unit. A
        /// variable left at its default clears the reference.
        /// </summary>
        internal void Set(double value, Variable variable = default, Unit unit = default)
        {
            Value = value;
            if (VariableHolder != null) VariableHolder.Value = variable;
            if (Unit != null && unit != null)
            {
                Unit = unit;
            }
        }

        /// <summary>
        /// Converts to BaseUnit only when both units are set; otherwise Value is returned raw.
        /// </summary>
        public static implicit operator double(RealParameter parameter)
        {
            if (parameter.Unit != null && parameter.BaseUnit != null)
            {
                return parameter.GetValueAs(parameter.BaseUnit);
            }
            else
            {
                return parameter.Value;
            }        
        }

        /// <summary>
        /// Needs a holder to exist already; it is called on VariableHolder without a null check.
        /// </summary>
        public void SetHolderIndices(int index, int index1)
        {
            VariableHolder.SetIndices(index, index1);
        }
    }

    /// <summary>
    /// Holds a variable-length list of RealParameter values with shared defaults. New elements get
    /// the stored default value, unit and flag, plus a holder whose index matches their position.
    /// </summary>
    [Serializable]
    public class RealParameterArray : IInputParameter
    {
        #region Data

        [XmlElement("Parameters")]
        public List<RealParameter> Parameters { get; set; } = new List<RealParameter>();

        internal int ParameterCount => Parameters.Count;

        private readonly double _value;
        private readonly Unit _unit;
        /// <summary>
        /// Applied to every element the array creates; these fields are fixed at construction.
        /// </summary>
        private readonly bool? _defaultUseValue;
        private ProxyOperation _owner;
        /// <summary>
        /// Starts at 0 until CreateHolder sets it. Resize gives holders to new elements only while
        /// it is not negative.
        /// </summary>
        private int _code;

        #endregion

        #region Interface

        /// <summary>
        /// Returns null for an out-of-range index instead of throwing.
        /// </summary>
        public RealParameter this[int index] => GetParameter(index);

        public RealParameterArray()
        { }

        /// <summary>
        /// The list starts empty; the defaults are used only when elements are added.
        /// </summary>
        public RealParameterArray(double defaultValue, Unit defaultUnit = default, bool? defaultUseValue = null)
        {
            _value = defaultValue;
            _unit = defaultUnit;
            _defaultUseValue = defaultUseValue;
        }

        /// <summary>
        /// Remembers the owner and code so that elements added later get matching holders, then
        /// gives each existing element a holder indexed by its position.
        /// </summary>
        public void CreateHolder(int id, ProxyOperation owner)
        {
            _owner = owner;
            _code = id;

            int index = 0;
            foreach (var parameter in Parameters)
                parameter.CreateHolder(_code, owner, index++);
        }

        public bool Regenerate(bool shouldRewrite)
        {
            // Starts false, so an empty list reports no change.
            bool retval = false;

            // The result is true when any parameter changed. Every parameter is still
            // regenerated, since the loop never stops early.
            foreach (var parameter in Parameters)
            {
                bool succed = parameter.Regenerate(shouldRewrite);
                if (succed)
                {
                    retval = true;
                }

            }

            return retval;

        }

        public void Assign(IInputParameter otherArrayParameter, bool withReferences)
        {
            if (otherArrayParameter is RealParameterArray other)
            {
                // Resizing first makes the counts equal, so the element-by-element copy below
                // covers the whole source. For example, 1 element against a source of 3 appends
                // two defaults, and then all three are overwritten.
                Resize(other.ParameterCount);
                foreach (var (p, otherP) in Parameters.Zip(other.Parameters, Tuple.Create)
                    .Where(pair => pair.Item1 != null && pair.Item2 != null))
                {
                    // Each element copy also takes UseValue, since InputParameter.Assign assigns
                    // it by default.
                    p.Assign(otherP, withReferences);
                }
            }
        }

        #endregion

        #region Implementation

        internal void Resize(int newSize)
        {
            int size = Parameters.Count;
            // Shrinking drops elements from the end. For example, 5 down to 2 removes indexes 2 to
            // 4.
            if (newSize < size)
                Parameters.RemoveRange(newSize, size - newSize);
            else if (newSize > size)
            {
                for (int index = size; index < newSize; index++)
                {
                    Parameters.Add(new RealParameter(_value, _unit, _defaultUseValue));
                }

                // Holders are created after all elements exist, each indexed by its own position
                // i.
                if (_code >= 0)
                {
                    for (int i = size; i < newSize; i++)
                    {
                        Parameters[i].CreateHolder(_code, _owner, i);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike Resize, this always creates a holder, whatever _code is. It returns the new
        /// element's index, which is the old Count.
        /// </summary>
        internal int AddParameter()
        {
            var parameter = new RealParameter(_value, _unit, _defaultUseValue);
            int index = Parameters.Count;
            parameter.CreateHolder(_code, _owner, index);
            Parameters.Add(parameter);
            return index;
        }


        public void InsertParameter(int index)
        {
            // A negative index is clamped to 0; an index at or past the old count simply appends.
            if (index < 0)
                index = 0;
            int prevSize = ParameterCount;
            AddParameter();
            if (index >= prevSize) return;
            // Shift right from the end: the slot just added at Count-1 takes its left neighbour,
            // down to index, so nothing is overwritten before it is copied. For example, inserting
            // at 1 into [a,b,c] yields [a,b,b,c] after the loop, and slot 1 is then reset to the
            // defaults without a reference.
            for (int i = Parameters.Count - 2; i >= index; i--)
            {
                // Contents are copied, references included, while each object stays in its slot,
                // so every holder keeps an index that matches its position.
                SetRealParameter(Parameters[i + 1], Parameters[i]);

            }
            // Resetting to a fresh default copies the default value, unit and flag, but not a
            // reference; SetDouble then clears the reference held from the shifted neighbour.
            Parameters[index].Assign(new RealParameter(_value, _unit, _defaultUseValue), false);
            Parameters[index].SetDouble(_value);


        }


        internal RealParameter GetParameter(int index)
        {
            return Parameters.IsValidIndex(index) ? Parameters[index] : null;
        }

        /// <summary>
        /// An invalid index does nothing. Otherwise contents shift left and the last slot is
        /// dropped, so removing 1 from [a,b,c] gives [a,c,c] and then [a,c].
        /// </summary>
        internal void RemoveParameter(int index)
        {
            if (!Parameters.IsValidIndex(index)) return;

            for (int i = index + 1; i < Parameters.Count; i++)
            {
                SetRealParameter(Parameters[i - 1], Parameters[i]);
            }

            Parameters.RemoveAt(Math.Max(0, Parameters.Count - 1));

        }

        /// <summary>
        /// Copies with references and with UseValue, so shifted elements keep both their variable
        /// link and their flag.
        /// </summary>
        private void SetRealParameter(RealParameter current, RealParameter other)
        {
            current.Assign(other, true);
        }


        #endregion
    }
}
