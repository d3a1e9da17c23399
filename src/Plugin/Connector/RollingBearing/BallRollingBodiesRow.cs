/*
 * Builds the output geometry for one row of balls: a profile of points in the XZ plane (Y is
 * always 0) split into indexed sections, plus the values that place and repeat that profile. The
 * profile starts at the top point (0, Dw/2), turns through a rounded corner down to the X axis on
 * each side, and the two halves are joined along the axis. It is swept through 360 degrees, moved
 * out to half the pitch diameter and repeated NumberOfBodiesInARow_z times. Each call replaces
 * Parameters entirely.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class BallRollingBodiesRow : RollingBody
    {
        internal double BallDiameter_Dw { get; set; }

        public override void CalculateOutParamenters()
        {
            // A new parameters object replaces the old one, and the loop adds the empty sections
            // that the ElementAt calls below index from 0 to 7, so RollingBodyPartsNumber must be
            // at least 8 or ElementAt throws.
            Parameters = new RollingBodyEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RollingBodyPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // Section 0 is a zero-length pair at the top point; sections 2, 3, 5 and 6 are
            // zero-length in the same way.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, BallDiameter_Dw/ 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, BallDiameter_Dw / 2));

            // Section 1 goes left from the top point to the corner (-Dw/2, 0, Dw/2), then down to
            // the axis; Dw = 10 gives (0,0,5), (-5,0,5), (-5,0,0).
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(0, 0, BallDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, BallDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));
            // The corner point gets a rounding equal to Dw/2, which is the length of both of its
            // legs, 5 for Dw = 10.
            Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(1).Rounding = BallDiameter_Dw / 2;

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(-BallDiameter_Dw / 2, 0, 0));
            // Section 4 runs along the X axis from -Dw/2 to +Dw/2, closing the bottom of the
            // profile.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, 0));
            // Section 7 mirrors section 1 on the positive X side and returns to the top point,
            // with its corner also rounded by Dw/2.
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(BallDiameter_Dw / 2, 0, BallDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, BallDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.ElementAt(1).Rounding = BallDiameter_Dw / 2;

            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;
            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;
            Parameters.OffsetX = OffsetX;
            // OffsetX comes from the base class, and OffsetZ puts the profile origin at half the
            // pitch diameter, so dm = 60 gives 30; balls get no tilt.
            Parameters.OffsetZ = PitchDiameter_dm / 2;
            Parameters.TiltY = 0;
            Parameters.NumberOfElements = NumberOfBodiesInARow_z;
        }

    }
}
