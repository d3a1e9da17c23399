/*
 * Builds the axial half-section outline of an inner ring for a radial-axial ball bearing, so that
 * it can be revolved into a solid. A local function first finds the points where the ball track
 * arc meets the shoulder and lock heights, plus the corners where the tangents at those points
 * meet. The outer outline is then written as one of two variants: a one-sided lock or a track that
 * is symmetric about the mid-plane. The faces and the bore are added as eight sections, and the
 * corner sections get roundings. The base calculation runs last, on the filled sections.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Сущность внутреннего кольца шарикового радиально-упорного подшипника
    /// </summary>
    internal class InnerBallRadialAxialRing : BallBearingRing
    {
        /// <summary>
        /// Вид кольца
        /// </summary>
        internal int Type { get; set; }

        /// <summary>
        /// Диаметр дорожки качения
        /// </summary>
        internal double TrackDiameter_d1 { get; set; }

        /// <summary>
        /// Радиус дорожки качения
        /// </summary>
        internal double TrackRadius_R_inner { get; set; }

        /// <summary>
        /// Наружный диаметр заплечиков
        /// </summary>
        internal double OuterShoulderDiameter_d2 { get; set; }

        /// <summary>
        /// Внутренний диаметр
        /// </summary>
        internal double InnerDiameter_d { get; set; }

        /// <summary>
        /// Буква K подшипника
        /// </summary>
        internal int KLetterNum { get; set; }

        /// <summary>
        /// Высота буртика
        /// </summary>
        internal double LockHeight_h { get; set; }

        /// <summary>
        /// Номинальная радиус галтели
        /// </summary>
        internal double FilletRadius_r1 { get; set; }

        /// <summary>
        /// Угол наклона
        /// </summary>
        internal double Angle_alpha { get; set; }

        /// <summary>
        /// Fills Parameters from the ring's dimensions and then calls the base calculation. If any
        /// needed intersection cannot be found, the method returns early: Parameters keeps its
        /// earlier value and the base calculation does not run.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            // These points are filled in by the local function below, through captured variables.
            // They are only valid after it returns true.
            Point2D leftTrackPoint = new Point2D();
            Point2D rightTrackPoint = new Point2D();
            Point2D constructionPoint = new Point2D();
            Point2D symmetricalConstructionPoint = new Point2D();
            Point2D lockExitPoint = new Point2D();

            bool CalculateConstructionPoints()
            {
                // The shoulder line lies at radius d2/2. For example, with B = 20, d1 = 40, R = 6
                // and d2 = 48, the circle's centre is (10, 26). At y = 24 this gives (x − 10)² =
                // 32, so x = 10 ± 5.657. The x constraint [B/2, B] keeps 15.657.
                var leftLimit = new ConstructionLine(new Point2D(0, OuterShoulderDiameter_d2 / 2), new Point2D(Length_B, OuterShoulderDiameter_d2 / 2));
                // The track circle has radius R and its centre on the mid-plane x = B/2, at d1/2 +
                // R. Its lowest point therefore lies exactly on the track diameter d1/2.
                var trackCircle = new Circle(TrackRadius_R_inner, Length_B / 2, (TrackDiameter_d1 / 2) + TrackRadius_R_inner);
                leftTrackPoint = Point2D.LineCircleIntersectionWithConstrain(leftLimit, trackCircle, Length_B / 2, Length_B, 0, OuterShoulderDiameter_d2 / 2);
                if (leftTrackPoint == null)
                {
                    return false;
                }
                var leftCenter = new Point2D(Length_B / 2, (TrackDiameter_d1 / 2) + TrackRadius_R_inner);
                var trackTangent = new ConstructionLine(leftCenter, leftTrackPoint);
                // The lock line lies at d1/2 + h. Its intersection is constrained to x in [0,
                // B/2], which is the other side of the track from the shoulder point.
                var rightLimit = new ConstructionLine(new Point2D(0, (TrackDiameter_d1 / 2) + LockHeight_h), new Point2D(Length_B, (TrackDiameter_d1 / 2) + LockHeight_h));
                rightTrackPoint = Point2D.LineCircleIntersectionWithConstrain(rightLimit, trackCircle, 0, Length_B / 2, 0, OuterShoulderDiameter_d2 / 2);
                if (rightTrackPoint == null)
                {
                    return false;
                }
                var secondTrackTangent = new ConstructionLine(leftCenter, rightTrackPoint);
                // Each perpendicular to a radius through a track point is the circle's tangent
                // there. Where the two tangents meet, a corner rounded with radius R reproduces
                // the track arc between the two points.
                var leftPerpendicular = Point2D.GetPerpendicularThroughtAPoint(trackTangent, leftTrackPoint);
                var rightPerpendicular = Point2D.GetPerpendicularThroughtAPoint(secondTrackTangent, rightTrackPoint);
                Point2D.LinesIntersection(leftPerpendicular, rightPerpendicular, out constructionPoint);
                if (constructionPoint == null)
                {
                    return false;
                }
                // This is the lock's sloped line through the lock-side track point, built with
                // angle argument 3. Its meeting with the x = 0 line (angle 90 through the origin)
                // gives the radius at which the lock ends on the left face.
                var rightCircleTangent = new ConstructionLine(rightTrackPoint, 3);
                var yNulls = new ConstructionLine(new Point2D(0, 0), 90);
                Point2D.LinesIntersection(rightCircleTangent, yNulls, out lockExitPoint);
                if (lockExitPoint == null)
                {
                    return false;
                }
                // In the example, the tangent at (15.657, 24) meets the mid-plane x = 10 at y = 8.
                // By symmetry, the mirrored tangent at x = 4.343 meets it at the same point, so
                // this corner serves both sides of the track.
                var middleCut = new ConstructionLine(new Point2D(Length_B / 2, 0), leftCenter);
                symmetricalConstructionPoint = new Point2D();
                Point2D.LinesIntersection(middleCut, leftPerpendicular, out symmetricalConstructionPoint);
                return true;
            }

            if (!CalculateConstructionPoints())
            {
                return;
            }

            // A fresh set of RingPartsNumber empty sections is created on each call. The code
            // below writes to indices 0 to 7.
            Parameters = new RotationEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // This condition selects the one-sided lock outline. It holds for design 3 with K
            // letter 7 or 0, and for designs 4 and 6 with K letter 0. The same test is repeated at
            // the left face, so the two must stay identical.
            if ((DesignVersion == 3 && (KLetterNum == 7 || KLetterNum == 0) || ((DesignVersion == 4 && KLetterNum == 0) || (DesignVersion == 6 && KLetterNum == 0))))
            {
                // The outline starts on the left face at the lock end and climbs to the lock
                // height. It turns at the tangent corner, which is rounded with R into the track
                // arc, then runs along the shoulder to B.
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(rightTrackPoint.X, 0, (TrackDiameter_d1 / 2) + LockHeight_h));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(constructionPoint.X, 0, constructionPoint.Y));
                Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = TrackRadius_R_inner;
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(leftTrackPoint.X, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));

                // Sections 1, 3, 5 and 7 each hold two coincident corner points. Those same
                // indices are passed to AddRounding below.
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));

                Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
            }
            else
            {
                // In the symmetric variant, the track is entered at the mirrored shoulder point B
                // − x and reaches the mid-plane corner, which is rounded with R. It leaves at the
                // shoulder point.
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B - leftTrackPoint.X, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B / 2, 0, symmetricalConstructionPoint.Y));
                Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = TrackRadius_R_inner;
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(leftTrackPoint.X, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));

                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));

                Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterShoulderDiameter_d2 / 2));
            }
            // The right face goes down to the bore at d/2. The bore then runs from x = B back to x
            // = 0.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));

            // The left face must rise to the same radius at which section 0 starts, or the outline
            // would not close.
            if ((DesignVersion == 3 && (KLetterNum == 7 || KLetterNum == 0) || ((DesignVersion == 4 && KLetterNum == 0) || (DesignVersion == 6 && KLetterNum == 0))))
            {
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
            }
            else
            {
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterShoulderDiameter_d2 / 2));
            }
            // The bore corners use r, and the outer corners use the unspecified radius uR.
            Parameters.AddRounding(3, FilletRadius_r);
            Parameters.AddRounding(5, FilletRadius_r);
            Parameters.AddRounding(1, UnspecifiedRadius_uR);
            Parameters.AddRounding(7, UnspecifiedRadius_uR);

            base.CalculateOutParamenters();
        }

    }
}
