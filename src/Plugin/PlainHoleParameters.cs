/*
 * Exposes a plain hole's settings as typed properties, each bound by a fixed name to a model
 * variable read and written through the HoleParameters helpers for the hole operation and index
 * given to the constructor. The two static arrays list which HoleType shapes are offered for
 * through and blind holes.
 */
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class PlainHoleParameters : HoleParameters
    {
        const string BlindHoleTypeVariable = "type_hole_1";
        /// <summary>
        /// The blind type is stored in "type_hole_1" and the through type in "type_hole_2";
        /// ThreadedHoleParameters binds these two names the other way round.
        /// </summary>
        const string ThroughtHoleTypeVariable = "type_hole_2";

        const string HeadLengthVariable = "hc";
        const string HeadDiameterVariable = "dc";

        //reversed if not reversed
        const string IsReversedVariable = "sym";

        const string FacetVariable = "c_r";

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
            // Both the getter and the setter invert the stored flag, so setting true stores false
            // in "sym" and reading it back gives true.
            get { return !GetVariableAsBool(IsReversedVariable); }
            set { SetBoolVariable(IsReversedVariable, !value); }
        }

        public double Facet
        {
            get { return GetVariableAsDouble(FacetVariable); }
            set { SetDoubleVariable(FacetVariable, value); }
        }

        public PlainHoleParameters(Hole holeOper, int holeIndex) : base(holeOper, holeIndex)
        {

        }

        /// <summary>
        /// Only through holes allow TwoChamfers; the array order, not the enum number, sets the
        /// listing order.
        /// </summary>
        internal static HoleType[] ThroughtHoleTypes = new HoleType[] { HoleType.Hole, HoleType.Counterbore, HoleType.CounterboreAndCountersink, HoleType.CounterboreAndFace,
            HoleType.Countersink, HoleType.Face, HoleType.TwoChamfers };

        internal static HoleType[] BlindHoleTypes = new HoleType[] { HoleType.Hole, HoleType.Counterbore, HoleType.CounterboreAndCountersink, HoleType.CounterboreAndFace,
            HoleType.Countersink, HoleType.Face };


        /// <summary>
        /// These numbers are the stored variable values, so renumbering changes how existing holes
        /// read back; the threaded enum gives 6 to Conical instead.
        /// </summary>
        internal enum HoleType
        {
            Hole = 1,
            Counterbore = 2,
            CounterboreAndFace = 3,
            Countersink = 4,
            Face = 5,
            TwoChamfers = 6,
            CounterboreAndCountersink = 7
        }
    }
}
