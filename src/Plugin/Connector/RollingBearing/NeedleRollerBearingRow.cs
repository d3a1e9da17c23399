/*
 * Builds the revolved outline of one needle roller and places a row of them. A local helper first
 * derives sphereOffset and verticalOffset from RollerDiameter_Dw, RollerLength_Lw and
 * SphereRadius_R. Eight path sections then trace half the roller's axial section, with X along the
 * roller axis and Z radial. That outline is swept 360 degrees and repeated NumberOfBodiesInARow_z
 * times at radius PitchDiameter_dm / 2.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class NeedleRollerBearingRow : CylinderRollingBodiesRow
    {
        /// <summary>
        /// The profile spans X from -Lw/2 to +Lw/2.
        /// </summary>
        internal double RollerLength_Lw { get; set; }

        public override void CalculateOutParamenters()
        {
            double sphereOffset = 0;
            double verticalOffset = 0;
            // Sets both offsets through closure capture; it always returns true and the caller
            // ignores the result. sphereOffset is the X where the line Z = Dw/2 meets the circle,
            // taking the intersection nearest the Y axis.
            bool CalculateConstructionPoints()
            {
                ConstructionLine constructionLine1 = new ConstructionLine(new Point2D(0, RollerDiameter_Dw / 2), new Point2D(RollerLength_Lw, RollerDiameter_Dw / 2));
                Point2D point1 = new Point2D(SphereRadius_R, 0);
                Circle circle1 = new Circle(SphereRadius_R, SphereRadius_R, 0);
                Point2D point2 = Point2D.LineCircleIntersectionWithConstrain(constructionLine1, circle1, Point2D.PointSelectionRule.NearestToYAxis);
                sphereOffset = point2.X;
                // The perpendicular to point1–point2 through point2 is carried to the vertical
                // line through the origin; that intersection's Y is verticalOffset.
                ConstructionLine constructionLine2 = Point2D.GetPerpendicularThroughtAPoint(new ConstructionLine(point1, point2), point2);
                Point2D.LinesIntersection(new ConstructionLine(new Point2D(0, 0), 90), constructionLine2, out Point2D point3);
                verticalOffset = point3.Y;
                return true;
            }

            // Must run before the sections are built, since both offsets stay 0 until this sets
            // them.
            CalculateConstructionPoints();
            Parameters = new RollingBodyEntityOutParameters();
            // Indices 0 to 7 are read below, so RollingBodyPartsNumber must be at least 8 or
            // ElementAt throws.
            for (int i = 0; i < RollingBearingConstants.RollingBodyPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // Flat outer line at radius Dw/2; Lw = 20 and sphereOffset = 1 give X from 9 to -9.
            // Sections 1, 3, 5 and 7 repeat one point and have zero length.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RollerLength_Lw / 2 - sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-RollerLength_Lw / 2 + sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RollerLength_Lw / 2 + sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RollerLength_Lw / 2 + sphereOffset, 0, RollerDiameter_Dw / 2));
            // Drops from the flat line to the end face at height verticalOffset, then to the axis;
            // the middle point's Rounding curves that corner with radius SphereRadius_R.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RollerLength_Lw / 2 + sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RollerLength_Lw / 2, 0, verticalOffset));
            Parameters.RotationEntitySections.ElementAt(2).Section[1].Rounding = SphereRadius_R;
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RollerLength_Lw / 2, 0, 0));
            // Runs along the axis (Z = 0) over the full length.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(-RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RollerLength_Lw / 2, 0, 0));
            // Mirrors section 2 at the right end, rising back to the start of section 0 so the
            // outline closes.
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RollerLength_Lw / 2, 0, verticalOffset));
            Parameters.RotationEntitySections.ElementAt(6).Section[1].Rounding = SphereRadius_R;
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RollerLength_Lw / 2 - sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RollerLength_Lw / 2 - sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RollerLength_Lw / 2 - sphereOffset, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;
            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;
            Parameters.OffsetX = OffsetX;
            // Puts each roller at the pitch radius, e.g. PitchDiameter_dm = 60 gives Z = 30.
            Parameters.OffsetZ = PitchDiameter_dm / 2;
            Parameters.TiltY = 0;
            Parameters.NumberOfElements = NumberOfBodiesInARow_z;
        }
    }
}
