/*
 * Holds the input and derived dimensions of a serration spline joint and turns them into the data
 * a prototype builder consumes. Nominal values come from one row of a standard table, picked by
 * NominalSizeItemId, through DimensionsOST100092 or DimensionsDIN5481. Each of these keeps any
 * parameter whose UseValue flag is set and writes its results back with AssignStandardDimensions.
 * UpdateDimensions then copies those nominals into the tolerance set of the selected standard and
 * rebuilds Toleranced, whose values GetPrototypeData passes into the serration, involute and
 * trochoid inputs. DrawingReportData reads the same state to fill a drawing table for either the
 * shaft or the hub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Serration variant of the spline properties. Standard decides which table, tolerance set and
    /// report branch apply. Most public parameters are DoubleDefault objects whose UseValue flag
    /// lets a user value override the table value.
    /// </summary>
    public class SerrationGeometricProperties : SplineGeometricProperties
    {
        /// <summary>
        /// Rebuilt on every GetPrototypeData call from the shaft's toleranced diameters and tooth
        /// thickness, then handed on as ShaftSerrGeomObj.
        /// </summary>
        private SerrationSplineGeometryObjects _shaftSerrSpline;
        /// <summary>
        /// Both involute fields are built from the same InvoluteGeomObjectsInput, and only when
        /// ShaftSection is Involute. For any other section they keep what an earlier call left,
        /// which is null until then, and that value still goes into the involute prototype input.
        /// </summary>
        private InvoluteSplineGeometryObjects _hubInvSpline;
        private InvoluteSplineGeometryObjects _shaftInvSpline;

        /// <summary>
        /// Lets base-class code tell this properties object apart from other spline kinds without a
        /// type check.
        /// </summary>
        internal override SplineType Type => SplineType.Serration;

        /// <summary>
        /// Picks the table, tolerance set and report layout. Only OST100092 and DIN5481 are
        /// handled. For any other value, UpdateStandardValues and UpdateDimensions change nothing,
        /// and DrawingReportData leaves every property null.
        /// </summary>
        public SerrSplineStandard Standard { get; set; }

        #region Input values

        /// <summary>
        /// The same Version feeds both serration inputs, both groove versions of the segment input,
        /// and SelectInvoluteBottom, so shaft and hub always share one groove version.
        /// </summary>
        public SerrationVersions Version { get; set; }

        /// <summary>
        /// Only the Involute value makes GetPrototypeData create involute geometry objects. The
        /// section also travels in the segment input and in PrototypeInput.Section.
        /// </summary>
        public SerratShaftSection ShaftSection { get; set; }

        /// <summary>
        /// When UseValue is false, the table row decides the value, and these initial values hold
        /// only until a standard lookup assigns standard dimensions.
        /// </summary>
        public DoubleDefaultVarParameter Module { get; set; } = new DoubleDefaultVarParameter(5.0);

        public DoubleDefaultVarParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(6.0);

        public DoubleDefaultUnitParameter TeethThickness { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter GrooveWidth { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter PitchDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Only DrawingReportData reads Pitch. No lookup in this class assigns it, and
        /// GetInputParameters does not list it.
        /// </summary>
        public DoubleDefaultUnitParameter Pitch { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter HubTeethAngle { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Angle.Degree);

        public DoubleDefaultUnitParameter ShaftTeethAngle { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Angle.Degree);

        public DoubleDefaultUnitParameter HubTipDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ShaftTipDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter HubGrooveRoundDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ShaftGrooveRoundDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter HubIntersectDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ShaftIntersectDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter HubRoundStartDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter ShaftRoundStartDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Both standard helpers give InvoluteModule the same standard value as Module for the
        /// current row.
        /// </summary>
        public DoubleDefaultVarParameter InvoluteModule { get; set; } = new DoubleDefaultVarParameter(26);

        /// <summary>
        /// The standard value is the shaft tooth thickness. GetPrototypeData subtracts this width
        /// from the toleranced shaft tooth thickness to get the involute deviation.
        /// </summary>
        public DoubleDefaultUnitParameter InvoluteToothWidth { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter PressureAngle { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Angle.Degree);

        public DoubleDefaultUnitParameter InvoluteBaseDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary>
        /// When UseValue is false, both standard helpers set this to 0 mm. The trochoid Shift reads
        /// this nominal, while delta1 in GetPrototypeData reads the toleranced tooth shift.
        /// </summary>
        public DoubleDefaultUnitParameter ToothShift { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Passed both as the involute segment SplineDegree and as the trochoid fillet degree.
        /// </summary>
        public int SplineDegree { get; set; } = 3;

        /// <summary>
        /// Passed both as the involute point count and as the trochoid fillet point count.
        /// </summary>
        public int PointNumber { get; set; } = 50;

        /// <summary>
        /// Each standard keeps its own tolerance set, so switching Standard keeps the other set's
        /// values. SetDefaultValues on either set returns at once unless Standard matches it.
        /// </summary>
        public ToleranceDIN5481 ToleranceDIN { get; set; } = new ToleranceDIN5481();

        public ToleranceOST100092 ToleranceOST { get; set; } = new ToleranceOST100092();

        /// <summary>
        /// Replaced by a new instance on each UpdateDimensions run for a handled standard.
        /// GetShaftTipDiameter, GetHubTipDiameter and GetPrototypeData read the limit-adjusted
        /// values from it.
        /// </summary>
        public SerrToleranceGeometryBuild Toleranced { get; set; } = new SerrToleranceGeometryBuild();

        #endregion

        /// <summary>
        /// Calls base.Assign first. It then copies the enum choices and curve settings, and
        /// delegates to each tolerance set's own Assign, which copies into the existing objects
        /// rather than sharing the source's.
        /// </summary>
        public override void Assign(SplineGeometricProperties other)
        {
            base.Assign(other);
            // If the source is a different spline kind, only what base.Assign copied changes.
            if (!(other is SerrationGeometricProperties src))
                return;

            Standard = src.Standard;
            Version = src.Version;
            ShaftSection = src.ShaftSection;
            SplineDegree = src.SplineDegree;
            PointNumber = src.PointNumber;
            ToleranceOST.Assign(src.ToleranceOST);
            ToleranceDIN.Assign(src.ToleranceDIN);
            Toleranced.Assign(src.Toleranced);

        }

        /// <summary>
        /// Ignores the passed geometry and only refreshes the standard nominals for the current
        /// row.
        /// </summary>
        internal override void LoadIntermediate(SplineGeometry splineGeometry)
        {
            UpdateStandardValues();
        }

        /// <summary>
        /// Returns the toleranced value, so it reflects the last UpdateDimensions run, not the
        /// ShaftTipDiameter input directly.
        /// </summary>
        public override DoubleUnitParameter GetShaftTipDiameter()
        {
            return Toleranced.ShaftTipDiam;
        }

        /// <summary>
        /// Re-runs the table lookup so every parameter's standard dimension matches the current row
        /// and override flags.
        /// </summary>
        public override void SetUseValueFalse()
        {
            UpdateStandardValues();
        }

        internal override void OnBeforeRecalculate(SplineJointDialogHandler handler)
        {

        }

        /// <summary>
        /// Maps a geometry parameter id to the live parameter object, so callers edit this object's
        /// state. Any id not listed, such as pitch diameter or pressure angle, gives null, and
        /// callers must handle that.
        /// </summary>
        internal override InputParameter GetParameter(SplineGeometryParameters geometryParameter)
        {
            switch (geometryParameter)
            {
                case SplineGeometryParameters.SerrationModule:
                    return Module;
                case SplineGeometryParameters.SerrationTeethNumber:
                    return TeethNumber;
                case SplineGeometryParameters.SerrationShaftToothAngle:
                    return ShaftTeethAngle;
                case SplineGeometryParameters.SerrationShaftTipDiameter:
                    return ShaftTipDiameter;
                case SplineGeometryParameters.SerrationHubTipDiameter:
                    return HubTipDiameter;
                case SplineGeometryParameters.SerrationHubRootDiameterByRounding:
                    return HubRoundStartDiameter;
                case SplineGeometryParameters.SerrationToothToothThickness:
                    return TeethThickness;
                case SplineGeometryParameters.SerrationToothGrooveWidth:
                    return GrooveWidth;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the prototype input in a fixed order: standard nominals first, then chamfer and
        /// rounding, then the tolerance rebuild, then all inputs from Toleranced. Each call also
        /// replaces the cached geometry objects in the private fields.
        /// </summary>
        internal override PrototypeData GetPrototypeData(TFlex.Gears.Plugin.ProxyObjects.SplineJoint splineJoint)
        {
            // Must come first, because both the chamfer step and UpdateDimensions read nominals
            // that this lookup writes into the parameters.
            UpdateStandardValues();
            SplineJointInput splineJointInput = splineJoint.Input;
            ChamferInput chamferInput = splineJoint.Input.ChamferInput;
            // A.38  Rounding, chamfer

            ChamferRounding = ChamfRoundOutput(ChamfUserInput(chamferInput));

            // Rebuilds Toleranced from the fresh nominals. Every Toleranced read below depends on
            // this call having run.
            UpdateDimensions();

            // Shaft-side serration data. It uses the toleranced shaft tooth thickness and passes
            // the nominal intersect diameters, shaft tooth angle and pitch diameter unchanged.
            SerrationGeomObjectsInput serrationData = new SerrationGeomObjectsInput()
            {
                ChamferRounding = ChamferRounding,
                DiamD0 = HubIntersectDiameter.In_mm(),
                Diamd0 = ShaftIntersectDiameter.In_mm(),
                ShaftGrooveAngle = ShaftTeethAngle.In_deg(),
                PitchDiam = PitchDiameter.In_mm(),
                Versions = Version,
                Diamda = Toleranced.ShaftTipDiam.In_mm(),
                Diamdf = Toleranced.ShaftRootDiam.In_mm(),
                Diamda1 = Toleranced.HubTipDiam.In_mm(),
                Diamdf1 = Toleranced.HubRootDiam.In_mm(),
                ToothThick = Toleranced.ShaftToothThick.In_mm(),
                TeethNumber = (double)TeethNumber
            };

            // Same as the shaft data except ToothThick, which takes the toleranced hub tooth
            // width. Below, only its Versions is read, to pick the involute bottom.
            SerrationGeomObjectsInput hubSerrationData = new SerrationGeomObjectsInput()
            {
                ChamferRounding = ChamferRounding,
                DiamD0 = HubIntersectDiameter.In_mm(),
                Diamd0 = ShaftIntersectDiameter.In_mm(),
                ShaftGrooveAngle = ShaftTeethAngle.In_deg(),
                PitchDiam = PitchDiameter.In_mm(),
                Versions = Version,
                Diamda = Toleranced.ShaftTipDiam.In_mm(),
                Diamdf = Toleranced.ShaftRootDiam.In_mm(),
                Diamda1 = Toleranced.HubTipDiam.In_mm(),
                Diamdf1 = Toleranced.HubRootDiam.In_mm(),
                ToothThick = Toleranced.HubToothWidth.In_mm(),
                TeethNumber = (double)TeethNumber
            };

            // Only the shaft gets a serration geometry object. The hub side of the prototype is
            // fed through the segment input and the involute data.
            _shaftSerrSpline = new SerrationSplineGeometryObjects(serrationData);

            // Gap between the toleranced shaft tooth thickness and the involute tooth width, in
            // mm. For example, 3.10 − 3.14 gives −0.04, which becomes InvoluteDeviation.
            double delta = Toleranced.ShaftToothThick.In_mm() - InvoluteToothWidth.In_mm();

            // Worked example: a toleranced shift of 0.1 mm, module 1 and a 30° pressure angle give
            // 2 × 0.1 × tan 30° ≈ 0.1155. A module of zero makes this an infinite or NaN double
            // rather than an exception.
            double delta1 = 2 * (Toleranced.ToothShift.In_mm() / (double)Module) * Math.Tan(PressureAngle.In_Rad());

            // Calc initial data
            SerrationSegmentCalcInput segmentCalcInput = new SerrationSegmentCalcInput
            {
                HubToothRoot = ChamferRounding.HubToothRoot,
                HubToothTip = ChamferRounding.HubToothTip,
                ShaftToothRoot = ChamferRounding.ShaftToothRoot,
                ShaftToothTip = ChamferRounding.ShaftToothTip,
                SerrationSplineStandard = Standard,
                ShaftSection = ShaftSection,
                HubGrooveVersion = Version,
                ShaftGrooveVersion = Version
            };

            // The involute objects depend on the toleranced root and tip diameters, so they are
            // created after UpdateDimensions and from the same Toleranced instance as the
            // serration data.
            if (ShaftSection == SerratShaftSection.Involute)
            {
                InvoluteGeomObjectsInput involuteSpline = new InvoluteGeomObjectsInput()
                {
                    BaseDiam = InvoluteBaseDiameter.In_mm(),
                    Module = (double)Module,
                    PitchDiam = PitchDiameter.In_mm(),
                    FilletStartDiamShaft = ShaftRoundStartDiameter.In_mm(),
                    FilletStartDiamHub = HubRoundStartDiameter.In_mm(),
                    TeethNumber = (double)TeethNumber,
                    ShaftRootDiam = Toleranced.ShaftRootDiam.In_mm(),
                    ShaftTipDiameter = Toleranced.ShaftTipDiam.In_mm(),
                    HubRootDiameter = Toleranced.HubRootDiam.In_mm(),
                    HubTipDiameter = Toleranced.HubTipDiam.In_mm(),
                    InvoluteDeviation = delta
                };

                _shaftInvSpline = new InvoluteSplineGeometryObjects(involuteSpline);
                _hubInvSpline = new InvoluteSplineGeometryObjects(involuteSpline);
            }

            // The segment input always uses ISO4156 with a flat bottom, whatever Version says. The
            // version-dependent bottom reaches the builder only through the Bottom field of the
            // involute prototype input.
            InvoluteSegmentsCalcInput involuteSegments = new InvoluteSegmentsCalcInput()
            {
                InvoluteSplineStandard = InvoluteSplineStandard.ISO4156,
                Involute_SplineBottom = InvoluteSplineBottom.Flat,
                ToleranceLimits = Limits,
                PressAngleDeg = PressureAngle.In_deg(),
                TeethNumber = (double)TeethNumber,
                SplineDegree = SplineDegree,
                InvolutePointNumber = PointNumber,
            };

            // Trochoid input for the shaft fillet. The rack rounding is fixed at 0.5.
            // ShaftAngleThicknessPitch is the angle, in radians, of an arc as long as
            // TeethThickness on the pitch circle. The start and end diameters take the shaft and
            // hub round-start diameters.
            ThrohoidCurve.ThrohoidInputData throhoidData = new ThrohoidCurve.ThrohoidInputData()
            {
                PitchDiameter = PitchDiameter.In_mm(),
                ShaftRackRounding = 0.5,
                ShaftToothRootDiam = Toleranced.ShaftRootDiam.In_mm(),
                HubToothRootDiam = Toleranced.HubRootDiam.In_mm(),
                PressAngleDeg = PressureAngle.In_deg(),
                ShaftTipDiam = Toleranced.ShaftTipDiam.In_mm(),
                HubTipDiam = Toleranced.HubTipDiam.In_mm(),
                ShaftFilletPointNumber = PointNumber,
                ShaftFilletDegree = SplineDegree,
                Module = (double)Module,
                TeethNumber = (double)TeethNumber,
                Delta = delta1,
                BaseDiam = InvoluteBaseDiameter.In_mm(),
                ShaftRootDiam = Toleranced.ShaftRootDiam.In_mm(),
                Shift = (double)ToothShift,
                ShaftAngleThicknessPitch = new Circle().ArcAngle(TeethThickness.In_mm(), PitchDiameter.In_mm()).In_Rad(),
                ShaftStartDiam = ShaftRoundStartDiameter.In_mm(),
                ShaftEndDiam = HubRoundStartDiameter.In_mm()
            };

            // Wraps the involute pieces in the involute properties' own prototype input, so the
            // builder can reuse the involute path when the shaft section is involute.
            InvoluteGeometricProperties.PrototypeInput involuteData = new InvoluteGeometricProperties.PrototypeInput()
            {
                SegmentCalcInput = involuteSegments,
                ShaftGeomObj = _shaftInvSpline,
                HubGeomObj = _hubInvSpline,
                ThrohoidData = throhoidData,
                ChamferRounding = ChamferRounding,
                WheelCutter = splineJoint.Input.ToolInput.ToolDiameter.In_mm(),
                Tool = splineJoint.Input.ToolInput.ToolGeometry,
                Bottom = SelectInvoluteBottom(hubSerrationData.Versions),
                Delta = delta1,
                ShaftSplineLength = splineJointInput.GeometricProperties.ShaftSplineLength.In_mm(),
                HubSplineLength = splineJointInput.GeometricProperties.HubSplineLength.In_mm()
            };

            // Combines the serration and involute inputs with the tool data, spline lengths and
            // rotation angles. The initial rotation comes from the intermediate calculation and
            // the user angle from the face selection, in degrees.
            var serrationPropsInput = new SerrationGeometricProperties.PrototypeInput()
            {
                SerrSegmentCalcInput = segmentCalcInput,
                InvoluteData = involuteData,
                ShaftSerrGeomObj = _shaftSerrSpline,
                Section = ShaftSection,
                ChamferRounding = ChamferRounding,
                Versions = Version,
                WheelCutter = splineJoint.Input.ToolInput.ToolDiameter.In_mm(),
                Tool = splineJoint.Input.ToolInput.ToolGeometry,
                TeethNumber = (double)TeethNumber,
                ShaftSplineLength = splineJointInput.GeometricProperties.ShaftSplineLength.In_mm(),
                HubSplineLength = splineJointInput.GeometricProperties.HubSplineLength.In_mm(),
                InitialRotationAngle = splineJoint.Input.IntermediateCalculation.AdditionalAngle,
                UserRotationAngle = splineJoint.Input.FaceSelectionInput.Angle.In_deg(),
            };
            // The result carries only this PrototypeInput. The geometry objects it references are
            // the ones just stored in the private fields.
            return new PrototypeData(serrationPropsInput);
        }

        /// <summary>
        /// Translates the serration groove version into the involute bottom shape. Any other
        /// version falls back to Flat.
        /// </summary>
        private InvoluteSplineBottom SelectInvoluteBottom(SerrationVersions version)
        {
            switch (version)
            {
                case SerrationVersions.DiameterBottom: return InvoluteSplineBottom.Flat;
                case SerrationVersions.RoundedBottom: return InvoluteSplineBottom.Rounded;
                case SerrationVersions.HalfCircleBottom: return InvoluteSplineBottom.HalfCircle;
                default: return InvoluteSplineBottom.Flat;
            }
        }

        /// <summary>
        /// Runs the matching tolerance set's SetDefaultValues, then wraps that set together with
        /// GeometryBuild in a new SerrToleranceGeometryBuild. Call this after the standard lookup,
        /// because SetDefaultValues copies the current nominals.
        /// </summary>
        internal override void UpdateDimensions()
        {
            switch (Standard)
            {
                case SerrSplineStandard.DIN5481:

                    ToleranceDIN.SetDefaultValues(this);
                    Toleranced = new SerrToleranceGeometryBuild(ToleranceDIN, GeometryBuild);
                    break;

                case SerrSplineStandard.OST100092:
                    ToleranceOST.SetDefaultValues(this);
                    Toleranced = new SerrToleranceGeometryBuild(ToleranceOST, GeometryBuild);
                    break;
            }
        }

        /// <summary>
        /// A lazy iterator that yields 19 parameters in a fixed order. It returns the objects
        /// current at enumeration time, so a later lookup that replaces none of them is still seen.
        /// GrooveWidth and Pitch are not in the sequence.
        /// </summary>
        public override IEnumerable<InputParameter> GetInputParameters()
        {
            yield return Module;
            yield return TeethNumber;
            yield return TeethThickness;
            yield return PitchDiameter;
            yield return HubTeethAngle;
            yield return ShaftTeethAngle;
            yield return HubTipDiameter;
            yield return ShaftTipDiameter;
            yield return HubGrooveRoundDiameter;
            yield return ShaftGrooveRoundDiameter;
            yield return HubIntersectDiameter;
            yield return ShaftIntersectDiameter;
            yield return HubRoundStartDiameter;
            yield return ShaftRoundStartDiameter;
            yield return InvoluteModule;
            yield return InvoluteToothWidth;
            yield return PressureAngle;
            yield return InvoluteBaseDiameter;
            yield return ToothShift;
        }

        /// <summary>
        /// Like GetShaftTipDiameter, this reads Toleranced, so it is only current after
        /// UpdateDimensions.
        /// </summary>
        public override DoubleUnitParameter GetHubTipDiameter()
        {
            return Toleranced.HubTipDiam;
        }

        /// <summary>
        /// The helper objects are created only for their constructors' side effect of writing
        /// standard dimensions into this instance. The created objects are then discarded. Any
        /// other Standard value leaves all parameters untouched.
        /// </summary>
        protected override void UpdateStandardValues()
        {
            switch (Standard)
            {
                case SerrSplineStandard.OST100092:
                    new DimensionsOST100092(NominalSizeItemId, this);
                    break;
                case SerrSplineStandard.DIN5481:
                    new DimensionsDIN5481(NominalSizeItemId, this);
                    break;
            }
        }

        // Calculation of chamfer and rounding data for all circles

        private static ChamferInput SerrDefChamfCalculation(double shaftTipsDiam, double shaftRootDiam,
            double shaftSideIntersDiam, double hubTipsDiam, double hubRootDiam,
            double hubSideIntersDiam, double shaftAngle)
        {
            // Builds six circles from the given diameters, then finds four rounding radii by
            // intersecting them with a flank line. Each radius is divided by 5 to fill every
            // chamfer field for shaft root and tip and hub root and tip.
            Circle shaftTipCircle = TypicalGeometricTasks.SplineCircle(shaftTipsDiam);
            Circle shaftRootCircle = TypicalGeometricTasks.SplineCircle(shaftRootDiam);
            Circle shaftIntersCircle = TypicalGeometricTasks.SplineCircle(shaftSideIntersDiam);
            Circle hubTipCircle = TypicalGeometricTasks.SplineCircle(hubTipsDiam);
            Circle hubRootCircle = TypicalGeometricTasks.SplineCircle(hubRootDiam);
            Circle hubIntersCircle = TypicalGeometricTasks.SplineCircle(hubSideIntersDiam);

            ChamferInput chamferInput = new ChamferInput();

            #region For Shaft

            // Line tangent to the side cylinder
            StraightLine tangentLine = new StraightLine();
            // The flank line has intercept equal to the side-intersection radius and slope tan(90°
            // − angle/2). For a 90° tooth angle, the slope is tan 45° = 1.
            tangentLine.Faktor_b = shaftIntersCircle.Radius;
            tangentLine.TangensAlfa = Math.Tan(GeneralUtils.Utils.DegreeToRadians(90 - shaftAngle / 2));

            // The true argument is passed unchanged to each CircleAndLineIntersection call, so all
            // intersections here use the same choice of root.
            PipePathPoint intersectionShaftTip = TypicalGeometricTasks.CircleAndLineIntersection(shaftTipCircle, tangentLine, true);
            PipePathPoint intersectionShaftRoot = TypicalGeometricTasks.CircleAndLineIntersection(shaftRootCircle, tangentLine, true);
            PipePathPoint intersectionHubMinDiam = TypicalGeometricTasks.CircleAndLineIntersection(hubIntersCircle, tangentLine, true);

            // Line tangent to the minimum diameter of the coupling and to the diameter of the top
            StraightLine tangentLineHub = TypicalGeometricTasks.LineByTwoPoints(hubIntersCircle.Center, intersectionHubMinDiam);
            // The line through the hub circle's centre and its flank intersection meets the shaft
            // tip circle at the point used for the shaft tip rounding.
            PipePathPoint intersectionSerrShaftTip = TypicalGeometricTasks.CircleAndLineIntersection(shaftTipCircle, tangentLineHub, true);

            // Line parallel to the point specified and to the side cylinder
            StraightLine calculationLine = TypicalGeometricTasks
                .LineNormalToLineThrPoint(TypicalGeometricTasks
                        .ParallLineThrPoint(intersectionSerrShaftTip, tangentLine), intersectionShaftTip);

            // Where the perpendicular through the tip intersection meets the flank line, the
            // distance from that point to intersectionSerrShaftTip gives the shaft tip rounding
            // radius.
            PipePathPoint intersectionShaftTipPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(tangentLine, calculationLine);
            // A plain 3D Euclidean distance, so a point with NaN coordinates, as from a missed
            // intersection, makes the radius NaN.
            double shaftTipRoundingRadius = Math.Sqrt(Math.Pow(intersectionSerrShaftTip.Z - intersectionShaftTipPoint.Z, 2) +
                        Math.Pow(intersectionSerrShaftTip.X - intersectionShaftTipPoint.X, 2) +
                        Math.Pow(intersectionSerrShaftTip.Y - intersectionShaftTipPoint.Y, 2));

            // A reference point on the axis at the shaft root radius. The root rounding radius is
            // its distance to the foot of the normal on the flank.
            PipePathPoint zero = new PipePathPoint() { X = 0, Y = 0, Z = shaftRootCircle.Radius };

            // Line normal to the side face of the profile and passing through the root diameter of the shaft
            StraightLine normalLineShaftRoot = TypicalGeometricTasks.LineNormalToLineThrPoint(tangentLine, intersectionShaftRoot);

            // Profile rounding on the shaft base diameter
            PipePathPoint intersectionShaftPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(tangentLine, normalLineShaftRoot);
            double shaftRootRoundingRadius = Math.Sqrt(Math.Pow(zero.Z - intersectionShaftPoint.Z, 2) +
                                                      Math.Pow(zero.X - intersectionShaftPoint.X, 2) +
                                                      Math.Pow(zero.Y - intersectionShaftPoint.Y, 2));
            #endregion

            #region For Hub

            // The hub radii use the same flank line as the shaft, so the shaft and hub roundings
            // share one side geometry.
            PipePathPoint intersectionHubRoot = TypicalGeometricTasks.CircleAndLineIntersection(hubRootCircle, tangentLine, true);
            PipePathPoint intersectionHubTip = TypicalGeometricTasks.CircleAndLineIntersection(hubTipCircle, tangentLine, true);
            // A point at the hub tip radius on the same axis. A line through it, parallel to the
            // flank, sets the direction of the normal used for the tip radius.
            PipePathPoint hubTipLowPoint = new PipePathPoint() { Z = hubTipCircle.Radius, X = 0, Y = 0 };

            // Point on the line normal to the side face of the profile and passing through the Tip diameter of the Hub
            PipePathPoint hubNormalLineToSide = TypicalGeometricTasks.LineNormalToLineThrPoint(TypicalGeometricTasks.ParallLineThrPoint(hubTipLowPoint, tangentLine), intersectionHubTip)
                .PointOnLineByY(0);

            // Profile Rounding on Hub Tip Diameter
            double hubTipRoundingRadius = Math.Sqrt(Math.Pow(hubNormalLineToSide.Z - intersectionHubTip.Z, 2) +
                                                   Math.Pow(hubNormalLineToSide.X - intersectionHubTip.X, 2) +
                                                   Math.Pow(hubNormalLineToSide.Y - intersectionHubTip.Y, 2));

            // Where the hub centre line meets the hub root circle. Projected onto the flank line,
            // it gives the hub root rounding radius.
            PipePathPoint intersectionHubMinRoot = TypicalGeometricTasks.CircleAndLineIntersection(hubRootCircle, tangentLineHub, true);

            // Line normal to the profile side surface and passing through the intersection point of the hub line tangent to the minimum diameter and the diameter of the hub.
            StraightLine calculationLine1 = TypicalGeometricTasks
                .LineNormalToLineThrPoint(TypicalGeometricTasks.ParallLineThrPoint(intersectionHubMinRoot, tangentLine), intersectionHubRoot);

            PipePathPoint intersectionHubMinRootPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(tangentLine, calculationLine1);
            double hubRootRoundingRadius = Math.Sqrt(Math.Pow(intersectionHubMinRoot.Z - intersectionHubMinRootPoint.Z, 2) +
                                                    Math.Pow(intersectionHubMinRoot.X - intersectionHubMinRootPoint.X, 2) +
                                                    Math.Pow(intersectionHubMinRoot.Y - intersectionHubMinRootPoint.Y, 2));

            #endregion

            #region Result

            // shaft root rounding
            chamferInput.ShaftToothRoot.FirstOffset.Value = Math.Round(shaftRootRoundingRadius / 5, 3);
            // Each of the four values equals the radius divided by 5 and rounded to 3 decimals.
            // For example, a radius of 1.2345 gives 0.2469, which rounds to 0.247. Math.Round here
            // uses round-half-to-even.
            chamferInput.ShaftToothRoot.SecondOffset.Value = Math.Round(shaftRootRoundingRadius / 5, 3);
            chamferInput.ShaftToothRoot.Length.Value = Math.Round(shaftRootRoundingRadius / 5, 3);
            chamferInput.ShaftToothRoot.Rounding.Value = Math.Round(shaftRootRoundingRadius / 5, 3);

            // shaft tip rounding
            chamferInput.ShaftToothTip.FirstOffset.Value = Math.Round(shaftTipRoundingRadius / 5, 3);
            chamferInput.ShaftToothTip.SecondOffset.Value = Math.Round(shaftTipRoundingRadius / 5, 3);
            chamferInput.ShaftToothTip.Length.Value = Math.Round(shaftTipRoundingRadius / 5, 3);
            chamferInput.ShaftToothTip.Rounding.Value = Math.Round(shaftTipRoundingRadius / 5, 3);

            // hub root rounding
            chamferInput.HubToothRoot.FirstOffset.Value = Math.Round(hubRootRoundingRadius / 5, 3);
            chamferInput.HubToothRoot.SecondOffset.Value = Math.Round(hubRootRoundingRadius / 5, 3);
            chamferInput.HubToothRoot.Length.Value = Math.Round(hubRootRoundingRadius / 5, 3);
            chamferInput.HubToothRoot.Rounding.Value = Math.Round(hubRootRoundingRadius / 5, 3);

            // hub tip rounding
            chamferInput.HubToothTip.FirstOffset.Value = Math.Round(hubTipRoundingRadius / 5, 3);
            chamferInput.HubToothTip.SecondOffset.Value = Math.Round(hubTipRoundingRadius / 5, 3);
            chamferInput.HubToothTip.Length.Value = Math.Round(hubTipRoundingRadius / 5, 3);
            chamferInput.HubToothTip.Rounding.Value = Math.Round(hubTipRoundingRadius / 5, 3);

            #endregion

            // A new ChamferInput is returned on every call. Its fields hold only these derived
            // values.
            return chamferInput;
        }

        /// <summary>
        /// Reads one row of the OST100092 table into parameter objects, keeping any user value
        /// whose UseValue is set, and writes the results back into the owning properties. All work
        /// happens in the constructor, so creating an instance has that side effect.
        /// </summary>
        internal class DimensionsOST100092
        {
            public DoubleDefaultVarParameter Module_m { get; private set; }
            public DoubleDefaultVarParameter TeethNumber_z { get; private set; }
            public DoubleDefaultUnitParameter ReferenceDiam_d { get; private set; }
            public DoubleUnitParameter HubToothAngle { get; private set; }
            public DoubleUnitParameter ShaftToothAngle_gamma { get; private set; }
            public DoubleUnitParameter HubGrooveAngle_gamma { get; private set; }
            public DoubleUnitParameter Diameter_da { get; private set; }
            public DoubleUnitParameter Diameter_da1 { get; private set; }
            public DoubleUnitParameter Diameter_df { get; private set; }
            public DoubleUnitParameter Diameter_df1 { get; private set; }
            public DoubleUnitParameter Rounding_r { get; private set; }
            public DoubleUnitParameter Rounding_r1 { get; private set; }
            public DoubleUnitParameter ShaftToothThickness_St { get; private set; }
            public DoubleUnitParameter HubToothThickness_et { get; private set; }
            public DoubleUnitParameter Dimension_B { get; private set; }
            public DoubleUnitParameter Diameter_D0 { get; private set; }
            public DoubleUnitParameter Diameter_d0 { get; private set; }
            public DoubleUnitParameter ShaftTipValue { get; private set; }
            public DoubleUnitParameter ShaftRootValue { get; private set; }
            public DoubleUnitParameter HubRootValue { get; private set; }
            public DoubleUnitParameter HubTipValue { get; private set; }
            public DoubleUnitParameter BaseDiameter { get; private set; }
            public DoubleUnitParameter PressureAngle { get; private set; }
            public DoubleUnitParameter InvoluteProfileShift { get; private set; }
            public DoubleDefaultUnitParameter PitchDiameter { get; private set; }
            /// <summary>
            /// Id is the table row index. No bounds check is made, so an id outside 0..MaxId makes
            /// the array access throw IndexOutOfRangeException.
            /// </summary>
            public int Id { get; private set; }

            public int MaxId { get; private set; }

            public string Name { get; private set; }

            /// <summary>
            /// A reference to the shared table from StandardTables.Instance, not a copy.
            /// </summary>
            readonly double[,] _dimArray = StandardTables.Instance.OST100092;

            /// <summary>
            /// Stores the row, then fills every property and assigns standard dimensions on the
            /// serration object in one pass.
            /// </summary>
            public DimensionsOST100092(int id, SerrationGeometricProperties serration)
            {
                Id = id;
                OST100092Dim(Id, serration);
            }

            /// <summary>
            /// Assign the dimensions for the index row from the table
            /// </summary>
            /// <param name="row">index value</param>
            private void OST100092Dim(int row, SerrationGeometricProperties serration)
            {
                // Calc for all parameters
                Diameter_da = serration.ShaftTipDiameter.UseValue ? serration.ShaftTipDiameter
                    : new DoubleUnitParameter(_dimArray[row, 4], StandardUnits.Length.Millimeter);

                // When UseValue is set, the property holds the user's own parameter object, not a
                // copy. Otherwise it holds a new parameter made from the given column of the row.
                Diameter_D0 = serration.HubIntersectDiameter.UseValue ? serration.HubIntersectDiameter
                    : new DoubleUnitParameter(_dimArray[row, 10], StandardUnits.Length.Millimeter);

                // Unless overridden, the shaft tooth angle is a fixed 72°, not a table column.
                ShaftToothAngle_gamma =
                    serration.ShaftTeethAngle.UseValue
                    ? serration.ShaftTeethAngle
                    : new DoubleUnitParameter(72, StandardUnits.Angle.Degree);

                // With UseValue set on ShaftTipDiameter, both Diameter_da and ReferenceDiam_d
                // refer to that same user object. Otherwise they come from different columns.
                ReferenceDiam_d = serration.ShaftTipDiameter.UseValue ? serration.ShaftTipDiameter
                    : new DoubleDefaultUnitParameter(_dimArray[row, 2], StandardUnits.Length.Millimeter);

                Diameter_da1 = serration.HubTipDiameter.UseValue
                    ? serration.HubTipDiameter
                    : new DoubleUnitParameter(_dimArray[row, 5], StandardUnits.Length.Millimeter);

                HubGrooveAngle_gamma = serration.HubTeethAngle.UseValue
                    ? serration.HubTeethAngle
                    : new DoubleUnitParameter(_dimArray[row, 3], StandardUnits.Angle.Degree);

                // TeethNumber_z and Module_m must be set before PitchDiameter, which reads them a
                // few steps further on.
                TeethNumber_z = serration.TeethNumber.UseValue
                    ? serration.TeethNumber
                    : new DoubleDefaultVarParameter(_dimArray[row, 1]);

                Module_m = serration.Module.UseValue
                    ? serration.Module
                    : new DoubleDefaultVarParameter(_dimArray[row, 0]);

                Diameter_df = serration.ShaftGrooveRoundDiameter.UseValue
                    ? serration.ShaftGrooveRoundDiameter
                    : new DoubleUnitParameter(_dimArray[row, 6], StandardUnits.Length.Millimeter);

                Diameter_df1 = serration.HubGrooveRoundDiameter.UseValue
                    ? serration.HubGrooveRoundDiameter
                    : new DoubleUnitParameter(_dimArray[row, 7], StandardUnits.Length.Millimeter);

                // All four of these values are read from the same column of the row, and none of
                // them has a user override.
                ShaftTipValue =
                    new DoubleUnitParameter(_dimArray[row, 12], StandardUnits.Length.Millimeter);

                ShaftRootValue =
                     new DoubleUnitParameter(_dimArray[row, 12], StandardUnits.Length.Millimeter);


                HubRootValue =
                     new DoubleUnitParameter(_dimArray[row, 12], StandardUnits.Length.Millimeter);

                HubTipValue =
                    new DoubleUnitParameter(_dimArray[row, 12], StandardUnits.Length.Millimeter);

                // The shaft thickness and the hub thickness both come from TeethThickness or
                // column 13, so they are always equal here.
                ShaftToothThickness_St =
                    serration.TeethThickness.UseValue ? serration.TeethThickness
                    : new DoubleUnitParameter(_dimArray[row, 13], StandardUnits.Length.Millimeter);

                HubToothThickness_et =
                    serration.TeethThickness.UseValue ? serration.TeethThickness
                    : new DoubleUnitParameter(_dimArray[row, 13], StandardUnits.Length.Millimeter);

                // Without a user value, the profile shift is zero millimetres.
                InvoluteProfileShift = serration.ToothShift.UseValue ? serration.ToothShift
                    : new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

                // The pitch diameter is computed from module and teeth count by the GOST6033
                // helper, not read from the table.
                PitchDiameter = InvoluteGeometricProperties.DimensionsGOST6033.PitchDiameter_d((double)Module_m, (double)TeethNumber_z);

                // Depends on the shaft tooth thickness, the pitch diameter and the tooth angle
                // computed above, so it cannot move earlier in this method.
                Diameter_d0 = serration.ShaftIntersectDiameter.UseValue
                    ? serration.ShaftIntersectDiameter
                    : FindDiam_d0((double)ShaftToothThickness_St, (double)PitchDiameter, (double)ShaftToothAngle_gamma);

                // The base diameter needs ReferenceDiam_d and Diameter_d0, and PressureAngle below
                // needs this base diameter. Reordering these three lines would read unset
                // properties.
                BaseDiameter = serration.InvoluteBaseDiameter.UseValue
                    ? serration.InvoluteBaseDiameter
                    : new DoubleUnitParameter((double)InvoluteGeometricProperties.BaseDiamCalc(
                    (double)ReferenceDiam_d, (double)Diameter_d0, (double)ShaftToothAngle_gamma), StandardUnits.Length.Millimeter);

                // Without an override, the angle is acos(base diameter / reference diameter).
                PressureAngle = serration.PressureAngle.UseValue
                    ? serration.PressureAngle : PressureAngleCalc((double)ReferenceDiam_d, (double)BaseDiameter);

                // MaxId is the last valid row, for callers that clamp or list sizes.
                MaxId = GetMaxId();

                // additional data for display
                Name = GetSizeName((double)Diameter_da, (double)Diameter_da1, (double)Module_m, (double)TeethNumber_z);

                // In order to show the set equipment, nominals are assigned if they are not overridden in the standard
                serration.ShaftTipDiameter.AssignStandardDimensions(Diameter_da);
                // Writes each derived value back as the standard dimension. When UseValue was set,
                // the parameter receives its own object, so its user value stays as it is.
                serration.HubIntersectDiameter.AssignStandardDimensions(Diameter_D0);
                serration.ShaftTeethAngle.AssignStandardDimensions(ShaftToothAngle_gamma);
                serration.HubTeethAngle.AssignStandardDimensions(HubGrooveAngle_gamma);
                serration.TeethNumber.AssignStandardDimensions(TeethNumber_z);
                serration.Module.AssignStandardDimensions(Module_m);
                serration.ShaftGrooveRoundDiameter.AssignStandardDimensions(Diameter_df);
                serration.HubGrooveRoundDiameter.AssignStandardDimensions(Diameter_df1);
                serration.TeethThickness.AssignStandardDimensions(ShaftToothThickness_St);
                serration.TeethThickness.AssignStandardDimensions(HubToothThickness_et);
                serration.ShaftIntersectDiameter.AssignStandardDimensions(Diameter_d0);
                serration.InvoluteBaseDiameter.AssignStandardDimensions(BaseDiameter);
                serration.PressureAngle.AssignStandardDimensions(PressureAngle);
                serration.PitchDiameter.AssignStandardDimensions(PitchDiameter);
                serration.HubTipDiameter.AssignStandardDimensions(Diameter_da1);
                // The round-start diameters take the tip diameters of the opposite member: the hub
                // uses Diameter_da and the shaft uses Diameter_da1.
                serration.HubRoundStartDiameter.AssignStandardDimensions(Diameter_da);
                serration.ShaftRoundStartDiameter.AssignStandardDimensions(Diameter_da1);
                serration.InvoluteModule.AssignStandardDimensions(Module_m);
                serration.ToothShift.AssignStandardDimensions(InvoluteProfileShift);
                serration.InvoluteToothWidth.AssignStandardDimensions(ShaftToothThickness_St);
            }

            /// <summary>
            /// The name composed of the parameters
            /// </summary>
            /// <returns>string</returns>
            public static string GetSizeName(double diameter_da, double diameter_da1, double modul_m, double teethNumber_z)
            {
                // For example, da1 = 20, da = 22, m = 1 and z = 10 give "20/22✕1✕10".
                // Convert.ToString uses the current culture, so the decimal separator can vary.
                char symbolX = '✕';
                char symbolDelimeter = '/';
                return Convert.ToString(diameter_da1) + symbolDelimeter.ToString() + Convert.ToString(diameter_da) + symbolX.ToString()
                    + Convert.ToString(modul_m) + symbolX.ToString() + Convert.ToString(teethNumber_z);

            }

            private static DoubleUnitParameter PressureAngleCalc(double pitchDiam, double baseDiam)
            {
                // For example, a base diameter of 18.794 and a pitch diameter of 20 give acos
                // 0.9397 ≈ 20°. A ratio above 1 makes Math.Acos return NaN.
                return new DoubleUnitParameter(GeneralUtils.Utils.RadiansToDegree(Math.Acos(baseDiam / pitchDiam)), StandardUnits.Angle.Degree);
            }
            /// <summary>
            /// Places a point at half the tooth thickness of arc length on the pitch circle. It
            /// then draws a flank line through that point with slope tan(90° − angle/2). Twice the
            /// line's intercept is the diameter where the flank meets the axis plane.
            /// </summary>
            private DoubleUnitParameter FindDiam_d0(double toothThick, double pitchDiam, double grooveAngle)
            {
                PipePathPoint point = new Circle().PointByArcLength(toothThick / 2, pitchDiam);
                StraightLine straightLine = new StraightLine();
                straightLine.Faktor_b = 0;
                // As in the chamfer calculation, a 90° angle gives slope tan 45° = 1. Only the
                // slope matters here, because the parallel line through the point replaces the
                // zero intercept.
                straightLine.TangensAlfa = Math.Tan(GeneralUtils.Utils.DegreeToRadians(90 - grooveAngle / 2));
                straightLine = TypicalGeometricTasks.ParallLineThrPoint(point, straightLine);

                return new DoubleUnitParameter(2 * straightLine.Faktor_b, StandardUnits.Length.Millimeter);
            }

            /// <summary>
            /// Returns the index of the last row of the 2D table.
            /// </summary>
            public int GetMaxId()
            {
                // GetLength(0) is the row count, so a table of 30 rows gives 29. An empty table
                // gives −1.
                return _dimArray.GetLength(0) - 1;
            }
        }

        /// <summary>
        /// The DIN5481 counterpart of the OST helper. It reads a row, keeps user overrides, derives
        /// the base and intersect diameters, and writes everything back in its constructor.
        /// </summary>
        internal class DimensionsDIN5481
        {
            public DoubleParameter TeethNumber_z { get; private set; }
            public DoubleUnitParameter ReferenceDiameter_D { get; private set; }
            public DoubleUnitParameter HubGrooveAngle_gamma { get; private set; }
            public DoubleUnitParameter HubInnerDiameter_Dii { get; private set; }
            public DoubleUnitParameter OuterHubDiameter_Dfi { get; private set; }
            public DoubleUnitParameter HubRoundDiameter_Dei { get; private set; }
            public DoubleUnitParameter HubGrooveRadii_Ri { get; private set; }
            public DoubleUnitParameter ShaftToothAngle_gamma { get; private set; }
            public DoubleUnitParameter OuterShaftDiameter_Dee { get; private set; }
            public DoubleUnitParameter InnerShaftDiameter_Dfe { get; private set; }
            public DoubleUnitParameter ShaftGrooveRadii_Re { get; private set; }
            public DoubleUnitParameter ShaftRoundDiameter_Die { get; private set; }
            public DoubleUnitParameter ShaftRefDiam { get; private set; }
            public DoubleUnitParameter HubRefDiam { get; private set; }
            public DoubleUnitParameter ShaftToothThick { get; private set; }
            public DoubleUnitParameter HUbToothWidth { get; private set; }
            public DoubleUnitParameter ShaftTipValue { get; private set; }
            public DoubleUnitParameter ShaftRootValue { get; private set; }
            public DoubleUnitParameter HubRootValue { get; private set; }
            public DoubleUnitParameter HubTipValue { get; private set; }
            public DoubleParameter Module { get; private set; }
            public DoubleUnitParameter PressureAngle { get; private set; }
            public DoubleUnitParameter BaseDiameter { get; private set; }
            public DoubleUnitParameter InvoluteProfileShift { get; private set; }
            public int Id { get; private set; }

            public int MaxId { get; private set; }

            public string Name { get; private set; }

            /// <summary>
            /// Also a reference to the shared table. DIN5481Formulas reads the same array for
            /// tolerance limits.
            /// </summary>
            readonly double[,] _dimArray = StandardTables.Instance.DIN5481;

            /// <summary>
            /// Like the OST helper, the constructor is the whole job. Callers create it only for
            /// its writes into the serration object.
            /// </summary>
            public DimensionsDIN5481(int id, SerrationGeometricProperties serration)
            {
                Id = id;
                DIN5481(Id, serration);
            }

            /// <summary>
            /// Присваивание размеров для строки index из таблицы
            /// </summary>
            /// <param name="row">index value</param>
            private void DIN5481(int row, SerrationGeometricProperties serration)
            {
                Unit len = StandardUnits.Length.Millimeter;

                // With ShaftTipDiameter overridden, OuterShaftDiameter_Dee and ReferenceDiameter_D
                // share the user's object. Otherwise they come from columns 5 and 3.
                OuterShaftDiameter_Dee = serration.ShaftTipDiameter.UseValue
                    ? serration.ShaftTipDiameter
                    : new DoubleUnitParameter(_dimArray[row, 5], len);

                // The groove radii have no user override and always come from the table.
                ShaftGrooveRadii_Re = new DoubleUnitParameter(_dimArray[row, 11], len);

                ShaftToothAngle_gamma = serration.ShaftTeethAngle.UseValue
                    ? serration.ShaftTeethAngle
                    : new DoubleUnitParameter(_dimArray[row, 2], StandardUnits.Angle.Degree);

                ReferenceDiameter_D = serration.ShaftTipDiameter.UseValue
                    ? serration.ShaftTipDiameter
                    : new DoubleUnitParameter(_dimArray[row, 3], len);

                HubInnerDiameter_Dii = serration.HubTipDiameter.UseValue
                   ? serration.HubTipDiameter
                   : new DoubleUnitParameter(_dimArray[row, 4], len);

                HubGrooveRadii_Ri = new DoubleUnitParameter(_dimArray[row, 10], StandardUnits.Length.Millimeter);

                HubGrooveAngle_gamma = serration.HubTeethAngle.UseValue
                     ? serration.HubTeethAngle
                     : new DoubleUnitParameter(_dimArray[row, 1], StandardUnits.Angle.Degree);

                TeethNumber_z = serration.TeethNumber.UseValue
                     ? serration.TeethNumber
                     : new DoubleParameter(_dimArray[row, 0]);

                // The module comes from column 15 unless overridden. PitchDiameter_d and
                // BaseCircleDiameter_db below both depend on it.
                Module = serration.Module.UseValue
                    ? serration.Module
                    : new DoubleDefaultVarParameter(_dimArray[row, 15]);

                ShaftRoundDiameter_Die = serration.ShaftGrooveRoundDiameter.UseValue
                    ? serration.ShaftGrooveRoundDiameter
                    : new DoubleUnitParameter(_dimArray[row, 9], len);

                HubRoundDiameter_Dei = serration.HubGrooveRoundDiameter.UseValue
                    ? serration.HubGrooveRoundDiameter
                    : new DoubleUnitParameter(_dimArray[row, 8], len);

                InvoluteProfileShift = serration.ToothShift.UseValue ? serration.ToothShift
                    : new DoubleUnitParameter(0, len);

                // Unlike the OST helper, the pressure angle is a table column here, not derived
                // from the diameters.
                PressureAngle = serration.PressureAngle.UseValue ? serration.PressureAngle
                    : new DoubleUnitParameter(_dimArray[row, 16], StandardUnits.Angle.Degree);

                // Needs Module, TeethNumber_z and PressureAngle, all set above, so this line must
                // stay after them.
                BaseDiameter = serration.InvoluteBaseDiameter.UseValue ? serration.InvoluteBaseDiameter
                    : InvoluteGeometricProperties.DimensionsGOST6033.BaseCircleDiameter_db(Module, TeethNumber_z, PressureAngle);

                // The intersect diameters are derived from groove radius, round diameter and
                // angle. The parameters' own UseValue is not consulted, though
                // AssignStandardDimensions below still receives the result.
                DoubleUnitParameter shaftIntersect = ShaftBottomCenterDiam((double)ShaftGrooveRadii_Re, ShaftRoundDiameter_Die.In_mm(), ShaftToothAngle_gamma.In_deg());
                DoubleUnitParameter hubIntersect = HubBottomCenterDiam((double)HubGrooveRadii_Ri, HubRoundDiameter_Dei.In_mm(), HubGrooveAngle_gamma.In_deg());

                // The m·z pitch diameter is assigned to the existing PitchDiameter object, so
                // the object and the references held to it are kept.
                serration.PitchDiameter.AssignStandardDimensions(InvoluteGeometricProperties.DimensionsGOST6033.PitchDiameter_d((double)Module, (double)TeethNumber_z));

                // Same meaning as in the OST helper: the last row index.
                MaxId = GetMaxId();

                // The name uses the raw table columns 13 and 14 even when the user has overridden
                // diameters.
                Name = GetSizeName(_dimArray[row, 13], _dimArray[row, 14]);

                // Half the pitch arc per tooth: 0.5 × D × π / z. For example, D = 20 and z = 10
                // give 3.1416 mm. The value is a length despite the variable name.
                double angle = 0.5 * ReferenceDiameter_D.In_mm() * Math.PI / (double)TeethNumber_z;
                ShaftToothThick = new DoubleUnitParameter(angle, len);
                HUbToothWidth = ShaftToothThick;

                // In order to show the set equipment, nominals are assigned if they are not overridden in the standard
                serration.ShaftTipDiameter.AssignStandardDimensions(OuterShaftDiameter_Dee);
                // As in the OST helper, overridden parameters receive their own object back, so
                // only non-overridden parameters change.
                serration.ShaftTeethAngle.AssignStandardDimensions(ShaftToothAngle_gamma);
                serration.HubTeethAngle.AssignStandardDimensions(HubGrooveAngle_gamma);
                serration.TeethNumber.AssignStandardDimensions(TeethNumber_z);
                serration.Module.AssignStandardDimensions(Module);
                serration.InvoluteModule.AssignStandardDimensions(Module);
                serration.ShaftGrooveRoundDiameter.AssignStandardDimensions(ShaftRoundDiameter_Die);
                serration.HubGrooveRoundDiameter.AssignStandardDimensions(HubRoundDiameter_Dei);
                serration.ToothShift.AssignStandardDimensions(InvoluteProfileShift);
                serration.PressureAngle.AssignStandardDimensions(PressureAngle);
                serration.InvoluteBaseDiameter.AssignStandardDimensions(BaseDiameter);
                serration.HubIntersectDiameter.AssignStandardDimensions(hubIntersect);
                serration.TeethThickness.AssignStandardDimensions(ShaftToothThick);
                serration.TeethThickness.AssignStandardDimensions(HUbToothWidth);
                serration.ShaftIntersectDiameter.AssignStandardDimensions(shaftIntersect);
                serration.PitchDiameter.AssignStandardDimensions(ReferenceDiameter_D);
                serration.HubTipDiameter.AssignStandardDimensions(HubInnerDiameter_Dii);
                serration.HubRoundStartDiameter.AssignStandardDimensions(OuterShaftDiameter_Dee);
                serration.ShaftRoundStartDiameter.AssignStandardDimensions(HubInnerDiameter_Dii);
                serration.InvoluteToothWidth.AssignStandardDimensions(ShaftToothThick);
            }

            /// <summary>
            /// The name composed of the parameters
            /// </summary>
            /// <param name="shaftRefDiam">Shaft diameter by the outside diameter of the profile</param>
            /// <param name="hubRefDiam">Hub diameter by the inner diameter profile</param>
            /// <param name="symdolX">char symbol</param>
            /// <returns></returns>
            public static string GetSizeName(double shaftRefDiam, double hubRefDiam, char symdolX = '✕')
            {
                // For example, 10 and 12 with the default symbol give "10✕12". Like
                // Convert.ToString elsewhere, it is culture-sensitive.
                return Convert.ToString(shaftRefDiam) + symdolX.ToString() + Convert.ToString(hubRefDiam);
            }

            /// <summary>
            /// The diameter value in the groove to the central axis of the radius.
            /// The value is used to build the axonometry profile and is not mandatory
            /// </summary>
            /// <param name="grooveRound"></param>
            /// <param name="shaftRoundDiameter_Die"></param>
            /// <param name="grooveAngle_deg"></param>
            /// <returns></returns>
            public DoubleUnitParameter ShaftBottomCenterDiam(double grooveRound, double shaftRoundDiameter_Die, double grooveAngle_deg)
            {
                // Only Z is used. The groove centre lies one radius beyond the round diameter's
                // radius, and X and Y are just zeroed.
                PipePathPoint point = new PipePathPoint();
                point.Z = shaftRoundDiameter_Die / 2 + grooveRound;
                point.X = 0;
                point.Y = 0;
                // dist = R / cos(90° − γ/2). For example, R = 0.5 and γ = 90° give 0.5 / 0.7071 =
                // 0.7071.
                double dist = grooveRound / Math.Cos(GeneralUtils.Utils.DegreeToRadians(90 - grooveAngle_deg / 2));

                // Continuing the example with Die = 10: (5 + 0.5 − 0.7071) × 2 ≈ 9.586 mm. A γ of
                // 180° makes the cosine 0 and dist infinite.
                return new DoubleUnitParameter((point.Z - dist) * 2, StandardUnits.Length.Millimeter);
            }

            /// <summary>
            /// The diameter value in the groove to the central axis of the radius.
            /// The value is used to build the axonometry profile and is not mandatory
            /// </summary>
            /// <param name="grooveRound"></param>
            /// <param name="shaftRoundDiameter_Dei"></param>
            /// <param name="grooveAngle_deg"></param>
            /// <returns></returns>
            public DoubleUnitParameter HubBottomCenterDiam(double grooveRound, double shaftRoundDiameter_Dei, double grooveAngle_deg)
            {
                // The hub mirrors the shaft: the centre lies one radius inside the round diameter,
                // and dist is added instead of subtracted.
                PipePathPoint point = new PipePathPoint();
                point.Z = shaftRoundDiameter_Dei / 2 - grooveRound;
                point.X = 0;
                point.Y = 0;
                double dist = grooveRound / Math.Cos(GeneralUtils.Utils.DegreeToRadians(90 - grooveAngle_deg / 2));

                // For example, Dei = 12, R = 0.5 and γ = 90° give (6 − 0.5 + 0.7071) × 2 ≈ 12.414
                // mm.
                return new DoubleUnitParameter((point.Z + dist) * 2, StandardUnits.Length.Millimeter);
            }
            /// <summary>
            /// Returns the row count minus one, as in the OST helper.
            /// </summary>
            public int GetMaxId()
            {
                return _dimArray.GetLength(0) - 1;
            }
        }

        /// <summary>
        /// Variable for passing variables as error when creating an spline
        /// </summary>
        internal class PrototypeInput
        {
            /// <summary>
            /// A bundle the builder reads. The defaults are fresh instances, so an unset
            /// object-typed property is never null unless a caller assigns null.
            /// </summary>
            public SerrationSegmentCalcInput SerrSegmentCalcInput { get; set; } = new SerrationSegmentCalcInput();

            public SerratShaftSection Section { get; set; }

            public SerrationVersions Versions { get; set; }

            public ChamferRoundingOutput ChamferRounding { get; set; }

            public double WheelCutter { get; set; }

            /// <summary>
            /// GetPrototypeData fills this from the involute pieces it builds, including the
            /// geometry objects, which may be null for non-involute sections.
            /// </summary>
            public InvoluteGeometricProperties.PrototypeInput InvoluteData { get; set; } = new InvoluteGeometricProperties.PrototypeInput();

            public SerrationSplineGeometryObjects ShaftSerrGeomObj { get; set; } = new SerrationSplineGeometryObjects();

            public double InvoluteDeviation { get; set; }

            public ToolGeometry Tool { get; set; }

            public double ShaftSplineLength { get; set; }

            public double HubSplineLength { get; set; }

            public double TeethNumber { get; set; }

            /// <summary>
            /// InitialRotationAngle comes from the intermediate calculation. UserRotationAngle is
            /// the face-selection angle in degrees.
            /// </summary>
            public double InitialRotationAngle { get; set; }
            public double UserRotationAngle { get; set; }
        }

        /// <summary>
        /// Tolerances for DIN5481. Nominals come from the properties, the tooth thickness limits
        /// from table columns chosen by grade and thickness kind, and the rest through Recalculate.
        /// </summary>
        public class ToleranceDIN5481
        {
            /// <summary>
            /// These two selections pick which table columns DIN5481Formulas reads. Assign copies
            /// both along with the values.
            /// </summary>
            internal ShaftToleranceGradeDIN5481 GradeSelect { get; set; }
            internal ToothThick ToothThickSelect { get; set; }

            public ToleranceOutput ToleranceDisplay { get; set; }

            /// <summary>
            /// Each ParameterTolerances keeps its own object. Assign and SetDefaultValues change
            /// its contents rather than replacing it.
            /// </summary>
            public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
            public ParameterTolerances ToothShift { get; set; } = new ParameterTolerances();

            /// <summary>
            /// Order matters: nominals first, then the table-based thickness limits, then the
            /// recalculation of the remaining entries.
            /// </summary>
            internal void SetDefaultValues(SerrationGeometricProperties data)
            {
                // Skipping here keeps a DIN set from being overwritten with OST nominals when the
                // other standard is active.
                if (data.Standard != SerrSplineStandard.DIN5481)
                    return;

                // Root diameters take the groove-round diameters as their nominal. Shaft thickness
                // and hub width both take TeethThickness as theirs.
                ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
                ShaftRootDiam.Nominal.Assign(data.ShaftGrooveRoundDiameter, false);
                ShaftToothThick.Nominal.Assign(data.TeethThickness, false);
                HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
                HubRootDiam.Nominal.Assign(data.HubGrooveRoundDiameter, false);
                HubToothWidth.Nominal.Assign(data.TeethThickness, false);
                ToothShift.Nominal.Assign(data.ToothShift, false);

                // The formulas read data.ToleranceDIN. When called from UpdateDimensions, that is
                // this same instance.
                DIN5481Formulas algs = new DIN5481Formulas(data);
                algs.UpdateShaftToothThick();
                algs.UpdateHubToothWidth();

                // ShaftToothThick and HubToothWidth are left out here because the formulas above
                // already recalculated them.
                ShaftTipDiam.Recalculate();
                ShaftRootDiam.Recalculate();
                HubTipDiam.Recalculate();
                HubRootDiam.Recalculate();
                ToothShift.Recalculate();
            }

            /// <summary>
            /// Copies values into the existing entries and copies the selections. The source's
            /// objects are not shared, except ToleranceDisplay, whose reference is copied.
            /// </summary>
            public void Assign(ToleranceDIN5481 other)
            {
                ShaftTipDiam.Assign(other.ShaftTipDiam);
                ShaftRootDiam.Assign(other.ShaftRootDiam);
                ShaftToothThick.Assign(other.ShaftToothThick);
                HubTipDiam.Assign(other.HubTipDiam);
                HubRootDiam.Assign(other.HubRootDiam);
                HubToothWidth.Assign(other.HubToothWidth);
                ToothShift.Assign(other.ToothShift);

                ToleranceDisplay = other.ToleranceDisplay;
                ToothThickSelect = other.ToothThickSelect;
                GradeSelect = other.GradeSelect;
            }

            /// <summary>
            /// Reads the row, grade and thickness kind live through the serration object, so each
            /// call sees the current selection.
            /// </summary>
            private class DIN5481Formulas
            {
                private SerrationGeometricProperties _serration;
                /// <summary>
                /// The same row index as the dimension lookup. An index beyond the table throws on
                /// access.
                /// </summary>
                private int _id => _serration.NominalSizeItemId;
                private ToothThick toothThick => _serration.ToleranceDIN.ToothThickSelect;
                private ShaftToleranceGradeDIN5481 grade => _serration.ToleranceDIN.GradeSelect;
                private ToleranceDIN5481 _data => _serration.ToleranceDIN;

                private readonly double[,] din5481 = StandardTables.Instance.DIN5481;

                public DIN5481Formulas(SerrationGeometricProperties serration)
                {
                    _serration = serration;
                }

                /// <summary>
                /// Without user-entered limits, it reads the upper and lower limits from the table
                /// by grade and thickness kind, then derives deviations. With user limits, it
                /// recalculates from what the user entered.
                /// </summary>
                public void UpdateShaftToothThick()
                {
                    double upLimit = 0;
                    double lowLimit = 0;
                    ParameterTolerances value = _data.ShaftToothThick;
                    if (!value.IsUserUpperLowerValues)
                    {
                        // Column pairs: Fine with Effective uses 17 and 18, Fine otherwise uses 18
                        // and 19. Any other grade uses 20 and 21 for Effective, and 21 and 22
                        // otherwise.
                        if (grade == ShaftToleranceGradeDIN5481.Fine)
                        {
                            if (toothThick == ToothThick.Effective)
                            {
                                upLimit = din5481[_id, 17];
                                lowLimit = din5481[_id, 18];
                            }
                            else
                            {
                                upLimit = din5481[_id, 18];
                                lowLimit = din5481[_id, 19];
                            }
                        }
                        else
                        {
                            if (toothThick == ToothThick.Effective)
                            {
                                upLimit = din5481[_id, 20];
                                lowLimit = din5481[_id, 21];
                            }
                            else
                            {
                                upLimit = din5481[_id, 21];
                                lowLimit = din5481[_id, 22];
                            }
                        }
                        // The limits are absolute millimetre values. RecalculateDeviations turns
                        // them into deviations from the nominal set earlier.
                        Unit len = StandardUnits.Length.Millimeter;
                        value.UpperLimit.Set(upLimit, null, len);
                        value.LowerLimit.Set(lowLimit, null, len);
                        value.RecalculateDeviations();
                    }
                    else
                    {
                        // Get diviations from value
                        value.Recalculate();
                    }
                }
                /// <summary>
                /// Same pattern as the shaft. Columns 23 and 24 are used for Effective thickness,
                /// and 26 and 23 otherwise. The grade does not affect the hub.
                /// </summary>
                public void UpdateHubToothWidth()
                {
                    double upLimit = 0;
                    double lowLimit = 0;
                    ParameterTolerances value = _data.HubToothWidth;
                    if (!value.IsUserUpperLowerValues)
                    {
                        if (toothThick == ToothThick.Effective)
                        {
                            upLimit = din5481[_id, 23];
                            lowLimit = din5481[_id, 24];
                        }
                        else
                        {
                            upLimit = din5481[_id, 26];
                            lowLimit = din5481[_id, 23];
                        }
                        Unit len = StandardUnits.Length.Millimeter;
                        value.UpperLimit.Set(upLimit, null, len);
                        value.LowerLimit.Set(lowLimit, null, len);
                        value.RecalculateDeviations();
                    }
                    else
                    {
                        // Get diviations from value
                        value.Recalculate();
                    }
                }
            }
        }

        /// <summary>
        /// Tolerances for OST100092. It has no grade or thickness-kind selection, and fixed
        /// deviations stand in place of table lookups for the tooth thickness.
        /// </summary>
        public class ToleranceOST100092
        {
            public ToleranceOutput ToleranceDisplay { get; set; }

            public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();
            public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();
            public ParameterTolerances ToothShift { get; set; } = new ParameterTolerances();

            /// <summary>
            /// The same order as the DIN set, except the hub width is updated before the shaft
            /// thickness. The two are independent of each other.
            /// </summary>
            internal void SetDefaultValues(SerrationGeometricProperties data)
            {
                if (data.Standard != SerrSplineStandard.OST100092)
                    return;

                ShaftTipDiam.Nominal.Assign(data.ShaftTipDiameter, false);
                ShaftRootDiam.Nominal.Assign(data.ShaftGrooveRoundDiameter, false);
                ShaftToothThick.Nominal.Assign(data.TeethThickness, false);
                HubTipDiam.Nominal.Assign(data.HubTipDiameter, false);
                HubRootDiam.Nominal.Assign(data.HubGrooveRoundDiameter, false);
                HubToothWidth.Nominal.Assign(data.TeethThickness, false);
                ToothShift.Nominal.Assign(data.ToothShift, false);

                // Works on data.ToleranceOST, which is this instance when reached through
                // UpdateDimensions.
                OST100092Formulas algs = new OST100092Formulas(data);
                algs.UpdateHubToothWidth();
                algs.UpdateShaftToothThick();

                ShaftTipDiam.Recalculate();
                ShaftRootDiam.Recalculate();
                HubTipDiam.Recalculate();
                HubRootDiam.Recalculate();
                ToothShift.Recalculate();
            }

            /// <summary>
            /// Copies the values entry by entry, and only ToleranceDisplay by reference.
            /// </summary>
            public void Assign(ToleranceOST100092 other)
            {
                ShaftTipDiam.Assign(other.ShaftTipDiam);
                ShaftRootDiam.Assign(other.ShaftRootDiam);
                ShaftToothThick.Assign(other.ShaftToothThick);
                HubTipDiam.Assign(other.HubTipDiam);
                HubRootDiam.Assign(other.HubRootDiam);
                HubToothWidth.Assign(other.HubToothWidth);
                ToothShift.Assign(other.ToothShift);

                ToleranceDisplay = other.ToleranceDisplay;
            }

            private class OST100092Formulas
            {
                private SerrationGeometricProperties _serration;

                /// <summary>
                /// Resolved on each access, so it always reads the serration's current OST set.
                /// </summary>
                private ToleranceOST100092 _data => _serration.ToleranceOST;

                public OST100092Formulas(SerrationGeometricProperties serration)
                {
                    _serration = serration;
                }

                /// <summary>
                /// Unless the user entered limits, it sets fixed deviations of +0.14 mm upper and
                /// +0.07 mm lower, and derives the limits from them.
                /// </summary>
                internal void UpdateHubToothWidth()
                {
                    ParameterTolerances value = _data.HubToothWidth;
                    if (!value.IsUserUpperLowerValues)
                    {

                        double upper = 0.14;
                        double lower = 0.07;
                        Unit len = StandardUnits.Length.Millimeter;
                        value.UpperDev.Set(upper, null, len);
                        value.LowerDev.Set(lower, null, len);
                        // Unlike the DIN path, deviations are set and limits derived, so the
                        // nominal drives the result.
                        value.RecalculateLimits();

                    }
                    else
                    {
                        // Get diviations from value
                        value.Recalculate();
                    }
                }

                /// <summary>
                /// The shaft mirrors the hub with negative deviations: −0.06 mm upper and −0.12 mm
                /// lower, which keep the shaft tooth under nominal.
                /// </summary>
                internal void UpdateShaftToothThick()
                {
                    ParameterTolerances value = _data.ShaftToothThick;
                    if (!value.IsUserUpperLowerValues)
                    {
                        double upper = -0.06;
                        double lower = -0.12;
                        Unit len = StandardUnits.Length.Millimeter;
                        value.UpperDev.Set(upper, null, len);
                        value.LowerDev.Set(lower, null, len);
                        value.RecalculateLimits();
                    }
                    else
                    {
                        // Get diviations from value
                        value.Recalculate();
                    }
                }
            }
        }

        /// <summary>
        /// Report values for one joint member, filled once in the constructor from the serration's
        /// current parameters and tolerance sets.
        /// </summary>
        internal class DrawingReportData
        {
            /// <summary>
            /// Designation.
            /// </summary>
            public string Designation { get; private set; }

            /// <summary>
            /// Number of teeth.
            /// </summary>
            public SplineReportValue TeethNumber { get; private set; }

            /// <summary>
            /// Module.
            /// </summary>
            public SplineReportValue Module { get; private set; }

            /// <summary>
            /// PressureAngle.
            /// </summary>
            public SplineReportValue PressureAngle { get; private set; }

            /// <summary>
            /// Tooth angle or groove angle.
            /// </summary>
            public SplineReportValue ToothOrGrooveAngle { get; private set; }

            /// <summary>
            /// Pitch
            /// </summary>
            public SplineReportValue Pitch { get; private set; }

            /// <summary>
            /// Pitch diameter.
            /// </summary>
            public SplineReportValue PitchDiameter { get; private set; }

            /// <summary>
            /// Base diameter.
            /// </summary>
            public SplineReportValue BaseDiameter { get; private set; }

            /// <summary>
            /// Major diameter.
            /// </summary>
            public TolerancedReportValue MajorDiameter { get; private set; }

            /// <summary>
            /// Minor diameter.
            /// </summary>
            public TolerancedReportValue MinorDiameter { get; private set; }

            /// <summary>
            /// Tooth or space thick.
            /// </summary>
            public TolerancedReportValue ToothOrSpaceThick { get; private set; }

            /// <summary>
            /// Measure between balls or pins.
            /// </summary>
            public TolerancedReportValue MeasureBtwBallsOrPins { get; private set; }

            /// <summary>
            /// Deviation factor.
            /// </summary>
            public TolerancedReportValue DeviationFactor { get; private set; }

            /// <summary>
            /// Measure ball diameter.
            /// </summary>
            public SplineReportValue MeasureBallDiameter { get; private set; }

            /// <summary>
            /// Total pitch deviation.
            /// </summary>
            public TolerancedReportValue TotalPitchDeviation { get; private set; }

            /// <summary>
            /// Total profile deviation.
            /// </summary>
            public TolerancedReportValue TotalProfileDeviation { get; private set; }

            /// <summary>
            /// Delta deviation allowance
            /// </summary>
            public TolerancedReportValue DeviationAllowance { get; private set; }

            /// <summary>
            /// Profile shift.
            /// </summary>
            public TolerancedReportValue ProfilShift { get; private set; }

            /// <summary>
            /// Chooses shaft or hub values with drg and drh according to entityNumber. Neither
            /// branch sets Designation, and the DIN5481 branch also leaves PressureAngle null.
            /// </summary>
            public DrawingReportData(SerrationGeometricProperties serration, Machinery.JointPart entityNumber)
            {
                // A standard other than the two cases leaves every property null.
                switch (serration.Standard)
                {
                    case SerrSplineStandard.OST100092:

                        #region OST100092

                        {
                            ToleranceOST100092 tols = serration.ToleranceOST;

                            TeethNumber = new SplineReportValue()
                            {
                                Nominal = (double)serration.TeethNumber,
                            };

                            Module = new SplineReportValue()
                            {
                                Nominal = serration.Module.In_mm(),
                            };

                            PressureAngle = new SplineReportValue()
                            {
                                Nominal = serration.PressureAngle.In_deg(),
                                Unit = StandardUnits.Angle.Degree.ShortName
                            };

                            // Shaft reports the shaft tooth angle. Any other JointPart reports the
                            // hub value.
                            DoubleUnitParameter toothOrGrooveAngle = drh(serration.ShaftTeethAngle, serration.HubTeethAngle, ref entityNumber);

                            ToothOrGrooveAngle = new SplineReportValue()
                            {
                                Nominal = toothOrGrooveAngle.In_deg(),
                                Unit = StandardUnits.Angle.Degree.ShortName
                            };

                            Pitch = new SplineReportValue()
                            {
                                Nominal = serration.Pitch.In_mm(),
                                Unit = serration.Pitch.Unit.ShortName
                            };

                            PitchDiameter = new SplineReportValue()
                            {
                                Nominal = serration.PitchDiameter.In_mm(),
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            BaseDiameter = new SplineReportValue()
                            {
                                Nominal = serration.InvoluteBaseDiameter.In_mm(),
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            // The shaft's major diameter is its tip, the hub's is its root. The
                            // minor diameter below swaps them the same way.
                            ParameterTolerances majorDiam = drg(tols.ShaftTipDiam, tols.HubRootDiam, ref entityNumber);

                            MajorDiameter = new TolerancedReportValue()
                            {
                                Nominal = majorDiam.Nominal.In_mm(),
                                LowerDev = majorDiam.LowerDev.In_mm(),
                                UpperDev = majorDiam.UpperDev.In_mm(),
                                Tolerance = majorDiam.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ParameterTolerances minorDiam = drg(tols.ShaftRootDiam, tols.HubTipDiam, ref entityNumber);

                            MinorDiameter = new TolerancedReportValue()
                            {
                                Nominal = minorDiam.Nominal.In_mm(),
                                LowerDev = minorDiam.LowerDev.In_mm(),
                                UpperDev = minorDiam.UpperDev.In_mm(),
                                Tolerance = minorDiam.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ParameterTolerances thick = drg(tols.ShaftToothThick, tols.HubToothWidth, ref entityNumber);

                            ToothOrSpaceThick = new TolerancedReportValue()
                            {
                                Nominal = thick.Nominal.In_mm(),
                                LowerDev = thick.LowerDev.In_mm(),
                                UpperDev = thick.UpperDev.In_mm(),
                                Tolerance = thick.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ProfilShift = new TolerancedReportValue()
                            {
                                Nominal = tols.ToothShift.Nominal.In_mm(),
                                UpperDev = tols.ToothShift.UpperDev.In_mm(),
                                LowerDev = tols.ToothShift.LowerDev.In_mm(),
                                Tolerance = tols.ToothShift.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            // The measurement and deviation entries get a nominal of −1 and a
                            // millimetre unit. Nothing in this class computes them.
                            MeasureBtwBallsOrPins = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                            DeviationFactor = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                            MeasureBallDiameter = new SplineReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                            TotalPitchDeviation = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                            TotalProfileDeviation = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                            DeviationAllowance = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                        }

                        #endregion

                        break;

                    // Same layout as the OST branch. It also computes designation strings through
                    // dri, which only the locals of this block hold.
                    case SerrSplineStandard.DIN5481:

                        #region DIN5481

                        {
                            ToleranceDIN5481 tols = serration.ToleranceDIN;

                            TeethNumber = new SplineReportValue()
                            {
                                Nominal = (double)serration.TeethNumber,
                            };

                            Module = new SplineReportValue()
                            {
                                Nominal = serration.Module.In_mm(),
                            };

                            // Designation
                            string value = dri(SplineReportDesignations.gammae, SplineReportDesignations.gammai, ref entityNumber);

                            DoubleUnitParameter toothOrGrooveAngle = drh(serration.ShaftTeethAngle, serration.HubTeethAngle, ref entityNumber);
                            ToothOrGrooveAngle = new SplineReportValue()
                            {
                                Nominal = toothOrGrooveAngle.In_deg(),
                                Unit = StandardUnits.Angle.Degree.ShortName
                            };

                            Pitch = new SplineReportValue()
                            {
                                Nominal = serration.Pitch.In_mm(),
                                Unit = serration.Pitch.Unit.ShortName
                            };

                            PitchDiameter = new SplineReportValue()
                            {
                                Nominal = serration.PitchDiameter.In_mm(),
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            BaseDiameter = new SplineReportValue()
                            {
                                Nominal = serration.InvoluteBaseDiameter.In_mm(),
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            // Same shaft-tip or hub-root choice as in the OST branch, made through
                            // the same helper.
                            ParameterTolerances tolerances = drg(tols.ShaftTipDiam, tols.HubRootDiam, ref entityNumber);
                            string designation = dri(SplineReportDesignations.da, SplineReportDesignations.da1, ref entityNumber);
                            MajorDiameter = new TolerancedReportValue()
                            {
                                Nominal = tolerances.Nominal.In_mm(),
                                LowerDev = tolerances.LowerDev.In_mm(),
                                UpperDev = tolerances.UpperDev.In_mm(),
                                Tolerance = tolerances.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ParameterTolerances toleranceSmthg = drg(tols.ShaftRootDiam, tols.HubTipDiam, ref entityNumber);
                            string designation1 = dri(SplineReportDesignations.df1, SplineReportDesignations.df, ref entityNumber);
                            MinorDiameter = new TolerancedReportValue()
                            {
                                Nominal = toleranceSmthg.Nominal.In_mm(),
                                LowerDev = toleranceSmthg.LowerDev.In_mm(),
                                UpperDev = toleranceSmthg.UpperDev.In_mm(),
                                Tolerance = toleranceSmthg.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ParameterTolerances smthgSomething = drg(tols.ShaftToothThick, tols.HubToothWidth, ref entityNumber);
                            string designation2 = dri(SplineReportDesignations.st, SplineReportDesignations.et, ref entityNumber);

                            ToothOrSpaceThick = new TolerancedReportValue()
                            {
                                Nominal = smthgSomething.Nominal.In_mm(),
                                LowerDev = smthgSomething.LowerDev.In_mm(),
                                UpperDev = smthgSomething.UpperDev.In_mm(),
                                Tolerance = smthgSomething.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            ProfilShift = new TolerancedReportValue()
                            {
                                Nominal = tols.ToothShift.Nominal.In_mm(),
                                UpperDev = tols.ToothShift.UpperDev.In_mm(),
                                LowerDev = tols.ToothShift.LowerDev.In_mm(),
                                Tolerance = tols.ToothShift.Name,
                                Unit = StandardUnits.Length.Millimeter.ShortName
                            };

                            // Designation
                            string designation3 = dri(SplineReportDesignations.MRe, SplineReportDesignations.MRi, ref entityNumber);
                            // As in the OST branch, these entries carry a nominal of −1.
                            MeasureBtwBallsOrPins = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };

                            string designation4 = dri(SplineReportDesignations.Ke, SplineReportDesignations.Ki, ref entityNumber);
                            DeviationFactor = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };

                            string designation5 = dri(SplineReportDesignations.DRe, SplineReportDesignations.DRi, ref entityNumber);
                            MeasureBallDiameter = new SplineReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };

                            TotalPitchDeviation = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };

                            TotalProfileDeviation = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };

                            DeviationAllowance = new TolerancedReportValue() { Nominal = -1, Unit = StandardUnits.Length.Millimeter.ShortName };
                        }

                        #endregion

                        break;
                }

            }

            /// <summary>
            /// Returns the shaft value only for JointPart.Shaft, and the hub value for every other
            /// part. The ref argument is read but never changed.
            /// </summary>
            internal static ParameterTolerances drg(ParameterTolerances shaftValue, ParameterTolerances hubValue, ref Machinery.JointPart entityNumber)
            {
                switch (entityNumber)
                {
                    case Machinery.JointPart.Shaft:
                        return shaftValue;

                    default:
                        return hubValue;
                }
            }

            /// <summary>
            /// The same selection as drg, for plain unit parameters such as the tooth angles.
            /// </summary>
            internal static DoubleUnitParameter drh(DoubleUnitParameter shaftValue, DoubleUnitParameter hubValue, ref Machinery.JointPart entityNumber)
            {
                switch (entityNumber)
                {
                    case Machinery.JointPart.Shaft:
                        return shaftValue;

                    default:
                        return hubValue;
                }
            }

            /// <summary>
            /// The same selection as drg, for designation strings.
            /// </summary>
            internal static string dri(string shaftValue, string hubValue, ref Machinery.JointPart entityNumber)
            {
                switch (entityNumber)
                {
                    case Machinery.JointPart.Shaft:
                        return shaftValue;

                    default:
                        return hubValue;
                }
            }
        }
    }
}
