/*
 * Builds the output geometry for one row of cylindrical rollers: a rectangular profile in the XZ
 * plane (Y is always 0) split into indexed sections, with its corners rounded through AddRounding.
 * The rectangle spans x from -Dw/2 to +Dw/2 and z from 0 to Dw/2. The profile is swept through 360
 * degrees, placed at half the pitch diameter and repeated NumberOfBodiesInARow_z times. Each call
 * replaces Parameters entirely.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class CylinderRollingBodiesRow : RollingBody
    {
        internal double RollerDiameter_Dw { get; set; }
        internal double SphereRadius_R { get; set; }
        internal double FacetRadius_r { get; set; }

        public override void CalculateOutParamenters()
        {
            // A new parameters object replaces the old one, and the loop adds the empty sections
            // that the ElementAt calls index from 0 to 7, so RollingBodyPartsNumber must be at
            // least 8.
            Parameters = new RollingBodyEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RollingBodyPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // Section 0 is the top edge at radius Dw/2, running from x = +Dw/2 to x = -Dw/2, so
            // the profile is exactly as long as the roller diameter; Dw = 8 gives (4,0,4) to
            // (-4,0,4).
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));

            // Section 1 is a zero-length pair at the left top corner, and section 7 is a
            // zero-length pair at the right top corner.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));

            // Section 2 is the left end face, running down to the axis; section 4 runs along the
            // axis and section 6 is the right end face going back up.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(-RollerDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(RollerDiameter_Dw / 2, 0, RollerDiameter_Dw / 2));

            // Indices 1 and 7 are the zero-length sections that sit on the two top corners, and
            // each of them gets the FacetRadius_r rounding.
            Parameters.AddRounding(1, FacetRadius_r);
            Parameters.AddRounding(7, FacetRadius_r);

            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;
            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;
            Parameters.OffsetX = OffsetX;
            // OffsetZ puts the profile origin at half the pitch diameter; this roller row gets no
            // tilt.
            Parameters.OffsetZ = PitchDiameter_dm / 2;
            Parameters.TiltY = 0;
            Parameters.NumberOfElements = NumberOfBodiesInARow_z;
        }
    }
}
