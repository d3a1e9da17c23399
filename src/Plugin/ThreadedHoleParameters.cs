/*
 * Exposes a threaded hole's settings as typed properties, each bound by a fixed name to a model
 * variable read and written through the HoleParameters helpers for the hole operation and index
 * given to the constructor. Besides shape, head size and direction, it covers thread length, a
 * thread-through flag, facet choice and countersink angle. The hole diameter is taken from the
 * thread variable "d_M". The static arrays list which shapes are offered for through and blind
 * holes.
 */
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class ThreadedHoleParameters : HoleParameters
    {
        const string ThreadLengthVariable = "l3";

        /// <summary>
        /// A separate flag from ThreadLength; both are kept here regardless of each other's value.
        /// </summary>
        const string IsThreadCutThroughtVariable = "L_threads";

        const string ThroughtHoleTypeVariable = "type_hole_1";
        /// <summary>
        /// Through type is "type_hole_1" and blind type "type_hole_2", the reverse of
        /// PlainHoleParameters, so the two classes' values must not be copied by variable name.
        /// </summary>
        const string BlindHoleTypeVariable = "type_hole_2";

        const string HeadLengthVariable = "hc";
        const string HeadDiameterVariable = "dc";

        /// <summary>
        /// As in the plain class, IsReversed inverts this flag on read and write: IsReversed true
        /// is stored as false.
        /// </summary>
        const string IsReversedVariable = "sym";

        /// <summary>
        /// The standard-facet switch and the user facet value live in separate variables; setting
        /// one here leaves the other unchanged.
        /// </summary>
        const string IsFacetByGostVariable = "c_r_vibor";
        const string UserFacetVariable = "c_r_user";

        const string CounterSinkAngleVariable = "alfz";

        internal HoleType ThroughtHoleType
        {
            get { return GetEnumVariable<HoleType>(ThroughtHoleTypeVariable); }
            set { SetEnumVariable<HoleType>(ThroughtHoleTypeVariable, value); }
        }

        internal HoleType BlindHoleType
        {
            get { return GetEnumVariable<HoleType>(BlindHoleTypeVariable); }
            set { SetEnumVariable<HoleType>(BlindHoleTypeVariable, value); }
        }

        public double ThreadLength
        {
            get { return GetVariableAsDouble(ThreadLengthVariable); }
            set { SetDoubleVariable(ThreadLengthVariable, value); }
        }

        public bool IsThreadCutThrought
        {
            get { return GetVariableAsBool(IsThreadCutThroughtVariable); }
            set { SetBoolVariable(IsThreadCutThroughtVariable, value); }
        }

        public double HeadLength
        {
            get { return GetVariableAsDouble(HeadLengthVariable); }
            set { SetDoubleVariable(HeadLengthVariable, value); }
        }

        public double HeadDiameter
        {
            get { return GetVariableAsDouble(HeadDiameterVariable); }
            set { SetDoubleVariable(HeadDiameterVariable, value); }
        }

        public bool IsReversed
        {
            get { return !GetVariableAsBool(IsReversedVariable); }
            set { SetBoolVariable(IsReversedVariable, !value); }
        }

        public bool IsFacetAutoByGost
        {
            get { return GetVariableAsBool(IsFacetByGostVariable); }
            set { SetBoolVariable(IsFacetByGostVariable, value); }
        }

        public double UserFacet
        {
            get { return GetVariableAsDouble(UserFacetVariable); }
            set { SetDoubleVariable(UserFacetVariable, value); }
        }

        public double CounterSinkAngle
        {
            get { return GetVariableAsDouble(CounterSinkAngleVariable); }
            set { SetDoubleVariable(CounterSinkAngleVariable, value); }
        }

        /// <summary>
        /// Overrides the base diameter variable, so any diameter read or written through the base
        /// uses "d_M".
        /// </summary>
        protected override string DiameterVariable
        {
            get { return "d_M"; }
        }

        public ThreadedHoleParameters(Hole holeOper, int holeIndex) : base(holeOper, holeIndex)
        {

        }

        /// <summary>
        /// Conical is offered for both through and blind holes, TwoChamfers only for through holes.
        /// </summary>
        internal static HoleType[] ThroughtHoleTypes = new HoleType[] { HoleType.Hole, HoleType.Counterbore, HoleType.CounterboreAndCountersink, HoleType.CounterboreAndFace,
            HoleType.Countersink, HoleType.Face, HoleType.Conical, HoleType.TwoChamfers };

        internal static HoleType[] BlindHoleTypes = new HoleType[] { HoleType.Hole, HoleType.Counterbore, HoleType.CounterboreAndCountersink, HoleType.CounterboreAndFace,
            HoleType.Countersink, HoleType.Face, HoleType.Conical };


        /// <summary>
        /// Numbering differs from the plain enum: a stored 7 means TwoChamfers here, and
        /// CounterboreAndCountersink is 8, not 7.
        /// </summary>
        internal enum HoleType
        {
            Hole = 1,
            Counterbore = 2,
            CounterboreAndFace = 3,
            Countersink = 4,
            Face = 5,
            Conical = 6,
            TwoChamfers = 7,
            CounterboreAndCountersink = 8
        }
    }
}
