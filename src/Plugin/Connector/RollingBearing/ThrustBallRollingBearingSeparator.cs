/*
 * Builds the separator ring of a thrust ball bearing together with a square subtract section for
 * the ball seat. It creates its own Parameters and fills them before the base call, which zeroes
 * the transforms and hides only the extrusion subtract body. The placement set after that call
 * lasts.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    internal class ThrustBallRollingBearingSeparator : SimpleSeparator
    {
        /// <summary>
        /// Defaults to 1, so the separator is placed once unless a count is given.
        /// </summary>
        internal int NumberOfBodiesInARow_z { get; set; } = 1;
        internal double Length_B { get; set; }
        internal double OuterDiameter_D { get; set; }
        internal double InnerDiameter_d { get; set; }
        internal double OffsetX { get; set; }
        internal double PitchDiameter_dm { get; set; }
        internal double BallSeatDiameter_Dws { get; set; }

        public override void CalculateOutParamenters()
        {
            Parameters = new SeparatorEntityOutParameters();
            Parameters.RotationEntitySections.Add(new RouteSection());
            // Closed rectangle from X 0 to Length_B and Z InnerDiameter_d/2 to OuterDiameter_D/2,
            // revolved into a ring; D = 50, d = 20, B = 10 give X 0..10, Z 10..25.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            // Set before the base call so it skips hiding the rotation subtract body, which is
            // built visibly below.
            HideSubtractRotationBody = false;
            base.CalculateOutParamenters();
            // Always 0, so the seat square starts on the axis.
            double zOffset = 0;
            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;
            Parameters.RotationEntitySectionXOffsetValue = 0;
            Parameters.IsRotationSubtractEntityHidden = false;
            // Closed square of side BallSeatDiameter_Dws/2 at the origin corner; Dws = 8 gives X
            // and Z from 0 to 4.
            Parameters.RotationSubtractEntitySections.Add(new RouteSection());
            Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0,0, zOffset));
            Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, zOffset + BallSeatDiameter_Dws / 2));
            Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(BallSeatDiameter_Dws /2, 0, zOffset + BallSeatDiameter_Dws / 2));
            Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(BallSeatDiameter_Dws / 2, 0, zOffset));
            Parameters.RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, zOffset));
            // Comes after the base call, which would reset XAxisTranslation to 0.
            Parameters.XAxisTranslation = OffsetX;
            Parameters.RotationEntitySectionZOffsetValue = PitchDiameter_dm / 2;
            Parameters.RotationEntitySectionYRotateValue = 90;
            Parameters.NumberOfElements = NumberOfBodiesInARow_z;
        }
    }
}
