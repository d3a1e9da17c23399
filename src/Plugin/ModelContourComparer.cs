/*
 * Equality comparer that defers to ModelContour's own Equals and GetHashCode. DefineChevron uses
 * it with Contains when it compares profile contours.
 */
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    internal class ModelContourComparer : IEqualityComparer<ModelContour>
    {
        public bool Equals(ModelContour x, ModelContour y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ModelContour obj)
        {
            return obj.GetHashCode();
        }
    }
}
