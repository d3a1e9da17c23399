/*
 * Reduces each toleranced spline dimension to one value for building geometry. GeometryBuild
 * chooses that value as the nominal, the upper limit, the lower limit or the midpoint of the two
 * limits. Three build classes, for involute, straight-sided and serrated splines, each define a
 * Dimensions enum whose member order fixes array slots. A constructor packs the standard's
 * tolerance data into that order with GetAsArray and passes the array to
 * SplineGeometricProperties.UpdateTolerances. It then maps the array through
 * TolerancedDimansionsRecalculation.CalculationResult and unpacks the result into properties by
 * index. Assign copies values into the parameter objects already held instead of replacing them.
 */
using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.SplineJoints;
using static TFlex.Model.Units.StandardUnits;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Stateless helpers that apply one selection rule to a whole array of toleranced dimensions.
    /// </summary>
    internal static class TolerancedDimansionsRecalculation
    {
        /// <summary>
        /// Signature shared by SetNominal, SetMax, SetMin and SetMid, so CalculationResult can pass
        /// any of them to Calculate.
        /// </summary>
        private delegate DoubleUnitParameter Operation(ParameterTolerances dim);
        /// <summary>
        /// Applies the operation to each element in turn and keeps indexes aligned, so result[i]
        /// belongs to dims[i]. An empty input yields an empty array, and a null element reaches the
        /// operation, where the selectors dereference it.
        /// </summary>
        private static DoubleUnitParameter[] Calculate(Operation operation, ParameterTolerances[] dims)
        {
            var result = new DoubleUnitParameter[dims.Length];
            for (int i = 0; i < dims.Count(); i++)
            {
                result[i] = operation(dims[i]);
            }
            return result;
        }

        /// <summary>
        /// Chooses the selector for the build mode: Upper takes UpperLimit, Lower takes LowerLimit,
        /// MiddleOfTollerance averages the two, and Nominal takes Nominal.
        /// </summary>
        internal static DoubleUnitParameter[] CalculationResult(ParameterTolerances[] input, GeometryBuild build)
        {
            DoubleUnitParameter[] result;
            switch (build)
            {
                case SplineJoints.GeometryBuild.Nominal:
                    result = Calculate(SetNominal, input);
                    break;
                case SplineJoints.GeometryBuild.Upper:
                    result = Calculate(SetMax, input);
                    break;
                case SplineJoints.GeometryBuild.MiddleOfTollerance:
                    result = Calculate(SetMid, input);
                    break;
                case SplineJoints.GeometryBuild.Lower:
                    result = Calculate(SetMin, input);
                    break;
                // Any build value without a case gets nominal geometry, the same as Nominal.
                default:
                    result = Calculate(SetNominal, input);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Upper build returns the dimension's upper limit as stored, with its unit unchanged.
        /// </summary>
        public static DoubleUnitParameter SetMax(ParameterTolerances dim)
        {
            return dim.UpperLimit;
        }

        /// <summary>
        /// Lower build returns the dimension's lower limit as stored.
        /// </summary>
        public static DoubleUnitParameter SetMin(ParameterTolerances dim)
        {
            return dim.LowerLimit;
        }

        /// <summary>
        /// Both limits go through In_mm before averaging, so they are combined in one unit, and the
        /// result is always a millimetre parameter. For example, limits of 24.8 and 25.0 give (24.8
        /// + 25.0) / 2 = 24.9 mm.
        /// </summary>
        public static DoubleUnitParameter SetMid(ParameterTolerances dim)
        {
            return new DoubleUnitParameter((dim.LowerLimit.In_mm() + dim.UpperLimit.In_mm()) / 2, Length.Millimeter);
        }

        /// <summary>
        /// Nominal build, also used as the fallback in CalculationResult.
        /// </summary>
        public static DoubleUnitParameter SetNominal(ParameterTolerances dim)
        {
            return dim.Nominal;
        }
    }

    /// <summary>
    /// Selected geometry for involute splines: seven dimensions including profile shift, built from
    /// DIN 5480, GOST 6033, OST or ISO 4156 tolerance data.
    /// </summary>
    public class InvoluteTolerancedGeometryBuild
    {
        /// <summary>
        /// Member order is the array layout. GetAsArray writes by these indexes while the
        /// constructors read result[0] to result[6] by literal number, so reordering or inserting a
        /// member requires changing both.
        /// </summary>
        public enum Dimensions
        {
            ShaftTipDiam,
            ShaftRootDiam,
            ShaftToothThick,
            HubTipDiam,
            HubRootDiam,
            HubToothWidth,
            ProfileShift
        }

        /// <summary>
        /// Every dimension starts as 0 mm, so an instance made with the parameterless constructor
        /// already holds objects that Assign can copy into.
        /// </summary>
        public DoubleUnitParameter ShaftTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftToothThick { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubToothWidth { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ProfileShift { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

        public InvoluteTolerancedGeometryBuild()
        {
        }

        /// <summary>
        /// All four toleranced constructors follow the same steps and differ only in the GetAsArray
        /// overload they call.
        /// </summary>
        public InvoluteTolerancedGeometryBuild(InvoluteGeometricProperties.ToleranceDIN5480Data din5480, GeometryBuild build)
        {
            var tolerances = GetAsArray(din5480);
            // Runs on the packed array before selection, so anything it changes in the entries
            // shows up in the chosen values.
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            // Indexes 0 to 6 follow the Dimensions order: the shaft's tip, root and tooth
            // thickness, then the hub's tip, root and tooth width, then profile shift.
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
            ProfileShift = result[6];
        }

        public InvoluteTolerancedGeometryBuild(InvoluteGeometricProperties.ToleranceGOST6033Data gost6033, GeometryBuild build)
        {
            var tolerances = GetAsArray(gost6033);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
            ProfileShift = result[6];
        }

        public InvoluteTolerancedGeometryBuild(InvoluteGeometricProperties.ToleranceOSTData ost, GeometryBuild build)
        {
            var tolerances = GetAsArray(ost);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
            ProfileShift = result[6];
        }

        public InvoluteTolerancedGeometryBuild(InvoluteGeometricProperties.ToleranceISO4156Data iso4156, GeometryBuild build)
        {
            var tolerances = GetAsArray(iso4156);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
            ProfileShift = result[6];
        }

        /// <summary>
        /// Calls Assign on each parameter this instance already holds rather than replacing the
        /// property, so the property objects themselves stay the same; other must not be null.
        /// </summary>
        public void Assign(InvoluteTolerancedGeometryBuild other)
        {
            ShaftTipDiam.Assign(other.ShaftTipDiam);
            ShaftRootDiam.Assign(other.ShaftRootDiam);
            ShaftToothThick.Assign(other.ShaftToothThick);
            HubTipDiam.Assign(other.HubTipDiam);
            HubRootDiam.Assign(other.HubRootDiam);
            HubToothWidth.Assign(other.HubToothWidth);
            ProfileShift.Assign(other.ProfileShift);
        }

        private ParameterTolerances[] GetAsArray(InvoluteGeometricProperties.ToleranceGOST6033Data gost6033)
        {
            // Sized from the number of Dimensions members, seven here, so every slot has a
            // matching enum index.
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = gost6033.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = gost6033.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = gost6033.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = gost6033.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = gost6033.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = gost6033.HubToothWidth;
            array[(int)Dimensions.ProfileShift] = gost6033.ProfileShift;
            return array;
        }

        private ParameterTolerances[] GetAsArray(InvoluteGeometricProperties.ToleranceOSTData ost)
        {
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = ost.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = ost.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = ost.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = ost.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = ost.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = ost.HubToothWidth;
            array[(int)Dimensions.ProfileShift] = ost.ProfileShift;
            return array;
        }

        private ParameterTolerances[] GetAsArray(InvoluteGeometricProperties.ToleranceISO4156Data iso)
        {
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = iso.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = iso.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = iso.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = iso.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = iso.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = iso.HubToothWidth;
            array[(int)Dimensions.ProfileShift] = iso.ProfileShift;
            return array;
        }

        private ParameterTolerances[] GetAsArray(InvoluteGeometricProperties.ToleranceDIN5480Data din)
        {
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = din.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = din.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = din.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = din.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = din.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = din.HubToothWidth;
            array[(int)Dimensions.ProfileShift] = din.ProfileShift;
            return array;
        }
    }

    /// <summary>
    /// Straight-sided spline geometry uses the same scheme with six dimensions, no shift term and a
    /// single tolerance source.
    /// </summary>
    public class StraightTolerancedGeometryBuild
    {
        public enum Dimensions
        {
            ShaftTipDiam,
            ShaftRootDiam,
            ShaftToothThick,
            HubTipDiam,
            HubRootDiam,
            HubToothWidth,
        }

        public DoubleUnitParameter ShaftTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftToothThick { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubToothWidth { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

        public StraightTolerancedGeometryBuild()
        {
        }

        /// <summary>
        /// Delegates to Recalculate so the same steps can also run later on an existing instance.
        /// </summary>
        public StraightTolerancedGeometryBuild(StraightGeometricProperties.Tolerance straight, GeometryBuild build)
        {
            Recalculate(straight, build);
        }

        /// <summary>
        /// Unlike Assign, this replaces every property with the result objects, so references to
        /// the previous parameter objects are not updated.
        /// </summary>
        public void Recalculate(StraightGeometricProperties.Tolerance straight, GeometryBuild build)
        {
            var tolerances = GetAsArray(straight);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            // Indexes 0 to 5 follow this class's Dimensions order.
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
        }

        private ParameterTolerances[] GetAsArray(StraightGeometricProperties.Tolerance straight)
        {
            // Six slots, one per Dimensions member of this class.
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = straight.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = straight.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = straight.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = straight.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = straight.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = straight.HubToothWidth;
            return array;
        }

        /// <summary>
        /// Copies into the existing parameter objects, as the involute Assign does; other must not
        /// be null.
        /// </summary>
        public void Assign(StraightTolerancedGeometryBuild other)
        {
            ShaftTipDiam.Assign(other.ShaftTipDiam);
            ShaftRootDiam.Assign(other.ShaftRootDiam);
            ShaftToothThick.Assign(other.ShaftToothThick);
            HubTipDiam.Assign(other.HubTipDiam);
            HubRootDiam.Assign(other.HubRootDiam);
            HubToothWidth.Assign(other.HubToothWidth);
        }
    }

    /// <summary>
    /// Serrated spline geometry: six dimensions plus a tooth shift in slot 6, built from OST 100092
    /// or DIN 5481 tolerance data.
    /// </summary>
    public class SerrToleranceGeometryBuild
    {
        public enum Dimensions
        {
            ShaftTipDiam,
            ShaftRootDiam,
            ShaftToothThick,
            HubTipDiam,
            HubRootDiam,
            HubToothWidth,
            ToothShift,
        }
        public DoubleUnitParameter ShaftTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ShaftToothThick { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubTipDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubRootDiam { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter HubToothWidth { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);
        public DoubleUnitParameter ToothShift { get; set; } = new DoubleUnitParameter(0, Length.Millimeter);

        /// <summary>
        /// Runs the same pack, update, select and unpack steps as the involute constructors, using
        /// the OST tolerance overload of GetAsArray.
        /// </summary>
        public SerrToleranceGeometryBuild(SerrationGeometricProperties.ToleranceOST100092 ost, GeometryBuild build)
        {
            var tolerances = GetAsArray(ost);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            HubToothWidth = result[5];
            ToothShift = result[6];
        }

        public SerrToleranceGeometryBuild(SerrationGeometricProperties.ToleranceDIN5481 din, GeometryBuild build)
        {
            var tolerances = GetAsArray(din);
            SplineGeometricProperties.UpdateTolerances(tolerances);
            var result = TolerancedDimansionsRecalculation.CalculationResult(tolerances, build);
            ShaftTipDiam = result[0];
            ShaftRootDiam = result[1];
            ShaftToothThick = result[2];
            HubTipDiam = result[3];
            HubRootDiam = result[4];
            // Assigned before HubToothWidth here, which changes nothing because each property
            // reads its own fixed index.
            ToothShift = result[6];
            HubToothWidth = result[5];
        }

        /// <summary>
        /// Leaves all seven dimensions at their 0 mm defaults.
        /// </summary>
        public SerrToleranceGeometryBuild()
        {
        }

        /// <summary>
        /// Copies every dimension, including ToothShift, from the other instance.
        /// </summary>
        public void Assign(SerrToleranceGeometryBuild other)
        {
            ShaftTipDiam.Assign(other.ShaftTipDiam);
            ShaftRootDiam.Assign(other.ShaftRootDiam);
            ShaftToothThick.Assign(other.ShaftToothThick);
            HubTipDiam.Assign(other.HubTipDiam);
            HubRootDiam.Assign(other.HubRootDiam);
            HubToothWidth.Assign(other.HubToothWidth);
            ToothShift.Assign(other.ToothShift);
        }
        /// <summary>
        /// Packs DIN 5481 data into slots ordered by this class's Dimensions enum, with ToothShift
        /// last at index 6.
        /// </summary>
        private ParameterTolerances[] GetAsArray(SerrationGeometricProperties.ToleranceDIN5481 din)
        {
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = din.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = din.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = din.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = din.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = din.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = din.HubToothWidth;
            array[(int)Dimensions.ToothShift] = din.ToothShift;
            return array;
        }

        /// <summary>
        /// Uses the same layout as the DIN 5481 overload, filled from the OST data.
        /// </summary>
        private ParameterTolerances[] GetAsArray(SerrationGeometricProperties.ToleranceOST100092 ost)
        {
            var array = new ParameterTolerances[Utils.GetEnumArray<Dimensions>().Length];
            array[(int)Dimensions.ShaftTipDiam] = ost.ShaftTipDiam;
            array[(int)Dimensions.ShaftRootDiam] = ost.ShaftRootDiam;
            array[(int)Dimensions.ShaftToothThick] = ost.ShaftToothThick;
            array[(int)Dimensions.HubTipDiam] = ost.HubTipDiam;
            array[(int)Dimensions.HubRootDiam] = ost.HubRootDiam;
            array[(int)Dimensions.HubToothWidth] = ost.HubToothWidth;
            array[(int)Dimensions.ToothShift] = ost.ToothShift;
            return array;
        }
    }
}
