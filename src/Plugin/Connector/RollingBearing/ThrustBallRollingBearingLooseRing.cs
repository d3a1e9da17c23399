/*
 * Builds the closed half-profile of a thrust bearing side ring, with X along the axis and Y as the
 * radius, and stores it as point sections in Parameters. The face X = 0 carries a circular raceway
 * groove. The outer corner at X = Length_B is either cut by a sphere circle of radius
 * SphereRadius_R or, when that radius is zero, left square and filleted. CalculateOutParamenters
 * replaces Parameters on each call and needs all input properties set first. It fills sections 0
 * to 7, runs the base method on them, and only then records OffsetX as the profile's X
 * translation.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Кольцо, которое находится в непосредственном контакте с сепаратором по внешнему диаметру.
    /// </summary>
    class ThrustBallRollingBearingLooseRing : ThrustBallRollingBearingRing
    {
        /// <summary>
        /// Диаметр расстояния между дорожкой качения на боковых кольцах.
        /// </summary>
        internal double TrackDiameter_D1 { get; set; }

        /// <summary>
        /// Радиус профиля дорожки качения боковых колец.
        /// </summary>
        internal double TrackRadius_R { get; set; }

        /// <summary>
        /// Наружный диаметр кольца.
        /// </summary>
        internal double OuterDiameter_D { get; set; }

        /// <summary>
        /// Внутренний диаметр кольца.
        /// </summary>
        internal double InnerDiameter_d { get; set; }

        /// <summary>
        /// Расстояние посадки тел качения до дна боковых колец.
        /// </summary>
        internal double Indentation_g { get; set; }

        /// <summary>
        /// Точное положение центра тел качения.
        /// </summary>
        internal double SpherePosition_S { get; set; }

        /// <summary>
        /// Радиус тела качения.
        /// </summary>
        internal double SphereRadius_R { get; set; }

        /// <summary>
        /// Смещение геометрии подшипника по оси X.
        /// </summary>
        internal double OffsetX { get; set; }

        /// <summary>
        /// Расчитывает параметры кольца на основе входных параметров.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            // A sphere radius within double.Epsilon of zero means there is no sphere cut, so the
            // outer corner stays square and gets fillets further down.
            bool hasSphere = !Utilities.DoublesAreEqual(SphereRadius_R, 0.0, double.Epsilon);

            // This tolerance band lets each constrained line–circle intersection below pick the
            // point that lies on the intended line.
            double doubleAccuracy = 0.1;

            // This is the face line X = 0 from the bore to the outer diameter, where the groove
            // edge is looked for.
            ConstructionLine piace = new ConstructionLine(new Point2D(0.0, InnerDiameter_d / 2.0), new Point2D(0.0, OuterDiameter_D / 2.0));

            // The groove circle is centred at height D1/2 and shifted so that its deepest point
            // lies at X = Indentation_g, the groove depth into the face.
            Circle track = new Circle(TrackRadius_R, (Indentation_g - TrackRadius_R), TrackDiameter_D1 / 2.0);

            // This keeps the intersection with X near 0 and Y at most D1/2, which is the lower
            // groove edge. Example: R = 5, g = 2 and D1 = 40 give centre (-3, 20) and point_1 =
            // (0, 16), and the mirrored upper edge is D1 - 16 = 24.
            Point2D point_1 = Point2D.LineCircleIntersectionWithConstrain(piace, track, -doubleAccuracy, +doubleAccuracy, 0.0, TrackDiameter_D1 / 2.0);

            Point2D point_0 = new Point2D((Indentation_g - TrackRadius_R), TrackDiameter_D1 / 2.0);

            ConstructionLine line1 = new ConstructionLine(point_0, point_1);
            ConstructionLine line2 = new ConstructionLine(new Point2D(Indentation_g, TrackDiameter_D1 / 2.0), point_0);
            // The tangent at point_1 meets the horizontal through the groove centre at point_2.
            // Rounding that apex with TrackRadius_R rebuilds the groove arc. In the example the
            // tangent direction (4, 3) reaches Y = 20 at point_2 = (16/3, 20).
            ConstructionLine per1 = Point2D.GetPerpendicularThroughtAPoint(line1, point_1);
            Point2D point_2 = new Point2D();
            Point2D.LinesIntersection(line2, per1, out point_2);

            //Создаём новые полигоны
            Parameters = new RotationEntityOutParameters();
            // The sections run in profile order: outer diameter, outer corner, face X = Length_B,
            // inner corner, bore, inner corner, grooved face X = 0 and outer corner. Each section
            // starts where the previous one ends.
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }

            //Полигон 0
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));

            //Учитывая наличие фасок
            if (hasSphere)
            {
                // The sphere circle is centred on the axis at X = -SpherePosition_S - OffsetX.
                Point2D c = new Point2D(-SpherePosition_S - OffsetX, 0.0);
                Circle sphere = new Circle(SphereRadius_R, -SpherePosition_S - OffsetX, 0.0);

                ConstructionLine bodyLine = new ConstructionLine(new Point2D(Length_B, InnerDiameter_d / 2.0), new Point2D(Length_B, OuterDiameter_D / 2.0));
                ConstructionLine line3 = new ConstructionLine(new Point2D(Length_B, OuterDiameter_D / 2.0), new Point2D(0.0, OuterDiameter_D / 2.0));

                // point_5 is where the sphere crosses the outer diameter within 0..Length_B.
                // point_6 is where it crosses the face X = Length_B below the outer diameter.
                Point2D point_5 = Point2D.LineCircleIntersectionWithConstrain(line3, sphere, 0.0, Length_B, OuterDiameter_D / 2.0 - doubleAccuracy, OuterDiameter_D / 2.0 + doubleAccuracy);
                Point2D point_6 = Point2D.LineCircleIntersectionWithConstrain(bodyLine, sphere, -doubleAccuracy + Length_B, +doubleAccuracy + Length_B, 0, OuterDiameter_D / 2.0);

                ConstructionLine lineEx = new ConstructionLine(c, point_5);
                ConstructionLine lineInc = new ConstructionLine(c, point_6);
                // The tangents to the sphere at point_5 and point_6 meet at ptCenter. That apex,
                // rounded with SphereRadius_R in section 1, turns the corner into the sphere arc.
                ConstructionLine perIncl1 = Point2D.GetPerpendicularThroughtAPoint(lineEx, point_5);
                ConstructionLine perInlc2 = Point2D.GetPerpendicularThroughtAPoint(lineInc, point_6);

                Point2D ptCenter = new Point2D();
                Point2D.LinesIntersection(perIncl1, perInlc2, out ptCenter);

                // The outer diameter now ends at point_5, and the face X = Length_B starts at
                // point_6 rather than at the square corner.
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(point_5.X, 0.0, OuterDiameter_D / 2.0));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(point_5.X, 0.0, OuterDiameter_D / 2.0));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(ptCenter.X, 0.0, ptCenter.Y));
                Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(1).Rounding = SphereRadius_R;
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0.0, point_6.Y));
                Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, point_6.Y));
            }
            else
            {
                // Without a sphere, section 1 is just the square corner point repeated, and the
                // fillet for section 1 added below rounds it.
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
                Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
                Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
            }

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));
            // On the grooved face the path goes from the bore up to the lower groove edge, then to
            // apex point_2 rounded with TrackRadius_R, then to the mirrored upper edge at D1 -
            // point_1.Y, and on to the outer diameter.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, point_1.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(point_2.X, 0.0, point_2.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.ElementAt(2).Rounding = TrackRadius_R;
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, TrackDiameter_D1 - point_1.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));

            //Задаём округления
            if (!hasSphere)
            {
                // Sections 1 and 7 get fillets only when there is no sphere. Sections 3 and 5, the
                // bore corners, always get them.
                Parameters.AddRounding(1, FilletRadius_r);
                Parameters.AddRounding(7, FilletRadius_r);
            }
            Parameters.AddRounding(3, FilletRadius_r);
            Parameters.AddRounding(5, FilletRadius_r);

            // The base processing runs on the finished sections while XAxisTranslation is still
            // unset.
            base.CalculateOutParamenters();

            // The sphere centre above already includes -OffsetX, but the section points themselves
            // are built without any offset.
            Parameters.XAxisTranslation = OffsetX;
        }
    }
}
