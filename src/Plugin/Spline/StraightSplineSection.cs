/*
 * Builds the closed cross-section outline of a straight-sided spline shaft or hub as an ordered
 * list of path segments covering one tooth space. StraightShaftSectionCalc picks a branch first
 * from the standard and its variant, then from the tip and root edge treatments.
 * StraightHubSectionCalc picks only from the tip and root treatments. In each branch the
 * right-hand segments are built first, each starting at the last point of the segment before it. A
 * centre arc joins the right half to its mirror image, calc.SegmentMirror produces the left-hand
 * segments, and a closing segment runs from the last left point back to the first right point. The
 * right-hand and centre segment properties are created once per instance and the methods append to
 * their Points lists, while the mirrored and closing segments are replaced on each call.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс для расчета сегментов бочки зуба на шлицевом валу
    /// </summary>
    class StraightSplineSection
    {
        #region PipePathSegment
        /// <summary>
        /// Правый сегмент внешнего диаметра со снятой фаской
        /// </summary>
        PipePathSegment OuterDiamChamferRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент внешнего диаметра со скруглением
        /// </summary>
        PipePathSegment OuterDiamRoundingRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент боковой поверхности зуба
        /// </summary>
        PipePathSegment ToothSideRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент внутреннего диаметра со снятой фаской
        /// </summary>
        PipePathSegment InnerDiamChamferRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент внутреннего диаметра со скруглением
        /// </summary>
        PipePathSegment InnerDiamRoundingRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Сегмент между правым/левым боком зуба и впадиной (внутренний диаметр хвоста)
        /// </summary>
        PipePathSegment CenterInnerDimArc { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент внутреннего диаметра со скруглением
        /// </summary>
        PipePathSegment InnerDiamRoundingLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент внутреннего диаметра со снятой фаской
        /// </summary>
        PipePathSegment InnerDiamChamferLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент боковой поверхности зуба
        /// </summary>
        PipePathSegment ToothSideLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент внешнего диаметра со скруглением
        /// </summary>
        PipePathSegment OuterDiamRoundingLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент внешнего диаметра со снятой фаской
        /// </summary>
        PipePathSegment OuterDiamChamferLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент шлицевой впадины
        /// </summary>
        PipePathSegment GrooveRight { get; set; } = new PipePathSegment();
        /// <summary>
        /// Левый сегмент шлицевой впадины
        /// </summary>
        PipePathSegment GrooveLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Правый сегмент плоской поверхности
        /// </summary>
        PipePathSegment FlatSurfsRight { get; set; } = new PipePathSegment();

        /// <summary>
        /// Левый сегмент плоской поверхности
        /// </summary>
        PipePathSegment FlatSurfsLeft { get; set; } = new PipePathSegment();

        /// <summary>
        /// Сегмент дополнительного замыкания при разных стандартах
        /// </summary>
        PipePathSegment AdditionalClosingSegment { get; set; } = new PipePathSegment();
        #endregion

        #region Вспомогательные параметры
        /// <summary>
        /// Положение окружности Griv по Z
        /// </summary>
        enum GrooveCase
        {
            /// <summary>
            /// Центр Griv_a ниже v6.2
            /// </summary>
            GrooveCenterBellow,

            /// <summary>
            /// Центр Griv_a на высоте v6.2
            /// </summary>
            GrooveCenterEqualHeight,

            /// <summary>
            /// Центр Griv_a выше v6.2
            /// </summary>
            GrooveCenterUpper
        }
        #endregion

        #region Расчет координат
        /// <summary>
        /// Расчет координат точек контура
        /// </summary>
        StraightPointCalculation calc = new StraightPointCalculation();
        #endregion Расчет координат

        #region Вал. Расчетные формулы
        /// <summary>
        /// Расчет контура шлицевого вала по формулам ГОСТ 1139-80 (вариант A). 
        /// А также свойства [по выбору пользователя] фасок/скруглений вершин/впадин
        /// </summary>
        /// <param name="straightSpline">Параметры шлицевого вала с числом зубьев более 20 (н-р, легкая серия по ГОСТу)</param>
        /// <param name="standard">Выбранный стандарт для расчета</param>
        /// <param name="versionGI">Выбранный вариант из ГОСТа/ISO</param>
        /// <param name="versionDI">Выбранный вариант из DIN</param>
        /// <param name="version5464">Выбранный вариант из DIN5464</param>
        /// <param name="toothTip">Тип закругления/фаски вершины шлица</param>
        /// <param name="toothRoot">Тип закругления/фаски впадины шлица</param>
        /// <param name="shaftTip">Параметры фасок/скруглений вершины шлицевого вала</param>
        /// <param name="shaftRoot">Параметры фасок/скруглений впадины шлицевого вала</param>
        /// <param name="cutterDiam">Диаметр инструмента для обработки</param>
        /// <returns>Замкнутый контур шлицевого вала</returns>
        public PipePathOperation StraightShaftSectionCalc(StraightSplineGeometryObjects straightSpline,
            StrSplineStandard standard,
            StrtSplineVersGOSTISO versionGI,
            StrtSplineVersDIN5471_72 versionDI,
            StraightSplineStandardDIN5464 version5464,
            EdgeModification toothTip,
            EdgeModification toothRoot, ChamferOption shaftTip,
            ChamferOption shaftRoot,
            double cutterDiam)
        {
            //результат операции их множества сегментов
            PipePathOperation splineSection = new PipePathOperation();

            // First branch: GOST1139 or ISODIN14 with Version1 and a non-zero BottomWidth_a,
            // DIN5471 or DIN5472 with FormA, and DIN5464 with Version1 get the groove-based
            // outline. BottomWidth_a is tested with Utils.DoublesAreEqual, so GOST/ISO Version1
            // with a width of 0.0 fails here. The later conditions test only Version2, Version3
            // and the DIN5471/72 forms, so that case matches no branch and the method returns a
            // PipePathOperation with no segments. DIN5471/72 FormB and FormC fall through to the
            // last branch.
            if (((standard == StrSplineStandard.GOST1139 || standard == StrSplineStandard.ISODIN14) && !Utils.DoublesAreEqual(straightSpline.BottomWidth_a, 0.0) && versionGI == StrtSplineVersGOSTISO.Version1) ||
                ((standard == StrSplineStandard.DIN5471 || standard == StrSplineStandard.DIN5472) && versionDI == StrtSplineVersDIN5471_72.FormA) ||
                (standard == StrSplineStandard.DIN5464 && version5464 == StraightSplineStandardDIN5464.Version1))
            {
                // Starts as GrooveCenterBellow, so the variable always has a value. The three
                // comparisons below all fail only when a Z coordinate is NaN, and the outline is
                // then built as in the below case.
                GrooveCase grooveCase = GrooveCase.GrooveCenterBellow;
                // Reference point v6.2 from calc.Distance_ADiam_d6; only its Z is read, to
                // classify the groove. The groove branches call Distance_ADiam_d6 again rather
                // than reuse this local.
                var Point6_2 = calc.Distance_ADiam_d6(straightSpline);
                // Centre of GrooveACircle from the input geometry; its height relative to v6.2
                // picks one of three groove profiles.
                var Point7 = straightSpline.GrooveACircle.Center;
                // The test uses plain <, == and > on doubles, so the equal-height case is taken
                // only for exactly equal Z values. Example: with v6.2 at Z 12.5, a centre at 12.4
                // gives GrooveCenterBellow, 12.5 gives GrooveCenterEqualHeight, and 12.6 or even
                // 12.5000001 gives GrooveCenterUpper.
                if (Point7.Z < Point6_2.Z)
                {
                    //Случай, когда центр окружности Griv_a ниже точки v6.2
                    grooveCase = GrooveCase.GrooveCenterBellow;
                }
                else if (Point7.Z == Point6_2.Z)
                {
                    //Случай, когда центр окружности Griv_a на высоте точки v6.2
                    grooveCase = GrooveCase.GrooveCenterEqualHeight;
                }
                else if (Point7.Z > Point6_2.Z)
                {
                    //Случай, когда центр окружности Griv_a выше точки v6.2
                    grooveCase = GrooveCase.GrooveCenterUpper;
                }

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, фаска по вершине)
                // In this groove branch only toothTip selects a shape. toothRoot and shaftRoot are
                // never read, because the root side is formed by the groove points. A toothTip
                // outside Chamfer, Rounding and None adds no segments.
                if (toothTip == EdgeModification.Chamfer)
                {
                    //точки со снятой фаской по вершине вала
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    // The tooth-side end of the tip chamfer is derived from the diameter end just
                    // added. calc.ToothSide_OuterDiamChamfer gets shaftTip.SplineSideLength plus
                    // Points.First(), so the two Add calls must stay in this order.
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    // The chamfer is a two-point segment. Its last point, on the tooth side,
                    // becomes the first point of GrooveRight, and its first point is where the
                    // closing segment ends.
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    // Below case: the groove gets four points, passing GrooveAtARight5 before
                    // reaching v6.2.
                    if (grooveCase == GrooveCase.GrooveCenterBellow)
                    {
                        //Случай, когда центр окружности Griv_a ниже точки v6.2

                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // The rounding point between flank and groove comes from
                        // calc.GrooveRounding, fed with the flank point ToothSide_RoundARight1
                        // and, in this case, GrooveAtARight5. The equal-height and upper cases
                        // feed GroveCircleIntersctn instead.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GrooveAtARight5(straightSpline)));
                        // GrooveAtARight5 is added as a vertex only in the below cases; it is
                        // recomputed by a fresh call rather than reused from the rounding call
                        // above.
                        GrooveRight.Points.Add(calc.GrooveAtARight5(straightSpline));
                        // The groove ends at v6.2, the same point whose Z chose this case. It also
                        // becomes the first point of CenterInnerDimArc.
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        // GrooveLeft is built from this segment by calc.SegmentMirror only after
                        // all its points and its path type are set.
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // The centre arc has three points: groove end, a point from
                        // calc.DiameterArc, and the mirrored groove end. DiameterArc receives
                        // SplineCircle_d's centre and radius plus both arc ends, here read from
                        // GrooveRight.Points.Last().
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, GrooveRight.Points.Last(), calc.PointMirror(GrooveRight.Points.Last()), straightSpline.SplineCircle_d.Radius));
                        // Ending the arc on the mirror of its first point makes both arc ends
                        // mirror images, matching the left half that SegmentMirror derives from
                        // GrooveRight.
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        // The arc is queued between GrooveRight and GrooveLeft, so it joins the
                        // two halves of the tooth space.
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                    {
                        //Снятие фаски на боковой поверхности
                        straightSpline.SplineToothSideLine.PointOnLineByY(straightSpline.BottomWidth_a / 2.0).Rounding = straightSpline.GrooveACircle.Radius;

                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // Equal-height case. The statement above sets Rounding on the tooth-side
                        // line point at Y = BottomWidth_a / 2 to GrooveACircle.Radius, which
                        // changes the caller's straightSpline object; with BottomWidth_a = 6 that
                        // is the point at Y = 3. Only this chamfer-tip block does that. Here the
                        // rounding is aimed at GroveCircleIntersctn and no GrooveAtARight5 vertex
                        // is added.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        // Three-point groove: chamfer end, rounding point, then v6.2 directly.
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        // Set before GrooveLeft is mirrored from this segment.
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Unlike the below case, both arc ends passed to DiameterArc come from new
                        // calls to Distance_ADiam_d6, not from GrooveRight. They must return the
                        // same v6.2 as the groove end for the arc to meet it.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, calc.Distance_ADiam_d6(straightSpline), calc.PointMirror(calc.Distance_ADiam_d6(straightSpline)), straightSpline.SplineCircle_d.Radius));
                        // Mirrors Points.First(), the GrooveRight end added just above, so the arc
                        // closes symmetrically.
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        // Marked Default like the other groove-branch segments.
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterUpper)
                    {
                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // Upper case: the rounding aims at GroveCircleIntersctn, and that
                        // intersection also ends the groove. GrooveRight gets three points and
                        // never reaches v6.2.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        // The groove end here is the intersection point, so the centre arc starts
                        // from it instead of from v6.2.
                        GrooveRight.Points.Add(calc.GroveCircleIntersctn(straightSpline));
                        // Path type set before the segment is mirrored.
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // DiameterArc gets the intersection point and its mirror, both recomputed
                        // by separate calls, with SplineCircle_d's centre and radius.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, calc.GroveCircleIntersctn(straightSpline), calc.PointMirror(calc.GroveCircleIntersctn(straightSpline)), straightSpline.SplineCircle_d.Radius));
                        // The arc's first point is the intersection point added above, so the
                        // third point is its mirror.
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        // The arc is the same three-point shape as in the other two cases; only
                        // its end points differ.
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }

                    //точки со снятой фаской по вершине вала
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // The closing segment built above runs from the left chamfer's last point to
                    // the right chamfer's first point. calc.AdditionalClosingSegment also gets the
                    // d diameter, twice SplineCircle_d.Radius (a radius of 21 gives 42), and
                    // cutterDiam. PipePath is set after the call because the call replaces the
                    // property with a new object.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Segments are queued in traversal order: right chamfer, right groove, centre
                    // arc, left groove, left chamfer, closing segment. Changing the order of these
                    // Add calls changes the order in which the outline is walked.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(GrooveRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    // GrooveLeft is the mirrored copy produced inside whichever groove case ran.
                    splineSection.PipePathSegments.Add(GrooveLeft);
                    // Mirrored after the groove cases, so it reflects the finished two-point right
                    // chamfer.
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    // Added last so the path returns to the first point of OuterDiamChamferRight
                    // and the contour closes.
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, фаска по вершине)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, закругление вершины)
                else if (toothTip == EdgeModification.Rounding)
                {
                    //точки со скруглением по вершине вала
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    // Rounded tip: three points, from OuterDiamRounding, this centre from
                    // OuterDiamRoundCenter, and the flank end. All three take shaftTip.Rounding as
                    // their radius.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    // The flank end is the rounding's last point, so GrooveRight starts here; the
                    // first point stays the target of the closing segment.
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    // Set before OuterDiamRoundingLeft is mirrored from it after the groove cases.
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    // These groove cases repeat the chamfer-tip ones point for point; only the
                    // first groove point comes from the rounding instead of the chamfer. The
                    // side-line Rounding change made in the chamfer equal-height case is not made
                    // here.
                    if (grooveCase == GrooveCase.GrooveCenterBellow)
                    {
                        //Случай, когда центр окружности Griv_a ниже точки v6.2

                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // Below case with a rounded tip: the rounding toward GrooveAtARight5
                        // follows the tip rounding's flank end.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GrooveAtARight5(straightSpline)));
                        GrooveRight.Points.Add(calc.GrooveAtARight5(straightSpline));
                        // v6.2 ends the four-point groove and starts the centre arc.
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Arc ends come from GrooveRight.Points.Last(), the v6.2 point, on
                        // SplineCircle_d.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, GrooveRight.Points.Last(), calc.PointMirror(GrooveRight.Points.Last()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                    {
                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // Equal-height case: three groove points, with the rounding aimed at
                        // GroveCircleIntersctn and the groove ending at v6.2.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Both arc ends are recomputed from calc.Distance_ADiam_d6, so they match
                        // the v6.2 point that ends GrooveRight.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, calc.Distance_ADiam_d6(straightSpline), calc.PointMirror(calc.Distance_ADiam_d6(straightSpline)), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterUpper)
                    {
                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // Upper case: the groove stops at GroveCircleIntersctn and never reaches
                        // v6.2.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        GrooveRight.Points.Add(calc.GroveCircleIntersctn(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // The arc spans from the intersection point to its mirror on
                        // SplineCircle_d.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, calc.GroveCircleIntersctn(straightSpline), calc.PointMirror(calc.GroveCircleIntersctn(straightSpline)), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }

                    //точки с закруглением по вершине вала
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the mirrored rounding's last point to
                    // OuterDiamRoundingRight's first point, with the d diameter and cutterDiam.
                    // Its path type is set after the call replaces the property.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Same six-segment order as the chamfer tip, with rounding segments in place
                    // of the chamfer segments.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(GrooveRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(GrooveLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    // The closing segment ends the list, returning the path to the start of
                    // OuterDiamRoundingRight.
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, закругление вершины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, без скругления и фаски вершины)
                else if (toothTip == EdgeModification.None)
                {
                    // No tip treatment: there is no tip segment, so GrooveRight itself starts at
                    // the corner point from calc.OuterDiam_ToothSide, and the outline has four
                    // segments.
                    if (grooveCase == GrooveCase.GrooveCenterBellow)
                    {
                        //Случай, когда центр окружности Griv_a ниже точки v6.2

                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        // The rounding into the groove follows the plain corner directly.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GrooveAtARight5(straightSpline)));
                        GrooveRight.Points.Add(calc.GrooveAtARight5(straightSpline));
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Arc ends are read from CenterInnerDimArc.Points.First(), which is the
                        // v6.2 groove end just added.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                    {
                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        // Equal-height case without tip treatment: GrooveRight gets the corner,
                        // the rounding aimed at GroveCircleIntersctn, and v6.2.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        GrooveLeft.Points.Add(calc.GrooveAtARight5(straightSpline));
                        // v6.2 closes the groove and becomes the arc's first point.
                        GrooveRight.Points.Add(calc.Distance_ADiam_d6(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Arc between v6.2 and its mirror on SplineCircle_d.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }
                    else if (grooveCase == GrooveCase.GrooveCenterUpper)
                    {
                        //точки перед шлицевой впадиной
                        GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        // Upper case: the corner, the rounding, then the intersection point.
                        GrooveRight.Points.Add(calc.GrooveRounding(straightSpline, calc.ToothSide_RoundARight1(straightSpline), calc.GroveCircleIntersctn(straightSpline)));
                        // The groove ends at the intersection point, which starts the arc.
                        GrooveRight.Points.Add(calc.GroveCircleIntersctn(straightSpline));
                        GrooveRight.PipePath = SegmentPipePathType.Default;

                        //сегмент впадины
                        CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                        // Arc ends read from the arc's own first point, the intersection just
                        // added.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //левый сегмент шлицевой впадины - левое зеркало
                        GrooveLeft = calc.SegmentMirror(GrooveRight);
                    }

                    //дополнительное замыкание контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(GrooveLeft.Points.Last(),
                        GrooveRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // With no tip segments, the closing segment joins GrooveLeft's last point to
                    // GrooveRight's first point, the OuterDiam_ToothSide corner, again with the d
                    // diameter and cutterDiam.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Four segments: right groove, centre arc, left groove, closing segment.
                    splineSection.PipePathSegments.Add(GrooveRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(GrooveLeft);
                    // Ends the list so the path returns to the corner where GrooveRight began.
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464, без скругления и фаски вершины)
            }

            else if (((standard == StrSplineStandard.GOST1139 || standard == StrSplineStandard.ISODIN14) && versionGI == StrtSplineVersGOSTISO.Version2) ||
                (standard == StrSplineStandard.DIN5464 && version5464 == StraightSplineStandardDIN5464.Version2))
            {
                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, фаска вершины и фаска впадины)

                // Version 2 branch (GOST/ISO Version2 or DIN5464 Version2): straight flanks run
                // down to the d1 circle, and each of the nine tip/root combinations has its own
                // block. Unlike the groove branch, toothRoot and shaftRoot are used here. A
                // combination outside these nine adds no segments.
                if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Chamfer)
                {
                    // Tip chamfer start on the outer diameter, sized by shaftTip.SplineDiamLength.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    // Flank end of the tip chamfer, derived from the point just added and
                    // shaftTip.SplineSideLength.
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    // The flank starts where the tip chamfer ends.
                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // The flank's lower end depends on the root chamfer. InnerDiamChamfer_d1 gives
                    // the chamfer point on d1 from shaftRoot.SplineDiamLength, and
                    // ToothSide_InnerDiamChamfer_d1 derives the flank end from it and
                    // shaftRoot.SplineSideLength. The same d1 point is computed again below as the
                    // chamfer's second vertex.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    // Second vertex of the root chamfer, computed by the same call that fed the
                    // flank end above.
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // Version 2 builds the arc on SplineCircle_d1, not SplineCircle_d, matching
                    // the _d1 point methods used for the flank and root.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    // The arc ends at the mirror of the root chamfer's d1 point.
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // Left segments are created in the order they are queued on the left half:
                    // root, flank, tip.
                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Mirrored from the completed right tip chamfer.
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // The closing segment still receives twice SplineCircle_d.Radius even though
                    // the centre arc here lies on d1.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments: right tip chamfer, right flank, right root chamfer, arc,
                    // left root chamfer, left flank, left tip chamfer, closing segment.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    // Closing segment last, back to the start of OuterDiamChamferRight.
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2 , фаска вершины и фаска впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, фаска вершины и скругление впадины)
                else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Rounding)
                {
                    // Chamfered tip with a rounded root in Version 2: the tip part is the same as
                    // in the chamfer-chamfer block.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // With a rounded root, the flank end comes straight from
                    // ToothSide_InnerDiamRounding_d1 with shaftRoot.Rounding; no intermediate d1
                    // point is needed.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    // Root rounding centre from InnerDiamRoundCenter_d1; the segment is flank end,
                    // centre, then the d1 end.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter_d1(straightSpline, shaftRoot.Rounding));
                    // The d1 end of the root rounding, where the centre arc starts.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d1 from the rounding's d1 end to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // The left root rounding is mirrored from the finished three-point right one.
                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the left tip chamfer back to the right one, with the d
                    // diameter and cutterDiam.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments, with root roundings instead of root chamfers.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, фаска вершины и скругление впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и фаска впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Chamfer)
                {
                    // Rounded tip with a chamfered root in Version 2: a three-point tip rounding
                    // from shaftTip.Rounding.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    // The tip rounding's flank end, where ToothSideRight starts.
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // Flank end from the d1 chamfer point and shaftRoot.SplineSideLength, as in
                    // the chamfer-root blocks.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    // The d1 chamfer point again, now the root chamfer's second vertex and the
                    // arc's start.
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // Arc on SplineCircle_d1 closing the root chamfer to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip rounding mirrored from the right one.
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the left tip rounding to the right one's first point.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments: tip rounding, flank, root chamfer, arc, then the mirrored
                    // set and the closing segment.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и фаска впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и закругление впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Rounding)
                {
                    // Rounded tip and rounded root in Version 2; both roundings use three points.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // Flank end from the root rounding radius shaftRoot.Rounding on d1.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    // Root rounding centre on the d1 side.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter_d1(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d1 between the two root roundings.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip rounding mirrored last, just before the closing segment is built
                    // from it.
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the two tip roundings.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments with both ends rounded.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и закругление впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины и с фаской впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Chamfer)
                {
                    // No tip treatment, chamfered root: the flank starts at the plain corner from
                    // OuterDiam_ToothSide.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Flank end derived from the d1 root chamfer point and
                    // shaftRoot.SplineSideLength.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer_d1(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // Arc on SplineCircle_d1 between the root chamfers.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    // With no tip segment, ToothSideLeft is the last mirrored segment and the
                    // closing segment starts from it.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // The closing segment joins ToothSideLeft's last point to the
                    // OuterDiam_ToothSide corner.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: flank, root chamfer, arc, mirrored root chamfer, mirrored
                    // flank, closing segment.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины и с фаской впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины и со скруглением впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Rounding)
                {
                    // No tip treatment, rounded root: the flank runs from the corner to the root
                    // rounding's start.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Flank end from ToothSide_InnerDiamRounding_d1 with shaftRoot.Rounding.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter_d1(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding_d1(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d1 between the two root roundings.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    // The left flank is the last left segment and the source of the closing
                    // segment's start.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the mirrored flank back to the corner point.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments with a rounded root and a plain tip.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины и со скруглением впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, фаска вершины и без скругления/фаски впадины)
                else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.None)
                {
                    // Chamfered tip, plain root in Version 2: the tip chamfer is built as before.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // With no root treatment, the flank runs to the corner on d1 from
                    // InnerDiam_ToothSide_d1.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide_d1(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Only one point is in the list here, so Points.Last() and Points.First() are
                    // the same corner point, the arc's start.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.Last(), calc.PointMirror(CenterInnerDimArc.Points.Last()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // No root segment exists, so only the flank and tip chamfer are mirrored.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the two tip chamfers.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: tip chamfer, flank, arc on d1, mirrored flank, mirrored
                    // chamfer, closing segment.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, фаска вершины и без скругления/фаски впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и без скругления/фаски впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.None)
                {
                    // Rounded tip, plain root in Version 2.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // The flank ends at the d1 corner from InnerDiam_ToothSide_d1.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide_d1(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Arc on SplineCircle_d1 from the flank end to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // Left flank mirrored before the left tip rounding.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip roundings.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments, rounded tip and plain root.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, закругление вершины и без скругления/фаски впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины/впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.None)
                {
                    // Plain tip and plain root in Version 2: the flank is a straight two-point
                    // segment from corner to corner.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Lower corner on d1, which is also the arc's start.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide_d1(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Arc from the d1 corner to its mirror on SplineCircle_d1.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d1.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d1.Radius));
                    // Mirrors ToothSideRight.Points.Last(), the same point as the arc's first
                    // point.
                    CenterInnerDimArc.Points.Add(calc.PointMirror(ToothSideRight.Points.Last()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // The only mirrored segment in this block.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the mirrored flank's last point to the outer corner.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Four segments: flank, arc, mirrored flank, closing segment.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 2, без скругления/фаски вершины/впадины)
            }
            else if (((standard == StrSplineStandard.GOST1139 || standard == StrSplineStandard.ISODIN14) && versionGI == StrtSplineVersGOSTISO.Version3) ||
                (standard == StrSplineStandard.DIN5464 && version5464 == StraightSplineStandardDIN5464.Version3))
            {
                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и фаска впадины)
                // Version 3 branch (GOST/ISO Version3 or DIN5464 Version3) covers the same nine
                // tip/root combinations as Version 2, but uses the point methods without _d1 and
                // builds the centre arc on SplineCircle_d.
                if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Chamfer)
                {
                    // Tip chamfer start on the outer diameter, sized by shaftTip.SplineDiamLength.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // Flank end from ToothSide_InnerDiamChamfer, fed with the root chamfer point
                    // from InnerDiamChamfer and shaftRoot.SplineSideLength.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    // The root chamfer point, computed again as the chamfer's second vertex; this
                    // is the arc's start.
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // The arc uses SplineCircle_d here, where Version 2 used d1.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // Mirrors root, flank and tip in the order they are queued on the left.
                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip chamfers, with the d diameter and
                    // cutterDiam.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments, as in Version 2, with points computed on d.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и фаска впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и скругление впадины)
                else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Rounding)
                {
                    // Chamfered tip, rounded root in Version 3.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // Flank end from ToothSide_InnerDiamRounding with shaftRoot.Rounding.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    // Root rounding centre, the middle of a three-point segment.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, shaftRoot.Rounding));
                    // End of the root rounding, where the arc begins.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d between the root roundings.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip chamfer mirrored last, just before it feeds the closing segment.
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the two tip chamfers.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments: chamfered tip, rounded root.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и скругление впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, закругление вершины и фаска впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Chamfer)
                {
                    // Rounded tip, chamfered root in Version 3.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // Flank end derived from the InnerDiamChamfer point and
                    // shaftRoot.SplineSideLength.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    // The root chamfer's second vertex, also the arc start.
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // Arc on SplineCircle_d from the chamfer end to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip rounding mirrored from the right one.
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip roundings.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments: rounded tip, chamfered root.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3 , закругление вершины и фаска впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, закругление вершины и закругление впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Rounding)
                {
                    // Rounded tip, rounded root in Version 3.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // Flank end from the root rounding radius shaftRoot.Rounding.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    // Root rounding centre between the flank end and the d end.
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d between the root roundings.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip rounding, the start of the closing segment.
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip roundings.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Eight segments with both ends rounded.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, закругление вершины и закругление впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины и с фаской впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Chamfer)
                {
                    // Plain tip, chamfered root in Version 3: the flank starts at the
                    // OuterDiam_ToothSide corner.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Flank end from the root chamfer point and shaftRoot.SplineSideLength.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, shaftRoot.SplineSideLength, calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength)));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                    InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, shaftRoot.SplineDiamLength));
                    InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                    // Arc on SplineCircle_d between the root chamfers.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                    // ToothSideLeft is the last left segment and the closing segment's source.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the mirrored flank back to the outer corner.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: flank, root chamfer, arc, mirrored root chamfer, mirrored
                    // flank, closing segment.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины и с фаской впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины и со скруглением впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Rounding)
                {
                    // Plain tip, rounded root in Version 3.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Flank end from ToothSide_InnerDiamRounding with shaftRoot.Rounding.
                    ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, shaftRoot.Rounding));
                    InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                    // Arc on SplineCircle_d between the root roundings.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                    // Left flank mirrored last.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the left flank to the right flank's outer corner.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: plain tip and rounded root.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины и с скруглением впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и без скругления/фаски впадины)
                else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.None)
                {
                    // Chamfered tip, plain root in Version 3.
                    OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                    OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                    OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                    // The flank runs to the corner on the inner diameter from InnerDiam_ToothSide.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Arc on SplineCircle_d from the corner to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip chamfer mirrored from the right one.
                    OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                        OuterDiamChamferRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip chamfers.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: tip chamfer, flank, arc, mirrored flank, mirrored chamfer,
                    // closing segment.
                    splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, фаска вершины и без скругления/фаски впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, закругление вершины и без скругления/фаски впадины)
                else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.None)
                {
                    // Rounded tip, plain root in Version 3.
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                    OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                    ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                    // Flank end at the inner corner from InnerDiam_ToothSide.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Arc on SplineCircle_d between the flank ends.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                    // Left tip rounding, the source of the closing segment's start.
                    OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                        OuterDiamRoundingRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment between the tip roundings.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Six segments: rounded tip, plain root.
                    splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, закругление вершины и без скругления/фаски впадины)

                #region ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины/впадины)
                else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.None)
                {
                    // Plain tip and plain root in Version 3: a single two-point flank from outer
                    // to inner corner.
                    ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                    // Inner corner from InnerDiam_ToothSide, the arc's start.
                    ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                    ToothSideRight.PipePath = SegmentPipePathType.Default;

                    //центральный сегмент впадины
                    CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                    // Arc on SplineCircle_d from the inner corner to its mirror.
                    CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                    CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                    CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                    // Only the flank is mirrored here.
                    ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                    //дополнительное замыкание контура
                    //точки в конце контура
                    AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                        ToothSideRight.Points.First(),
                        straightSpline.SplineCircle_d.Radius * 2,
                        cutterDiam);
                    // Closing segment from the mirrored flank to the outer corner.
                    AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                    #region Получить контур шлицевого вала
                    // Four segments: flank, arc, mirrored flank, closing segment.
                    splineSection.PipePathSegments.Add(ToothSideRight);
                    splineSection.PipePathSegments.Add(CenterInnerDimArc);
                    splineSection.PipePathSegments.Add(ToothSideLeft);
                    splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                    #endregion
                }
                #endregion ФОРМУЛЫ (ГОСТ, ISO, DIN, DIN5464 вариант 3, без скругления/фаски вершины/впадины)
            }

            else if (standard == StrSplineStandard.DIN5471 || standard == StrSplineStandard.DIN5472)
            {
                // DIN5471/5472 forms B and C are handled here. FormA was taken by the first
                // branch, so a versionDI outside FormB and FormC adds no segments.
                if (versionDI == StrtSplineVersDIN5471_72.FormB)
                {
                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, фаска вершины и фаска впадины)
                    // Form B adds flat-surface segments, FlatSurfsRight and FlatSurfsLeft, between
                    // the flank and the centre arc; with a chamfered root the outline has ten
                    // segments.
                    if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Chamfer)
                    {
                        // Tip chamfer built as in the other branches, from shaftTip.
                        OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                        OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                        OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                        ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // Form B root chamfer: calc.ToothSideChamfer gives the flank end from
                        // shaftRoot.SplineSideLength alone, with no separately computed diameter
                        // point as in Versions 2 and 3.
                        ToothSideRight.Points.Add(calc.ToothSideChamfer(straightSpline, shaftRoot.SplineSideLength));

                        InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                        // Second vertex of the root chamfer, from FlatSurfChamfer with
                        // shaftRoot.SplineDiamLength; it starts the flat surface.
                        InnerDiamChamferRight.Points.Add(calc.FlatSurfChamfer(straightSpline, shaftRoot.SplineDiamLength));

                        FlatSurfsRight.Points.Add(InnerDiamChamferRight.Points.Last());
                        // The flat surface runs to ToothSide_InnerDiamRight, which starts the
                        // centre arc.
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d from the flat surface end to its mirror.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Mirrored from the right root chamfer, after FlatSurfsLeft.
                        InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                        ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                        // Left tip chamfer, mirrored last; the closing segment starts from its
                        // last point.
                        OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                            OuterDiamChamferRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip chamfers, with the d diameter and
                        // cutterDiam.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Ten segments: tip chamfer, flank, root chamfer, flat surface, arc, and
                        // their mirrors in reverse, then the closing segment.
                        splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                        splineSection.PipePathSegments.Add(ToothSideRight);
                        splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                        splineSection.PipePathSegments.Add(ToothSideLeft);
                        splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                        // Closing segment last, back to OuterDiamChamferRight's first point.
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, фаска вершины и фаска впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, фаска вершины и скругление впадины)
                    else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Rounding)
                    {
                        // Form B, chamfered tip and rounded root: no separate flank or root
                        // segment is built.
                        OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                        OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                        OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                        FlatSurfsRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // FlatSurfsRight carries three points: the chamfer end, the point from
                        // ToothSide_FlatSurfRight using shaftRoot.SplineSideLength, then
                        // ToothSide_InnerDiamRight.
                        FlatSurfsRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        // Last flat-surface point and the start of the arc.
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d from the flat surface end to its mirror.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        // Only the flat surface and the tip chamfer are mirrored in this block.
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                            OuterDiamChamferRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip chamfers.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: tip chamfer, flat surface, arc, mirrored flat surface,
                        // mirrored chamfer, closing segment.
                        splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, фаска вершины и скругление впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, закругление вершины и фаска впадины)
                    else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Chamfer)
                    {
                        //точки со скруглением по вершине вала
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        // Form B, rounded tip and chamfered root: the rounding centre, the middle
                        // of the three tip points.
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                        ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // Flank end from ToothSideChamfer with shaftRoot.SplineSideLength.
                        ToothSideRight.Points.Add(calc.ToothSideChamfer(straightSpline, shaftRoot.SplineSideLength));
                        ToothSideRight.PipePath = SegmentPipePathType.Default;

                        InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                        // Root chamfer end from FlatSurfChamfer, where the flat surface starts.
                        InnerDiamChamferRight.Points.Add(calc.FlatSurfChamfer(straightSpline, shaftRoot.SplineDiamLength));

                        //точки впадины
                        FlatSurfsRight.Points.Add(InnerDiamChamferRight.Points.Last());
                        // The flat surface ends at ToothSide_InnerDiamRight, the arc's start.
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Right-side segments are mirrored from the centre outward: flat surface,
                        // root chamfer, flank, tip rounding.
                        InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                        ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                        OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                            OuterDiamRoundingRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip roundings.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Ten segments with a rounded tip and a chamfered root.
                        splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                        splineSection.PipePathSegments.Add(ToothSideRight);
                        splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                        splineSection.PipePathSegments.Add(ToothSideLeft);
                        splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, закругление вершины и фаска впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, закругление вершины и закругление впадины)
                    else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Rounding)
                    {
                        //точки со скруглением по вершине вала
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        // Form B, rounded tip and rounded root: rounding centre from
                        // shaftTip.Rounding.
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                        //точки впадины
                        FlatSurfsRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // The middle flat-surface point from ToothSide_FlatSurfRight, using
                        // shaftRoot.SplineSideLength.
                        FlatSurfsRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Left tip rounding mirrored; it starts the closing segment.
                        OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                            OuterDiamRoundingRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the two tip roundings.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: tip rounding, flat surface, arc, and the mirrored pair,
                        // then the closing segment.
                        splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, закругление вершины и закругление впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, без скругления/фаски вершины и с фаской впадины)
                    else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Chamfer)
                    {
                        // Form B, plain tip and chamfered root: the flank starts at the
                        // OuterDiam_ToothSide corner.
                        ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        // Flank end from ToothSideChamfer with shaftRoot.SplineSideLength.
                        ToothSideRight.Points.Add(calc.ToothSideChamfer(straightSpline, shaftRoot.SplineSideLength));
                        ToothSideRight.PipePath = SegmentPipePathType.Default;

                        InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                        // Root chamfer end from FlatSurfChamfer and shaftRoot.SplineDiamLength.
                        InnerDiamChamferRight.Points.Add(calc.FlatSurfChamfer(straightSpline, shaftRoot.SplineDiamLength));

                        //точки впадины
                        FlatSurfsRight.Points.Add(InnerDiamChamferRight.Points.Last());
                        // Flat surface end, where the arc begins.
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                        // Left flank mirrored last; with no tip segment it starts the closing
                        // segment.
                        ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                            ToothSideRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment from the mirrored flank to the outer corner.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Eight segments: flank, root chamfer, flat surface, arc, their mirrors,
                        // closing segment.
                        splineSection.PipePathSegments.Add(ToothSideRight);
                        splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                        splineSection.PipePathSegments.Add(ToothSideLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, без скругления/фаски вершины и с фаской впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, без скругления/фаски вершины и скругление впадины)
                    else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Rounding)
                    {
                        // Form B, plain tip and rounded root: a two-point flank from the outer
                        // corner leads into a three-point flat surface.
                        ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        ToothSideRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftRoot.Rounding));
                        ToothSideRight.PipePath = SegmentPipePathType.Default;

                        FlatSurfsRight.Points.Add(ToothSideRight.Points.Last());
                        // Middle flat-surface point from ToothSide_FlatSurfRight with
                        // shaftRoot.SplineSideLength.
                        FlatSurfsRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Left flank mirrored; the closing segment starts from it.
                        ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                            ToothSideRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment from the mirrored flank back to the corner.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: flank, flat surface, arc, mirrored flat surface, mirrored
                        // flank, closing segment.
                        splineSection.PipePathSegments.Add(ToothSideRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(ToothSideLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, вариант B, без скругления/фаски вершины и скругление впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, фаска вершины и без скругления/фаски впадины)
                    else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.None)
                    {
                        // Form B, chamfered tip and plain root.
                        OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                        OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                        OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                        FlatSurfsRight.Points.Add(OuterDiamChamferRight.Points.Last());
                        // shaftRoot.SplineSideLength is read here even though toothRoot is None,
                        // so shaftRoot is dereferenced in this block.
                        FlatSurfsRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Left tip chamfer mirrored; it starts the closing segment.
                        OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                            OuterDiamChamferRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip chamfers.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: tip chamfer, flat surface, arc, mirrored flat surface,
                        // mirrored chamfer, closing segment.
                        splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, фаска вершины и без скругления/фаски впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, закругление вершины и без скругления/фаски впадины)
                    else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.None)
                    {
                        // Form B, rounded tip and plain root: three tip points from
                        // shaftTip.Rounding.
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                        FlatSurfsRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                        // As with the chamfered tip, the middle flat-surface point takes
                        // shaftRoot.SplineSideLength although the root is plain.
                        FlatSurfsRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Left tip rounding mirrored; it starts the closing segment.
                        OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                        //дополнительное замыкание контура
                        //точки в конце контура                    
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                            OuterDiamRoundingRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip roundings.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: tip rounding, flat surface, arc, their mirrors, closing
                        // segment.
                        splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, закругление вершины и без скругления/фаски впадины)

                    #region ВАРИАНТ B | ФОРМУЛЫ (DIN, без скругления/фаски вершины/впадины)
                    else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.None)
                    {
                        // Form B, plain tip and plain root: the flank runs from the outer corner
                        // to the ToothSide_FlatSurfRight point.
                        ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                        // Flank end computed with shaftRoot.SplineSideLength, so shaftRoot is read
                        // even with no root treatment.
                        ToothSideRight.Points.Add(calc.ToothSide_FlatSurfRight(straightSpline, shaftRoot.SplineSideLength));
                        ToothSideRight.PipePath = SegmentPipePathType.Default;

                        FlatSurfsRight.Points.Add(ToothSideRight.Points.Last());
                        // A two-point flat surface to ToothSide_InnerDiamRight, the arc start.
                        FlatSurfsRight.Points.Add(calc.ToothSide_InnerDiamRight(straightSpline));
                        FlatSurfsRight.PipePath = SegmentPipePathType.Default;

                        //центральный сегмент впадины
                        CenterInnerDimArc.Points.Add(FlatSurfsRight.Points.Last());
                        // Arc on SplineCircle_d between the flat surfaces.
                        CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                        CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                        CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                        //отзеркаливает для сегмента R2
                        FlatSurfsLeft = calc.SegmentMirror(FlatSurfsRight);
                        // Left flank mirrored last; the closing segment starts from it.
                        ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                        //дополнительное замыкание контура
                        //точки в конце контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(ToothSideLeft.Points.Last(),
                            ToothSideRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment from the mirrored flank to the outer corner.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур левой части со сторонный сегментов
                        //right
                        splineSection.PipePathSegments.Add(ToothSideRight);
                        // Right half: flank, then flat surface, then the shared centre arc.
                        splineSection.PipePathSegments.Add(FlatSurfsRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        //left
                        splineSection.PipePathSegments.Add(FlatSurfsLeft);
                        // Left half in reverse, ending with the flank that leads into the closing
                        // segment.
                        splineSection.PipePathSegments.Add(ToothSideLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ B | ФОРМУЛЫ (DIN, без скругления/фаски вершины/впадины)
                }
                else if (versionDI == StrtSplineVersDIN5471_72.FormC)
                {
                    // Form C classifies the groove like the first branch, but compares
                    // RoundingCirclDIN5471's centre with calc.Point6_2. Below is the starting
                    // value, so it also stands when a Z is NaN.
                    GrooveCase grooveCase = GrooveCase.GrooveCenterBellow;
                    // Only the Z of Point6_2 is kept; the groove cases below call Point6_2 again
                    // for the full point.
                    double point6_2Z = calc.Point6_2(straightSpline).Z;
                    // Height of the form C rounding circle centre, compared with v6.2.
                    double roundingCenterZ = straightSpline.RoundingCirclDIN5471.Center.Z;
                    // Exact double comparison: with Point6_2 at Z 8.0, a centre at 7.9 gives
                    // Below, 8.0 gives EqualHeight and 8.1 gives Upper.
                    if (roundingCenterZ < point6_2Z)
                    {
                        //Случай, когда центр окружности скругления ниже точки v6.2
                        grooveCase = GrooveCase.GrooveCenterBellow;
                    }
                    else if (roundingCenterZ == point6_2Z)
                    {
                        //Случай, когда центр окружности скругления на высоте точки v6.2
                        grooveCase = GrooveCase.GrooveCenterEqualHeight;
                    }
                    else if (roundingCenterZ > point6_2Z)
                    {
                        //Случай, когда центр окружности скругления выше точки v6.2
                        grooveCase = GrooveCase.GrooveCenterUpper;
                    }

                    #region ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, фаска вершины)
                    // In form C only toothTip selects a shape; toothRoot and shaftRoot are not
                    // read.
                    if (toothTip == EdgeModification.Chamfer)
                    {
                        //точки со снятой фаской по вершине вала
                        OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, shaftTip.SplineDiamLength));
                        // Tip chamfer's flank end, derived from the diameter end and
                        // shaftTip.SplineSideLength.
                        OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, shaftTip.SplineSideLength, OuterDiamChamferRight.Points.First()));
                        OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                        // The upper and equal-height cases build identical point lists, Point1 to
                        // Point5 then Point6_2; only the below case inserts Point6_1 before
                        // Point6_2.
                        if (grooveCase == GrooveCase.GrooveCenterUpper)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                            // Point1 to Point5 depend only on straightSpline, so only the groove's
                            // first point changes between the chamfer, rounding and plain-tip
                            // blocks.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            // Point6_2 ends the seven-point groove and starts the centre arc.
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc on SplineCircle_d from Point6_2 to its mirror.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                            // Equal-height case: the same seven points as the upper case.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            // Ends the groove at Point6_2, the arc's start.
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterBellow)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamChamferRight.Points.Last());
                            // Below case: eight groove points.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            // Point6_1 is the extra vertex that appears only in the below case.
                            GrooveRight.Points.Add(calc.Point6_1(straightSpline));
                            // The groove still ends at Point6_2, the arc's start.
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc from Point6_2 to its mirror on SplineCircle_d.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }

                        //точки со снятой фаской по вершине вала
                        OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                        //дополнительное замыкание контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamChamferLeft.Points.Last(),
                            OuterDiamChamferRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip chamfers, with the d diameter and
                        // cutterDiam.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments: tip chamfer, groove, arc, mirrored groove, mirrored
                        // chamfer, closing segment.
                        splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                        splineSection.PipePathSegments.Add(GrooveRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(GrooveLeft);
                        splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, фаска вершины)

                    #region ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, закругление вершины)
                    else if (toothTip == EdgeModification.Rounding)
                    {
                        //точки со скруглением по вершине вала
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        // Form C rounded tip: the rounding centre from shaftTip.Rounding.
                        OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, shaftTip.Rounding));
                        OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                        // The same three groove cases as with the chamfer tip; the groove starts
                        // at the rounding's flank end.
                        if (grooveCase == GrooveCase.GrooveCenterUpper)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                            // Point1 follows the tip rounding's last point.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc on SplineCircle_d from Point6_2 to its mirror.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                            // Equal-height points, identical to the upper case.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc from Point6_2 to its mirror.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterBellow)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                            // Below case: Point1 onward, with Point6_1 added later.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            // Extra Point6_1 vertex of the below case.
                            GrooveRight.Points.Add(calc.Point6_1(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc from Point6_2 to its mirror on SplineCircle_d.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }

                        //точки с закруглением по вершине вала
                        OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                        //дополнительное замыкание контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(OuterDiamRoundingLeft.Points.Last(),
                            OuterDiamRoundingRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment between the tip roundings.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Six segments with rounding segments in place of the chamfers.
                        splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                        splineSection.PipePathSegments.Add(GrooveRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(GrooveLeft);
                        splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, закругление вершины)

                    #region ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, без скругления и фаски вершины)
                    else if (toothTip == EdgeModification.None)
                    {
                        // Form C without tip treatment: the groove starts at the
                        // OuterDiam_ToothSide corner, and the outline has four segments.
                        if (grooveCase == GrooveCase.GrooveCenterUpper)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                            // Point1 directly after the plain corner.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc from Point6_2 to its mirror.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterEqualHeight)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                            // Equal-height: the same point sequence as the upper case.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }
                        else if (grooveCase == GrooveCase.GrooveCenterBellow)
                        {
                            //точки шлицевой впадины
                            GrooveRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                            // Below case starting at the corner.
                            GrooveRight.Points.Add(calc.Point1(straightSpline));
                            GrooveRight.Points.Add(calc.Point2(straightSpline));
                            GrooveRight.Points.Add(calc.Point3(straightSpline));
                            GrooveRight.Points.Add(calc.Point4(straightSpline));
                            GrooveRight.Points.Add(calc.Point5(straightSpline));
                            // Point6_1, present only in the below case.
                            GrooveRight.Points.Add(calc.Point6_1(straightSpline));
                            GrooveRight.Points.Add(calc.Point6_2(straightSpline));
                            GrooveRight.PipePath = SegmentPipePathType.Default;

                            //сегмент впадины
                            CenterInnerDimArc.Points.Add(GrooveRight.Points.Last());
                            // Arc on SplineCircle_d from Point6_2 to its mirror.
                            CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                            CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                            CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                            //левый сегмент шлицевой впадины - левое зеркало
                            GrooveLeft = calc.SegmentMirror(GrooveRight);
                        }

                        //дополнительное замыкание контура
                        AdditionalClosingSegment = calc.AdditionalClosingSegment(GrooveLeft.Points.Last(),
                            GrooveRight.Points.First(),
                            straightSpline.SplineCircle_d.Radius * 2,
                            cutterDiam);
                        // Closing segment from GrooveLeft's last point to the corner that starts
                        // GrooveRight.
                        AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                        #region Получить контур шлицевого вала
                        // Four segments: groove, arc, mirrored groove, closing segment.
                        splineSection.PipePathSegments.Add(GrooveRight);
                        splineSection.PipePathSegments.Add(CenterInnerDimArc);
                        splineSection.PipePathSegments.Add(GrooveLeft);
                        splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                        #endregion
                    }
                    #endregion ВАРИАНТ C | ФОРМУЛЫ (DIN, вариант C, без скругления и фаски вершины)
                }
            }
            // Every branch reaches this return; when no condition matched, the operation holds no
            // segments.
            return splineSection;
        }
        #endregion Вал. Расчетные формулы

        #region Втулка. Расчетные формулы
        /// <summary>
        /// Расчет контура шлицевого отверстия по формулам ГОСТ 1139-80 (вариант A). 
        /// А также свойства [по выбору пользователя] фасок/скруглений вершин/впадин
        /// </summary>
        /// <param name="straightSpline">Параметры шлицевой втулки с числом зубьев более 20 (н-р, легкая серия по ГОСТу)</param>
        /// <param name="toothTip">Тип закругления/фаски вершины шлица</param>
        /// <param name="toothRoot">Тип закругления/фаски впадины шлица</param>
        /// <param name="hubTip">Параметры фасок/скруглений по вершине трубки</param>
        /// <param name="hubRoot">Параметры фасок/скруглений по впадине трубки</param>
        /// <returns>Замкнутый контура шлицевой втулки</returns>
        public PipePathOperation StraightHubSectionCalc(StraightSplineGeometryObjects straightSpline,
            EdgeModification toothTip,
            EdgeModification toothRoot,
            ChamferOption hubTip,
            ChamferOption hubRoot)
        {
            //результат операции их множества сегментов
            PipePathOperation splineSection = new PipePathOperation();

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска и фаска
            // Hub outline: there is no standard parameter, and the treatments are mapped the other
            // way from the shaft. toothRoot picks the shape at the outer-diameter end, sized from
            // hubRoot, and toothTip the shape at the inner-diameter end, sized from hubTip.
            // Combinations outside these nine add no segments.
            if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Chamfer)
            {
                // Outer-diameter chamfer sized by hubRoot.SplineDiamLength.
                OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, hubRoot.SplineDiamLength));
                // Flank end of the outer chamfer, from the point just added and
                // hubRoot.SplineSideLength.
                OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, hubRoot.SplineSideLength, OuterDiamChamferRight.Points.First()));
                OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                // Flank end from the inner chamfer point of hubTip.SplineDiamLength and
                // hubTip.SplineSideLength.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, hubTip.SplineSideLength, calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength)));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                // Inner chamfer point computed again as the chamfer's second vertex, the arc
                // start.
                InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength));
                InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                // Arc on SplineCircle_d from the inner chamfer end to its mirror.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                // Left flank mirrored between the inner and outer chamfers.
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamChamferLeft.Points.Last(), OuterDiamChamferRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // The closing segment above comes from AdditionalClosingSegmentHub with
                // SplineCircle_D.Radius and no cutter diameter, unlike the shaft, which passes
                // twice SplineCircle_d.Radius and cutterDiam.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Eight segments: outer chamfer, flank, inner chamfer, arc, mirrors, closing
                // segment.
                splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска и фаска

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска и скругление
            else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.Rounding)
            {
                // toothRoot Rounding: an outer rounding from hubRoot.Rounding; the centre is the
                // middle point.
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                // Inner chamfer from hubTip, matching toothTip Chamfer.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, hubTip.SplineSideLength, calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength)));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength));
                InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                // Arc on SplineCircle_d between the inner chamfers.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                // Left outer rounding mirrored; it starts the closing segment.
                OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamRoundingLeft.Points.Last(), OuterDiamRoundingRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment between the outer roundings, with SplineCircle_D.Radius.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевого отверстия
                // Eight segments: outer rounding, flank, inner chamfer, arc, mirrors, closing
                // segment.
                splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска и скругление

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление и фаска
            else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Chamfer)
            {
                // toothRoot Chamfer: outer chamfer from hubRoot, though toothTip is Rounding.
                OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, hubRoot.SplineDiamLength));
                OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, hubRoot.SplineSideLength, OuterDiamChamferRight.Points.First()));
                OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                // Flank end from the inner rounding radius hubTip.Rounding.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, hubTip.Rounding));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                // Inner rounding centre from hubTip.Rounding.
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                // Arc on SplineCircle_d between the inner roundings.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                // Left outer chamfer mirrored; it starts the closing segment.
                OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamChamferLeft.Points.Last(), OuterDiamChamferRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment between the outer chamfers via AdditionalClosingSegmentHub.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Eight segments: outer chamfer, flank, inner rounding, arc, mirrors, closing
                // segment.
                splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление и фаска

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление и скругление
            else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.Rounding)
            {
                // Both rounded: outer rounding from hubRoot.Rounding.
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                // Flank end at the inner rounding from hubTip.Rounding.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, hubTip.Rounding));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                // Inner rounding centre.
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                // Arc on SplineCircle_d between the inner roundings.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                // Left outer rounding, source of the closing segment's start.
                OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamRoundingLeft.Points.Last(), OuterDiamRoundingRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment between the outer roundings with SplineCircle_D.Radius.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевого отверстия
                // Eight segments with both ends rounded.
                splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление и скругление

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска по вершине и Без фаски/скругления по впадине
            else if (toothTip == EdgeModification.Chamfer && toothRoot == EdgeModification.None)
            {
                // toothRoot None: no outer segment, so the flank starts at the OuterDiam_ToothSide
                // corner.
                ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                // Flank end from the hubTip inner chamfer point and side length.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamChamfer(straightSpline, hubTip.SplineSideLength, calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength)));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamChamferRight.Points.Add(ToothSideRight.Points.Last());
                InnerDiamChamferRight.Points.Add(calc.InnerDiamChamfer(straightSpline, hubTip.SplineDiamLength));
                InnerDiamChamferRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamChamferRight.Points.Last());
                // Arc on SplineCircle_d between the inner chamfers.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamChamferLeft = calc.SegmentMirror(InnerDiamChamferRight);
                // Left flank mirrored last; it starts the closing segment.
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(ToothSideLeft.Points.Last(), ToothSideRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment from the mirrored flank to the outer corner.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Six segments: flank, inner chamfer, arc, mirrored chamfer, mirrored flank,
                // closing segment.
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamChamferRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamChamferLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Фаска по вершине и Без фаски/скругления по впадине

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление по вершине и Без фаски/скругления по впадине
            else if (toothTip == EdgeModification.Rounding && toothRoot == EdgeModification.None)
            {
                // Plain outer end, rounded inner end: the flank starts at the outer corner.
                ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                // Flank end from hubTip.Rounding.
                ToothSideRight.Points.Add(calc.ToothSide_InnerDiamRounding(straightSpline, hubTip.Rounding));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                InnerDiamRoundingRight.Points.Add(ToothSideRight.Points.Last());
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRoundCenter(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.Points.Add(calc.InnerDiamRounding(straightSpline, hubTip.Rounding));
                InnerDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(InnerDiamRoundingRight.Points.Last());
                // Arc on SplineCircle_d between the inner roundings.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                InnerDiamRoundingLeft = calc.SegmentMirror(InnerDiamRoundingRight);
                // Left flank mirrored; it starts the closing segment.
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(ToothSideLeft.Points.Last(), ToothSideRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment from the mirrored flank to the outer corner.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Six segments: flank, inner rounding, arc, mirrors, closing segment.
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(InnerDiamRoundingRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(InnerDiamRoundingLeft);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Скругление по вершине и Без фаски/скругления по впадине

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и Фаска по впадине
            else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Chamfer)
            {
                // toothTip None with toothRoot Chamfer: an outer chamfer from hubRoot and a plain
                // inner corner.
                OuterDiamChamferRight.Points.Add(calc.OuterDiamChamfer(straightSpline, hubRoot.SplineDiamLength));
                OuterDiamChamferRight.Points.Add(calc.ToothSide_OuterDiamChamfer(straightSpline, hubRoot.SplineSideLength, OuterDiamChamferRight.Points.First()));
                OuterDiamChamferRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamChamferRight.Points.Last());
                // Flank end at the plain inner corner from InnerDiam_ToothSide.
                ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                // Arc on SplineCircle_d from the inner corner to its mirror.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                // Left outer chamfer mirrored; it starts the closing segment.
                OuterDiamChamferLeft = calc.SegmentMirror(OuterDiamChamferRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamChamferLeft.Points.Last(), OuterDiamChamferRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment between the outer chamfers.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Six segments: outer chamfer, flank, arc, mirrored flank, mirrored chamfer,
                // closing segment.
                splineSection.PipePathSegments.Add(OuterDiamChamferRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamChamferLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и Фаска по впадине

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и Скругление по впадине
            else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.Rounding)
            {
                // toothTip None with toothRoot Rounding: an outer rounding from hubRoot.Rounding.
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.OuterDiamRoundCenter(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.Points.Add(calc.ToothSide_OuterDiamRounding(straightSpline, hubRoot.Rounding));
                OuterDiamRoundingRight.PipePath = SegmentPipePathType.Default;

                ToothSideRight.Points.Add(OuterDiamRoundingRight.Points.Last());
                // Flank ends at the plain inner corner.
                ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                // Arc on SplineCircle_d from the inner corner to its mirror.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                CenterInnerDimArc.Points.Add(calc.PointMirror(CenterInnerDimArc.Points.First()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);
                // Left outer rounding mirrored; it starts the closing segment.
                OuterDiamRoundingLeft = calc.SegmentMirror(OuterDiamRoundingRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(OuterDiamRoundingLeft.Points.Last(), OuterDiamRoundingRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment between the outer roundings.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевого отверстия
                // Six segments: outer rounding, flank, arc, mirrored flank, mirrored rounding,
                // closing segment.
                splineSection.PipePathSegments.Add(OuterDiamRoundingRight);
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(OuterDiamRoundingLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и Скругление по впадине

            #region Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и впадине
            else if (toothTip == EdgeModification.None && toothRoot == EdgeModification.None)
            {
                // No treatment at either end: a single two-point flank from the outer to the inner
                // corner.
                ToothSideRight.Points.Add(calc.OuterDiam_ToothSide(straightSpline));
                // Inner corner, the arc's start.
                ToothSideRight.Points.Add(calc.InnerDiam_ToothSide(straightSpline));
                ToothSideRight.PipePath = SegmentPipePathType.Default;

                //центральный сегмент впадины
                CenterInnerDimArc.Points.Add(ToothSideRight.Points.Last());
                // Arc on SplineCircle_d from the inner corner to its mirror.
                CenterInnerDimArc.Points.Add(calc.DiameterArc(straightSpline.SplineCircle_d.Center, CenterInnerDimArc.Points.First(), calc.PointMirror(CenterInnerDimArc.Points.First()), straightSpline.SplineCircle_d.Radius));
                // Mirrors ToothSideRight.Points.Last(), the same point as the arc's first point.
                CenterInnerDimArc.Points.Add(calc.PointMirror(ToothSideRight.Points.Last()));
                CenterInnerDimArc.PipePath = SegmentPipePathType.Default;

                //зеркаленье
                ToothSideLeft = calc.SegmentMirror(ToothSideRight);

                //дополнительное замыкание контура
                //точки в конце контура
                AdditionalClosingSegment = calc.AdditionalClosingSegmentHub(ToothSideLeft.Points.Last(), ToothSideRight.Points.First(), straightSpline.SplineCircle_D.Radius);
                // Closing segment from the mirrored flank to the outer corner, with
                // SplineCircle_D.Radius.
                AdditionalClosingSegment.PipePath = SegmentPipePathType.Default;

                #region Получить контур шлицевой втулки
                // Four segments: flank, arc, mirrored flank, closing segment.
                splineSection.PipePathSegments.Add(ToothSideRight);
                splineSection.PipePathSegments.Add(CenterInnerDimArc);
                splineSection.PipePathSegments.Add(ToothSideLeft);
                splineSection.PipePathSegments.Add(AdditionalClosingSegment);
                #endregion
            }
            #endregion Втулка. ФОРМУЛЫ (ГОСТ 1139-80, вариант A). Без фаски/скругления по вершине и впадине

            // Returns the filled operation; when no combination matched, it has no segments.
            return splineSection;
        }
        #endregion втулка Втулка. Расчетные формулы
    }
}
