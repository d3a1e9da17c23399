/*
 * Builds the axial half-profile of a loose rib for a cylindrical roller bearing. The profile is a
 * rectangle ShoulderWidth_shW long along the axis, lying between the radii InnerDiameter_d/2 and
 * ShoulderDiameter_d2/2. CalculateOutParamenters fills sections 0 to 7 of a fresh
 * RotationEntityOutParameters with (axial x, 0, radius) points and rounds one corner. Only then
 * does it call the base method and shift the rib so that it ends at Length_B.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    using System.Linq;
    using TFlex.Gears.Plugin.Connector.Wheel;

    internal class InnerCylinderRollingBearingLooseRib : CylinderRollingBearingRing
    {
        internal double InnerDiameter_d { get; set; }

        internal double FilletRadius_r1 { get; set; }

        internal double ShoulderDiameter_d2 { get; set; }

        internal double ShoulderWidth_shW { get; set; }

        internal double TrackDiameter_d1 { get; set; }

        internal double InnerFilletRadius_r { get; set; }

        internal double InnerFilletOffset_t1 { get; set; }

        internal double InnerFilletWidth_t2 { get; set; }

        public override void CalculateOutParamenters()
        {
            // A new object on each call, so repeated calls start from an empty profile rather than
            // appending to earlier points.
            Parameters = new RotationEntityOutParameters();

            // The empty sections must exist first, because the ElementAt calls below index into
            // them and throw if an index is missing.
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }

            // Even sections are the rectangle's edges: 0 runs along the shoulder radius from x = 0
            // to x = shW, 2 drops to the bore radius, 4 returns to x = 0 and 6 climbs back up.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));

            // Odd sections hold two identical points, giving a zero-length segment at each corner
            // that can carry a rounding.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, ShoulderDiameter_d2 / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(ShoulderWidth_shW, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, ShoulderDiameter_d2 / 2));

            // Fillets only the corner in section 3, at x = shW on the bore radius d/2, with radius
            // r1.
            Parameters.AddRounding(3, FilletRadius_r1);

            base.CalculateOutParamenters();

            // Assigned after the base call, so this is the value left when the method returns; for
            // example, Length_B = 20 and shW = 4 give 16.
            Parameters.XAxisTranslation = Length_B - ShoulderWidth_shW;
        }
    }
}
