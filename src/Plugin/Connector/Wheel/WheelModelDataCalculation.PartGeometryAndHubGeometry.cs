/*
 * Builds the per-part output parameter arrays for a wheel assembly and then reshapes the hub's
 * revolved profile so it meets its disks and spokes. Each Create method sizes an array of output
 * parameters and, for each part, fills its entry before asking the part to compute into it.
 * UpdateGeometry runs the hub, rim, inner rim and disk rib updates in that order and stops at the
 * first non-Ok result. The hub update first sorts connected disks, then inserts intersection
 * points into the first profile section, and only then adjusts slopes and facets, because the
 * slope code indexes profile points by position. State is shared through WheelAssembly_wA, the
 * output arrays and the WheelTypeModelData passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Sizes InnerRimOutParameters to the inner rim count and fills one entry per rim.
        /// MergeIntoOneEntity is true only for BooleanGeneration wheels. The entry is created
        /// before the rim's calculation method runs on each pass.
        /// </summary>
        internal void CreateInnerRimsGeometry()
        {
            InnerRimOutParameters = new RotationEntityOutParameters[WheelAssembly_wA.numberOfInnerRims];

            for(int innerRimIndex = 0; innerRimIndex < WheelAssembly_wA.numberOfInnerRims; innerRimIndex++)
            {
                InnerRimOutParameters[innerRimIndex] = new RotationEntityOutParameters
                {
                    MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration
                };
                // Runs after the entry above exists, so the rim's calculation finds its slot
                // already allocated.
                WheelAssembly_wA.InnerRims[innerRimIndex].CalculationInnerRimOutParameters();
            }
        }

        /// <summary>
        /// Same pattern as the inner rims, applied to disks. With zero disks, DiskOutParameters
        /// becomes an empty array, not null.
        /// </summary>
        internal void CreateDisksGeometry()
        {
            DiskOutParameters = new RotationEntityOutParameters[WheelAssembly_wA.numberOfDisks];

            if(WheelAssembly_wA.numberOfDisks != 0)
            {
                for (int diskIndex = 0; diskIndex < WheelAssembly_wA.numberOfDisks; diskIndex++)
                {
                    DiskOutParameters[diskIndex] = new RotationEntityOutParameters
                    {
                        MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration
                    };
                    WheelAssembly_wA.Disks[diskIndex].CalculationDiskOutParameters();
                }
            }
        }

        /// <summary>
        /// Disk ribs use loft output parameters rather than rotation ones. Each rib gets two
        /// calculations, so its entry must exist before both.
        /// </summary>
        internal void CreateDiskRibsGeometry()
        {
            DiskRibsOutParameters = new LoftEntityOutParameters[WheelAssembly_wA.numberOfDiskRibs];

            for(int diskRibIndex = 0; diskRibIndex < WheelAssembly_wA.numberOfDiskRibs; diskRibIndex++)
            {
                DiskRibsOutParameters[diskRibIndex] = new LoftEntityOutParameters
                { 
                    MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration 
                };
                WheelAssembly_wA.DiskRibs[diskRibIndex].CalculationDiskRibOutParameters();
                // Orientation is computed after the rib's output parameters, in the same pass of
                // the loop.
                WheelAssembly_wA.DiskRibs[diskRibIndex].CalculationDiskRibOrientationParameters();
            }
        }

        /// <summary>
        /// Allocates SpokeOutParameters for every spoke row but fills only the planar rows. Slots
        /// for other rows stay null until CreateEllipsoidalSpokesGeometry fills them. That later
        /// method does not allocate the array, so this one must run first.
        /// </summary>
        internal void CteatePlanarSpokesGeometry()
        {
            SpokeOutParameters = new LoftEntityOutParameters[WheelAssembly_wA.numberOfSpokeRows];

            if(WheelAssembly_wA.numberOfSpokeRows != 0)
            { 
                for (int spokeRowIndex = 0; spokeRowIndex < WheelAssembly_wA.numberOfSpokeRows; spokeRowIndex++)
                {
                    // Each row is built here only when its own type is planar.
                    if (WheelAssembly_wA.Spokes[spokeRowIndex].TypeOfSpokes == TypeOfSpokes.Planar)
                    {
                        SpokeOutParameters[spokeRowIndex] = new LoftEntityOutParameters
                        {
                            MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration
                        };
                        WheelAssembly_wA.Spokes[spokeRowIndex].CalculationSpokeOutParameters();
                        WheelAssembly_wA.Spokes[spokeRowIndex].CalculationSpokeOrientationParameters();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the ellipsoidal rows' slots in the SpokeOutParameters array sized by
        /// CteatePlanarSpokesGeometry. It returns one combined construction result for all
        /// ellipsoidal rows.
        /// </summary>
        internal EllipsoidalSpokesConstructionResult CreateEllipsoidalSpokesGeometry()
        {
            EllipsoidalSpokesConstructionResult ellipsoidalConstructionResult = EllipsoidalSpokesConstructionResult.Ok;

            if (WheelAssembly_wA.numberOfSpokeRows != 0)
            {
                for (int spokeRowIndex = 0; spokeRowIndex < WheelAssembly_wA.numberOfSpokeRows; spokeRowIndex++)
                {
                    if (WheelAssembly_wA.Spokes[spokeRowIndex].TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
                    {
                        SpokeOutParameters[spokeRowIndex] = new LoftEntityOutParameters
                        {
                            MergeIntoOneEntity = ModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration
                        };
                        // The first non-Ok result among the ellipsoidal rows is returned; a later
                        // failure still replaces the non-locking TooShort.
                        EllipsoidalSpokesConstructionResult rowResult = WheelAssembly_wA.Spokes[spokeRowIndex].CalculationSpokeOutParameters();
                        // Example: row results Ok, TooShort, R (another non-Ok value) give R.
                        // After R is held, later failures no longer replace it.
                        if (rowResult != EllipsoidalSpokesConstructionResult.Ok && (ellipsoidalConstructionResult == EllipsoidalSpokesConstructionResult.Ok
                            || ellipsoidalConstructionResult == EllipsoidalSpokesConstructionResult.TooShort))
                        {
                            ellipsoidalConstructionResult = rowResult;
                        }
                        // Orientation is still computed for a row whose construction result was
                        // not Ok.
                        WheelAssembly_wA.Spokes[spokeRowIndex].CalculationSpokeOrientationParameters();
                    }
                }
            }

            return ellipsoidalConstructionResult;
        }

        /// <summary>
        /// Stages run in a fixed order: hub, rim, inner rim, disk rib. A failing stage returns at
        /// once, and changes made by earlier stages stay applied.
        /// </summary>
        internal UpdateGeometryResult UpdateGeometry(WheelTypeModelData typeModelData)
        {
            UpdateGeometryResult updateResult;
            updateResult = UpdateHubGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            updateResult = UpdateRimGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            updateResult = UpdateInnerRimGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            updateResult = UpdateDiskRibGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Order matters here. Disks are sorted before their points are inserted, and all points
        /// are inserted before slopes and facets read profile points by index.
        /// </summary>
        internal UpdateGeometryResult UpdateHubGeometry(WheelTypeModelData typeModelData)
        {
            SortDisksConnectedToHubs(typeModelData);
            AddDiskConnectionPointsToHubGeometry(typeModelData);
            // Spoke points are also inserted from position 1. They therefore end up ahead of the
            // disk points inserted just before.
            AddSpokesConnectionPointsToHubGeometry(typeModelData);
            // A slope error skips the facet step entirely.
            UpdateGeometryResult updateResult = AddSlopesToHubGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            updateResult = AddFacetsToHubGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Rewrites each hub's ConnectedDisks list into the order given by DiskModelData's default
        /// comparison. Welded wheels keep their original order.
        /// </summary>
        internal void SortDisksConnectedToHubs(WheelTypeModelData typeModelData)
        {
            if(typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                // Collects the disk data objects referenced by the hub's disk indices so they can
                // be sorted as objects rather than as raw indices.
                List<DiskModelData> sortedList = new List<DiskModelData>();
                for (int diskIndex = 0; diskIndex < typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count; diskIndex++)
                {
                    sortedList.Add(typeModelData.DiskModelDatas[typeModelData.HubModelDatas[hubIndex].ConnectedDisks[diskIndex]]);
                }
                sortedList.Sort();

                for (int diskIndex = 0; diskIndex < typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count; diskIndex++)
                {
                    // Each sorted disk is mapped back to its index by ID, and that index
                    // overwrites the list slot at the same position.
                    if (typeModelData.GetDiskIndexById(sortedList.ElementAt(diskIndex).ID) != -1)
                    {
                        typeModelData.HubModelDatas[hubIndex].ConnectedDisks[diskIndex] = typeModelData.GetDiskIndexById(sortedList.ElementAt(diskIndex).ID);
                    }
                    else
                    {
                        // An ID that is not found ends the whole method. That hub's list stays
                        // partly rewritten and later hubs are not sorted.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For each hub, in sorted order, inserts where each connected disk's left and right
        /// connection lines cross the hub's outer construction line. Points go into the hub's first
        /// profile section. Welded wheels are left unchanged.
        /// </summary>
        internal void AddDiskConnectionPointsToHubGeometry(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }

            Point2D computedIntersectionPoint = new Point2D();

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                // Insertion starts after the profile's first point, so point 0 stays the start of
                // the profile.
                int pointIndex = 1;
                int currentHubIndex = typeModelData.SortedHubsIndexes[hubIndex];
                double minXBound = 0, maxXBound = 0;

                for (int constructionLineIndex = 0; constructionLineIndex < 1; constructionLineIndex++)
                {
                    minXBound = typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue;
                    maxXBound = typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue + typeModelData.HubModelDatas[currentHubIndex].HubLength_hL;

                    for (int diskIndex = 0; diskIndex < typeModelData.HubModelDatas[currentHubIndex].ConnectedDisks.Count; diskIndex++)
                    {
                        int currentDiskIndex = typeModelData.HubModelDatas[currentHubIndex].ConnectedDisks[diskIndex];

                        // A disk index of -1 is skipped and adds no points.
                        if (currentDiskIndex != -1)
                        {
                            if (Point2D.LinesIntersectionWithConstrain(typeModelData.HubModelDatas[currentHubIndex].ConnectionOuterConstructionLine[constructionLineIndex],
                                typeModelData.DiskModelDatas[currentDiskIndex].ConnectionLeftConstructionLine,
                                out computedIntersectionPoint, minXBound, maxXBound))
                            {
                                // Converts the point to hub-relative coordinates, with X minus the
                                // hub origin and the 2D Y stored as Z. Example: origin 100,
                                // intersection (120, 40) gives PipePathPoint(20, 0, 40).
                                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(pointIndex,
                                    new PipePathPoint(computedIntersectionPoint.X - typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue, 0, computedIntersectionPoint.Y));
                                pointIndex++;
                            }
                            if (Point2D.LinesIntersectionWithConstrain(typeModelData.HubModelDatas[currentHubIndex].ConnectionOuterConstructionLine[constructionLineIndex],
                                typeModelData.DiskModelDatas[currentDiskIndex].ConnectionRightConstructionLine,
                                out computedIntersectionPoint, minXBound, maxXBound))
                            {
                                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(pointIndex,
                                    new PipePathPoint(computedIntersectionPoint.X - typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue, 0, computedIntersectionPoint.Y));
                                pointIndex++;
                            }
                        }
                    }
                    pointIndex += 2;
                }
            }
        }

        /// <summary>
        /// Does the same as the disk version but for spoke rows. It runs only when the first spoke
        /// row is ellipsoidal, and rows are visited in SortedSpokeRowsIndexes order.
        /// </summary>
        internal void AddSpokesConnectionPointsToHubGeometry(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }

            Point2D computedIntersectionPoint = new Point2D();

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                int currentHubIndex = typeModelData.SortedHubsIndexes[hubIndex];
                // Also starts at position 1, so these spoke points are inserted in front of any
                // disk points already in the section.
                int pointIndex = 1;
                double minXBound = 0, maxXBound = 0;

                for (int constructionLineIndex = 0; constructionLineIndex < 1; constructionLineIndex++)
                {
                    minXBound = typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue;
                    maxXBound = typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue + typeModelData.HubModelDatas[currentHubIndex].HubLength_hL;

                    if (typeModelData.NumberOfSpokeRows != 0 && typeModelData.SpokeModelDatas[0].TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
                    {
                        for (int spokeRowIndex = 0; spokeRowIndex < typeModelData.SpokeModelDatas.Length; spokeRowIndex++)
                        {
                            int sortedSpokeRowIndex = typeModelData.SortedSpokeRowsIndexes[spokeRowIndex];

                            // A row contributes points only to the hub listed first in its
                            // ConnectedHubs.
                            if (AreHubAndSpokeConnected(typeModelData, currentHubIndex, sortedSpokeRowIndex))
                            {
                                if (Point2D.LinesIntersectionWithConstrain(typeModelData.HubModelDatas[currentHubIndex].ConnectionOuterConstructionLine[constructionLineIndex],
                                    typeModelData.SpokeModelDatas[sortedSpokeRowIndex].ConnectionLeftConstructionLine,
                                    out computedIntersectionPoint, minXBound, maxXBound))
                                {
                                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(pointIndex,
                                        new PipePathPoint(computedIntersectionPoint.X - typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue, 0, computedIntersectionPoint.Y));
                                    pointIndex++;
                                }
                                if (Point2D.LinesIntersectionWithConstrain(typeModelData.HubModelDatas[currentHubIndex].ConnectionOuterConstructionLine[constructionLineIndex],
                                    typeModelData.SpokeModelDatas[sortedSpokeRowIndex].ConnectionRightConstructionLine,
                                    out computedIntersectionPoint, minXBound, maxXBound))
                                {
                                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.Insert(pointIndex,
                                        new PipePathPoint(computedIntersectionPoint.X - typeModelData.HubModelDatas[currentHubIndex].HubOriginXValue, 0, computedIntersectionPoint.Y));
                                    pointIndex++;
                                }
                            }
                        }
                        pointIndex += 2;
                    }
                }
            }
        }

        /// <summary>
        /// Only the first entry of ConnectedHubs is compared. A spoke row with no hubs is never
        /// connected.
        /// </summary>
        internal bool AreHubAndSpokeConnected(WheelTypeModelData typeModelData, int hubIndex, int spokeIndex)
        {
            return typeModelData.SpokeModelDatas[spokeIndex].ConnectedHubs.Count > 0 && typeModelData.SpokeModelDatas[spokeIndex].ConnectedHubs.ElementAt(0) == hubIndex;
        }

        /// <summary>
        /// Welded wheels need no slopes. Otherwise spoke slopes are applied before disk slopes, and
        /// the first error is returned.
        /// </summary>
        internal UpdateGeometryResult AddSlopesToHubGeometry(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return UpdateGeometryResult.Ok;
            }

            UpdateGeometryResult updateResult = AddSlopesForSpokesToHubGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            updateResult = AddSlopesForDisksToHubGeometry(typeModelData);
            if (updateResult != UpdateGeometryResult.Ok)
            {
                return updateResult;
            }
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// For each hub with ellipsoidal spoke rows, draws a tapered line from the first profile
        /// point and another from the last spoke point, each meeting the outer spoke rows. The
        /// resulting heights become the Z of the neighbouring profile points.
        /// </summary>
        internal UpdateGeometryResult AddSlopesForSpokesToHubGeometry(WheelTypeModelData typeModelData)
        {
            // The taper must lie in 0 to 80 inclusive. Anything else fails before any hub is
            // touched.
            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
            {
                return UpdateGeometryResult.PatternSlopeError;
            }

            Point2D computedIntersectionPoint = new Point2D();

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                int currentHubIndex = typeModelData.SortedHubsIndexes[hubIndex];
                // This takes the same hub (sorted order) as the sections, at currentHubIndex.
                List<int> connectedSpokeRows = typeModelData.HubModelDatas[currentHubIndex].ConnectedSpokes;

                int spokeRowsCount = GetNumberOfSuitableConnectedToHubSpokeRows(typeModelData, currentHubIndex);
                // The hub profile holds point 0 plus two inserted points per ellipsoidal row.
                // Example: 2 rows give 5, the index just past the inserted points.
                int hubSectionsCount = 1 + 2 * spokeRowsCount;
                // Because spokeRowsCount is checked to be above zero before these are used, both
                // lookups find a row and never return -1.
                int firstSuitableConnectedSpokeRow = GetFirstSuitableConnectedSpokeRowToHub(typeModelData, currentHubIndex);
                int lastSuitableConnectedSpokeRow = GetLastSuitableConnectedSpokeRowToHub(typeModelData, currentHubIndex);

                // With no ellipsoidal spoke row on this hub, this hub is skipped and the next hub
                // is visited.
                if (spokeRowsCount == 0)
                {
                    continue;
                }

                // The start point is made absolute by adding the hub's X offset. The line rises at
                // PatternTaper and is intersected with the first row's left connection line.
                Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV,
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z), typeModelData.PatternTaper),
                    typeModelData.SpokeModelDatas[firstSuitableConnectedSpokeRow].ConnectionLeftConstructionLine, out computedIntersectionPoint);
                // A null intersection point gives PatternSlopeError. Hubs already processed keep
                // their changes.
                if (computedIntersectionPoint == null)
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z = computedIntersectionPoint.Y;

                for (int spokeRowIndex = 0; spokeRowIndex < WheelAssembly_wA.numberOfSpokeRows; spokeRowIndex++)
                {
                    if (connectedSpokeRows.Contains(spokeRowIndex))
                    {
                        // Uses the larger of the hub's left and right inner diameters.
                        double originalInnerDiameter = WheelAssembly_wA.Hubs[currentHubIndex].HubLeftInnerDiameter_hLID > WheelAssembly_wA.Hubs[currentHubIndex].HubRightInnerDiameter_hRID
                            ? WheelAssembly_wA.Hubs[currentHubIndex].HubLeftInnerDiameter_hLID : WheelAssembly_wA.Hubs[currentHubIndex].HubRightInnerDiameter_hRID;

                        // Every spoke row connected to this hub gets the same values, based on the
                        // first slope intersection. Example: Y 30 and original 40 give
                        // InnerDiameter (60+40)/2 = 50 and construction diameter (40+50)/2 = 45.
                        WheelAssembly_wA.Spokes[spokeRowIndex].InnerDiameter = (computedIntersectionPoint.Y * 2 + originalInnerDiameter) / 2;
                        typeModelData.SpokeModelDatas[spokeRowIndex].InnerDiameter = WheelAssembly_wA.Spokes[spokeRowIndex].InnerDiameter;
                        WheelAssembly_wA.Spokes[spokeRowIndex].InnerConstructionDiameter = (originalInnerDiameter + WheelAssembly_wA.Spokes[spokeRowIndex].InnerDiameter) / 2;
                    }
                }

                // The mirrored angle 180 - PatternTaper (taper 20 gives 160) starts from the point
                // just past the inserted points. It meets the last row's right connection line.
                Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(hubSectionsCount).X + WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV,
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(hubSectionsCount).Z), 180 - typeModelData.PatternTaper),
                    typeModelData.SpokeModelDatas[lastSuitableConnectedSpokeRow].ConnectionRightConstructionLine, out computedIntersectionPoint);
                if (computedIntersectionPoint == null)
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }
                // The height is written to the point before the start point, which is the last
                // inserted spoke point.
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(hubSectionsCount - 1).Z = computedIntersectionPoint.Y;
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Applies tapered lines from each end of each hub's profile to its first and last
        /// connected disks. Hub points and the matching disk points are moved to the intersections.
        /// Hubs are visited by plain index here, not in sorted order.
        /// </summary>
        internal UpdateGeometryResult AddSlopesForDisksToHubGeometry(WheelTypeModelData typeModelData)
        {
            // Intersects a taper line from profile point 0 with the first connected disk's left
            // line. It stores the result in hub point 1 and disk point 3, each converted back to
            // that part's own X offset.
            UpdateGeometryResult UpdateFirstConnectedDiskPoints(int currentHubIndex)
            {
                int connectedDiskRowCount = typeModelData.HubModelDatas[currentHubIndex].ConnectedDisks.Count;
                int firstConnectedDiskRow = FirstConnectedDiskToHub(typeModelData, currentHubIndex);
                // The first-disk lookup above already returns -1 when there are no disks; this
                // check returns before that index is used.
                if (connectedDiskRowCount == 0)
                {
                    return UpdateGeometryResult.Ok;
                }

                Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).X + WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV,
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(0).Z), typeModelData.PatternTaper),
                    typeModelData.DiskModelDatas[firstConnectedDiskRow].ConnectionLeftConstructionLine, out Point2D computedIntersectionPoint);
                if (computedIntersectionPoint == null)
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).X = computedIntersectionPoint.X - WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV;
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(1).Z = computedIntersectionPoint.Y;
                WheelAssembly_wA.Disks[firstConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).X = computedIntersectionPoint.X - WheelAssembly_wA.Disks[firstConnectedDiskRow].DiskOriginXOffsetValue_dOXOV;
                WheelAssembly_wA.Disks[firstConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Z = computedIntersectionPoint.Y;
                // The disk's actual inner diameter is twice the intersection height, for example Y
                // 30 gives 60.
                WheelAssembly_wA.Disks[firstConnectedDiskRow].ActualInnerDiameter = computedIntersectionPoint.Y * 2;
                WheelAssembly_wA.Disks[firstConnectedDiskRow].ActualXOffset = computedIntersectionPoint.X - WheelAssembly_wA.Disks[firstConnectedDiskRow].DiskOriginXOffsetValue_dOXOV;

                // With two or more disks, hub point 2 is aligned with the disk's point 2 X,
                // converted from disk to hub coordinates. Example: disk X 5, disk offset 100, hub
                // offset 90 gives 15.
                if (connectedDiskRowCount >= 2)
                {
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X = WheelAssembly_wA.Disks[firstConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X
                        - WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV + WheelAssembly_wA.Disks[firstConnectedDiskRow].DiskOriginXOffsetValue_dOXOV;
                }

                // A disk that fails its own parameter check after being moved turns into
                // PatternSlopeError.
                if (!WheelAssembly_wA.Disks[firstConnectedDiskRow].AreParametersCorrect())
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }

                return UpdateGeometryResult.Ok;
            }

            // Mirror of the first-disk step. The taper line starts from the hub's last profile
            // point at 180 - PatternTaper and meets the last disk's right line. It updates hub
            // points last-1 and last-2 and disk point 2.
            UpdateGeometryResult UpdateLastConnectedDiskPoints(int currentHubIndex)
            {
                int connectedDiskRowCount = typeModelData.HubModelDatas[currentHubIndex].ConnectedDisks.Count;
                int lastConnectedDiskRow = LastConnectedDiskToHub(typeModelData, currentHubIndex);
                // This is the index of the last profile point, not a count, so it already reflects
                // any inserted points.
                int routeSectionsCount = WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.Count() - 1;

                if (connectedDiskRowCount == 0)
                {
                    return UpdateGeometryResult.Ok;
                }

                Point2D.LinesIntersection(new ConstructionLine(new Point2D(WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(routeSectionsCount).X + WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV,
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(routeSectionsCount).Z), 180 - typeModelData.PatternTaper),
                    typeModelData.DiskModelDatas[lastConnectedDiskRow].ConnectionRightConstructionLine, out Point2D computedIntersectionPoint);
                if (computedIntersectionPoint == null)
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(routeSectionsCount - 1).X = computedIntersectionPoint.X - WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV;
                WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(routeSectionsCount - 1).Z = computedIntersectionPoint.Y;
                // When the hub has a single disk, the first-disk step sets that disk's point 3 and
                // this step sets its point 2.
                WheelAssembly_wA.Disks[lastConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).X = computedIntersectionPoint.X - WheelAssembly_wA.Disks[lastConnectedDiskRow].DiskOriginXOffsetValue_dOXOV;
                WheelAssembly_wA.Disks[lastConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Z = computedIntersectionPoint.Y;

                if (connectedDiskRowCount >= 2)
                {
                    WheelAssembly_wA.Hubs[currentHubIndex].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(routeSectionsCount - 2).X = WheelAssembly_wA.Disks[lastConnectedDiskRow].Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).X
                        - WheelAssembly_wA.Hubs[currentHubIndex].HubOriginXOffsetValue_hOXOV + WheelAssembly_wA.Disks[lastConnectedDiskRow].DiskOriginXOffsetValue_dOXOV;
                }

                if (!WheelAssembly_wA.Disks[lastConnectedDiskRow].AreParametersCorrect())
                {
                    return UpdateGeometryResult.PatternSlopeError;
                }

                return UpdateGeometryResult.Ok;
            }

            // The taper range is checked before the loop. The local functions above run only when
            // the loop calls them.
            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
            {
                return UpdateGeometryResult.PatternSlopeError;
            }

            for (int hubIndex = 0; hubIndex < WheelAssembly_wA.numberOfHubs; hubIndex++)
            {
                // For each hub, the first disk is processed before the last one, and any error
                // stops all later hubs.
                UpdateGeometryResult updateResult = UpdateFirstConnectedDiskPoints(hubIndex);
                if (updateResult != UpdateGeometryResult.Ok)
                {
                    return updateResult;
                }

                updateResult = UpdateLastConnectedDiskPoints(hubIndex);
                if (updateResult != UpdateGeometryResult.Ok)
                {
                    return updateResult;
                }
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Returns -1 for a hub with no disks, otherwise the first entry in ConnectedDisks. After
        /// SortDisksConnectedToHubs runs, this is the first disk in sorted order.
        /// </summary>
        internal int FirstConnectedDiskToHub(WheelTypeModelData typeModelData, int hubIndex)
        {
            if (typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }
            return typeModelData.HubModelDatas[hubIndex].ConnectedDisks.ElementAt(0);
        }

        /// <summary>
        /// Returns -1 for no disks, otherwise the last list entry. With one disk it returns the
        /// same index as FirstConnectedDiskToHub.
        /// </summary>
        internal int LastConnectedDiskToHub(WheelTypeModelData typeModelData, int hubIndex)
        {
            if (typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count == 0)
            {
                return -1;
            }
            return typeModelData.HubModelDatas[hubIndex].ConnectedDisks.ElementAt(typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Count - 1);
        }

        internal bool IsSpokeRowEllipsoidal(WheelTypeModelData typeModelData, int currentSpokeRowIndex)
        {
            return typeModelData.SpokeModelDatas[currentSpokeRowIndex].TypeOfSpokes == TypeOfSpokes.Ellipsoidal;
        }

        /// <summary>
        /// Counts the hub's connected spoke rows whose type is ellipsoidal. A row listed twice is
        /// counted twice.
        /// </summary>
        internal int GetNumberOfSuitableConnectedToHubSpokeRows(WheelTypeModelData typeModelData, int hubIndex)
        {
            int numberOfSuitableConnectedToHubSpokeRows = 0;

            for (int i = 0; i < typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.ElementAt(i)))
                {
                    numberOfSuitableConnectedToHubSpokeRows++;
                }
            }
            return numberOfSuitableConnectedToHubSpokeRows;
        }

        /// <summary>
        /// Scans ConnectedSpokes from the front and returns the first ellipsoidal row index, or -1
        /// if there is none.
        /// </summary>
        internal int GetFirstSuitableConnectedSpokeRowToHub(WheelTypeModelData typeModelData, int hubIndex)
        {
            if (typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            for (int i = 0; i < typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.ElementAt(i)))
                {
                    return typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.ElementAt(i);
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans ConnectedSpokes from the back and returns the last ellipsoidal row index, or -1 if
        /// there is none.
        /// </summary>
        internal int GetLastSuitableConnectedSpokeRowToHub(WheelTypeModelData typeModelData, int hubIndex)
        {
            if (typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            for (int spokeRowConnectedToHubIndex = typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count - 1; spokeRowConnectedToHubIndex >= 0; spokeRowConnectedToHubIndex--)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.ElementAt(spokeRowConnectedToHubIndex)))
                {
                    return typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.ElementAt(spokeRowConnectedToHubIndex);
                }
            }
            return -1;
        }
    }
}
