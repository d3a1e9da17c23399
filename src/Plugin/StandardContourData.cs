/*
 * Holds five numeric parameters of a standard contour and compares instances by them: equality
 * checks each property with Utils.DoublesAreEqual, and the hash mixes every property's hash.
 */
using System;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class StandardContourData : IEquatable<StandardContourData>
    {
        public double PressureAngle { get; set; }

        public double TipDepthCoefficient { get; set; }

        public double RadialBacklashCoefficient { get; set; }

        public double BoundaryToothDepthCoefficient { get; set; }

        public double FilletRadius { get; set; }

        public override bool Equals(object obj)
        {
            // The as cast gives null for null or any other type, so those compare unequal.
            return Equals(obj as StandardContourData);
        }

        public bool Equals(StandardContourData other)
        {
            // A null other returns false before any property is read; otherwise all five
            // properties must match.
            return other != null &&
                   Utils.DoublesAreEqual(this.PressureAngle, other.PressureAngle) &&
                   Utils.DoublesAreEqual(this.TipDepthCoefficient, other.TipDepthCoefficient) &&
                   Utils.DoublesAreEqual(this.RadialBacklashCoefficient, other.RadialBacklashCoefficient) &&
                   Utils.DoublesAreEqual(this.BoundaryToothDepthCoefficient, other.BoundaryToothDepthCoefficient) &&
                   Utils.DoublesAreEqual(this.FilletRadius, other.FilletRadius);
        }

        public override int GetHashCode()
        {
            // Multiplies by a constant and adds each property's hash in turn; unchecked lets the
            // arithmetic wrap on overflow instead of throwing.
            int hashCode = 398092043;
            hashCode = unchecked(hashCode * -1521134295 + this.PressureAngle.GetHashCode());
            hashCode = unchecked(hashCode * -1521134295 + this.TipDepthCoefficient.GetHashCode());
            hashCode = unchecked(hashCode * -1521134295 + this.RadialBacklashCoefficient.GetHashCode());
            hashCode = unchecked(hashCode * -1521134295 + this.BoundaryToothDepthCoefficient.GetHashCode());
            hashCode = unchecked(hashCode * -1521134295 + this.FilletRadius.GetHashCode());
            return hashCode;
        }
    }
}
