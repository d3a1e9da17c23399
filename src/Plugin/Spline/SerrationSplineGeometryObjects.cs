/*
 * Builds the construction geometry of a serrated spline cross-section in the Y–Z plane from the
 * sizes in SerrationGeomObjectsInput. This geometry is the origin-centred tip and root circles,
 * the straight groove side, an axis line, and the small circles that round off hub and shaft tips
 * and roots. The constructor does it all in one ordered pass. It places the groove side through
 * the pitch circle at half the tooth thickness and derives the d0 circle from it. It then builds
 * root roundings chosen by the groove version, the tip fillets, the half-circles and the shaft
 * groove chamfer. SerrationSegmentCalcInput and SerrationSplineCalcOutput carry data into and out
 * of SerrationSplinePointCalc.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Geometry;
using static TFlex.Gears.Plugin.SplineJoints.SplineGeometricProperties;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// SerrationSplinePointCalc reads the four edge modifications and the two groove versions,
    /// routing the hub pair to the hub section and the shaft pair to the shaft section.
    /// </summary>
    internal class SerrationSegmentCalcInput
    {
        public EdgeModification HubToothRoot { get; set; }

        public EdgeModification HubToothTip { get; set; }

        public EdgeModification ShaftToothRoot { get; set; }

        public EdgeModification ShaftToothTip { get; set; }

        public SerrSplineStandard SerrationSplineStandard { get; set; }

        public SerratShaftSection ShaftSection { get; set; }

        public SerrationVersions HubGrooveVersion { get; set; }

        public SerrationVersions ShaftGrooveVersion { get; set; }
    }

    /// <summary>
    /// Both sections start as empty PipePathOperation objects. SerrationSplinePointCalc then
    /// replaces them with the calculated hub and shaft paths.
    /// </summary>
    internal class SerrationSplineCalcOutput
    {
        public PipePathOperation ShaftSplineSection { get; set; } = new PipePathOperation();
        
        public PipePathOperation HubSplineSection { get; set; } = new PipePathOperation();
    }

    /// <summary>
    /// The geometry constructor reads ChamferRounding without a null check, so it must be set along
    /// with its four entries.
    /// </summary>
    internal class SerrationGeomObjectsInput
    {
        public double DiamD0 { get; set; }

        public double Diamdf1 { get; set; }

        public double Diamda { get; set; }

        public double Diamda1 { get; set; }

        public double Diamdf { get; set; }

        public double Diamd0 { get; set; }

        public double PitchDiam { get; set; }

        public double ToothThick { get; set; }

        public ChamferRoundingOutput ChamferRounding { get; set; }

        /// <summary>
        /// In degrees. Half of this angle sets the slope of the groove side.
        /// </summary>
        public double ShaftGrooveAngle { get; set; }

        public SerrationVersions Versions { get; set; }

        /// <summary>
        /// A double, so 360 / TeethNumber in the constructor is a floating division.
        /// </summary>
        public double TeethNumber { get; set; }
    }

    internal class SerrationSplineGeometryObjects
    {
        public double WheelCutterDiameter { get; set; }

        internal Circle Diam_d0 { get; } = new Circle();

        internal Circle Diam_df1 { get; } = new Circle();

        internal Circle Diam_da { get; } = new Circle();

        internal Circle Diam_da1 { get; } = new Circle();

        internal Circle Diam_df { get; } = new Circle();

        internal Circle HubRootRound { get; } = new Circle();

        /// <summary>
        /// This and the other three rounding radii are copied once from input.ChamferRounding. Each
        /// one sizes the matching tip or root circle.
        /// </summary>
        internal double HubRootRounding { get; }

        internal Circle HubTipRound { get; } = new Circle();

        internal double HubTipRounding { get; }

        internal Circle ShaftRootRound { get; } = new Circle();

        internal double ShaftTipRounding { get; }

        internal Circle ShaftTipRound { get; } = new Circle();

        internal double ShaftRootRounding { get; }

        internal Circle Diam_df1minusr { get; } = new Circle();

        internal Circle ShaftHCircleGroove { get; } = new Circle();

        internal Circle HubHCircleInGroove { get; } = new Circle();

        /// <summary>
        /// The flank line Z = TangensAlfa·Y + Faktor_b. Every fillet, half-circle and chamfer below
        /// is built against it.
        /// </summary>
        internal StraightLine GrooveSide { get; } = new StraightLine();

        internal StraightLine AxisLine { get; } = new StraightLine();

        /// <summary>
        /// One third of the gap between the groove side and its parallel through the df circle's
        /// point at Y = 0.
        /// </summary>
        internal double ShaftGrooveChamfer { get; }

        /// <summary>
        /// Leaves every circle at its default and every rounding at zero.
        /// </summary>
        public SerrationSplineGeometryObjects() { }

        public SerrationSplineGeometryObjects(SerrationGeomObjectsInput input)
        {
            // The rounding fields have to be filled before the fillet helpers further down read
            // them.
            HubRootRounding = input.ChamferRounding.HubRoot.Rounding;

            HubTipRounding = input.ChamferRounding.HubTip.Rounding;

            ShaftTipRounding = input.ChamferRounding.ShaftTip.Rounding;

            ShaftRootRounding = input.ChamferRounding.ShaftRoot.Rounding;

            // The point on the pitch circle whose Y is half the tooth thickness; the groove side
            // is made to pass through it.
            var pitchPoint = TypicalGeometricTasks.SplineCircle(input.PitchDiam).PointByYCoordinate(input.ToothThick / 2, true);

            GrooveSide.Faktor_b = 0;
            // The slope is tan(90° − half the groove angle). For a 90° groove angle that is tan
            // 45° = 1.
            GrooveSide.TangensAlfa = Math.Tan((90 - input.ShaftGrooveAngle / 2).DegreeToRadians());
            // Shifts the line parallel so it runs through the pitch point. Example: pitch diameter
            // 20 and tooth thickness 4 give the point Y=2, Z≈9.798, so Faktor_b ≈ 9.798 − 1·2 =
            // 7.798.
            GrooveSide = TypicalGeometricTasks.ParallLineThrPoint(pitchPoint, GrooveSide);

            // The d0 circle's radius is the groove side's Z intercept; in the example that is a
            // diameter of about 15.597.
            Diam_d0 = TypicalGeometricTasks.SplineCircle(GrooveSide.Faktor_b * 2);
            Diam_df1 = TypicalGeometricTasks.SplineCircle(input.Diamdf1);
            Diam_da = TypicalGeometricTasks.SplineCircle(input.Diamda);
            Diam_da1 = TypicalGeometricTasks.SplineCircle(input.Diamda1);
            Diam_df = TypicalGeometricTasks.SplineCircle(input.Diamdf);
            Diam_df1minusr = TypicalGeometricTasks.SplineCircle(input.Diamdf1);

            var intersection_d0 = TypicalGeometricTasks.CircleAndLineIntersection(Diam_d0, GrooveSide, true);

            // The slope is 90° minus half the angular pitch. For 36 teeth, 360/36/2 = 5, giving an
            // 85° line.
            AxisLine.TangensAlfa = Math.Tan((90 - 360 / input.TeethNumber / 2).DegreeToRadians());

            // RoundedBottom gets full roundings and DiameterBottom gets fillets of the given
            // radii. Any other version keeps the default circles from the field initialisers.
            if (input.Versions == SerrationVersions.RoundedBottom)
            {
                HubRootRound = FullHubRoundInGroove(Diam_df1, AxisLine);
                ShaftRootRound = FullShaftRoundInGroove(Diam_df, GrooveSide);
            }
            else if (input.Versions == SerrationVersions.DiameterBottom)
            {
                HubRootRound = HubGrooveCircle(Diam_df1, GrooveSide, HubRootRounding);
                ShaftRootRound = ShaftRootCircle(Diam_df, GrooveSide, ShaftRootRounding);
            }

            ShaftGrooveChamfer = MaxChamferLengthOnBottom(GrooveSide, Diam_df) / 3;

            // The tip fillets and the half-circles below are built for every groove version.
            HubTipRound = HubTipCircle(Diam_da1, GrooveSide, HubTipRounding);
            ShaftTipRound = ShaftTipCircle(Diam_da, GrooveSide, ShaftTipRounding);

            ShaftHCircleGroove = ShaftHalfCircleInGroove(Diam_df, GrooveSide);
            HubHCircleInGroove = HubHalfCircleInGroove(Diam_df1, GrooveSide, AxisLine);
        }

        /// <summary>
        /// A fillet inside the df1 circle. Its centre lies both on the concentric circle of radius
        /// R − r and on the side line moved down by r, so it touches both. Example: R=10 and r=0.5
        /// put the centre on the radius-9.5 circle, and the result has radius 0.5.
        /// </summary>
        private Circle HubGrooveCircle(Circle diam_df1, StraightLine sideline, double grooveRound)
        {
            var rootCircle = TypicalGeometricTasks.SplineCircle((diam_df1.Radius - grooveRound) * 2);
            var rootLine = TypicalGeometricTasks.StraightLineOffset(sideline, grooveRound, false);
            return new Circle()
            {
                Center = TypicalGeometricTasks.CircleAndLineIntersection(rootCircle, rootLine, true),
                Radius = grooveRound
            };
        }

        /// <summary>
        /// Same construction as the hub root fillet but outside da1: the centre circle has radius R
        /// + r and the side line is moved up by r.
        /// </summary>
        private Circle HubTipCircle(Circle diam_da1, StraightLine sideline, double tipRound)
        {
            var rootCircle = TypicalGeometricTasks.SplineCircle((diam_da1.Radius + tipRound) * 2);
            var rootLine = TypicalGeometricTasks.StraightLineOffset(sideline, tipRound, true);
            return new Circle()
            {
                Center = TypicalGeometricTasks.CircleAndLineIntersection(rootCircle, rootLine, true),
                Radius = tipRound
            };
        }

        /// <summary>
        /// The shaft root fillet sits outside df (radius R + r) with the side line moved up.
        /// </summary>
        private Circle ShaftRootCircle(Circle diam_df, StraightLine sideline, double grooveRound)
        {
            var rootCircle = TypicalGeometricTasks.SplineCircle((diam_df.Radius + grooveRound) * 2);
            var rootLine = TypicalGeometricTasks.StraightLineOffset(sideline, grooveRound, true);
            return new Circle()
            {
                Center = TypicalGeometricTasks.CircleAndLineIntersection(rootCircle, rootLine, true),
                Radius = grooveRound
            };
        }

        /// <summary>
        /// The shaft tip fillet sits inside da (radius R − r) with the side line moved down.
        /// </summary>
        private Circle ShaftTipCircle(Circle diam_da, StraightLine sideline, double tipRound)
        {
            var rootCircle = TypicalGeometricTasks.SplineCircle((diam_da.Radius - tipRound) * 2);
            var rootLine = TypicalGeometricTasks.StraightLineOffset(sideline, tipRound, false);
            return new Circle()
            {
                Center = TypicalGeometricTasks.CircleAndLineIntersection(rootCircle, rootLine, true),
                Radius = tipRound
            };
        }

        /// <summary>
        /// A circle centred on the df circle at Y = 0 (root flag true) whose radius reaches the
        /// point where the groove side crosses df.
        /// </summary>
        private Circle ShaftHalfCircleInGroove(Circle diam_df, StraightLine sideline)
        {
            var hCircle = new Circle();
            var circleLinePoint = TypicalGeometricTasks.CircleAndLineIntersection(diam_df, sideline, true);

            hCircle.Center.Y = 0;
            hCircle.Center.Z = diam_df.Ordinat_z(hCircle.Center.Y, true);
            hCircle.Radius = Math.Sqrt(Math.Pow(circleLinePoint.Y - hCircle.Center.Y, 2) + Math.Pow(circleLinePoint.Z - hCircle.Center.Z, 2));

            return hCircle;

        }

        /// <summary>
        /// A circle centred where the axis line crosses df1 that passes through the point where the
        /// groove side crosses df1.
        /// </summary>
        private Circle HubHalfCircleInGroove(Circle diam_df1, StraightLine sideLine, StraightLine axisLine)
        {
            var hCircle = new Circle();
            var circleLinePoint = TypicalGeometricTasks.CircleAndLineIntersection(diam_df1, sideLine, true);

            hCircle.Center = TypicalGeometricTasks.CircleAndLineIntersection(diam_df1, axisLine, true);
            hCircle.Radius = Math.Sqrt(Math.Pow(circleLinePoint.Y - hCircle.Center.Y, 2) + Math.Pow(circleLinePoint.Z - hCircle.Center.Z, 2));

            return hCircle;

        }

        /// <summary>
        /// Builds a circle centred on the axis line and tangent to the groove side. First it takes
        /// the distance d between the side-line and axis-line crossings on df1. It then steps d
        /// along the side line from the side-line crossing, by offsetting that point's normal by d.
        /// Finally it erects a normal at the new point and meets it with the axis line. The radius
        /// is the distance from that centre back to the tangent point.
        /// </summary>
        private Circle FullHubRoundInGroove(Circle diam_df1, StraightLine axisLine)
        {
            var fullCircle = new Circle();

            // Reads the GrooveSide field rather than a parameter, so the constructor must set
            // GrooveSide before calling this.
            var originSideLine = GrooveSide;

            var pointOnOriginCircleAndOriginSideLine =
                TypicalGeometricTasks.CircleAndLineIntersection(diam_df1, originSideLine, true);

            
            var pointOnOriginCircleAndOriginLine =
                TypicalGeometricTasks.CircleAndLineIntersection(diam_df1, axisLine, true);
            //радиус окружности выступа
            var tipCircleRadius = Math.Sqrt(Math.Pow(pointOnOriginCircleAndOriginSideLine.Y - pointOnOriginCircleAndOriginLine.Y, 2)
                                            + Math.Pow(pointOnOriginCircleAndOriginSideLine.Z - pointOnOriginCircleAndOriginLine.Z, 2));
            //прямая, смещенный на растояние равное радиусу окружности выступа и нормальная к боковой линии
            //Для вершины берется смещение к оси из-за этого false
            var offsetLineOne = TypicalGeometricTasks.StraightLineOffset(TypicalGeometricTasks.LineNormalToLineThrPoint(originSideLine, pointOnOriginCircleAndOriginSideLine), tipCircleRadius, false);
            //точка пересечения оффсет прямой и боковой линии
            var roundingPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(offsetLineOne, originSideLine);
            //нормаль к боковой прямой в точке закругления
            var line2 = TypicalGeometricTasks.LineNormalToLineThrPoint(originSideLine, roundingPoint);
            //центр окружности закругления выступа
            fullCircle.Center = TypicalGeometricTasks.TwoStraightLinesIntersection(line2, axisLine);
            // Because the centre lies on the normal through roundingPoint, this radius makes the
            // circle touch the side line at that point.
            fullCircle.Radius = Math.Sqrt(Math.Pow(roundingPoint.Y - fullCircle.Center.Y, 2) + Math.Pow(roundingPoint.Z - fullCircle.Center.Z, 2));
            return fullCircle;
        }

        /// <summary>
        /// Builds a circle whose centre has Y = 0 and that passes through pointZero, the df
        /// circle's point at Y = 0. Its centre is where the groove-side normal, offset by
        /// pointZero's horizontal gap to the side line, crosses Y = 0.
        /// </summary>
        private Circle FullShaftRoundInGroove(Circle diam_df, StraightLine grooveLine)
        {
            var fullCircle = new Circle()
            {
                Radius = diam_df.Radius
            };
            // The values are copied into fullCircle's own Center, so diam_df's centre is not
            // touched.
            fullCircle.Center.Y = diam_df.Center.Y;
            fullCircle.Center.Z = diam_df.Center.Z;

            //перенос окружности в начало координат
            var pointZero = new PipePathPoint();
            pointZero.Y = 0;

            // The Z of the df circle at Y = 0, with the root flag set to true.
            pointZero.Z = fullCircle.Ordinat_z(pointZero.Y, true);

            // точка пересечения единичной окужности с прямой со сдвигом в начало координат 
            var circleLineIntersection = grooveLine.PointOnLineByZ(pointZero.Z);

            // The offset distance is the gap between the side-line point and pointZero. Both share
            // the same Z, so it equals the absolute Y of the side-line point.
            var offsetsZeroLine = TypicalGeometricTasks.
                                  StraightLineOffset(TypicalGeometricTasks.LineNormalToLineThrPoint(grooveLine, circleLineIntersection),
                                                         Math.Sqrt(Math.Pow(circleLineIntersection.Y - pointZero.Y, 2) + Math.Pow(circleLineIntersection.Z - pointZero.Z, 2)),
                                                         true);

            
            // Set only so it can be passed as the argument on the next line, which replaces the
            // whole Center object.
            fullCircle.Center.Y = 0;

            fullCircle.Center = offsetsZeroLine.PointOnLineByY(fullCircle.Center.Y);

            // The radius is the centre's height above pointZero, so the circle passes through that
            // point on df.
            fullCircle.Radius = fullCircle.Center.Z - pointZero.Z;

            return fullCircle;


        }

        /// <summary>
        /// topSideCirleIntersection lies on sideLine and the copy is parallel to it. The
        /// foot-of-normal distance is therefore the gap between sideLine and its parallel through
        /// the df point at Y = 0.
        /// </summary>
        private double MaxChamferLengthOnBottom(StraightLine sideLine, Circle diam_df)
        {
            var topSideCirleIntersection = TypicalGeometricTasks.CircleAndLineIntersection(diam_df, sideLine, true);
            var zeroDf = new Circle()
            {
                Radius = diam_df.Radius
            };

            zeroDf.Center.Y = 0;
            zeroDf.Center.Z = diam_df.Ordinat_z(zeroDf.Center.Y, true);

            var sidelineCopy = TypicalGeometricTasks.ParallLineThrPoint(zeroDf.Center, sideLine);

            var normal = TypicalGeometricTasks.LineNormalToLineThrPoint(sidelineCopy, topSideCirleIntersection);
            var normalIntersection = TypicalGeometricTasks.TwoStraightLinesIntersection(sidelineCopy, normal);

            return Math.Sqrt(Math.Pow(normalIntersection.Y - topSideCirleIntersection.Y, 2) + Math.Pow(normalIntersection.Z - topSideCirleIntersection.Z, 2));
        }
    }

}
