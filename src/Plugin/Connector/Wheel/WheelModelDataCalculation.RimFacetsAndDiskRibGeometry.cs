/*
 * Adjusts the profile geometry of a wheel's rims, inner rims and disk ribs from a
 * WheelTypeModelData, and answers index queries about which spokes and spoke rows a rim is
 * connected to. The query helpers read a rim's ConnectedSpokes, or those of its first connected
 * inner rim, and map spoke indices to row indices through SortedSpokeRowsIndexes, returning -1
 * when nothing qualifies. AddFacetsToRimGeometry walks every rim in WheelAssembly_wA, adding end
 * facets, edge facets, chamfers or roundings to numbered rotation sections. It calls
 * CollapseUnusedRimPoints to flatten the sections a gear profile leaves unused.
 * UpdateInnerRimGeometry sorts inner-rim disks before its connection, slope and facet steps, and
 * UpdateDiskRibGeometry writes each rib's X origin offset from where a horizontal rib line crosses
 * its disk's construction lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Returns the first spoke index in ConnectedSpokes of RimModelDatas at the given index, or
        /// -1 when that rim has no connected spokes; the value is a raw spoke index, not a row
        /// index as in the Row variants below.
        /// </summary>
        internal int GetFirstConnectedSpokeToRim(WheelTypeModelData typeModelData, int innerRimIndex)
        {
            if (typeModelData.RimModelDatas[innerRimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            return typeModelData.RimModelDatas[innerRimIndex].ConnectedSpokes.ElementAt(0);
        }

        /// <summary>
        /// Takes the last element of ConnectedSpokes instead of the first, so with spokes [4, 2, 7]
        /// it returns 7, and with a single spoke both methods return the same index; -1 still means
        /// nothing is connected.
        /// </summary>
        internal int GetLastConnectedSpokeToRim(WheelTypeModelData typeModelData, int innerRimIndex)
        {
            if (typeModelData.RimModelDatas[innerRimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            return typeModelData.RimModelDatas[innerRimIndex].ConnectedSpokes.ElementAt(typeModelData.RimModelDatas[innerRimIndex].ConnectedSpokes.Count - 1);
        }

        /// <summary>
        /// Counts how many of the rim's connected spokes pass IsSpokeRowEllipsoidal; an empty list
        /// gives 0, and each entry is tested on its own, so duplicate entries that pass are each
        /// counted.
        /// </summary>
        internal int GetNumberOfSuitableConnectedToRimSpokeRows(WheelTypeModelData typeModelData, int rimIndex)
        {
            var result = 0;
            for (var i = 0; i < typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the same count as above, but over the spokes of the inner rim connected to the
        /// given rim rather than over the rim's own spokes.
        /// </summary>
        internal int GetNumberOfSuitableConnectedToInnerRimSpokeRows(WheelTypeModelData typeModelData, int rimIndex)
        {
            var result = 0;
            // Only the first inner rim listed for this rim is examined; spokes of any further
            // connected inner rims are not counted.
            var connectedInnerRimIndex = typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault();
            for (var i = 0; i < typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps the rim's first connected spoke to its row through SortedSpokeRowsIndexes; if
        /// ConnectedSpokes starts with spoke 3 and SortedSpokeRowsIndexes[3] is 1, the result is
        /// row 1. The spoke is taken whether or not it is ellipsoidal.
        /// </summary>
        internal int GetFirstConnectedSpokeRowToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            return typeModelData.SortedSpokeRowsIndexes[typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(0)];
        }

        /// <summary>
        /// Scans ConnectedSpokes from the front and returns the row of the first spoke that passes
        /// IsSpokeRowEllipsoidal, skipping any non-ellipsoidal spokes before it; -1 covers both an
        /// empty list and a list with no match.
        /// </summary>
        internal int GetFirstSuitableConnectedSpokeRowToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            for (var i = 0; i < typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    return typeModelData.SortedSpokeRowsIndexes[typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)];
                }
            }
            return -1;
        }

        internal int GetFirstSuitableConnectedSpokeRowToInnerRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            // The first connected inner rim is read before the count check, but for an empty
            // ConnectedInnerRims the check returns -1 before that value is used to index
            // InnerRimModelDatas.
            var connectedInnerRimIndex = typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault();
            if (typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.Count == 0)
            {
                return -1;
            }
            // Scanning the inner rim's spokes front to back yields the row of the first
            // ellipsoidal one, or -1 when none of them qualify.
            for (var i = 0; i < typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.Count; i++)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    return typeModelData.SortedSpokeRowsIndexes[typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.ElementAt(i)];
                }
            }
            return -1;
        }

        /// <summary>
        /// Unfiltered counterpart of GetFirstConnectedSpokeRowToRim: returns the row of the last
        /// spoke in ConnectedSpokes whether or not it is ellipsoidal.
        /// </summary>
        internal int GetLastConnectedSpokeRowToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            return typeModelData.SortedSpokeRowsIndexes[typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count - 1)];
        }

        internal int GetLastSuitableConnectedSpokeRowToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            if (typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0)
            {
                return -1;
            }
            // Walking backwards makes the first match the last ellipsoidal spoke; with spokes [5,
            // 6, 8] where only 6 passes, the result is the row of spoke 6.
            for (var i = typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count - 1; i >= 0; i--)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    return typeModelData.SortedSpokeRowsIndexes[typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)];
                }
            }
            return -1;
        }

        internal int GetLastSuitableConnectedSpokeRowToInnerRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            var connectedInnerRimIndex = typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault();
            if (typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.Count == 0)
            {
                return -1;
            }
            // Runs the same backward scan as GetLastSuitableConnectedSpokeRowToRim, applied to the
            // spokes of the rim's first connected inner rim.
            for (var i = typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.Count - 1; i >= 0; i--)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    return typeModelData.SortedSpokeRowsIndexes[typeModelData.InnerRimModelDatas[connectedInnerRimIndex].ConnectedSpokes.ElementAt(i)];
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects the rows of every ellipsoidal connected spoke. Because the loop runs from the
        /// end of ConnectedSpokes, the list comes out in reverse order: spokes [1, 4, 9] that all
        /// pass give the rows of 9, 4 and 1 in that order. An empty list, never null, is returned
        /// when nothing is connected or nothing passes.
        /// </summary>
        internal List<int> GetAllSuitableConnectedSpokeRowToRim(WheelTypeModelData typeModelData, int rimIndex)
        {
            var result = new List<int>();
            if (typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0)
            {
                return result;
            }
            for (var i = typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count - 1; i >= 0; i--)
            {
                if (IsSpokeRowEllipsoidal(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)))
                {
                    result.Add(typeModelData.SortedSpokeRowsIndexes[typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.ElementAt(i)]);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns FacetError at once when an edge fails IsAllowable or a checked chamfer fails. An
        /// AddEdgeFacet call that returns false only clears result, so the remaining rims are still
        /// processed before FacetError is reported at the end.
        /// </summary>
        internal UpdateGeometryResult AddFacetsToRimGeometry(WheelTypeModelData typeModelData)
        {
            var result = true;
            // stepIndex is never changed in this method, so every CollapseUnusedRimPoints call
            // below reads the external-gear flag at step 0.
            var stepIndex = 0;
            for (var i = 0; i < WheelAssembly_wA.numberOfRims; i++)
            {
                // Only compound rims with no hub get the end facets on sections 15 and 1. For
                // those rims ConnectedHubs is empty, so the hub loop below never sets
                // isConnectedToHub, and both facets stay available.
                if (typeModelData.RimModelDatas[i].TypeOfRim == TypeOfRim.Compound &&
                    typeModelData.RimModelDatas[i].ConnectedHubs.Count == 0)
                {
                    var isLeftFacetAvailable = true;
                    var isRightFacetAvailable = true;
                    var isConnectedToHub = false;
                    var connectedToDisksCount = typeModelData.RimModelDatas[i].ConnectedDisks.Count;
                    var connectedToSpokesCount = typeModelData.RimModelDatas[i].ConnectedSpokes.Count;
                    for (var j = 0; j < WheelAssembly_wA.numberOfHubs; j++)
                    {
                        for (var k = 0; k < typeModelData.RimModelDatas[i].ConnectedHubs.Count; k++)
                        {
                            if (typeModelData.RimModelDatas[i].ConnectedHubs[k] == j)
                            {
                                isConnectedToHub = true;
                            }
                        }
                        if (isConnectedToHub)
                        {
                            isLeftFacetAvailable = false;
                        }
                        if (isConnectedToHub)
                        {
                            isRightFacetAvailable = false;
                        }
                    }
                    // Two WheelFacetEdge objects are built from the shared universal edge so that
                    // one can carry the opposite IsFacetReversed flag. The plain one goes on
                    // section 15 and the inverted one on section 1, giving the two ends mirrored
                    // facets. Both must be allowable before either facet is added.
                    var preparedUniversalEdge = new WheelFacetEdge(typeModelData.UniversalConstructionEdge);
                    preparedUniversalEdge.IsFacetReversed = typeModelData.UniversalConstructionEdge.IsFacetReversed;
                    var invertedPreparedUniversalEdge = new WheelFacetEdge(typeModelData.UniversalConstructionEdge);
                    invertedPreparedUniversalEdge.IsFacetReversed = !(typeModelData.UniversalConstructionEdge.IsFacetReversed);
                    if (!preparedUniversalEdge.IsAllowable() || !invertedPreparedUniversalEdge.IsAllowable())
                    {
                        return UpdateGeometryResult.FacetError;
                    }
                    // Both end facets pass false as the third argument, while sections 9 and 7
                    // below call AddEdgeFacet with only two arguments.
                    if (isLeftFacetAvailable && !WheelAssembly_wA.Rims[i].AddEdgeFacet(15, preparedUniversalEdge, false))
                    {
                        result = false;
                    }
                    if (isRightFacetAvailable && !WheelAssembly_wA.Rims[i].AddEdgeFacet(1, invertedPreparedUniversalEdge, false))
                    {
                        result = false;
                    }
                }
                // The gear type then decides how sections 9 and 7 are finished; this runs for
                // every rim, including the compound rims handled above.
                switch (typeModelData.RimModelDatas[i].TypeOfGearOnRim)
                {
                    case TypeOfGearOnRim.None:
                        {
                            // With no gear, a side that uses universal parameters gets a new
                            // WheelFacetEdge built from UniversalConstructionEdge; otherwise it
                            // gets the rim's own outer-surface edge. Left goes on section 9 and
                            // right on section 7.
                            var preparedLeftEdge = typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceLeft.AreUniversalParametersUsed ?
                                new WheelFacetEdge(typeModelData.UniversalConstructionEdge) :
                                typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceLeft;
                            var preparedRightEdge = typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceRight.AreUniversalParametersUsed ?
                                new WheelFacetEdge(typeModelData.UniversalConstructionEdge) :
                                typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceRight;
                            if (!preparedLeftEdge.IsAllowable() || !preparedRightEdge.IsAllowable())
                            {
                                return UpdateGeometryResult.FacetError;
                            }
                            if (!WheelAssembly_wA.Rims[i].AddEdgeFacet(9, preparedLeftEdge))
                            {
                                result = false;
                            }
                            if (!WheelAssembly_wA.Rims[i].AddEdgeFacet(7, preparedRightEdge))
                            {
                                result = false;
                            }
                            break;
                        }
                    case TypeOfGearOnRim.Cylindrical:
                    case TypeOfGearOnRim.Bevel:
                    case TypeOfGearOnRim.Worm:
                        {
                            // A rim with a binding gets chamfers instead of edge facets. The left
                            // chamfer takes the absolute values of LeftOuterSideFacetValue1 and
                            // then 2, while the right chamfers take the right values in the order
                            // 2 then 1, so negative inputs are used by magnitude.
                            if (typeModelData.RimModelDatas[i].HasBinding)
                            {
                                if (!WheelAssembly_wA.Rims[i].AddChamfer(9, Math.Abs(typeModelData.RimModelDatas[i].LeftOuterSideFacetValue1), Math.Abs(typeModelData.RimModelDatas[i].LeftOuterSideFacetValue2)))
                                {
                                    return UpdateGeometryResult.FacetError;
                                }
                                // With a groove, the section 7 chamfer result is not checked;
                                // unused points are collapsed, and section 8 then gets facets at
                                // positions 1 and 5 with the two right-side values swapped between
                                // them.
                                if (WheelAssembly_wA.Rims[i].HasGroove)
                                {
                                    WheelAssembly_wA.Rims[i].AddChamfer(7, Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue2), Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue1));
                                    CollapseUnusedRimPoints(typeModelData, i, stepIndex);
                                    WheelAssembly_wA.Rims[i].Parameters.RotationEntitySections.ElementAt(8).MakeFacet(1, Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue1), Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue2));
                                    WheelAssembly_wA.Rims[i].Parameters.RotationEntitySections.ElementAt(8).MakeFacet(5, Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue2), Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue1));
                                }
                                else
                                {
                                    // Without a groove the section 7 chamfer must succeed, and
                                    // points are collapsed only after it does.
                                    if (!WheelAssembly_wA.Rims[i].AddChamfer(7, Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue2), Math.Abs(typeModelData.RimModelDatas[i].RightOuterSideFacetValue1)))
                                    {
                                        return UpdateGeometryResult.FacetError;
                                    }
                                    CollapseUnusedRimPoints(typeModelData, i, stepIndex);
                                }

                            }
                            else
                            {
                                // Here a side using universal parameters receives
                                // UniversalConstructionEdge itself rather than a new
                                // WheelFacetEdge built from it as in the None case.
                                var preparedLeftEdge = typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceLeft.AreUniversalParametersUsed ?
                                    typeModelData.UniversalConstructionEdge :
                                    typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceLeft;
                                var preparedRightEdge = typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceRight.AreUniversalParametersUsed ?
                                    typeModelData.UniversalConstructionEdge :
                                    typeModelData.RimModelDatas[i].EdgeOnOuterSurfaceRight;
                                if (!preparedLeftEdge.IsAllowable() || !preparedRightEdge.IsAllowable())
                                {
                                    return UpdateGeometryResult.FacetError;
                                }
                                if (!WheelAssembly_wA.Rims[i].AddEdgeFacet(9, preparedLeftEdge))
                                {
                                    result = false;
                                }
                                if (!WheelAssembly_wA.Rims[i].AddEdgeFacet(7, preparedRightEdge))
                                {
                                    result = false;
                                }
                            }
                            break;
                        }
                    case TypeOfGearOnRim.Handwheel:
                        {
                            // Handwheel rims collapse unused points first, then round sections 9
                            // and 7 with a radius of half RimLength_rL, so a rim length of 40
                            // gives each side radius 20. AddRounding results are not checked, so
                            // this case never sets result to false.
                            CollapseUnusedRimPoints(typeModelData, i, stepIndex);
                            WheelAssembly_wA.Rims[i].AddRounding(9, typeModelData.RimModelDatas[i].RimLength_rL / 2);
                            WheelAssembly_wA.Rims[i].AddRounding(7, typeModelData.RimModelDatas[i].RimLength_rL / 2);
                            break;
                        }
                    default:
                        break;
                }
            }
            if (!result)
            {
                return UpdateGeometryResult.FacetError;
            }
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Moves points of unused rotation sections onto anchor points so those sections shrink to
        /// zero length. Sections after 1 go to the last point of section 1, and sections before 15
        /// go to the first point of section 15. The rim's gear type picks how many sections
        /// collapse, and only X and Z are written.
        /// </summary>
        internal void CollapseUnusedRimPoints(WheelTypeModelData typeModelData, int rimIndex, int stepIndex)
        {
            var xLastX = 0d;
            var xLastZ = 0d;
            switch (typeModelData.RimModelDatas[rimIndex].TypeOfGearOnRim)
            {
                // Worm, Cylindrical, Handwheel and any other type share this branch, which
                // collapses sections 2 to 6 and 14 down to 10 while leaving 7 to 9 untouched.
                // Nothing changes unless the gear is external for this rim and step.
                case TypeOfGearOnRim.Worm:
                case TypeOfGearOnRim.Cylindrical:
                case TypeOfGearOnRim.Handwheel:
                default:
                    {
                        var isGearExternal = _input.Rim.IsCylindricalGearExternal.Get(rimIndex, stepIndex);
                        if (isGearExternal)
                        {
                            // The anchor is the last point of section 1; if it sits at X 12, Z 50,
                            // every point of sections 2 to 6 is moved to X 12, Z 50.
                            xLastX = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.Count - 1).X;
                            xLastZ = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.Count - 1).Z;
                            for (var i = 2; i <= 6; i++)
                            {
                                for (var j = 0; j < WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.Count; j++)
                                {
                                    WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).X = xLastX;
                                    WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z = xLastZ;
                                }
                            }
                            // The other side uses the first point of section 15 as its anchor and
                            // works inward from section 14.
                            xLastX = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(15).Section.FirstOrDefault().X;
                            xLastZ = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(15).Section.FirstOrDefault().Z;
                            for (var i = 14; i >= 10; i--)
                            {
                                for (var j = 0; j < WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.Count; j++)
                                {
                                    WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).X = xLastX;
                                    WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z = xLastZ;
                                }
                            }
                        }
                        break;
                    }
                // Bevel rims collapse without checking the external-gear flag and over a narrower
                // range, sections 2 to 4 and 14 down to 12, so sections 5 to 11 keep their points.
                case TypeOfGearOnRim.Bevel:
                    {
                        xLastX = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.Count - 1).X;
                        xLastZ = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.ElementAt(WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(1).Section.Count - 1).Z;
                        for (var i = 2; i <= 4; i++)
                        {
                            for (var j = 0; j < WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.Count; j++)
                            {
                                WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).X = xLastX;
                                WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z = xLastZ;
                            }
                        }
                        xLastX = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(15).Section.FirstOrDefault().X;
                        xLastZ = WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(15).Section.FirstOrDefault().Z;
                        for (var i = 14; i >= 12; i--)
                        {
                            for (var j = 0; j < WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.Count; j++)
                            {
                                WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).X = xLastX;
                                WheelAssembly_wA.Rims[rimIndex].Parameters.RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z = xLastZ;
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs the inner-rim steps in a fixed order: disks are sorted first so the
        /// connection-point steps see ConnectedDisks in sorted order, and then slopes and facets
        /// are added. Only the slope and facet steps report a result, and the first one that is not
        /// Ok is returned and skips the rest.
        /// </summary>
        internal UpdateGeometryResult UpdateInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            SortDisksConnectedToInnerRims(typeModelData);
            AddDiskConnectionPointsToInnerRimGeometry(typeModelData);
            AddSpokesConnectionPointsToInnerRimGeometry(typeModelData);
            var result = AddSlopesToInnerRimGeometry(typeModelData);
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }
            result = AddFacetsToInnerRimGeometry(typeModelData);
            if (result != UpdateGeometryResult.Ok)
            {
                return result;
            }
            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Reorders each inner rim's ConnectedDisks by the default ordering that List.Sort uses for
        /// DiskModelData; welded wheels are left unchanged.
        /// </summary>
        internal void SortDisksConnectedToInnerRims(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
            {
                return;
            }
            for (var i = 0; i < WheelAssembly_wA.numberOfInnerRims; i++)
            {
                // Disk data objects are gathered in list order, sorted, and turned back into
                // indices by ID, so ConnectedDisks keeps its length and only its order changes;
                // [3, 1] becomes [1, 3] if the comparer puts disk 1 first.
                var sortedDisks = new List<DiskModelData>();
                for (var j = 0; j < typeModelData.InnerRimModelDatas[i].ConnectedDisks.Count; j++)
                {
                    sortedDisks.Add(typeModelData.DiskModelDatas[typeModelData.InnerRimModelDatas[i].ConnectedDisks[j]]);
                }
                sortedDisks.Sort();
                for (var j = 0; j < typeModelData.InnerRimModelDatas[i].ConnectedDisks.Count; j++)
                {
                    // If an ID has no index, the whole method returns at once: earlier slots of
                    // this inner rim are already rewritten and later inner rims are not sorted.
                    if (typeModelData.GetDiskIndexById(sortedDisks.ElementAt(j).ID) != -1)
                    {
                        typeModelData.InnerRimModelDatas[i].ConnectedDisks[j] = typeModelData.GetDiskIndexById(sortedDisks.ElementAt(j).ID);
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sets RibOriginXOffsetValue_rOXOV for each disk rib from the disk it is attached to and
        /// always returns Ok. A rib whose horizontal line misses either of the disk's construction
        /// lines keeps its previous offset.
        /// </summary>
        internal UpdateGeometryResult UpdateDiskRibGeometry(WheelTypeModelData typeModelData)
        {
            var isInversed = false;
            for (var i = 0; i < WheelAssembly_wA.DiskRibs.Length; i++)
            {
                var connectedDiskIndex = typeModelData.GetDiskIndexConnectedToDiskRibs(i);
                if (isInversed)
                {
                    var connectedHubIndex = typeModelData.DiskModelDatas[connectedDiskIndex].ConnectedHubs.FirstOrDefault().EntityIndex;
                    var ribZLength = typeModelData.HubModelDatas[connectedHubIndex].HubOuterDiameter_hOD / 2;
                    var ribThickness = typeModelData.DiskRibModelDatas[i].RibThickness_rTh;
                    var halfChord = Math.Sqrt((Math.Pow(ribZLength, 2)) - (Math.Pow(ribThickness / 2, 2)));
                    var correctionLength = (WheelAssembly_wA.Disks[connectedDiskIndex].ActualInnerDiameter - WheelAssembly_wA.DiskRibs[i].RibOriginZOffsetValue_rOZOV) / 2;
                    var sideSign = WheelAssembly_wA.DiskRibs[i].ConnectedToDiskSide == ConnectedToDiskSide.Left ? 1 : -1;
                    if (WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA > 90)
                    {
                        WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV -= sideSign * correctionLength * Math.Cos(GeneralUtils.Utils.DegreeToRadians(WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA));
                        WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV += WheelAssembly_wA.Disks[connectedDiskIndex].ActualXOffset;
                    }
                    if (WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA < 90)
                    {
                        WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV -= sideSign * correctionLength * Math.Cos(GeneralUtils.Utils.DegreeToRadians(WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA));
                        WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV -= WheelAssembly_wA.Disks[connectedDiskIndex].ActualXOffset;
                    }
                }
                else
                {
                    var leftConstructionLine = typeModelData.DiskModelDatas[connectedDiskIndex].ConnectionLeftConstructionLine;
                    var rightConstructionLine = typeModelData.DiskModelDatas[connectedDiskIndex].ConnectionRightConstructionLine;
                    Point2D ribLinePoint;
                    Point2D rightRibLinePoint;
                    // The rib line is horizontal (angle 0) at height RibOriginZValue. Its
                    // crossings with the disk's left and right construction lines give the X where
                    // a left or right rib meets the disk.
                    var outPoint = new Point2D(0, typeModelData.DiskRibModelDatas[i].RibOriginZValue);
                    var ribConstructionLine = new ConstructionLine(outPoint, 0);
                    if (Point2D.LinesIntersection(leftConstructionLine, ribConstructionLine, out ribLinePoint) &&
                        Point2D.LinesIntersection(rightConstructionLine, ribConstructionLine, out rightRibLinePoint))
                    {
                        var taperAngle = WheelAssembly_wA.DiskRibs[i].RibPatternTaperAngle_rPTA;
                        // The expression reduces to half the rib thickness plus RibInnerLength_rIL
                        // times the tangent of the taper angle; thickness 10, inner length 20 and
                        // taper 0 give 5.
                        double distToWebMiddle = 2 * ((WheelAssembly_wA.DiskRibs[i].RibThickness_rTh / 2) + WheelAssembly_wA.DiskRibs[i].RibInnerLength_rIL *
                            Math.Tan(Utilities.ToRadians(taperAngle))) / 2;
                        double diameterBelowTheMiddlePlane = WheelAssembly_wA.DiskRibs[i].RibOriginZOffsetValue_rOZOV;
                        // The rise of Hypot(distToWebMiddle, Z offset) over the Z offset is
                        // divided by the tangent of the disk slope to get an X shift, and
                        // PrecisionAllowance is added. With 5 and 12 the hypotenuse is 13 and the
                        // rise 1, so a 45 degree slope gives 1 plus the allowance. Past 90 degrees
                        // the tangent is negative, so the shift changes sign.
                        var distanceToLeftDiskSurface = WheelConstants.PrecisionAllowance + (Utilities.Hypot(distToWebMiddle, diameterBelowTheMiddlePlane) - WheelAssembly_wA.DiskRibs[i].RibOriginZOffsetValue_rOZOV) / Math.Tan(Utilities.ToRadians(WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA));
                        var directionSign = 1d;
                        // Welded wheels reverse the direction of every shift applied below.
                        if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded)
                        {
                            directionSign = -1;
                        }
                        if (WheelAssembly_wA.DiskRibs[i].ConnectedToDiskSide == ConnectedToDiskSide.Left)
                        {
                            // A left rib starts RibInnerLength_rIL before the left crossing; a
                            // crossing at X 30 with inner length 20 gives 10 before any slope
                            // shift. A slope of exactly 90 takes the else branch.
                            WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV = ribLinePoint.X - WheelAssembly_wA.DiskRibs[i].RibInnerLength_rIL;
                            if (WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA > 90)
                            {
                                WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV -= directionSign * distanceToLeftDiskSurface;
                            }
                            else
                            {
                                // For slopes of 90 or less, a left rib is shifted only on boolean-generated
                                // wheels. The right rib below gets the mirrored rule, where the
                                // shift at slopes over 90 is limited to boolean-generated wheels.
                                if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration)
                                {
                                    WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV += directionSign * distanceToLeftDiskSurface;
                                }
                            }
                        }
                        else
                        {
                            // A right rib starts at the right crossing without subtracting its
                            // inner length.
                            WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV = rightRibLinePoint.X;
                            if (WheelAssembly_wA.Disks[connectedDiskIndex].DiskSlopeAngle_dSA > 90)
                            {
                                if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration)
                                {
                                    WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV += directionSign * distanceToLeftDiskSurface;
                                }
                            }
                            else
                            {
                                WheelAssembly_wA.DiskRibs[i].RibOriginXOffsetValue_rOXOV -= directionSign * distanceToLeftDiskSurface;
                            }
                        }
                    }
                }
            }
            return UpdateGeometryResult.Ok;
        }
    }
}
