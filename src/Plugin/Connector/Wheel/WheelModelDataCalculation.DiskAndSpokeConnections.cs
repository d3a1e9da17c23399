/*
 * Links the parts of a wheel model (hubs, rims, inner rims, disks and spoke rows) by testing
 * whether their construction lines cross inside an X window, then checks the resulting links and
 * marks badly placed parts in the 2D previews. All methods share one WheelTypeModelData and add to
 * its per-entity link lists, usually on both sides at once: indexes on both sides, and IDs on the
 * side that holds the link. Order matters: ConnectSpokesToHubs fills hub spoke lists before
 * ConnectPlanarSpokeRowToHub reads them, ConnectPlanarSpokesToDisks turns those disk links into a
 * contact side, and ConnectSpokesToRims needs each non-Single rim's inner-rim link to exist
 * already. The check methods return false and set IsPlacedCorrectly to false on the matching
 * preview when a part is isolated, overlaps another or has too many links.
 */
using System;
using System.Linq;
using System.Windows;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        #region Connections searching algorithm
        #region Connecting EntityModelDatas algorithms

        /// <summary>
        /// Records a disk-to-hub link on both sides, but only while the disk has no hub yet, so the
        /// first accepted call wins and later calls for the same disk do nothing. Both indexes must
        /// also pass InRange against the lengths of their arrays.
        /// </summary>
        internal void ConnectDiskToHub(WheelTypeModelData typeModelData, int hubIndex, int stepIndex, int diskIndex)
        {
            if (typeModelData.DiskModelDatas[diskIndex].ConnectedHubs.Count == 0
                && diskIndex.InRange(0, typeModelData.DiskModelDatas.Length)
                && hubIndex.InRange(0, typeModelData.HubModelDatas.Length)
                )
            {
                // The disk side keeps a StepAddress that pairs the hub index with the step index,
                // while the hub side at the lines below keeps only the disk index and ID. The step
                // is therefore known only from the disk.
                typeModelData.DiskModelDatas[diskIndex].ConnectedHubs.Add(new StepAddress(hubIndex, stepIndex));
                typeModelData.DiskModelDatas[diskIndex].ConnectedHubIds.Add(typeModelData.HubModelDatas[hubIndex].ID);

                typeModelData.HubModelDatas[hubIndex].ConnectedDisks.Add(diskIndex);
                typeModelData.HubModelDatas[hubIndex].ConnectedDiskIds.Add(typeModelData.DiskModelDatas[diskIndex].ID);
            }
        }

        /// <summary>
        /// Gives the disk every spoke row already linked to this hub, so ConnectSpokesToHubs must
        /// run first or the hub list is empty. There is no duplicate check, so each call adds one
        /// more entry per spoke row. The hub itself is not linked to the disk here.
        /// </summary>
        internal void ConnectPlanarSpokeRowToHub(WheelTypeModelData typeModelData, int hubIndex, int diskIndex)
        {
            // With no spokes on the hub the loop below would add nothing either; the early return
            // only shortens that path.
            if (typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count == 0)
            {
                return;
            }

            for (int i = 0; i < typeModelData.HubModelDatas[hubIndex].ConnectedSpokes.Count; i++)
            {
                int spokeIndex = typeModelData.HubModelDatas[hubIndex].ConnectedSpokes[i];
                // Each call adds one entry to the row's ConnectedDiscs. ConnectPlanarSpokesToDisks
                // later reads that count, where 1 gives Left and 2 gives Both, so the number of
                // calls for a hub's rows decides the contact side.
                typeModelData.SpokeModelDatas[spokeIndex].ConnectedDiscs.Add(diskIndex);
                typeModelData.DiskModelDatas[diskIndex].ConnectedSpokes.Add(spokeIndex);
                typeModelData.DiskModelDatas[diskIndex].ConnectedSpokesIds.Add(typeModelData.SpokeModelDatas[spokeIndex].ID);
            }
        }
        #endregion

        #region Connecting Disks With Rims

        /// <summary>
        /// Walks disks and rims in the order given by the sorted index tables. Because
        /// ConnectDiskToRim keeps only the first Single rim a disk accepts, that order decides
        /// which rim wins when a disk crosses several.
        /// </summary>
        internal void ConnectDisksToRims(WheelTypeModelData typeModelData)
        {
            if (typeModelData.NumberOfDisks == 0)
            {
                return;
            }

            // SortedDisksIndexes and SortedRimsIndexes must hold at least NumberOfDisks and
            // NumberOfRims entries, or these lookups go out of range.
            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                int diskIndex = typeModelData.SortedDisksIndexes[i];
                for (int j = 0; j < typeModelData.NumberOfRims; j++)
                {
                    int rimIndex = typeModelData.SortedRimsIndexes[j];

                    if (AreRimAndDiskIntersected(typeModelData, rimIndex, diskIndex))
                    {
                        ConnectDiskToRim(typeModelData, rimIndex, diskIndex);
                    }
                }

                // This pass indexes inner rims by j and disks by the loop position i directly,
                // rather than through the sorted tables used in the rim pass above.
                for (int j = 0; j < typeModelData.NumberOfInnerRims; j++)
                {
                    if (AreInnerRimAndDiskIntersected(typeModelData, j, i))
                    {
                        ConnectDiskToInnerRim(typeModelData, j, i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when both the disk's left and right construction lines meet the rim's
        /// inner construction line at an X inside [constrainOriginX, constrainEndX]. If only one
        /// side meets it, the result is false. The window is chosen by gear type below, and each
        /// bound is widened by PrecisionAllowance so that a contact exactly at an edge still
        /// counts.
        /// </summary>
        internal bool AreRimAndDiskIntersected(WheelTypeModelData typeModelData, int rimIndex, int diskIndex)
        {
            double constrainOriginX;
            double constrainEndX;

            double rimOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue;
            TypeOfGearOnRim typeOfGear = typeModelData.RimModelDatas[rimIndex].TypeOfGearOnRim;
            switch (typeOfGear)
            {
                case TypeOfGearOnRim.Cylindrical:
                    // A reversed cylindrical crown runs toward negative X, so the start moves back
                    // by the rim length. For example, origin 100 and length 30 give the window [70
                    // − allowance, 100 + allowance] through the branch at the else below.
                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        rimOriginX -= typeModelData.RimModelDatas[rimIndex].RimLength_rL;
                    }
                    // For an internal cylindrical gear with EntityIndex 1, the window is moved
                    // past the gear face and the tool gap, toward the side named by
                    // InternalGearSide. It is built from the raw RimOriginXValue, so the reversed
                    // shift above does not apply in this branch.
                    if (!typeModelData.RimModelDatas[rimIndex].IsCylindricalGearExternal && typeModelData.RimModelDatas[rimIndex].EntityIndex == 1)
                    {
                        if (typeModelData.RimModelDatas[rimIndex].InternalGearSide == InternalGearSide.OriginSide)
                        {
                            // Origin side example: origin 0, face length 20, tool gap 5 and rim
                            // length 30 give the window [25 − allowance, 55 + allowance].
                            constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap - WheelConstants.PrecisionAllowance;
                            constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[rimIndex].RimLength_rL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap + WheelConstants.PrecisionAllowance;
                        }
                        else
                        {
                            // The opposite side subtracts the face and the gap instead. For
                            // example, origin 100, face 20 and gap 5 give a start bound of 75 −
                            // allowance.
                            constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL - typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap - WheelConstants.PrecisionAllowance;
                            constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL - typeModelData.RimModelDatas[rimIndex].RimLength_rL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap + WheelConstants.PrecisionAllowance;
                        }
                    }
                    else
                    {
                        // Plain cylindrical rims use a forward window from the possibly shifted
                        // origin. For example, origin 10 and length 40 give [10 − allowance, 50 +
                        // allowance].
                        constrainOriginX = rimOriginX - WheelConstants.PrecisionAllowance;
                        constrainEndX = rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    }
                    break;
                case TypeOfGearOnRim.Bevel:

                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        // For a reversed bevel crown, the rim's far end (origin plus length) is
                        // passed to MirrorDoubleAroundOffset with the cone top X as the offset.
                        // The result becomes the window start, and the window still spans
                        // RimLength_rL from there.
                        rimOriginX = Utilities.MirrorDoubleAroundOffset(rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL, typeModelData.RimModelDatas[rimIndex].ConeTopOriginXValue);
                    }

                    constrainOriginX = rimOriginX - WheelConstants.PrecisionAllowance;
                    constrainEndX = rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    break;
                case TypeOfGearOnRim.Worm:

                    // A reversed worm window runs from origin minus length up to origin, taken
                    // from the raw RimOriginXValue. For example, origin 100 and length 30 give [70
                    // − allowance, 100 + allowance].
                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimLength_rL - WheelConstants.PrecisionAllowance;
                        constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + WheelConstants.PrecisionAllowance;
                    }
                    else
                    {
                        constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - WheelConstants.PrecisionAllowance;
                        constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    }
                    break;
                // Any other gear type falls back to the forward window starting at
                // RimOriginXValue.
                default:
                    constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - WheelConstants.PrecisionAllowance;
                    constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    break;
            }
            // Only the boolean results are used. The intersection point is an out value that the
            // second call overwrites.
            Point2D point;

            return Point2D.LinesIntersectionWithConstrain(typeModelData.DiskModelDatas[diskIndex].ConnectionLeftConstructionLine,
                                                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX)
                && Point2D.LinesIntersectionWithConstrain(typeModelData.DiskModelDatas[diskIndex].ConnectionRightConstructionLine,
                                                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX);
        }

        /// <summary>
        /// Inner rims have no gear-type cases; their window is always forward. For example, origin
        /// 40 and length 20 give [40 − allowance, 60 + allowance], and both disk side lines must
        /// meet the inner rim's inner construction line inside it.
        /// </summary>
        internal bool AreInnerRimAndDiskIntersected(WheelTypeModelData typeModelData, int innerRimIndex, int diskIndex)
        {
            double constrainOriginX;
            double constrainEndX;
            constrainOriginX = typeModelData.InnerRimModelDatas[innerRimIndex].InnerRimOriginXValue - WheelConstants.PrecisionAllowance;
            constrainEndX = typeModelData.InnerRimModelDatas[innerRimIndex].InnerRimOriginXValue + typeModelData.InnerRimModelDatas[innerRimIndex].InnerRimLength_rL + WheelConstants.PrecisionAllowance;

            Point2D point;

            return Point2D.LinesIntersectionWithConstrain(typeModelData.DiskModelDatas[diskIndex].ConnectionLeftConstructionLine,
                                                    typeModelData.InnerRimModelDatas[innerRimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX)
                && Point2D.LinesIntersectionWithConstrain(typeModelData.DiskModelDatas[diskIndex].ConnectionRightConstructionLine,
                                                    typeModelData.InnerRimModelDatas[innerRimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX);
        }

        /// <summary>
        /// Compares two rims by the X coordinates where each rim's inner construction line meets
        /// its own left and right lines. Any of the four intersections coming back null ends the
        /// test with false. The test is not symmetric, so callers check both orders.
        /// </summary>
        internal bool AreRimsIntersected(WheelTypeModelData typeModelData, int firstRimIndex, int secondRimIndex)
        {
            Point2D leftToolCheckPoint;
            Point2D.LinesIntersection(typeModelData.RimModelDatas[firstRimIndex].ConnectionInnerConstructionLine,
                            typeModelData.RimModelDatas[firstRimIndex].ConnectionLeftConstructionLine, out leftToolCheckPoint);

            if (leftToolCheckPoint == null)
            {
                return false;
            }

            Point2D rightToolCheckPoint;
            Point2D.LinesIntersection(typeModelData.RimModelDatas[firstRimIndex].ConnectionInnerConstructionLine,
                            typeModelData.RimModelDatas[firstRimIndex].ConnectionRightConstructionLine, out rightToolCheckPoint);

            if (rightToolCheckPoint == null)
            {
                return false;
            }

            Point2D secondLeftToolCheckPoint;
            Point2D.LinesIntersection(typeModelData.RimModelDatas[secondRimIndex].ConnectionInnerConstructionLine,
                            typeModelData.RimModelDatas[secondRimIndex].ConnectionLeftConstructionLine, out secondLeftToolCheckPoint);

            if (secondLeftToolCheckPoint == null)
            {
                return false;
            }

            Point2D secondRightToolCheckPoint;
            Point2D.LinesIntersection(typeModelData.RimModelDatas[secondRimIndex].ConnectionInnerConstructionLine,
                            typeModelData.RimModelDatas[secondRimIndex].ConnectionRightConstructionLine, out secondRightToolCheckPoint);

            if (secondRightToolCheckPoint == null)
            {
                return false;
            }

            // The first clause is true when the first rim's span covers the second rim's whole
            // span, or covers the X of the second rim's MiddlePoint. For example, a first span of
            // 0..50 against a second span of 10..40 returns true here.
            if ((leftToolCheckPoint.X <= secondLeftToolCheckPoint.X && rightToolCheckPoint.X > secondRightToolCheckPoint.X)
                || (leftToolCheckPoint.X <= typeModelData.RimModelDatas[secondRimIndex].MiddlePoint.X && rightToolCheckPoint.X >= typeModelData.RimModelDatas[secondRimIndex].MiddlePoint.X))
            {
                return true;
            }
            else if (leftToolCheckPoint.X > secondLeftToolCheckPoint.X && leftToolCheckPoint.X < secondRightToolCheckPoint.X)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A disk takes only its first rim, and only a rim of TypeOfRim.Single; other rim types are
        /// never linked to disks here. Both sides record the link by index and by ID.
        /// </summary>
        internal void ConnectDiskToRim(WheelTypeModelData typeModelData, int rimIndex, int diskIndex)
        {
            if (typeModelData.DiskModelDatas[diskIndex].ConnectedRims.Count == 0 && typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
            {
                typeModelData.DiskModelDatas[diskIndex].ConnectedRims.Add(rimIndex);
                typeModelData.DiskModelDatas[diskIndex].ConnectedRimIds.Add(typeModelData.RimModelDatas[rimIndex].ID);

                typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Add(diskIndex);
                typeModelData.RimModelDatas[rimIndex].ConnectedDiskIds.Add(typeModelData.DiskModelDatas[diskIndex].ID);
            }
        }

        /// <summary>
        /// The same first-wins rule applies to inner rims, with no rim-type filter.
        /// </summary>
        internal void ConnectDiskToInnerRim(WheelTypeModelData typeModelData, int innerRimIndex, int diskIndex)
        {
            if (typeModelData.DiskModelDatas[diskIndex].ConnectedInnerRims.Count == 0)
            {
                typeModelData.DiskModelDatas[diskIndex].ConnectedInnerRims.Add(innerRimIndex);
                typeModelData.DiskModelDatas[diskIndex].ConnectedInnerRimIds.Add(typeModelData.InnerRimModelDatas[innerRimIndex].ID);

                typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks.Add(diskIndex);
                typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedDiskIds.Add(typeModelData.DiskModelDatas[diskIndex].ID);
            }
        }
        #endregion

        #region Connecting Spokes With Hubs And Rims
        /// <summary>
        /// Tests every spoke row against every hub with no first-wins limit. A row crossing two
        /// hubs records both, and CheckForCorrectInputConfiguration then flags it for having more
        /// than one hub. This must run before ConnectPlanarSpokeRowToHub, which reads the hub spoke
        /// lists filled here.
        /// </summary>
        internal void ConnectSpokesToHubs(WheelTypeModelData typeModelData)
        {
            if (typeModelData.NumberOfSpokeRows == 0)
            {
                return;
            }

            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                for (int j = 0; j < typeModelData.NumberOfHubs; j++)
                {
                    // The helper takes the hub index first and the spoke index second, the reverse
                    // of the loop nesting.
                    if (AreHubAndSpokeIntersected(typeModelData, j, i))
                    {
                        typeModelData.SpokeModelDatas[i].ConnectedHubs.Add(j);
                        typeModelData.HubModelDatas[j].ConnectedSpokes.Add(i);
                        typeModelData.HubModelDatas[j].ConnectedRowsOfSpokesIds.Add(typeModelData.SpokeModelDatas[i].ID);
                    }
                }
            }
        }

        internal bool AreHubAndSpokeIntersected(WheelTypeModelData typeModelData, int hubIndex, int spokeIndex)
        {
            double constrainOriginX;
            double constrainEndX;
            // The line-test window starts at GetHubXOriginValue(). The ellipsoidal branch below
            // instead uses HubOriginXValue and adds no PrecisionAllowance. For example, a hub
            // origin of 0 and length 60 give a line window of [−allowance, 60 + allowance].
            constrainOriginX = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() - WheelConstants.PrecisionAllowance;
            constrainEndX = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() + typeModelData.HubModelDatas[hubIndex].HubLength_hL + WheelConstants.PrecisionAllowance;
            // Ellipsoidal (beam) spokes are tested by X range alone. Both the spoke origin and the origin minus
            // the inner length must lie within the hub's length. The line test below applies only
            // to the other spoke types.
            if (typeModelData.SpokeModelDatas[spokeIndex].TypeOfSpokes == TypeOfSpokes.Ellipsoidal)
            {
                // Example: with a hub spanning 0..60, a spoke origin of 50 and inner length 30
                // test 50 and 20, which both lie inside, so the result is true. An inner length of
                // 60 tests −10, which lies outside, so the result is false.
                return Utilities.IsWithinBounds(typeModelData.SpokeModelDatas[spokeIndex].SpokeOriginXValue, typeModelData.HubModelDatas[hubIndex].HubOriginXValue, typeModelData.HubModelDatas[hubIndex].HubOriginXValue + typeModelData.HubModelDatas[hubIndex].HubLength_hL)
                    && Utilities.IsWithinBounds(typeModelData.SpokeModelDatas[spokeIndex].SpokeOriginXValue - typeModelData.SpokeModelDatas[spokeIndex].SpokeInnerLength_sIL, typeModelData.HubModelDatas[hubIndex].HubOriginXValue, typeModelData.HubModelDatas[hubIndex].HubOriginXValue + typeModelData.HubModelDatas[hubIndex].HubLength_hL);
            }

            Point2D point;


            // The left spoke line is tested against the hub's first outer construction line and
            // the right spoke line against the last one. When the hub has a single outer line,
            // both tests use the same line.
            return Point2D.LinesIntersectionWithConstrain(typeModelData.SpokeModelDatas[spokeIndex].ConnectionLeftConstructionLine,
                                                          typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.FirstOrDefault(), out point, constrainOriginX, constrainEndX)
                && Point2D.LinesIntersectionWithConstrain(typeModelData.SpokeModelDatas[spokeIndex].ConnectionRightConstructionLine,
                                                          typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.LastOrDefault(), out point, constrainOriginX, constrainEndX);
        }

        /// <summary>
        /// Links each intersecting spoke row to Single rims directly. For any other rim type, the
        /// link is redirected to that rim's first connected inner rim, so the rim-to-inner-rim
        /// links must already exist. No first-wins limit applies, so several rims per row can be
        /// recorded and are later flagged.
        /// </summary>
        internal void ConnectSpokesToRims(WheelTypeModelData typeModelData)
        {
            if (typeModelData.NumberOfSpokeRows == 0)
            {
                return;
            }

            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                for (int j = 0; j < typeModelData.NumberOfRims; j++)
                {
                    if (AreRimAndSpokeIntersected(typeModelData, j, i))
                    {
                        if (typeModelData.RimModelDatas[j].TypeOfRim == TypeOfRim.Single)
                        {
                            typeModelData.SpokeModelDatas[i].ConnectedRims.Add(j);
                            typeModelData.RimModelDatas[j].ConnectedSpokes.Add(i);
                            typeModelData.RimModelDatas[j].ConnectedSpokesIds.Add(typeModelData.SpokeModelDatas[i].ID);
                        }
                        else
                        {
                            // Only the first inner rim of the rim is used, even if the list holds
                            // more.
                            int innerRimIndex = typeModelData.RimModelDatas[j].ConnectedInnerRims[0];

                            typeModelData.SpokeModelDatas[i].ConnectedInnerRims.Add(innerRimIndex);
                            typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokes.Add(i);
                            typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokesIds.Add(typeModelData.SpokeModelDatas[i].ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same gear-type window rules as AreRimAndDiskIntersected, applied to the spoke
        /// row's side lines. Disks and spokes are judged by one window only while both switch
        /// blocks are changed together.
        /// </summary>
        internal bool AreRimAndSpokeIntersected(WheelTypeModelData typeModelData, int rimIndex, int spokeIndex)
        {
            double constrainOriginX;
            double constrainEndX;

            double rimOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue;
            TypeOfGearOnRim typeOfGear = typeModelData.RimModelDatas[rimIndex].TypeOfGearOnRim;
            switch (typeOfGear)
            {
                case TypeOfGearOnRim.Cylindrical:
                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        rimOriginX -= typeModelData.RimModelDatas[rimIndex].RimLength_rL;
                    }
                    if (!typeModelData.RimModelDatas[rimIndex].IsCylindricalGearExternal && typeModelData.RimModelDatas[rimIndex].EntityIndex == 1)
                    {
                        if (typeModelData.RimModelDatas[rimIndex].InternalGearSide == InternalGearSide.OriginSide)
                        {
                            constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap - WheelConstants.PrecisionAllowance;
                            constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL + typeModelData.RimModelDatas[rimIndex].RimLength_rL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap + WheelConstants.PrecisionAllowance;
                        }
                        else
                        {
                            constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL - typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap - WheelConstants.PrecisionAllowance;
                            constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimGearFaceLenght_rGFL - typeModelData.RimModelDatas[rimIndex].RimLength_rL + typeModelData.RimModelDatas[rimIndex].RimInnerGearToolGap + WheelConstants.PrecisionAllowance;
                        }
                    }
                    else
                    {
                        constrainOriginX = rimOriginX - WheelConstants.PrecisionAllowance;
                        constrainEndX = rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    }
                    break;
                case TypeOfGearOnRim.Bevel:

                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        rimOriginX = Utilities.MirrorDoubleAroundOffset(rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL, typeModelData.RimModelDatas[rimIndex].ConeTopOriginXValue);
                    }

                    constrainOriginX = rimOriginX - WheelConstants.PrecisionAllowance;
                    constrainEndX = rimOriginX + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    break;
                case TypeOfGearOnRim.Worm:

                    if (typeModelData.RimModelDatas[rimIndex].IsGearCrownReversed)
                    {
                        constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - typeModelData.RimModelDatas[rimIndex].RimLength_rL - WheelConstants.PrecisionAllowance;
                        constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + WheelConstants.PrecisionAllowance;
                    }
                    else
                    {
                        constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - WheelConstants.PrecisionAllowance;
                        constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    }
                    break;
                default:
                    constrainOriginX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue - WheelConstants.PrecisionAllowance;
                    constrainEndX = typeModelData.RimModelDatas[rimIndex].RimOriginXValue + typeModelData.RimModelDatas[rimIndex].RimLength_rL + WheelConstants.PrecisionAllowance;
                    break;
            }

            Point2D point;

            return Point2D.LinesIntersectionWithConstrain(typeModelData.SpokeModelDatas[spokeIndex].ConnectionLeftConstructionLine,
                                                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX)
                && Point2D.LinesIntersectionWithConstrain(typeModelData.SpokeModelDatas[spokeIndex].ConnectionRightConstructionLine,
                                                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine, out point, constrainOriginX, constrainEndX);
        }
        #endregion

        #region Connecting Spokes With Disks

        /// <summary>
        /// Links nothing itself. It maps each row's ConnectedDiscs count to a contact side: 0 gives
        /// None, 1 gives Left and 2 gives Both. A count above 2 matches no case, so the row keeps
        /// its previous side. It must run after the ConnectPlanarSpokeRowToHub calls.
        /// </summary>
        internal void ConnectPlanarSpokesToDisks(WheelTypeModelData typeModelData)
        {

            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                switch (typeModelData.SpokeModelDatas[i].ConnectedDiscs.Count)
                {
                    case 0:
                        typeModelData.SpokeModelDatas[i].SpokeContactWithDiscSide = SpokeContactWithDiscSide.None;
                        break;
                    case 1:
                        typeModelData.SpokeModelDatas[i].SpokeContactWithDiscSide = SpokeContactWithDiscSide.Left;
                        break;
                    case 2:
                        typeModelData.SpokeModelDatas[i].SpokeContactWithDiscSide = SpokeContactWithDiscSide.Both;
                        break;
                }
            }
        }

        #endregion
        #endregion

        #region Check errors in model algorithms

        /// <summary>
        /// Flags entities with no links and returns false if any are found. Only hubs are reset to
        /// true when linked; rims, inner rims and disks are only ever set to false here, so an
        /// earlier false on those previews is never cleared by this method.
        /// </summary>
        internal bool CheckForIsolatedEntities(WheelTypeModelData typeModelData)
        {
            bool isPlacedCorrectly = true;

            for (int i = 0; i < typeModelData.NumberOfHubs; i++)
            {
                if (typeModelData.HubModelDatas[i].ConnectedRims.Count == 0
                    && typeModelData.HubModelDatas[i].ConnectedInnerRims.Count == 0
                    && typeModelData.HubModelDatas[i].ConnectedDisks.Count == 0
                    && typeModelData.HubModelDatas[i].ConnectedSpokes.Count == 0)
                {
                    typeModelData.Preview2DHubs[i].IsPlacedCorrectly = false;
                    isPlacedCorrectly = false;
                }
                else
                {
                    typeModelData.Preview2DHubs[i].IsPlacedCorrectly = true;
                }
            }

            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                if (typeModelData.RimModelDatas[i].ConnectedHubs.Count == 0
                   && typeModelData.RimModelDatas[i].ConnectedInnerRims.Count == 0
                   && typeModelData.RimModelDatas[i].ConnectedDisks.Count == 0
                   && typeModelData.RimModelDatas[i].ConnectedSpokes.Count == 0)
                {
                    typeModelData.Preview2DRims[i].IsPlacedCorrectly = false;
                    isPlacedCorrectly = false;
                }
            }

            for (int i = 0; i < typeModelData.NumberOfInnerRims; i++)
            {
                // An isolated inner rim marks the preview of the outer rim it belongs to, found
                // through its ConnectedRims[0], because Preview2DRims is indexed by rim.
                if (typeModelData.InnerRimModelDatas[i].ConnectedHubs.Count == 0
                   && typeModelData.InnerRimModelDatas[i].ConnectedDisks.Count == 0
                   && typeModelData.InnerRimModelDatas[i].ConnectedSpokes.Count == 0)
                {
                    typeModelData.Preview2DRims[typeModelData.InnerRimModelDatas[i].ConnectedRims[0]].IsPlacedCorrectly = false;
                    isPlacedCorrectly = false;
                }
            }

            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                // A disk needs a hub and at least one rim or inner rim. For example, a disk with a
                // hub but no rim is flagged, and so is a disk with a rim but no hub.
                if (typeModelData.DiskModelDatas[i].ConnectedHubs.Count == 0
                    || (typeModelData.DiskModelDatas[i].ConnectedRims.Count == 0
                    && typeModelData.DiskModelDatas[i].ConnectedInnerRims.Count == 0))
                {
                    typeModelData.Preview2DDisks[i].IsPlacedCorrectly = false;
                    isPlacedCorrectly = false;
                }
            }

            return isPlacedCorrectly;

        }

        /// <summary>
        /// Checks rim overlaps first, then link counts for disks and spoke rows, and returns false
        /// if anything is wrong. The disk condition repeats the missing-link test from
        /// CheckForIsolatedEntities, while spoke rows are flagged only for too many links, so a row
        /// without a hub passes here.
        /// </summary>
        internal bool CheckForCorrectInputConfiguration(WheelTypeModelData typeModelData)
        {
            bool correctCheck = true;
            for (int firsRimIndex = 0; firsRimIndex < typeModelData.NumberOfRims; firsRimIndex++)
            {
                for (int secondRimIndex = 0; secondRimIndex < typeModelData.NumberOfRims; secondRimIndex++)
                {
                    // Every ordered pair is tested, so n rims need n·(n−1) calls; for example, 3
                    // rims need 6. Only the first rim of a failing pair is marked, so with the
                    // asymmetric test one or both rims may end up flagged.
                    if (firsRimIndex != secondRimIndex && AreRimsIntersected(typeModelData, firsRimIndex, secondRimIndex))
                    {
                        typeModelData.Preview2DRims[firsRimIndex].IsPlacedCorrectly = false;
                        correctCheck = false;
                    }
                }
            }

            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                if (typeModelData.DiskModelDatas[i].ConnectedHubs.Count > 1
                    || typeModelData.DiskModelDatas[i].ConnectedRims.Count > 1
                    || typeModelData.DiskModelDatas[i].ConnectedInnerRims.Count > 1)
                {
                    typeModelData.Preview2DDisks[i].IsPlacedCorrectly = false;
                    correctCheck = false;
                }
                if (typeModelData.DiskModelDatas[i].ConnectedHubs.Count == 0
                    || (typeModelData.DiskModelDatas[i].ConnectedRims.Count == 0
                    && typeModelData.DiskModelDatas[i].ConnectedInnerRims.Count == 0))
                {
                    typeModelData.Preview2DDisks[i].IsPlacedCorrectly = false;
                    correctCheck = false;
                }
            }

            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                if (typeModelData.SpokeModelDatas[i].ConnectedHubs.Count > 1
                    || typeModelData.SpokeModelDatas[i].ConnectedRims.Count > 1
                    || typeModelData.SpokeModelDatas[i].ConnectedInnerRims.Count > 1)
                {
                    typeModelData.Preview2DSpokes[i].IsPlacedCorrectly = false;
                    correctCheck = false;
                }
            }

            return correctCheck;
        }
        #endregion

        #region Check additional flags values algorithm
        /// <summary>
        /// Gives each Single rim that has no disk or spoke an inner diameter equal to the outer
        /// diameter of its first connected hub, or 0.0 when it has no hub. For example, a hub with
        /// outer diameter 40 sets the rim's inner diameter to 40. Rims that are not Single are left
        /// unchanged.
        /// </summary>
        internal void ExtrudeRimsOrInnerRims(WheelTypeModelData typeModelData)
        {
            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                if (typeModelData.RimModelDatas[i].ConnectedDisks.Count == 0
                    && typeModelData.RimModelDatas[i].ConnectedSpokes.Count == 0
                    && typeModelData.RimModelDatas[i].TypeOfRim == TypeOfRim.Single)
                {
                    if (typeModelData.RimModelDatas[i].ConnectedHubs.Count != 0)
                    {
                        typeModelData.RimModelDatas[i].RimInnerDiameter_rID = typeModelData.HubModelDatas[typeModelData.RimModelDatas[i].ConnectedHubs.ElementAt(0)].HubOuterDiameter_hOD;
                    }
                    else
                    {
                        typeModelData.RimModelDatas[i].RimInnerDiameter_rID = 0.0;
                    }
                }
            }

            // Inner rims follow the same rule with no rim-type filter, writing
            // InnerRimInnerDiameter_rID instead.
            for (int i = 0; i < typeModelData.NumberOfInnerRims; i++)
            {
                if (typeModelData.InnerRimModelDatas[i].ConnectedDisks.Count == 0
                    && typeModelData.InnerRimModelDatas[i].ConnectedSpokes.Count == 0)
                {
                    if (typeModelData.InnerRimModelDatas[i].ConnectedHubs.Count != 0)
                    {
                        typeModelData.InnerRimModelDatas[i].InnerRimInnerDiameter_rID = typeModelData.HubModelDatas[typeModelData.InnerRimModelDatas[i].ConnectedHubs.ElementAt(0)].HubOuterDiameter_hOD;
                    }
                    else
                    {
                        typeModelData.InnerRimModelDatas[i].InnerRimInnerDiameter_rID = 0.0;
                    }
                }
            }
        }

        /// <summary>
        /// The flag starts at true for each rim and becomes false only when the rim has a hub link.
        /// A rim whose first inner rim has no hub keeps true even if the rim itself has a hub. For
        /// example, a hub with no inner rim gives false, no hub gives true, and an inner rim
        /// without a hub gives true.
        /// </summary>
        internal void SetIfRimHasConnectedInnerEntity(WheelTypeModelData typeModelData)
        {
            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                typeModelData.RimModelDatas[i].HasConnectedToInnerSideEntity = true;
                if (typeModelData.RimModelDatas[i].ConnectedInnerRims.Count != 0)
                {
                    if (typeModelData.InnerRimModelDatas[typeModelData.RimModelDatas[i].ConnectedInnerRims[0]].ConnectedHubs.Count == 0)
                    {
                        // This skips only the current rim, which keeps the flag set to true.
                        // Rims after this one are still processed.
                        continue;
                    }
                }
                if (typeModelData.RimModelDatas[i].ConnectedHubs.Count != 0)
                {
                    typeModelData.RimModelDatas[i].HasConnectedToInnerSideEntity = false;
                }
            }
        }
        #endregion
    }
}
