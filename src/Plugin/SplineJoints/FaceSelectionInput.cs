/*
 * Holds which spline part (shaft, hub or both) a face selection covers, plus angle and offset
 * parameters that both start at zero degrees.
 */
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    public class FaceSelectionInput
    {
        public PartOfConnection JointPart { get; set; } = PartOfConnection.ShaftAndHub;

        /// <summary>
        /// True for Shaft or ShaftAndHub; HasHub mirrors this for Hub, so the default ShaftAndHub
        /// makes both true.
        /// </summary>
        public bool HasShaft => JointPart == PartOfConnection.Shaft || JointPart == PartOfConnection.ShaftAndHub;
        public bool HasHub => JointPart == PartOfConnection.Hub || JointPart == PartOfConnection.ShaftAndHub;
        public DoubleUnitParameter Angle { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);

        public DoubleUnitParameter Offset { get; set; }
            = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);

        /// <summary>
        /// Copies only JointPart; Angle and Offset keep this instance's values.
        /// </summary>
        public void Assign(FaceSelectionInput other)
        {
            JointPart = other.JointPart;
        }

    }
}
