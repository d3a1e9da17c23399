/*
 * Stores seven plain double values for a key joint connection and copies them all from another
 * instance through Assign, with no behaviour beyond that copy.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    public class KeyJointConnectionData
    {
        public double OffsetAlongAxis { get; set; }

        public double OffsetLateral { get; set; }

        public double OffsetTangential { get; set; }

        public double RotationAlongAxis { get; set; }

        public double RotationLateral { get; set; }

        public double RotationTangential { get; set; }

        public double AdditionalOffsetAlongAxis { get; set; }

        /// <summary>
        /// Copies every property one by one; other must not be null, or the first read throws.
        /// </summary>
        internal void Assign(KeyJointConnectionData other)
        {
            OffsetAlongAxis = other.OffsetAlongAxis;
            OffsetLateral = other.OffsetLateral;
            OffsetTangential = other.OffsetTangential;
            RotationAlongAxis = other.RotationAlongAxis;
            RotationLateral = other.RotationLateral;
            RotationTangential = other.RotationTangential;
            AdditionalOffsetAlongAxis = other.AdditionalOffsetAlongAxis;
        }
    }
}
