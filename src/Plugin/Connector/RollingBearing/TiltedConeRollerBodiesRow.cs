/*
 * Builds the output geometry for one row of tapered rollers: a cone profile in the XZ plane (Y is
 * always 0) whose large end face is bulged outward and rounded with BigRollerSideRadius_Rw. The
 * profile is swept through 360 degrees, placed at half the pitch diameter, tilted by
 * TiltAngle_alpha and repeated NumberOfBodiesInARow_z times. The two derived values computed first
 * give the depth of that bulge and the height of its middle point. Each call replaces Parameters
 * entirely.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class TiltedConeRollerBodiesRow : RollingBody
    {
        internal double BigRollerDiameter_Dw { get; set; }
        internal double SmallRollerDiameter_Dw1 { get; set; }
        internal double EffectiveRollerLength_Lw { get; set; }
        internal double BigRollerSideRadius_Rw { get; set; }
        internal double SmallRollerSideFacet { get; set; }

        /// <summary>
        /// Passed unchanged to TiltY; it is the only nonzero tilt among these row types.
        /// </summary>
        internal double TiltAngle_alpha { get; set; }

        public override void CalculateOutParamenters()
        {
            // This is the sagitta of an arc of radius Rw over the half-chord Dw/2, and it sets how
            // far the large end face bulges past x = -Lw/2. For example, Rw = 10 and Dw = 12 give
            // 10 - sqrt(100 - 36) = 2. If Rw is less than Dw/2, Math.Sqrt returns NaN.
            double sideRadiusOfSmallRoller = (BigRollerSideRadius_Rw - Math.Sqrt(Math.Pow(BigRollerSideRadius_Rw, 2) - Math.Pow(BigRollerDiameter_Dw / 2, 2)));
            // This is the height of the middle point of the large end face. With the same values,
            // 12 / (2 * (1 + 8/10)) = 12 / 3.6 ≈ 3.33.
            double roundingRoller = BigRollerDiameter_Dw / (2 * (1 + ((BigRollerSideRadius_Rw - sideRadiusOfSmallRoller) / BigRollerSideRadius_Rw)));

            Parameters = new RollingBodyEntityOutParameters();
            // The sections are indexed from 0 to 7, so RollingBodyPartsNumber must be at least 8.
            for (int i = 0; i < RollingBearingConstants.RollingBodyPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new RouteSection());
            }
            // Section 0 is the cone generatrix, running from the large radius Dw/2 at x = -Lw/2 to
            // the small radius Dw1/2 at x = +Lw/2.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-EffectiveRollerLength_Lw / 2, 0, BigRollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, SmallRollerDiameter_Dw1 / 2));

            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, SmallRollerDiameter_Dw1 / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, SmallRollerDiameter_Dw1 / 2));

            // Section 2 is the flat small end face at x = Lw/2, running down to the axis.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, SmallRollerDiameter_Dw1 / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, 0));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, 0));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(EffectiveRollerLength_Lw / 2, 0, 0));
            // The axis segment runs past -Lw/2 by the sagitta; Lw = 20 with a sagitta of 2 runs it
            // from x = 10 to x = -12.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2) - sideRadiusOfSmallRoller, 0, 0));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2) - sideRadiusOfSmallRoller, 0, 0));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2) - sideRadiusOfSmallRoller, 0, 0));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2) - sideRadiusOfSmallRoller, 0, 0));
            // Section 6 goes up from the axis to the middle point at height roundingRoller, then
            // on to the large corner (-Lw/2, Dw/2).
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2) - sideRadiusOfSmallRoller, 0, roundingRoller));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2), 0, BigRollerDiameter_Dw / 2));
            // Only the middle point is rounded, with Rw.
            Parameters.RotationEntitySections.ElementAt(6).Section.ElementAt(1).Rounding = BigRollerSideRadius_Rw;

            // Section 7 is a zero-length pair at the large corner, closing the profile back to the
            // start of section 0.
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2), 0, BigRollerDiameter_Dw / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(-(EffectiveRollerLength_Lw / 2), 0, BigRollerDiameter_Dw / 2));

            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;
            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;
            Parameters.OffsetX = OffsetX;
            Parameters.OffsetZ = PitchDiameter_dm / 2;
            Parameters.TiltY = TiltAngle_alpha;
            Parameters.NumberOfElements = NumberOfBodiesInARow_z;
        }
    }
}
