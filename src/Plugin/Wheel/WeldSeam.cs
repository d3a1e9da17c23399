/*
 * Builds weld seam guide paths as polyline PipePath3D objects in a given document. The object id
 * of each new path is recorded in the input's WeldSeamGuidelines list, which ClearGuidelines later
 * reads to delete those paths. For a disk, Create takes four points of the disk's first rotation
 * section and draws a closed rounded loop around the X axis at each. For a rib, it joins the rib's
 * upper and lower loft section points into one closed outline, moves and turns them into the rib's
 * placement, and draws a single polyline through them. The point helpers change the PipePathPoint
 * passed to them in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Model.Model3D.PipePath3D;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class WeldSeam
    {
        TFlex.Model.Document _document { get; set; }

        /// <summary>
        /// Used only for rib seams, where each interior corner gets SeamDiameter plus 0.001 as its
        /// rounding.
        /// </summary>
        public double SeamDiameter { get; set; }
        public WeldSeam(TFlex.Model.Document document, double seamDiameter)
        {
            _document = document;
            SeamDiameter = seamDiameter;
        }

        public void Create(WheelAssembly wheelAssembly, WheelInput input, WheelEntity wheelEntity, int entityIndex)
        {
            if (wheelEntity == WheelEntity.Disk)
            {
                // Points 0 and 1 of the first rotation section share point 0's Z, and points 2 and
                // 3 share point 2's Z. Each X is shifted by the disk's origin offset, so one disk
                // yields four seams; the section must hold at least four points.
                double diskZ = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z;
                double diskX1 = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + wheelAssembly.Disks[entityIndex].DiskOriginXOffsetValue_dOXOV;
                CreateSeamOnDisk(input, diskZ, diskX1);

                double diskX2 = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).X + wheelAssembly.Disks[entityIndex].DiskOriginXOffsetValue_dOXOV;
                CreateSeamOnDisk(input, diskZ, diskX2);

                double diskZ2 = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z;
                double diskX3 = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X + wheelAssembly.Disks[entityIndex].DiskOriginXOffsetValue_dOXOV;
                CreateSeamOnDisk(input, diskZ2, diskX3);

                double diskX4 = wheelAssembly.Disks[entityIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).X + wheelAssembly.Disks[entityIndex].DiskOriginXOffsetValue_dOXOV;
                CreateSeamOnDisk(input, diskZ2, diskX4);
            }
            else if (wheelEntity == WheelEntity.Rib)
            {
                List<PipePathPoint> topList = new List<PipePathPoint>();

                // Upper section points are taken from index 1 to Count-2, skipping both ends. The
                // lower section is then walked backwards over the same inner range, so the outline
                // runs along the top and returns along the bottom.
                for (int i = 1; i < wheelAssembly.DiskRibs[entityIndex].Parameters.LoftEntityUpperSections.ElementAt(0).Section.Count - 1; i++)
                {
                    topList.Add(new PipePathPoint(wheelAssembly.DiskRibs[entityIndex].Parameters.LoftEntityUpperSections.ElementAt(0).Section.ElementAt(i)));
                }

                List<PipePathPoint> bottomList = new List<PipePathPoint>();

                for (int i = wheelAssembly.DiskRibs[entityIndex].Parameters.LoftEntityLowerSections.ElementAt(0).Section.Count - 2; i >= 1; i--)
                {
                    bottomList.Add(new PipePathPoint(wheelAssembly.DiskRibs[entityIndex].Parameters.LoftEntityLowerSections.ElementAt(0).Section.ElementAt(i)));
                }

                // points is the same list object as topList, so AddRange extends topList itself.
                List<PipePathPoint> points = topList;
                points.AddRange(bottomList);

                // A point midway between the first upper point and the last lower point is placed
                // at both ends, closing the outline. With four points per section, U1, U2, L2, L1
                // becomes M, U1, U2, L2, L1, M.
                PipePathPoint middlePoint = GetMiddlePoint(points.ElementAt(0), points.ElementAt(points.Count - 1));
                points.Insert(0, new PipePathPoint(middlePoint));
                points.Add(new PipePathPoint(middlePoint));

                double angle = wheelAssembly.DiskRibs[entityIndex].RibXRotationValue_rXRV;

                foreach (var point in points)
                {
                    // For mirrored ribs, X is negated and then shifted by RibInnerLength_rIL
                    // before the common origin offset. The mirror comes first so that it flips
                    // about the local origin, not about the placed position.
                    if (wheelAssembly.DiskRibs[entityIndex].GeometryPositionType == GeometryPositionType.Mirrored)
                    {
                        ReversePipePathPoint(point);
                        MovePipePathPoint(point, Coordinate.X, wheelAssembly.DiskRibs[entityIndex].RibInnerLength_rIL);
                    }
                    MovePipePathPoint(point, Coordinate.X, wheelAssembly.DiskRibs[entityIndex].RibOriginXOffsetValue_rOXOV);
                    RotatePipePathPointAroundXAxis(point, angle);

                    // Stored on the point so that CreateSeamOnRib can apply it as the corner
                    // radius.
                    point.Rounding = SeamDiameter + 0.001;
                }
                CreateSeamOnRib(input, points);
            }
        }
        public void MovePipePathPoint(PipePathPoint point, Coordinate coordinate, double value)
        {
            // A null point is ignored, and a coordinate other than X, Y or Z leaves the point as
            // it is.
            if (point == null)
            {
                return;
            }
            if (coordinate == Coordinate.X)
            {
                point.X = point.X + value;
            }
            else if (coordinate == Coordinate.Y)
            {
                point.Y = point.Y + value;
            }
            else if (coordinate == Coordinate.Z)
            {
                point.Z = point.Z + value;
            }
        }

        public void RotatePipePathPointAroundXAxis(PipePathPoint point, double angle)
        {
            if (point == null)
            {
                return;
            }
            
            // The (Y, Z) pair is turned into a length and an angle gamma measured from +Z toward
            // +Y, which is why Atan2 takes Y first and why Y uses sine and Z cosine below. The
            // angle is added in degrees; for example, Y=0, Z=10 turned by 90 gives Y=10, Z near 0.
            double hypot = Utilities.Hypot(point.Y, point.Z);
            double gamma = Utilities.ToDegrees(System.Math.Atan2(point.Y, point.Z));

            point.Y = hypot * System.Math.Sin(Utilities.ToRadians(gamma + angle));
            point.Z = hypot * System.Math.Cos(Utilities.ToRadians(gamma + angle));
        }

        public void ReversePipePathPoint(PipePathPoint point)
        {
            // Only X is negated, which mirrors the point across the YZ plane.
            point.X = point.X * -1;
        }
        public PipePathPoint GetMiddlePoint(PipePathPoint firstPoint, PipePathPoint secondPoint)
        {
            if (firstPoint == null || secondPoint == null)
            {
                return null;
            }
            // Each coordinate is the first point's value plus half the difference, so X values 2
            // and 8 give 5. Returns null if either point is null.
            return new PipePathPoint((secondPoint.X - firstPoint.X) / 2 + firstPoint.X, (secondPoint.Y - firstPoint.Y) / 2 + firstPoint.Y, (secondPoint.Z - firstPoint.Z) / 2 + firstPoint.Z);
        }

        public static void ClearGuidelines(WheelInput input, Document document)
        {
            ObjectArray objectArray = new ObjectArray();
            // Ids that no longer resolve to a PipePath3D are skipped, and all paths found are
            // deleted in one call.
            foreach (var guideline in input.WheelOperationIds.WeldSeamGuidelines)
            {
                var PipePath3D = document.GetObjectById(guideline.Id) as PipePath3D;
                if (PipePath3D != null)
                {
                    objectArray.Add(PipePath3D);
                }
            }
            document.DeleteObjects(objectArray, new DeleteOptions(true));
        }

        public void CreateSeamOnDisk(WheelInput input, double radius, double offset)
        {
            TFlex.Model.Model3D.PipePath3D newPath = new TFlex.Model.Model3D.PipePath3D(_document);
            ulong id = newPath.ObjectId;
            // The new path's id is recorded in WeldSeamGuidelines so that ClearGuidelines can find
            // and remove it later.
            input.WheelOperationIds.WeldSeamGuidelines.Add(new DetailID(id, -1, 0));

            newPath.AddFrontSegment<SegmentPolyline>(SegmentPipePathType.Polyline);
            var segmentPolyline = newPath.GetSegment(0) as SegmentPolyline;

            //points
            segmentPolyline.AddEndPoint();
            // All six points lie in the plane X = offset and go, in (Y, Z), (0, r), (r, r), (r,
            // -r), (-r, -r), (-r, r) and back to (0, r): a square of side 2r that starts and ends
            // mid-edge. Its corners are rounded with radius r, half the side, so the loop forms a
            // circle of radius r around the X axis.
            var firstPoint = segmentPolyline.GetPoint(0);
            firstPoint.SetPosition(Coordinate.X, offset);
            firstPoint.SetPosition(Coordinate.Y, 0);
            firstPoint.SetPosition(Coordinate.Z, radius);

            segmentPolyline.AddEndPoint();
            var secondPoint = segmentPolyline.GetPoint(1);
            secondPoint.SetPosition(Coordinate.X, offset);
            secondPoint.SetPosition(Coordinate.Y, radius);
            secondPoint.SetPosition(Coordinate.Z, radius);
            secondPoint.Radius = radius;
            secondPoint.RadiusOverride = true;

            segmentPolyline.AddEndPoint();
            var thirdPoint = segmentPolyline.GetPoint(2);
            thirdPoint.SetPosition(Coordinate.X, offset);
            thirdPoint.SetPosition(Coordinate.Y, radius);
            thirdPoint.SetPosition(Coordinate.Z, -radius);
            thirdPoint.Radius = radius;
            thirdPoint.RadiusOverride = true;

            segmentPolyline.AddEndPoint();
            var fourthPoint = segmentPolyline.GetPoint(3);
            fourthPoint.SetPosition(Coordinate.X, offset);
            fourthPoint.SetPosition(Coordinate.Y, -radius);
            fourthPoint.SetPosition(Coordinate.Z, -radius);
            fourthPoint.Radius = radius;
            fourthPoint.RadiusOverride = true;

            segmentPolyline.AddEndPoint();
            var fifthPoint = segmentPolyline.GetPoint(4);
            fifthPoint.SetPosition(Coordinate.X, offset);
            fifthPoint.SetPosition(Coordinate.Y, -radius);
            fifthPoint.SetPosition(Coordinate.Z, radius);
            fifthPoint.Radius = radius;
            fifthPoint.RadiusOverride = true;

            // The last point repeats the first without a radius, so the path closes where it
            // began.
            segmentPolyline.AddEndPoint();
            var sixthPoint = segmentPolyline.GetPoint(5);
            sixthPoint.SetPosition(Coordinate.X, offset);
            sixthPoint.SetPosition(Coordinate.Y, 0);
            sixthPoint.SetPosition(Coordinate.Z, radius);
        }

        public void CreateSeamOnRib(WheelInput input, List<PipePathPoint> points)
        {
            TFlex.Model.Model3D.PipePath3D newPath = new TFlex.Model.Model3D.PipePath3D(_document);
            ulong id = newPath.ObjectId;
            input.WheelOperationIds.WeldSeamGuidelines.Add(new DetailID(id, -1, 0));

            newPath.AddFrontSegment<TFlex.Model.Model3D.PipePath3D.SegmentPolyline>(TFlex.Model.Model3D.SegmentPipePathType.Polyline);
            var segmentPolyline = newPath.GetSegment(0) as TFlex.Model.Model3D.PipePath3D.SegmentPolyline;

            int counter = 0;
            // Points are appended in list order, and counter always equals i, indexing the point
            // just added.
            for (int i = 0; i < points.Count; i++)
            {
                segmentPolyline.AddEndPoint();
                var Point = segmentPolyline.GetPoint(counter);
                Point.SetPosition(Coordinate.X, points[i].X);
                Point.SetPosition(Coordinate.Y, points[i].Y);
                Point.SetPosition(Coordinate.Z, points[i].Z);
                
                // The end points, which are the shared middle point, keep no rounding, while
                // interior corners take the Rounding set in Create.
                if (i != 0 && i != points.Count - 1)
                {
                    Point.RadiusOverride = true;
                    Point.Radius = points.ElementAt(i).Rounding;
                }
                counter++;
            }
        }
    }
}
