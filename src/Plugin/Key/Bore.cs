/*
 * Describes holes to place on a model. An abstract base carries the position, given as a center
 * point and a snap face normal, plus the diameter, length and blind flag. Two subclasses add form
 * data for plain and threaded holes. Each subclass constructor takes every value positionally and
 * copies it straight into a property, so the argument order must match the parameter list.
 */
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Key
{
    public abstract class Bore
    {
        public Point3D BoreCenterPoint { get; set; }
        public Direction BoreSnapFaceNormalDirection { get; set; }

        public double BoreDiameter { get; set; }
        public double BoreLength { get; set; }

        public bool IsBoreBlind { get; set; }
    }

    public class PlainBore : Bore
    {
        /// <summary>
        /// Form index, facet and head hole values are declared separately in each subclass rather
        /// than on Bore, so code holding a Bore reference must cast to reach them.
        /// </summary>
        public int BoreFormIndex { get; set; }
        public double BoreFacetValue { get; set; }
        public double BoreBoltHeadHoleDiameter { get; set; }
        public double BoreBoltHeadHoleLength { get; set; }
        public bool IsBoreReversed { get; set; }

        /// <summary>
        /// Several neighbouring parameters are doubles or bools, so swapping two of them still
        /// compiles and silently stores the wrong values.
        /// </summary>
        public PlainBore(Point3D centerPoint, Direction boreSnapFaceNormalDirection, int boreFormIndex, double boreDiameter, double boreLength, double boreFacetValue, double boreBoltHeadHoleDiameter, double boreBoltHeadHoleLength, bool isBoreBlind, bool isBoreReversed)
        {
            BoreCenterPoint = centerPoint;
            BoreSnapFaceNormalDirection = boreSnapFaceNormalDirection;
            BoreFormIndex = boreFormIndex;
            BoreDiameter = boreDiameter;
            BoreLength = boreLength;
            BoreFacetValue = boreFacetValue;
            BoreBoltHeadHoleDiameter = boreBoltHeadHoleDiameter;
            BoreBoltHeadHoleLength = boreBoltHeadHoleLength;
            IsBoreBlind = isBoreBlind;
            IsBoreReversed = isBoreReversed;
        }
    }

    public class ThreadedBore : Bore
    {
        public int BoreFormIndex { get; set; }
        public double BoreThreadLength { get; set; }
        public double BoreFacetValue { get; set; }
        public double BoreBoltHeadHoleDiameter { get; set; }
        public double BoreBoltHeadHoleLength { get; set; }
        /// <summary>
        /// The initializer value is always overwritten by the constructor, whose optional parameter
        /// supplies the same 90 when the caller omits it.
        /// </summary>
        public double BoreCounterSinkAngle { get; set; } = 90;
        public bool IsBoreReversed { get; set; }
        public bool IsBoreThreadCutThrough { get; set; }

        /// <summary>
        /// Diameter, length, thread length, facet and head hole values are all doubles in a row, so
        /// swapping boreLength and boreThreadLength still compiles.
        /// </summary>
        public ThreadedBore(Point3D centerPoint, Direction boreSnapFaceNormalDirection, int boreFormIndex, double boreDiameter, double boreLength, double boreThreadLength, double boreFacetValue, double boreBoltHeadHoleDiameter, double boreBoltHeadHoleLength, bool isBoreBlind, bool isBoreReversed, bool isBoreThreadCutThrough, double boreCounterSinkAngle = 90)
        {
            BoreCenterPoint = centerPoint;
            BoreSnapFaceNormalDirection = boreSnapFaceNormalDirection;
            BoreFormIndex = boreFormIndex;
            BoreDiameter = boreDiameter;
            BoreLength = boreLength;
            BoreThreadLength = boreThreadLength;
            BoreFacetValue = boreFacetValue;
            BoreBoltHeadHoleDiameter = boreBoltHeadHoleDiameter;
            BoreBoltHeadHoleLength = boreBoltHeadHoleLength;
            IsBoreBlind = isBoreBlind;
            IsBoreReversed = isBoreReversed;
            IsBoreThreadCutThrough = isBoreThreadCutThrough;
            BoreCounterSinkAngle = boreCounterSinkAngle;
        }
    }
}
