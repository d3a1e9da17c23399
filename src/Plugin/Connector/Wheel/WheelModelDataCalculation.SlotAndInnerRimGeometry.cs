/*
 * Rebuilds 2D profile points of the wheel assembly held in WheelAssembly_wA from construction-line
 * intersections. It covers slot outlines cut from disk profiles, contact points where disks and
 * spokes meet inner rims, and sloped transitions on inner rims and on hubs with ellipsoidal
 * spokes. Profiles are lists of PipePathPoint whose X and Z carry the X and Y of a Point2D, with
 * the middle coordinate set to 0. The connection methods insert a left and a right point per
 * joined part after point 0 of an inner rim's first section, and the slope methods then address
 * points by index as if that layout is in place. Rim and hub origin offsets shift X into the
 * intersection frame and back out again before each point is written.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Class is rensonible for calculating some values of wheel model data
    /// </summary>
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Method is reponsible for updating slot geometry of wheel assembly based on the received model data
        /// </summary>
        /// <param name="typeModelData">Type model data for wheel assembly</param>
        internal void UpdateSlotGeometry(WheelTypeModelData typeModelData)
        {
            // Reassigned for every slot below; it holds the slot's MasterInputIndex, which selects
            // the slot's entry in SlotModelDatas.
            int numberOfDisk = 0;

            //Updating each slot parameters
            for (int i = 0; i < WheelAssembly_wA.Slots.Length; i++)
            {
                numberOfDisk = WheelAssembly_wA.Slots.ElementAt(i).MasterInputIndex;
                // The master entity index selects the disk whose profile is cut, while
                // MasterInputIndex above only selects the slot settings.
                int numberOfRotationEntity = WheelAssembly_wA.Slots.ElementAt(i).MasterEntity.Index;

                // An index of -1 marks a slot with no disk to cut from; such slots keep their
                // current geometry and the loop moves on.
                if (numberOfRotationEntity != -1)
                {
                    // Collects the points of the disk's first section into a new list; indices 0
                    // to 3 are read below, so that section needs at least four points.
                    List<PipePathPoint> diskRouteSection = new List<PipePathPoint>();

                    //Getting old slopes
                    foreach (var point in WheelAssembly_wA.Disks[numberOfRotationEntity].Parameters.RotationEntitySections.ElementAt(0).Section)
                    {
                        diskRouteSection.Add(point);
                    }

                    ConstructionLine slotConstructionLine = null;
                    ConstructionLine slotInnerConstructionLine = null;
                    // Through slots take both bounding lines straight from the disk profile: the
                    // outer line goes through section points 1 and 2, the inner line through
                    // points 3 and 0, each read in the X-Z plane.
                    if (typeModelData.SlotModelDatas[numberOfDisk].Position == SlotPosition.Through)
                    {
                        slotConstructionLine = new ConstructionLine(new Point2D(diskRouteSection[1].X, diskRouteSection[1].Z), new Point2D(diskRouteSection[2].X, diskRouteSection[2].Z));
                        slotInnerConstructionLine = new ConstructionLine(new Point2D(diskRouteSection[3].X, diskRouteSection[3].Z), new Point2D(diskRouteSection[0].X, diskRouteSection[0].Z));
                    }
                    else if (typeModelData.SlotModelDatas[numberOfDisk].Position == SlotPosition.LeftSide)
                    {
                        // Left-side slots keep the line through points 1 and 2 and offset it by
                        // SlotDepth to get the inner line. The direction becomes TopLeft when
                        // DiskSlopeAngle is under 90 and BottomLeft when over 90, so at exactly 90
                        // it stays Left; an angle of 75 gives TopLeft.
                        slotConstructionLine = new ConstructionLine(new Point2D(diskRouteSection[1].X, diskRouteSection[1].Z), new Point2D(diskRouteSection[2].X, diskRouteSection[2].Z));
                        EntityOffsetDirection left = EntityOffsetDirection.Left;
                        if (WheelAssembly_wA.Slots[i].DiskSlopeAngle - 90 < 0) left = EntityOffsetDirection.TopLeft;
                        if (WheelAssembly_wA.Slots[i].DiskSlopeAngle - 90 > 0) left = EntityOffsetDirection.BottomLeft;
                        slotInnerConstructionLine = ConstructionLine.GetOffsetLine(slotConstructionLine, typeModelData.SlotModelDatas[numberOfDisk].SlotDepth, left);
                    }
                    else
                    {
                        // Any other position mirrors the left case: the line through points 3 and
                        // 0 is kept and the outer line is offset from it by SlotDepth, BottomRight
                        // under 90 degrees, TopRight over 90 and plain Right at exactly 90.
                        slotInnerConstructionLine = new ConstructionLine(new Point2D(diskRouteSection[3].X, diskRouteSection[3].Z), new Point2D(diskRouteSection[0].X, diskRouteSection[0].Z));
                        EntityOffsetDirection right = EntityOffsetDirection.Right;
                        if (WheelAssembly_wA.Slots[i].DiskSlopeAngle - 90 < 0) right = EntityOffsetDirection.BottomRight;
                        if (WheelAssembly_wA.Slots[i].DiskSlopeAngle - 90 > 0) right = EntityOffsetDirection.TopRight;
                        slotConstructionLine = ConstructionLine.GetOffsetLine(slotInnerConstructionLine, typeModelData.SlotModelDatas[numberOfDisk].SlotDepth, right);
                    }


                    // Both cutting lines are built the same way from a point and 0. This one
                    // passes through height 1; Hor passes through half the slot outer diameter
                    // plus 1, so an outer diameter of 200 puts it through (0, 101).
                    ConstructionLine xAxisConstructionLine = new ConstructionLine(new Point2D(0, 1), 0);

                    ConstructionLine Hor = new ConstructionLine(new Point2D(0, WheelAssembly_wA.Slots.ElementAt(i).SlotOuterDiameter_sOD / 2 + 1), 0);

                    var points = new List<PipePathPoint>();
                    Point2D point2DFst = new Point2D();
                    Point2D point2DSnd = new Point2D();
                    Point2D point2DInnerRiamLeftConFirst = new Point2D();
                    Point2D point2DInnerRiamRightConFirst = new Point2D();

                    // If any of the four intersections is not found, the method returns at once:
                    // this slot and all later slots keep their old outline, while earlier slots
                    // stay updated.
                    if (!Point2D.LinesIntersection(slotConstructionLine, Hor, out point2DFst)) return;
                    if (!Point2D.LinesIntersection(slotInnerConstructionLine, Hor, out point2DSnd)) return;
                    if (!Point2D.LinesIntersection(slotConstructionLine, xAxisConstructionLine, out point2DInnerRiamLeftConFirst)) return;
                    if (!Point2D.LinesIntersection(slotInnerConstructionLine, xAxisConstructionLine, out point2DInnerRiamRightConFirst)) return;
    
                    // Builds a closed five-point outline: the inner line at the Hor cut, the outer
                    // line at the Hor cut, the outer line at the height-1 cut, the inner line at
                    // the height-1 cut, and the first point again. Each 2D Y becomes Z.
                    points.Add(new PipePathPoint(point2DSnd.X, 0, point2DSnd.Y));
                    points.Add(new PipePathPoint(point2DFst.X, 0, point2DFst.Y));
                    points.Add(new PipePathPoint(point2DInnerRiamLeftConFirst.X, 0, point2DInnerRiamLeftConFirst.Y));
                    points.Add(new PipePathPoint(point2DInnerRiamRightConFirst.X, 0, point2DInnerRiamRightConFirst.Y));
                    points.Add(new PipePathPoint(point2DSnd.X, 0, point2DSnd.Y));

                    //Updating geometry
                    WheelAssembly_wA.Slots[i].UpdateSlotParameters(points);
                }
            }
        }

        /// <summary>
        /// Method is reponsible for updating points of contact between inner rim and slope parts of wheel disks
        /// </summary>
        /// <param name="typeModelData">Type model data for wheel assembly</param>
        internal void AddDiskConnectionPointsToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            // Welded wheels get no disk contact points on their inner rims.
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded) return;
            //Get number of inner rims
            for (int k = 0; k < WheelAssembly_wA.numberOfInnerRims; k++)
            {
                //Updating inner rim geometry
                Point2D connectionPoint = new Point2D();
                // Insertion starts after point 0 and advances one place per point. For two disks
                // the section gains points 1 to 4 in this order: left and right of the first disk,
                // then left and right of the second. The former point 1 moves to index 5.
                int count = 1;

                for (int d = 0; d < typeModelData.InnerRimModelDatas[k].ConnectedDisks.Count; d++)
                {
                    // The left contact is where the inner rim's connection line meets the disk's
                    // left connection line. The bool result is not read, so connectionPoint is
                    // used as the out argument leaves it.
                    Point2D.LinesIntersection(typeModelData.InnerRimModelDatas[k].ConnectionInnerConstructionLine, typeModelData.DiskModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedDisks.ElementAt(d)].ConnectionLeftConstructionLine, out connectionPoint);

                    // ConnectedRims[0] must exist for every inner rim that has connected disks.
                    // Its RimOriginXValue is subtracted from X, so the point is stored relative to
                    // that rim's origin.
                    WheelAssembly_wA.InnerRims[k].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(count, new PipePathPoint(connectionPoint.X - typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedRims[0]].RimOriginXValue, 0, connectionPoint.Y));
                    count += 1;

                    // The right contact of the same disk follows directly after its left contact.
                    Point2D.LinesIntersection(typeModelData.InnerRimModelDatas[k].ConnectionInnerConstructionLine, typeModelData.DiskModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedDisks.ElementAt(d)].ConnectionRightConstructionLine, out connectionPoint);

                    WheelAssembly_wA.InnerRims[k].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(count, new PipePathPoint(connectionPoint.X - typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedRims[0]].RimOriginXValue, 0, connectionPoint.Y));
                    count += 1;
                }
            }
        }

        /// <summary>
        /// Method is reponsible for updating points of contact between inner rim and spokes parts of wheel
        /// </summary>
        /// <param name="typeModelData">Type model data for wheel assembly</param>
        internal void AddSpokesConnectionPointsToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            // As with disks, welded wheels get no spoke contact points.
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded) return;
            //Get number of inner rims
            for (int k = 0; k < WheelAssembly_wA.numberOfInnerRims; k++)
            {
                //Updating inner rim geometry
                Point2D connectionPoint = new Point2D();
                // This method also inserts from index 1. If both connection methods run on the
                // same inner rim, the points of the one called second end up ahead of those of the
                // first.
                int count = 1;

                for (int d = 0; d < typeModelData.InnerRimModelDatas[k].ConnectedSpokes.Count; d++)
                {
                    // Two points per spoke row, left then right, with X shifted by the first
                    // connected rim's RimOriginXValue just as for disks.
                    Point2D.LinesIntersection(typeModelData.InnerRimModelDatas[k].ConnectionInnerConstructionLine, typeModelData.SpokeModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedSpokes.ElementAt(d)].ConnectionLeftConstructionLine, out connectionPoint);

                    WheelAssembly_wA.InnerRims[k].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(count, new PipePathPoint(connectionPoint.X - typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedRims[0]].RimOriginXValue, 0, connectionPoint.Y));
                    count += 1;

                    Point2D.LinesIntersection(typeModelData.InnerRimModelDatas[k].ConnectionInnerConstructionLine, typeModelData.SpokeModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedSpokes.ElementAt(d)].ConnectionRightConstructionLine, out connectionPoint);

                    WheelAssembly_wA.InnerRims[k].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(count, new PipePathPoint(connectionPoint.X - typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[k].ConnectedRims[0]].RimOriginXValue, 0, connectionPoint.Y));
                    count += 1;
                }
            }
        }

        /// <summary>
        /// Method is reponsible for updating inner rim slopes geometry based on type of wheel and joining parts
        /// </summary>
        /// <param name="typeModelData">Type model data for wheel assembly</param>
        /// <returns>Type of updating geometry result</returns>
        internal UpdateGeometryResult AddSlopesToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            // Welded wheels skip all slope work and report success.
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded) return UpdateGeometryResult.Ok;

            // Spoke slopes run first. Any non-Ok result, such as PatternSlopeError, is returned
            // without running the disk step.
            UpdateGeometryResult updateGeometryResult = AddSlopesForSpokesToInnerRimGeometry(typeModelData);
            if (updateGeometryResult != UpdateGeometryResult.Ok) return updateGeometryResult;

            updateGeometryResult = AddSlopesForDisksToInnerRimGeometry(typeModelData);
            if (updateGeometryResult != UpdateGeometryResult.Ok) return updateGeometryResult;

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// For each compound rim, turns the first and last spoke contacts of the inner rim with the
        /// same index into slopes at the pattern taper. It has no welded check, no taper range
        /// check and no suitability filter, unlike AddSlopesForSpokesToInnerRimGeometry.
        /// </summary>
        internal void AddSlopesForAllConnectedSpokesToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            for (int i = 0; i < WheelAssembly_wA.numberOfRims; i++)
            {
                if (typeModelData.RimModelDatas[i].TypeOfRim == TypeOfRim.Compound)
                {
                    Point2D connectionPoint = new Point2D();
                    // Counts every spoke on that inner rim. With three spokes the closing point
                    // sits at 1 + 2 * 3 = 7, and the last right contact is point 6.
                    int lastSpokeRow = typeModelData.InnerRimModelDatas[i].ConnectedSpokes.Count;
                    //Number of section of router that include point of connection
                    int missingSection = 1 + 2 * lastSpokeRow;

                    int firstSpokeRow = GetFirstConnectedSpokeToRim(typeModelData, i);
                    int lastSpokeRowIndex = GetLastConnectedSpokeToRim(typeModelData, i);
                    // A compound rim with no inner rim spokes ends the whole loop, so later rims
                    // are not processed either.
                    if (lastSpokeRow == 0) break;
                    // A line through section point 0, shifted by the rim's
                    // RimOriginXOffsetValue_rOXOV, at angle -PatternTaper is met with the first
                    // spoke's left connection line. Point 1 takes the result once the offset is
                    // removed again.
                    Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + WheelAssembly_wA.Rims[i].RimOriginXOffsetValue_rOXOV, WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z), -typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[typeModelData.InnerRimModelDatas[i].ConnectedSpokes.ElementAt(0)].ConnectionLeftConstructionLine, out connectionPoint);

                    WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).X = connectionPoint.X - WheelAssembly_wA.Rims[i].RimOriginXOffsetValue_rOXOV;
                    WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z = connectionPoint.Y;

                    // Mirrors the first slope from the closing point at 180 + PatternTaper against
                    // the last spoke's right connection line.
                    Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection).X + WheelAssembly_wA.Rims[i].RimOriginXOffsetValue_rOXOV, WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection).Z), 180 + typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[typeModelData.InnerRimModelDatas[i].ConnectedSpokes.ElementAt(lastSpokeRow - 1)].ConnectionRightConstructionLine, out connectionPoint);

                    // The result replaces point missingSection - 1, the last right contact in the
                    // inserted layout.
                    WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection - 1).X = connectionPoint.X - WheelAssembly_wA.Rims[i].RimOriginXOffsetValue_rOXOV;
                    WheelAssembly_wA.InnerRims[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection - 1).Z = connectionPoint.Y;

                }
            }
        }

        /// <summary>
        /// It is resposible for updating slopes geometry
        /// </summary>
        /// <param name="typeModelData">Type model data for wheel assembly</param>
        /// <returns>Type of updating geometry result</returns>
        internal UpdateGeometryResult AddSlopesForSpokesToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            // A taper outside 0 to 80 inclusive stops all work with PatternSlopeError before any
            // geometry changes.
            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
                return UpdateGeometryResult.PatternSlopeError;

            // Rims are visited in SortedRimsIndexes order, so i is a position in that order and
            // numberOfRim is the actual rim index.
            for (int i = 0; i < WheelAssembly_wA.numberOfRims; i++)
            {
                if (typeModelData.RimModelDatas[typeModelData.SortedRimsIndexes[i]].TypeOfRim == TypeOfRim.Compound)
                {
                    Point2D connectionPoint = new Point2D();
                    int numberOfRim = typeModelData.SortedRimsIndexes[i];
                    // spokeRows holds every spoke row connected to the rim. The count and the
                    // first and last rows come from the suitability helpers, and the diameter
                    // update below uses the full list rather than the filtered rows.
                    List<int> spokeRows = typeModelData.RimModelDatas[numberOfRim].ConnectedSpokes;
                    int inBatweenSpokeRows = GetNumberOfSuitableConnectedToInnerRimSpokeRows(typeModelData, numberOfRim);
                    int lastSpokeRow = inBatweenSpokeRows;
                    //Number of section of router that include point of connection
                    int missingSection = 1 + 2 * lastSpokeRow;

                    int firstSpokeRow = GetFirstSuitableConnectedSpokeRowToInnerRim(typeModelData, numberOfRim);
                    int lastSpokeRowIndex = GetLastSuitableConnectedSpokeRowToInnerRim(typeModelData, numberOfRim);
                    double newInnerRadiusFirst = 0;
                    double newInnerRadiusLast = 0;
                    double newInnerDiameterUnited = 0;
                    // FirstOrDefault yields 0 when the rim lists no inner rims, so inner rim 0 is
                    // used in that case.
                    int numberOfInnerRim = typeModelData.RimModelDatas[numberOfRim].ConnectedInnerRims.FirstOrDefault();
                    // With no suitable spoke rows this rim is skipped, and the rims after it are
                    // still processed.
                    if (inBatweenSpokeRows == 0) continue;

                    //Update points of contact at the first spoke row slope part of InnerRim
                    Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + WheelAssembly_wA.Rims[numberOfRim].RimOriginXOffsetValue_rOXOV, WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z), -typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[firstSpokeRow].ConnectionLeftConstructionLine, out connectionPoint);

                    // A null point is treated as no intersection. The method then returns
                    // PatternSlopeError at once, and rims handled earlier in the loop stay
                    // changed.
                    if (connectionPoint == null)
                    {
                        //If connection did not find rim slope and spoke slope intersection then break sigment updating
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).X = connectionPoint.X - WheelAssembly_wA.Rims[numberOfRim].RimOriginXOffsetValue_rOXOV;
                    WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z = connectionPoint.Y;

                    // With more than one suitable row, point 2 is levelled to the same height, so
                    // the first row's pair of contact points is flat.
                    if (inBatweenSpokeRows > 1)
                    {
                        WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z = connectionPoint.Y;
                    }

                    newInnerRadiusFirst = connectionPoint.Y;

                    //Update outer diameters of the spoke rows connected to the rim
                    //and calculate their additional outer offsets
                    for (int n = 0; n < WheelAssembly_wA.numberOfSpokeRows; n++)
                    {
                        // Every connected row gets an outer diameter equal to the first contact
                        // height times 2 times SpokeOuterDiameterSizeFactor; a height of 120 gives
                        // 240 times the factor. The same value is stored in the model data. The
                        // extra outer offset is half the gap between the inner rim's inner
                        // diameter and that outer diameter.
                        if (spokeRows.Contains(n)) 
                        {
                            //Change outer diameter of the spoke row
                            WheelAssembly_wA.Spokes[n].OuterDiameter = connectionPoint.Y * 2 * WheelConstants.SpokeOuterDiameterSizeFactor;
                            typeModelData.SpokeModelDatas[n].OuterDiameter = WheelAssembly_wA.Spokes[n].OuterDiameter;
                            //Calculate new additional parameters
                            WheelAssembly_wA.Spokes[n].AdditionalRiffOuterOffset = (WheelAssembly_wA.InnerRims[numberOfInnerRim].InnerRimInnerDiameter_rID - typeModelData.SpokeModelDatas[n].OuterDiameter) / 2;
                        }
                    }

                    //Update points of contact at the last spoke row slope part of InnerRim
                    Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection).X + WheelAssembly_wA.Rims[numberOfRim].RimOriginXOffsetValue_rOXOV, WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection).Z), 180 + typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[lastSpokeRowIndex].ConnectionRightConstructionLine, out connectionPoint);

                    // The closing slope fails the same way, after point 1 and the spoke diameters
                    // have already been changed.
                    if (connectionPoint == null)
                    {
                        //If connection did not find rim slope and spoke slope intersection then break sigment updating
                        return UpdateGeometryResult.PatternSlopeError;
                    }

                    WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection - 1).X = connectionPoint.X - WheelAssembly_wA.Rims[numberOfRim].RimOriginXOffsetValue_rOXOV;
                    WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection - 1).Z = connectionPoint.Y;

                    // With several rows, point missingSection - 2 is levelled too. With two rows
                    // that is point 3, while point 2 holds the first height, so no middle points
                    // remain.
                    if (inBatweenSpokeRows > 1)
                    {
                        WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(missingSection - 2).Z = connectionPoint.Y;
                    }

                    // Points between the two levelled pairs take the lower of the two contact
                    // heights, despite the Diameter name. With three rows missingSection is 7, so
                    // points 3 and 4 take it.
                    newInnerRadiusLast = connectionPoint.Y;

                    //Calculate new innerdiameter for all inner regular points in InnerRim geometry
                    newInnerDiameterUnited = System.Math.Min(newInnerRadiusFirst, newInnerRadiusLast);

                    //Update inner diameter for all parts except first and last points in InnerRim geometry
                    if (inBatweenSpokeRows > 1)
                    {
                        for (int pointIndex = 3; pointIndex < missingSection - 2; pointIndex++)
                        {
                            WheelAssembly_wA.InnerRims[numberOfInnerRim].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(pointIndex).Z = newInnerDiameterUnited;
                        }
                    }
                }
            }

            // Ok is also returned when no rim is compound or every compound rim was skipped.
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// For each hub whose first connected spoke row is ellipsoidal, turns the hub section into
        /// sloped contacts at the pattern taper and derives spoke inner diameters from the first
        /// contact height. The taper sign is the reverse of the inner rim case, and PatternTaper is
        /// not range-checked here.
        /// </summary>
        internal void AddSlopesForEllipsoidalSpokesToHubGeometry(WheelTypeModelData typeModelData)
        {
            for (int i = 0; i < WheelAssembly_wA.numberOfHubs; i++)
            {
                Point2D connectionPoint = new Point2D();
                // Hubs with no spokes are left alone, and only the first connected row's type
                // decides the case.
                if(typeModelData.HubModelDatas[i].ConnectedSpokes.Count != 0)
                {
                    if (typeModelData.SpokeModelDatas[typeModelData.HubModelDatas[i].ConnectedSpokes.ElementAt(0)].TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
                    {
                        int lastSpokeRow = typeModelData.HubModelDatas[i].ConnectedSpokes.Count;

                        // A line through section point 2, shifted by HubOriginXOffsetValue_hOXOV,
                        // at angle PatternTaper meets the first row's left connection line. Point
                        // 3 takes the result, and point 4 takes its height.
                        Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X + WheelAssembly_wA.Hubs[i].HubOriginXOffsetValue_hOXOV, WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z), typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[typeModelData.HubModelDatas[i].ConnectedSpokes.ElementAt(0)].ConnectionLeftConstructionLine, out connectionPoint);

                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).X = connectionPoint.X - WheelAssembly_wA.Hubs[i].HubOriginXOffsetValue_hOXOV;
                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Z = connectionPoint.Y;
                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(4).Z = connectionPoint.Y;

                        // Middle rows get both of their points levelled to the first contact
                        // height. With three rows k is 1 only, which sets points 5 and 6; with one
                        // or two rows the loop does nothing.
                        for (int k = 1; k < lastSpokeRow - 1; k++)
                        {
                            WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3 + 2 * k).Z = connectionPoint.Y;
                            WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(4 + 2 * k).Z = connectionPoint.Y;
                        }

                        // Every spoke row in the assembly is updated, not only the rows on this
                        // hub.
                        for (int n = 0; n < WheelAssembly_wA.numberOfSpokeRows; n++)
                        {
                            double innerDiameter = 0;
                            // Uses the larger of the hub's left and right inner diameters, taking
                            // the right one when they are equal.
                            if (WheelAssembly_wA.Hubs[i].HubLeftInnerDiameter_hLID > WheelAssembly_wA.Hubs[i].HubRightInnerDiameter_hRID)
                            {
                                innerDiameter = WheelAssembly_wA.Hubs[i].HubLeftInnerDiameter_hLID;
                            }
                            else
                            {
                                innerDiameter = WheelAssembly_wA.Hubs[i].HubRightInnerDiameter_hRID;
                            }
                            // InnerDiameter lies midway between the contact diameter and the hub
                            // diameter, and InnerConstructionDiameter lies midway between the hub
                            // diameter and InnerDiameter. A contact height of 50 and a hub
                            // diameter of 60 give (100 + 60) / 2 = 80 and (60 + 80) / 2 = 70.
                            WheelAssembly_wA.Spokes[n].InnerDiameter = (connectionPoint.Y * 2 + innerDiameter) / 2;
                            WheelAssembly_wA.Spokes[n].InnerConstructionDiameter = (innerDiameter + WheelAssembly_wA.Spokes[n].InnerDiameter) / 2;
                        }

                        // The closing slope starts at point 3 + 2 * count, at 180 - PatternTaper,
                        // against the last row's right connection line. With three rows it reads
                        // point 9, then sets X and Z of point 8 and the Z of point 7.
                        Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3 + 2 * lastSpokeRow).X + WheelAssembly_wA.Hubs[i].HubOriginXOffsetValue_hOXOV, WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3 + 2 * lastSpokeRow).Z), 180 - typeModelData.PatternTaper),
                        typeModelData.SpokeModelDatas[typeModelData.HubModelDatas[i].ConnectedSpokes[lastSpokeRow - 1]].ConnectionRightConstructionLine, out connectionPoint);

                        // With a single row this overwrites point 4 and then the height of point
                        // 3, both of which were set from the first slope above.
                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2 + 2 * lastSpokeRow).X = connectionPoint.X - WheelAssembly_wA.Hubs[i].HubOriginXOffsetValue_hOXOV;
                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2 + 2 * lastSpokeRow).Z = connectionPoint.Y;
                        WheelAssembly_wA.Hubs[i].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1 + 2 * lastSpokeRow).Z = connectionPoint.Y;

                    }
                }
            }
        }
    }
}
