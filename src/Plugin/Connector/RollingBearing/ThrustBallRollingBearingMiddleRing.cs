/*
 * Builds the closed half-profile of a thrust bearing ring with a raceway groove on both faces,
 * with X along the axis and Y as the radius. One groove edge point and one tangent apex are
 * computed for the face X = 0 and reused, mirrored in X, for the face X = Length_B, so both
 * grooves have the same depth and radius. The sections follow the same eight-part order as the
 * side ring, and every corner gets FilletRadius_r. The base method runs on the finished sections
 * before OffsetX is stored as the X translation.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Кольцо, помещённое между двумя телами качения.
    /// </summary>
    class ThrustBallRollingBearingMiddleRing : ThrustBallRollingBearingRing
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
        /// Смещение геометрии подшипника по оси X.
        /// </summary>
        internal double OffsetX { get; set; }

        /// <summary>
        /// Расчитывает параметры кольца на основе входных параметров.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            // This tolerance lets the line–circle search keep the groove edge that lies on the
            // face line X = 0.
            double doubleAccuracy = 0.1;

            ConstructionLine piace = new ConstructionLine(new Point2D(0.0, InnerDiameter_d / 2.0), new Point2D(0.0, OuterDiameter_D / 2.0));

            // The groove circle is centred at (Indentation_g - TrackRadius_R, D1/2), so its bottom
            // reaches a depth of Indentation_g into the face.
            Circle track = new Circle(TrackRadius_R, (Indentation_g - TrackRadius_R), TrackDiameter_D1 / 2.0);

            // This is the lower groove edge on X = 0. For R = 5, g = 2 and D1 = 40 it is (0, 16),
            // and the upper edge used below is D1 - 16 = 24.
            Point2D point_1 = Point2D.LineCircleIntersectionWithConstrain(piace, track, -doubleAccuracy, +doubleAccuracy, 0.0, TrackDiameter_D1 / 2.0);

            Point2D point_0 = new Point2D((Indentation_g - TrackRadius_R), TrackDiameter_D1 / 2.0);

            ConstructionLine line = new ConstructionLine(point_0, point_1);
            ConstructionLine line1 = new ConstructionLine(new Point2D(Indentation_g, TrackDiameter_D1 / 2.0), point_0);
            // Cutting the tangent at point_1 with the line Y = D1/2 gives the apex point_2, which
            // is (16/3, 20) in that example. Rounding it with TrackRadius_R rebuilds the groove
            // arc.
            ConstructionLine per1 = Point2D.GetPerpendicularThroughtAPoint(line, point_1);
            Point2D point_2 = new Point2D();
            Point2D.LinesIntersection(line1, per1, out point_2);

            //Создаём новые полигоны
            Parameters = new RotationEntityOutParameters();
            // Sections 0 to 7 run outer diameter, outer corner, face X = Length_B, inner corner,
            // bore, inner corner, face X = 0 and outer corner.
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }

            //Полигон 0
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));

            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D / 2.0));
            // The face X = Length_B is walked downwards, so the upper groove edge comes first. The
            // apex X is mirrored as Length_B - point_2.X so that this groove cuts inward from its
            // own face.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, TrackDiameter_D1 - point_1.Y));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B - point_2.X, 0.0, point_2.Y));
            Parameters.RotationEntitySections.ElementAt(2).Section.ElementAt(2).Rounding = TrackRadius_R;
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, point_1.Y));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2.0));
            // The face X = 0 is walked upwards through the same groove points, with no mirroring
            // in X.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, point_1.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(point_2.X, 0.0, point_2.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.ElementAt(2).Rounding = TrackRadius_R;
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, TrackDiameter_D1 - point_1.Y));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2.0));

            //Задаём округления
            Parameters.AddRounding(1, FilletRadius_r);
            // Together with section 1 above, all four corners (sections 1, 7, 3 and 5) get
            // FilletRadius_r, since this ring has no sphere cut.
            Parameters.AddRounding(7, FilletRadius_r);
            Parameters.AddRounding(3, FilletRadius_r);
            Parameters.AddRounding(5, FilletRadius_r);

            // The base processing runs on the finished sections while XAxisTranslation is still
            // unset.
            base.CalculateOutParamenters();

            // OffsetX is applied only as this translation, and no section point includes it.
            Parameters.XAxisTranslation = OffsetX;
        }
    }
}
