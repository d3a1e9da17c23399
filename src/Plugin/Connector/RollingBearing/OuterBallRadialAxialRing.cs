/*
 * Builds the half cross-section of an outer ball-bearing ring as a closed chain of eight route
 * sections, which the base class then uses. The first coordinate of each point is the axial
 * position across the width B, the second is always 0, and the third is the radius. A local helper
 * first finds the raceway points and the corner vertices. If any of them cannot be found, the
 * method returns without setting Parameters. Otherwise the profile is filled, and its shape
 * depends on DesignVersion and KLetterNum: it is either a locked, one-sided raceway or a symmetric
 * groove.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// The ring's width, design version and the radii FilletRadius_r and UnspecifiedRadius_uR come
    /// from BallBearingRing.
    /// </summary>
    internal class OuterBallRadialAxialRing : BallBearingRing
    {
        /// <summary>
        /// Тип кольца
        /// </summary>
        internal int Type { get; set; }

        /// <summary>
        /// Диаметр дорожки качения
        /// </summary>
        internal double TrackDiameter_D1 { get; set; }

        /// <summary>
        /// Радиус дорожки качения
        /// </summary>
        internal double TrackRadius_R_outer { get; set; }

        /// <summary>
        /// Outer cylindrical diameter; its half is the radius of sections 0, 2, 6 and 7 and of the
        /// single point in section 1.
        /// </summary>
        internal double OuterDiameter_D { get; set; }

        /// <summary>
        /// Радиус скругления кольца
        /// </summary>
        internal double FilletRadius_r1 { get; set; }

        /// <summary>
        /// Диаметр посадочной поверхности
        /// </summary>
        internal double InnerShoulderDiameter_D2 { get; set; }

        /// <summary>
        /// Количество исполнений буквой К
        /// </summary>
        internal int KLetterNum { get; set; }

        /// <summary>
        /// Высота замка кольца
        /// </summary>
        internal double LockHeight_h { get; set; }

        /// <summary>
        /// Угол схождения нерабочих поверхностей кольца
        /// </summary>
        internal double Angle_alpha { get; set; }

        public override void CalculateOutParamenters()
        {
            Point2D leftTrackPoint = new Point2D();
            Point2D rightTrackPoint = new Point2D();
            Point2D constructionPoint = new Point2D();
            Point2D symmetricalConstructionPoint = new Point2D();
            Point2D lockExitPoint = new Point2D();

            // Fills the captured points in a fixed order, because each later construction needs
            // the earlier points. It returns false as soon as any required intersection is null.
            bool CalculateConstructionPoints()
            {
                ConstructionLine constructionLine1 = new ConstructionLine(new Point2D(0, InnerShoulderDiameter_D2 / 2), new Point2D(Length_B, InnerShoulderDiameter_D2 / 2));
                // The raceway circle has radius R and centre (B/2, D1/2 - R), so its outermost
                // point lies exactly at radius D1/2. Example: B=20, D1=100, R=6 gives a centre of
                // (10, 44).
                Circle circle1 = new Circle(TrackRadius_R_outer, Length_B / 2, TrackDiameter_D1 / 2 - TrackRadius_R_outer);
                // Meets the shoulder line y = D2/2 on the half x in [B/2, B]. Example: with the
                // circle above and D2=90, (x-10)^2 + 1 = 36 gives x ≈ 15.92.
                leftTrackPoint = Point2D.LineCircleIntersectionWithConstrain(constructionLine1, circle1, Length_B / 2, Length_B, 0, InnerShoulderDiameter_D2 / 2);
                if (leftTrackPoint == null)
                    return false;
                Point2D center = new Point2D(Length_B / 2, TrackDiameter_D1 / 2 - TrackRadius_R_outer);
                ConstructionLine constructionLine2 = new ConstructionLine(center, leftTrackPoint);
                ConstructionLine constructionLine3 = new ConstructionLine(new Point2D(0, TrackDiameter_D1 / 2 - LockHeight_h), new Point2D(Length_B, TrackDiameter_D1 / 2 - LockHeight_h));
                // Meets the lock line y = D1/2 - h on the half x in [0, B/2]. Example: with h=3,
                // (x-10)^2 + 9 = 36 gives x ≈ 4.80.
                rightTrackPoint = Point2D.LineCircleIntersectionWithConstrain(constructionLine3, circle1, 0, Length_B / 2, 0, TrackDiameter_D1 / 2);
                if (rightTrackPoint == null)
                    return false;
                ConstructionLine constructionLine13 = new ConstructionLine(center, rightTrackPoint);
                ConstructionLine constructionLine6 = Point2D.GetPerpendicularThroughtAPoint(constructionLine2, leftTrackPoint);
                ConstructionLine constructionLine7 = Point2D.GetPerpendicularThroughtAPoint(constructionLine13, rightTrackPoint);
                Point2D.LinesIntersection(constructionLine6, constructionLine7, out constructionPoint);
                if (constructionPoint == null)
                    return false;
                // A line from rightTrackPoint at -3 meets the 90 line through the origin. The
                // crossing gives the radius at which the locked profile reaches the face x = 0.
                ConstructionLine constructionLine4 = new ConstructionLine(rightTrackPoint, -3);
                ConstructionLine constructionLine5 = new ConstructionLine(new Point2D(0, 0), 90);
                Point2D.LinesIntersection(constructionLine4, constructionLine5, out lockExitPoint);
                if (lockExitPoint == null)
                    return false;
                ConstructionLine constructionLine8 = new ConstructionLine(new Point2D(Length_B / 2, 0), center);
                symmetricalConstructionPoint = new Point2D();
                // Crosses tangent 6 with the vertical line x = B/2. Because the groove is
                // mirror-symmetric, the tangent at the mirrored point meets it at the same vertex.
                // Example: with the numbers above, this vertex is (10, 80). Unlike the other
                // results, this one is not checked for null.
                Point2D.LinesIntersection(constructionLine8, constructionLine6, out symmetricalConstructionPoint);
                return true;
            }

            if (!CalculateConstructionPoints())
                return;

            Parameters = new RotationEntityOutParameters();
            // Indices 0 through 7 are used below, so RingPartsNumber must be at least 8.
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            // Section 1 holds only the corner point (B, D/2), added twice, so that AddRounding(1,
            // ...) has a corner to round.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
            // These version and K combinations take the locked profile, whose arc ends at the lock
            // height and then slopes out to the face x = 0. All other combinations take the
            // symmetric groove that returns to the shoulder D2/2.
            if (DesignVersion == 3 && (KLetterNum == -1 || KLetterNum == 6)
                    || DesignVersion == 4 && KLetterNum == -1
                    || DesignVersion == 6 && KLetterNum == -1)
            {
                Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(leftTrackPoint.X, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(constructionPoint.X, 0, constructionPoint.Y));
                // Point 2 of section 4 is the tangent vertex, and rounding it with R turns the two
                // straight legs into the raceway arc.
                Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(2).Rounding = TrackRadius_R_outer;
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(rightTrackPoint.X, 0, TrackDiameter_D1 / 2 - LockHeight_h));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, lockExitPoint.Y));
            }
            else
            {
                Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(leftTrackPoint.X, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B / 2, 0, symmetricalConstructionPoint.Y));
                Parameters.RotationEntitySections.ElementAt(4).Section.ElementAt(2).Rounding = TrackRadius_R_outer;
                // The groove is mirrored about B/2, so the second shoulder point is at B -
                // leftTrackPoint.X.
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B - leftTrackPoint.X, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2 / 2));
            }
            // Section 6 climbs the face x = 0 to the outer diameter, and section 7 is the closing
            // corner (0, D/2).
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            // The rounding indices match the section numbers. The outer corners 1 and 7 get
            // FilletRadius_r, and the shoulder corners 3 and 5 get UnspecifiedRadius_uR.
            Parameters.AddRounding(1, FilletRadius_r);
            Parameters.AddRounding(7, FilletRadius_r);
            Parameters.AddRounding(3, UnspecifiedRadius_uR);
            Parameters.AddRounding(5, UnspecifiedRadius_uR);
            
            // This call is reached only after Parameters is fully filled, so the early return
            // above skips it as well.
            base.CalculateOutParamenters();
        }
    }
}
