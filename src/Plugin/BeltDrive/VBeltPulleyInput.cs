/*
 * Holds the settings of a V-belt pulley in a rope-drive model: the selected standard, the width
 * type, the groove-angle choice and a set of geometry parameters kept in the shared parameter
 * collection. Changing Standard drops the cached groove-angle holder and table reader, so both are
 * rebuilt for the new standard on their next access. Recalculate brings in table values through
 * the reader. GrooveAngle overwrites the stored angle with the standard's angle whenever the
 * holder is marked as used. The nested holder classes each wrap one angle enum per standard and
 * turn its current entry into a degree-valued RealParameter.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.RopeDrive;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.BeltDrive
{
    /// <summary>
    /// Класс, содержащий настройки типа detailVbeltpulley
    /// </summary>
    public class VBeltPulleyInput : RopeDriveItemModelGeneratingInputBase
    {
        public override RopeItemTypes Type => RopeItemTypes.VBeltPulley;

        /// <summary>
        /// Backing field that the setter compares against. Assigning the same standard again keeps
        /// the cached holder and reader, so the current angle selection is preserved.
        /// </summary>
        private VBeltPulleyStandards _standard;
        public VBeltPulleyStandards Standard
        {
            get { return _standard; }
            set
            {
                // Clearing both caches only on a real change matters. StandardGrooveAngle and
                // Reader rebuild lazily from Standard, so stale copies would keep serving the old
                // standard's angles and tables.
                if (_standard != value)
                {
                    _standardGrooveAngle = null;
                    _reader = null;
                }
                _standard = value;
            }
        }

        /// <summary>
        /// Copied by Assign together with Standard and RowNumber.
        /// </summary>
        public VBeltWidthType WidthType { get; set; }


        private GroovesAngleEnumHolder _standardGrooveAngle;
        public GroovesAngleEnumHolder StandardGrooveAngle
        {
            get
            {
                // Created lazily from the current Standard. It is null after a standard change, so
                // the first read afterwards yields a fresh holder whose IsUsed starts as false.
                if (_standardGrooveAngle == null)
                {
                    _standardGrooveAngle = GroovesAngleEnumHolder.GetInstance(Standard);
                }
                return _standardGrooveAngle;
            }
            // Lets an assigned holder replace the cached one. It stays in place until Standard
            // changes to a different value.
            set { _standardGrooveAngle = value; }
        }

        /// <summary>
        /// Each of these properties looks up the parameter in the shared collection by code and
        /// this owner on every read, instead of caching it.
        /// </summary>
        public RealParameter OuterDiameter => Parameters.GetParameter(BeltDriveGeometryParameters.VBeltOuterDiameter, this);
        public RealParameter StepBetweenGrooves => Parameters.GetParameter(BeltDriveGeometryParameters.VBeltStepBetweenGrooves, this);
        public RealParameter OffsetFromEndToFirstGroove => Parameters.GetParameter(BeltDriveGeometryParameters.VBeltOffsetFromEndToFirstGroove, this);
        public RealParameter GrooveWidthOnBaseDiameter => Parameters.GetParameter(BeltDriveGeometryParameters.VBeltGrooveWidthOnBaseDiameter, this);
        public RealParameter Rounding => Parameters.GetParameter(BeltDriveGeometryParameters.VBeltGrooveRounding, this);
        public RealParameter HeigthOverBaseDiameter => Parameters.GetParameter(BeltDriveGeometryParameters.HeigthOverBaseDiameter, this);
        public RealParameter HeigthUnderBaseDiameter => Parameters.GetParameter(BeltDriveGeometryParameters.HeigthUnderBaseDiameter, this);
        /// <summary>
        /// Reads go through GetAngleWithUpdate, so simply reading the angle can change the stored
        /// parameter.
        /// </summary>
        public RealParameter GrooveAngle => GetAngleWithUpdate();

        /// <summary>
        /// Fetches the stored angle parameter. When the standard holder is in use, it assigns the
        /// holder's degree value into that parameter before returning it. Otherwise the stored
        /// value is returned as it is, which is 35° until something changes it, as CreateParameters
        /// sets.
        /// </summary>
        private RealParameter GetAngleWithUpdate()
        {
            var angle = Parameters.GetParameter(BeltDriveGeometryParameters.VBeltGrooveAngle, this);
            if (StandardGrooveAngle.IsUsed)
                angle.Assign(StandardGrooveAngle.Value, false);
            return angle;
        }

        private BeltDriveStandardReader _reader;
        /// <summary>
        /// Built on first use by VBeltDriveTablesReader.GetInstance for the current Standard and
        /// this input. The Standard setter resets it to null.
        /// </summary>
        private BeltDriveStandardReader Reader
        {
            get
            {
                if (_reader == null)
                    _reader = VBeltDriveTablesReader.GetInstance(Standard, this);
                return _reader;
            }
        }

        /// <summary>
        /// Creates no parameters. Only the owner overload calls InitializeParameters.
        /// </summary>
        public VBeltPulleyInput() { }

        public VBeltPulleyInput(RopeDriveInputParameters owner) : base(owner)
        {
            InitializeParameters();
        }

        public void UpdateReferences(BeltDriveGeometryInput owner) { }

        /// <summary>
        /// Throws ArgumentNullException when Parameters is null. Otherwise it registers seven
        /// parameters in one AddNew call, each at 0 mm except the groove angle, which starts at
        /// 35°.
        /// </summary>
        public override void CreateParameters()
        {
            if (Parameters == null)
                throw new ArgumentNullException(nameof(Parameters));

            var pGrooveWidthOnBaseDiameterKeyValuePair = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.VBeltGrooveWidthOnBaseDiameter, this);
            var pStepBetweenGroovesKeyValuePair = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.VBeltStepBetweenGrooves, this);
            var pOffsetFromEndToFirstGrooveKeyValuePair = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.VBeltOffsetFromEndToFirstGroove, this);
            var pGrooveAngleKeyValuePair = RopeDriveInputParameters.CreateParameter(35, StandardUnits.Angle.Degree, BeltDriveGeometryParameters.VBeltGrooveAngle, this);
            var pGrooveRoundingKeyValuePair = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.VBeltGrooveRounding, this);
            var pHeigthOverBaseDiameter = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.HeigthOverBaseDiameter, this);
            var pHeigthUnderBaseDiameter = RopeDriveInputParameters.CreateParameter(0, StandardUnits.Length.Millimeter, BeltDriveGeometryParameters.HeigthUnderBaseDiameter, this);


            Parameters.AddNew(pGrooveWidthOnBaseDiameterKeyValuePair,
                              pStepBetweenGroovesKeyValuePair,
                              pOffsetFromEndToFirstGrooveKeyValuePair,
                              pGrooveAngleKeyValuePair,
                              pGrooveRoundingKeyValuePair,
                              pHeigthOverBaseDiameter,
                              pHeigthUnderBaseDiameter);

        }

        public override void InitializeParameters()
        {
            CreateParameters();
        }

        /// <summary>
        /// Codes passed to RemoveByTypes together with this owner when the pulley's parameters are
        /// dropped from the shared collection.
        /// </summary>
        internal BeltDriveGeometryParameters[] GetParameterCodes()
        {
            return new[]
            {
                BeltDriveGeometryParameters.VBeltGrooveWidthOnBaseDiameter,
                BeltDriveGeometryParameters.VBeltStepBetweenGrooves,
                BeltDriveGeometryParameters.VBeltOffsetFromEndToFirstGroove,
                BeltDriveGeometryParameters.VBeltGrooveAngle,
                BeltDriveGeometryParameters.VBeltOuterDiameter,
                BeltDriveGeometryParameters.HeigthOverBaseDiameter,
                BeltDriveGeometryParameters.HeigthUnderBaseDiameter
            };
        }

        public override void RemoveParameters()
        {
            var codes = GetParameterCodes();
            Parameters.RemoveByTypes(this, codes);
        }

        /// <summary>
        /// Termination here does only what RemoveParameters does.
        /// </summary>
        public override void TerminateParameters()
        {
            RemoveParameters();
        }

        /// <summary>
        /// Delegates to the lazily built reader, so the first recalculation after a standard change
        /// works from the new standard's tables.
        /// </summary>
        public override void Recalculate()
        {
            Reader.Update();
        }

        /// <summary>
        /// Copies base state first, then the pulley-specific settings, but only when the source is
        /// also a VBeltPulleyInput. Standard is set before the angle so that a changed standard
        /// discards the old holder. Index and IsUsed are then copied into a holder of the new
        /// standard's type, which matches the source's type.
        /// </summary>
        internal override void Assign(RopeDriveItemInputBase other, bool copyParameters = true)
        {
            base.Assign(other, copyParameters);

            if (other is VBeltPulleyInput otherVBelt)
            {
                Standard = otherVBelt.Standard;
                StandardGrooveAngle.Assign(otherVBelt.StandardGrooveAngle);
                WidthType = otherVBelt.WidthType;
                RowNumber = otherVBelt.RowNumber;
            }
        }

        internal override List<PipePathPoint> SingleRowPoints()
        {
            var lst = new List<PipePathPoint>();
            var rOuter = OuterDiameter.In_mm() / 2;


            var edgeCoord = new PipePathPoint(0, 0, rOuter);

            var line = TypicalGeometricTasks.LineByPointAndAngle(edgeCoord, GrooveAngle.In_deg() + 90);
            var groove = new StraightLine(0, (double)GrooveWidthOnBaseDiameter);
            return null;
        }

        /// <summary>
        /// Abstract wrapper over one angle enum per standard. GetInstance maps each listed
        /// VBeltPulleyStandards value to its holder and falls back to the GOST20889 holder for any
        /// other value.
        /// </summary>
        public abstract class GroovesAngleEnumHolder
        {
            public static GroovesAngleEnumHolder GetInstance(VBeltPulleyStandards std)
            {
                switch (std)
                {
                    case VBeltPulleyStandards.GOST20889:
                        return new GOST20889BeltAnglesHolder();
                    case VBeltPulleyStandards.GOSTR50641:
                        return new GOSTR50641BeltAnglesHolder();
                    case VBeltPulleyStandards.DIN2211:
                        return new DIN2211BeltAnglesHolder();
                    case VBeltPulleyStandards.ISO4183:
                        return new ISO4183BeltAnglesHolder();
                    case VBeltPulleyStandards.ISO5290:
                        return new ISO5290BeltAnglesHolder();
                    default:
                        return new GOST20889BeltAnglesHolder();
                }
            }

            /// <summary>
            /// When true, GetAngleWithUpdate replaces the stored groove angle with Value on every
            /// read of GrooveAngle.
            /// </summary>
            public bool IsUsed { get; set; }
            public abstract int Index { get; set; }

            /// <summary>
            /// Cache shared by the subclasses. Value creates it once and afterwards reloads the
            /// number into the same object, so callers that keep the returned parameter see later
            /// index changes once Value is read again.
            /// </summary>
            protected RealParameter _value;
            public abstract RealParameter Value { get; }

            /// <summary>
            /// Copies only Index and IsUsed. The cached value object is left alone and picks up the
            /// new index on the next Value read.
            /// </summary>
            internal void Assign(GroovesAngleEnumHolder other)
            {
                Index = other.Index;
                IsUsed = other.IsUsed;
            }
        }

        public class GOST20889BeltAnglesHolder : GroovesAngleEnumHolder
        {
            private readonly EnumHolder<GOST20889BeltAngles> _holder = new EnumHolder<GOST20889BeltAngles>();
            public override int Index
            {
                get { return _holder.CurrentIndex; }
                set { _holder.CurrentIndex = value; }
            }

            /// <summary>
            /// The enum's numeric value is used directly as the angle in degrees: an entry whose
            /// underlying value is 36 gives a RealParameter of 36°.
            /// </summary>
            public override RealParameter Value
            {
                get
                {
                    if (_value == null)
                        _value = new RealParameter((int)_holder.Current, StandardUnits.Angle.Degree);
                    else
                        _value.LoadValue((int)_holder.Current);

                    return _value;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as GOST20889BeltAnglesHolder, over the GOSTR50641BeltAngles
        /// enum.
        /// </summary>
        public class GOSTR50641BeltAnglesHolder : GroovesAngleEnumHolder
        {
            private readonly EnumHolder<GOSTR50641BeltAngles> _holder = new EnumHolder<GOSTR50641BeltAngles>();
            public override int Index
            {
                get { return _holder.CurrentIndex; }
                set { _holder.CurrentIndex = value; }
            }

            public override RealParameter Value
            {
                get
                {
                    if (_value == null)
                        _value = new RealParameter((int)_holder.Current, StandardUnits.Angle.Degree);
                    else
                        _value.LoadValue((int)_holder.Current);

                    return _value;
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as GOST20889BeltAnglesHolder, over the DIN2211BeltAngles enum.
        /// </summary>
        public class DIN2211BeltAnglesHolder : GroovesAngleEnumHolder
        {
            private readonly EnumHolder<DIN2211BeltAngles> _holder = new EnumHolder<DIN2211BeltAngles>();
            public override int Index
            {
                get { return _holder.CurrentIndex; }
                set { _holder.CurrentIndex = value; }
            }

            public override RealParameter Value
            {
                get
                {
                    if (_value == null)
                        _value = new RealParameter((int)_holder.Current, StandardUnits.Angle.Degree);
                    else
                        _value.LoadValue((int)_holder.Current);

                    return _value;
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as GOST20889BeltAnglesHolder, over the ISO4183BeltAngles enum.
        /// </summary>
        public class ISO4183BeltAnglesHolder : GroovesAngleEnumHolder
        {
            private readonly EnumHolder<ISO4183BeltAngles> _holder = new EnumHolder<ISO4183BeltAngles>();
            public override int Index
            {
                get { return _holder.CurrentIndex; }
                set { _holder.CurrentIndex = value; }
            }

            public override RealParameter Value
            {
                get
                {
                    if (_value == null)
                        _value = new RealParameter((int)_holder.Current, StandardUnits.Angle.Degree);
                    else
                        _value.LoadValue((int)_holder.Current);

                    return _value;
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as GOST20889BeltAnglesHolder, over the ISO5290Angles enum.
        /// </summary>
        public class ISO5290BeltAnglesHolder : GroovesAngleEnumHolder
        {
            private readonly EnumHolder<ISO5290Angles> _holder = new EnumHolder<ISO5290Angles>();
            public override int Index
            {
                get { return _holder.CurrentIndex; }
                set { _holder.CurrentIndex = value; }
            }

            public override RealParameter Value
            {
                get
                {
                    if (_value == null)
                        _value = new RealParameter((int)_holder.Current, StandardUnits.Angle.Degree);
                    else
                        _value.LoadValue((int)_holder.Current);

                    return _value;
                }
            }
        }


    }


}
