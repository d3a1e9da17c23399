/*
 * Edits a PipePath3D in place: it adds, removes and retypes segments and rewrites their points,
 * spline degree and polyline blend radius. EditPath is the main route. Inside BeginEdit/EndEdit,
 * it uses the private Resize to make the segment types match the request, keeping the longest
 * leading run whose types already match. It then writes each segment with EditSegment and stops at
 * the first failure. The EditSegment overloads follow one pattern: trim surplus points, append
 * missing ones, check the count, then set positions. On-path and on-surface segments are
 * recognised but not edited, and they return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Model.Model3D.PipePath3D;

namespace TFlex.Gears.Plugin
{
    internal class PipePathEditor
    {
        /// <summary>
        /// Every method edits this path directly. Only IsValidSegmentIndex, GetNumSegments and
        /// EditPath check it for null.
        /// </summary>
        private readonly PipePath3D _path;

        internal PipePathEditor(PipePath3D path)
        {
            _path = path;
        }

        /// <summary>
        /// Sets the degree on spline and spline-to-polyline segments. Any other segment type is
        /// left unchanged but still returns true. false means the path or index was rejected, or no
        /// segment came back.
        /// </summary>
        internal bool SetSegmentDegree(int segmentIndex, int degree)
        {
            if (!IsValidSegmentIndex(segmentIndex))
            {
                return false;
            }

            var segment = _path.GetSegment(segmentIndex);
            if (segment == null)
            {
                return false;
            }

            switch (segment)
            {
                case SegmentSplineToPoint segmentSpline:
                    segmentSpline.Degree = new Parameter(degree);
                    return true;
                case SegmentSplineToPolyline splineToPolyline:
                    splineToPolyline.Degree = new Parameter(degree);
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Rejects a null path and any index below 0 or above CountSegments.
        /// </summary>
        private bool IsValidSegmentIndex(int segmentIndex)
        {
            if (_path == null)
            {
                return false;
            }

            if (segmentIndex < 0 ||
                segmentIndex > _path.CountSegments)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A point counts as valid only when Utils.IsValid accepts each of X, Y and Z.
        /// </summary>
        private bool IsValidPoint(Point3D point3D)
        {
            return Utils.IsValid(point3D.X) && Utils.IsValid(point3D.Y) && Utils.IsValid(point3D.Z);
        }

        /// <summary>
        /// Makes the segment hold exactly the given positions. degree, when given, applies only to
        /// the two spline kinds. Returns false for a bad index, a missing segment, a point count
        /// that could not be reached, or an on-path, on-surface or unknown segment.
        /// </summary>
        internal bool EditSegment(int segmentIndex, List<Point3D> points, int? degree = null)
        {
            int countSegments = _path.CountSegments;
            if (segmentIndex < 0 || segmentIndex > countSegments)
            {
                return false;
            }

            var segment = _path.GetSegment(segmentIndex);
            if (segment == null)
            {
                return false;
            }

            // Surplus points are removed from the end, counting down so the remaining indices stay
            // valid. For example, 5 points and a 3-point list remove points 4 and 3.
            for (int i = segment.CountPoints - 1; i >= points.Count; i--)
            {
                segment.RemovePoint(i);
            }

            switch (segment)
            {
                case SegmentPolyline segmentPolyline:
                    // AddEndPoint runs once for each missing point, so 2 existing points and 4
                    // requested points add 2.
                    for (int i = segment.CountPoints ; i < points.Count; i++)
                    {
                        segmentPolyline.AddEndPoint();
                    }

                    // If the count still differs, this returns false, and any points already
                    // removed or added stay that way.
                    if (segmentPolyline.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        PointPolyline point = segmentPolyline.GetPoint(i);
                        // Any per-point radius override is switched off, because this overload
                        // carries positions only.
                        if (point.RadiusOverride)
                        {
                            point.RadiusOverride = false;
                        }
                        point.Position = points[i];
                    }

                    return true;

                case SegmentSplineToPoint segmentSplineToPoint:
                    for (int i = segment.CountPoints; i < points.Count; i++)
                    {
                        segmentSplineToPoint.AddEndPoint();
                    }

                    if (segmentSplineToPoint.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        segmentSplineToPoint.GetPoint(i).Position = points[i];
                    }

                    if (degree != null)
                    {
                        segmentSplineToPoint.Degree = new Parameter(degree.Value); 
                    }
                    return true;

                case SegmentSplineToPolyline splineToPolyline:
                    for (int i = segment.CountPoints; i < points.Count; i++)
                    {
                        splineToPolyline.AddEndPoint();
                    }

                    if (splineToPolyline.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        splineToPolyline.GetPoint(i).Position = points[i];
                    }
                    
                    if (degree != null)
                    {
                        splineToPolyline.Degree = new Parameter(degree.Value); 
                    }
                    return true;
                // On-path and on-surface segments fall through to the final false, after the
                // trimming above has already run.
                case SegmentOnPath segmentOnPath:
                    break;
                case SegmentOnSurface segmentOnSurface:
                    break;
                default:
                    return false;
            }

            return false;
        }

        public void BeginEdit()
        {
            _path.BeginEdit();
        }


        public void EndEdit()
        {
            _path.EndEdit();
        }

        public int GetNumSegments()
        {
            if (_path == null)
            {
                return -1;
            }

            return _path.CountSegments;
        }

        /// <summary>
        /// Removes from the last index down so that each RemoveSegment index stays valid.
        /// </summary>
        public void DeleteAllSegments()
        {
            for (int i = _path.CountSegments - 1; i >= 0; i--)
            {
                _path.RemoveSegment(i);
            }
        }

        /// <summary>
        /// Appends segments of newSegmentType until the path has newSegmentCount, then removes
        /// trailing segments beyond that count. Existing segments keep their types. For example, 5
        /// segments and a count of 3 remove indices 4 and 3. A type outside the five cases appends
        /// nothing.
        /// </summary>
        public void Resize(int newSegmentCount, SegmentPipePathType newSegmentType)
        {
            for (int i = _path.CountSegments; i < newSegmentCount; i++)
            {
                switch (newSegmentType)
                {
                    case SegmentPipePathType.Spline:
                        _path.AddBackSegment<SegmentSplineToPoint>(newSegmentType);
                        break;
                    case SegmentPipePathType.SplineToPolyline:
                        _path.AddBackSegment<SegmentSplineToPolyline>(newSegmentType);
                        break;
                    case SegmentPipePathType.Polyline:
                        _path.AddBackSegment<SegmentPolyline>(newSegmentType);
                        break;
                    case SegmentPipePathType.OnSurface:
                        _path.AddBackSegment<SegmentOnSurface>(newSegmentType);
                        break;
                    case SegmentPipePathType.OnPath:
                        _path.AddBackSegment<SegmentOnPath>(newSegmentType);
                        break;
                }
            }

            for (int i = _path.CountSegments - 1; i >= newSegmentCount; i--)
            {
                _path.RemoveSegment(i);
            }
        }

        /// <summary>
        /// Appends one segment for each listed type, in order, at the end of the path. Type values
        /// outside the five cases are skipped.
        /// </summary>
        public void AddSegments(params SegmentPipePathType[] segmentTypes)
        {
            foreach (SegmentPipePathType segment in segmentTypes)
            {
                switch (segment)
                {
                    case SegmentPipePathType.Spline:
                        _path.AddBackSegment<SegmentSplineToPoint>(segment);
                        break;
                    case SegmentPipePathType.SplineToPolyline:
                        _path.AddBackSegment<SegmentSplineToPolyline>(segment);
                        break;
                    case SegmentPipePathType.Polyline:
                        _path.AddBackSegment<SegmentPolyline>(segment);
                        break;
                    case SegmentPipePathType.OnSurface:
                        _path.AddBackSegment<SegmentOnSurface>(segment);
                        break;
                    case SegmentPipePathType.OnPath:
                        _path.AddBackSegment<SegmentOnPath>(segment);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets Radius only on a polyline segment and returns true. Any other segment type, a bad
        /// index or a missing segment returns false.
        /// </summary>
        public bool SetPolylineBlendRadius(int segmentIndex, double radius)
        {
            int countSegments = _path.CountSegments;
            if (segmentIndex < 0 || segmentIndex > countSegments)
            {
                return false;
            }

            var segment = _path.GetSegment(segmentIndex);
            if (segment == null)
            {
                return false;
            }

            switch (segment)
            {
                case SegmentPolyline segmentPolyline:
                    segmentPolyline.Radius = radius;
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Wraps the points in a new PipePathSegment and hands it to the segment overload.
        /// </summary>
        public bool EditSegment(int segmentIndex, List<PipePathPoint> points)
        {
            return EditSegment(segmentIndex,new PipePathSegment(){ Points = points});
        }

        /// <summary>
        /// Works like the Point3D overload but takes per-point rounding and the degree from
        /// pipePathSegment, and sets coordinates one axis at a time with SetPosition.
        /// </summary>
        public bool EditSegment(int segmentIndex, PipePathSegment pipePathSegment)
        {
            int countSegments = _path.CountSegments;
            if (segmentIndex < 0 || segmentIndex > countSegments)
            {
                return false;
            }

            var segment = _path.GetSegment(segmentIndex);
            if (segment == null)
            {
                return false;
            }

            var points = pipePathSegment.Points;
            for (int i = segment.CountPoints - 1; i >= points.Count; i--)
            {
                segment.RemovePoint(i);
            }

            switch (segment)
            {
                case SegmentPolyline segmentPolyline:
                    for (int i = segment.CountPoints; i < points.Count; i++)
                    {
                        segmentPolyline.AddEndPoint();
                    }

                    if (segmentPolyline.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        var pointPipePathPolyline = segmentPolyline.GetPoint(i);
                        var pipePathPoint = points[i];
                        pointPipePathPolyline.SetPosition(Coordinate.X, pipePathPoint.X);
                        pointPipePathPolyline.SetPosition(Coordinate.Y, pipePathPoint.Y);
                        pointPipePathPolyline.SetPosition(Coordinate.Z, pipePathPoint.Z);
                        // The override turns on only for a rounding that is positive and not equal
                        // to 0 by Utils.DoublesAreEqual, and then the radius is set to that
                        // rounding. Zero, near-zero and negative values switch the override off
                        // and set the radius to 0. For example, 2.5 gives radius 2.5 with the
                        // override on, and -1 gives radius 0.
                        if (!Utils.DoublesAreEqual(0, pipePathPoint.Rounding) && pipePathPoint.Rounding > 0)
                        {
                            pointPipePathPolyline.RadiusOverride = true;
                            pointPipePathPolyline.Radius = pipePathPoint.Rounding;
                        }
                        else
                        {
                            pointPipePathPolyline.Radius = 0;
                            pointPipePathPolyline.RadiusOverride = false;
                        }
                    }

                    return true;

                case SegmentSplineToPoint segmentSplineToPoint:
                    for (int i = segment.CountPoints; i < points.Count; i++)
                    {
                        segmentSplineToPoint.AddEndPoint();
                    }

                    if (segmentSplineToPoint.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        var point = segmentSplineToPoint.GetPoint(i);
                        point.SetPosition(Coordinate.X, points[i].X);
                        point.SetPosition(Coordinate.Y, points[i].Y);
                        point.SetPosition(Coordinate.Z, points[i].Z);
                    }

                    if (pipePathSegment.Degree != null)
                    {
                        segmentSplineToPoint.Degree = new Parameter(pipePathSegment.Degree.Value);
                    }

                    return true;

                case SegmentSplineToPolyline splineToPolyline:
                    for (int i = segment.CountPoints; i < points.Count; i++)
                    {
                        splineToPolyline.AddEndPoint();
                    }

                    if (splineToPolyline.CountPoints != points.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < points.Count; i++)
                    {
                        var point = splineToPolyline.GetPoint(i);
                        point.SetPosition(Coordinate.X, points[i].X);
                        point.SetPosition(Coordinate.Y, points[i].Y);
                        point.SetPosition(Coordinate.Z, points[i].Z);
                    }

                    if (pipePathSegment.Degree != null)
                    {
                        splineToPolyline.Degree = new Parameter(pipePathSegment.Degree.Value);
                    }

                    return true;
                case SegmentOnPath segmentOnPath:
                    break;
                case SegmentOnSurface segmentOnSurface:
                    break;
                default:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Returns false for a null path or an empty list without starting an edit. Otherwise every
        /// change happens between BeginEdit and EndEdit, and the finally block ends the edit even
        /// on an early false or an exception from Resize.
        /// </summary>
        internal bool EditPath(IEnumerable<PipePathSegment> segments)
        {
            // The sequence is read once into a list so it can be indexed.
            var listSegments = segments.ToList();
            if (_path == null || listSegments.Count == 0)
            {
                return false;
            }

            bool result = true;
            BeginEdit();

            try
            {
                if (!Resize(listSegments))
                {
                    return false;
                }

                // Confirms that there is one segment per entry before any segment data is written.
                if (GetNumSegments() != listSegments.Count)
                {
                    return false;
                }

                // The loop stops at the first segment that EditSegment rejects. Earlier segments
                // keep their new data, and the method returns false.
                for (int i = 0; i < GetNumSegments() && result; i++)
                {
                    result = EditSegment(i, listSegments[i]);
                }
            }
            finally
            {
                EndEdit();
            }

            return result;
        }

        /// <summary>
        /// Keeps the leading segments whose types already match and rebuilds the rest. For example,
        /// existing [Polyline, Spline, Polyline] and requested [Polyline, Polyline] start minCount
        /// at 2. Index 1 differs, so minCount becomes 1, indices 2 and 1 are removed, and one
        /// Polyline is appended.
        /// </summary>
        private bool Resize(List<PipePathSegment> segments)
        {
            int countSegments = _path.CountSegments;
            int count = segments.Count;

            if (count == 0)
            {
                return false;
            }

            int minCount = Math.Min(countSegments, count);

            // Scanning downward, each mismatch lowers minCount to its index. The final value is
            // therefore the first mismatching index, or the shorter length when no types differ.
            for (int i = minCount - 1; i >= 0; i--)
            {
                var pathType = _path.GetSegment(i).Type;
                var type = segments[i].PipePath;
                if (pathType != type)
                {
                    minCount = i;
                }
            }

            // Removal runs from the end so that lower indices stay valid.
            for (int i = countSegments - 1; i >= minCount; i--)
            {
                _path.RemoveSegment(i);
            }

            for (int i = minCount; i < count; i++)
            {
                switch (segments[i].PipePath)
                {
                    case SegmentPipePathType.Polyline:
                        _path.AddBackSegment<SegmentPolyline>(SegmentPipePathType.Polyline);
                        break;
                    case SegmentPipePathType.SplineToPolyline:
                        _path.AddBackSegment<SegmentSplineToPolyline>(SegmentPipePathType.SplineToPolyline);
                        break;
                    case SegmentPipePathType.Spline:
                        _path.AddBackSegment<SegmentSplineToPoint>(SegmentPipePathType.Spline);
                        break;
                    // Only polyline, spline-to-polyline and spline types can be created here. Any
                    // other requested type throws ArgumentOutOfRangeException, after earlier
                    // segments have already been removed or added.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return true;
        }
    }
}
