/*
 * Builds the per-element model data for the inner rims, disks, disk ribs and spokes of a wheel
 * from the `_input` parameters, storing it in arrays on the shared `WheelTypeModelData`. Each
 * calculation sizes its array from a count already held on `typeModelData`, then fills every entry
 * with ids, sizes, angles, X origins and freshly created connection lists. Inner rims read the rim
 * model data, so rims must already be calculated and their `ConnectedInnerRims` filled. The disk
 * pass hands out disk rib indices by advancing `NumberOfDiskRibs`, so it must run before the disk
 * rib pass, which sizes its array from that count and maps each rib index back to its disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Derives each inner rim from the first rim that points at it. It takes length, outer
        /// diameter and X origin from that rim. It takes the inner diameter from the rim input at
        /// that rim's index, clamped so the wall is at least 10 thick. It also builds a
        /// construction line along the inner surface. The array is rebuilt on every call, so
        /// earlier inner rim data is discarded.
        /// </summary>
        internal void CalculationInnerRimTypeModelData(WheelTypeModelData typeModelData)
        {
            // The array length comes from `NumberOfInnerRims`, so that count must be set before
            // this call. A count of zero leaves an empty array and skips the loop.
            typeModelData.InnerRimModelDatas = new InnerRimModelData[typeModelData.NumberOfInnerRims];
            for (var currentIndex = 0; currentIndex < typeModelData.NumberOfInnerRims; currentIndex++)
            {
                // Smallest allowed wall thickness per side. The inner diameter is kept at least
                // twice this value below the outer diameter.
                double minimumThickness = 10;
                // All connection lists start empty on each call. Only `ConnectedRims` is filled in
                // this method.
                typeModelData.InnerRimModelDatas[currentIndex] = new InnerRimModelData();
                typeModelData.InnerRimModelDatas[currentIndex].ID = _input.GetRimId(currentIndex);
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedHubs = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedRims = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedDisks = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedSpokes = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedHubIds = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedRimIds = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedDiskIds = new List<int>();
                typeModelData.InnerRimModelDatas[currentIndex].ConnectedSpokesIds = new List<int>();
                // A rim belongs to this inner rim when the first entry of its ConnectedInnerRims
                // is this index. Rims that have no connected inner rims are skipped, and the scan
                // goes on to the rims after them.
                for (int j = 0; j < typeModelData.NumberOfRims; j++)
                {
                    if (typeModelData.RimModelDatas[j].ConnectedInnerRims.Count == 0)
                        continue;
                    if (typeModelData.RimModelDatas[j].ConnectedInnerRims[0] == currentIndex)
                    {
                        typeModelData.InnerRimModelDatas[currentIndex].ConnectedRims.Add(j);
                    }
                }

                // Needs at least one rim whose first connected inner rim is this index, because
                // `ConnectedRims[0]` is read here with no count check. Only that first matching
                // rim supplies the length, diameters and origin.
                typeModelData.InnerRimModelDatas[currentIndex].InnerRimLength_rL = typeModelData
					.RimModelDatas[typeModelData.InnerRimModelDatas[currentIndex].ConnectedRims[0]]
					.RimLength_rL;
                // The inner rim's outer diameter equals the connected rim's inner diameter, so the
                // inner rim fills the rim's bore exactly.
                typeModelData.InnerRimModelDatas[currentIndex].InnerRimOuterDiameter_rOD = typeModelData
                    .RimModelDatas[typeModelData.InnerRimModelDatas[currentIndex].ConnectedRims[0]]
                    .RimInnerDiameter_rID;
                // The requested inner diameter is read from the rim input at the connected rim's
                // index, not at the inner rim's own index.
                typeModelData.InnerRimModelDatas[currentIndex].InnerRimInnerDiameter_rID = (double) _input.Rim.InnerDiameters.GetParameter(typeModelData.InnerRimModelDatas[currentIndex].ConnectedRims[0]);
                // Example: the rim's inner diameter gives an outer diameter of 200 and the input
                // asks for 190. Then 190 + 2 × 10 = 210 > 200, so the inner diameter becomes 200 −
                // 20 = 180, leaving a 10-thick wall on each side. An input of 170 passes
                // unchanged.
                if (typeModelData.InnerRimModelDatas[currentIndex].InnerRimInnerDiameter_rID +
                    minimumThickness * 2 >
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimOuterDiameter_rOD)
                {
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimInnerDiameter_rID =
                        typeModelData.InnerRimModelDatas[currentIndex].InnerRimOuterDiameter_rOD -
                        minimumThickness * 2;
                }

                //Filling point geometry parameters
                typeModelData.InnerRimModelDatas[currentIndex].InnerRimOriginXValue = GetInnerRimOriginXOffset(currentIndex);
                // A line parallel to the X axis at the inner radius, running from the inner rim's
                // X origin for one rim length. Example: origin 20, length 30, inner diameter 180
                // gives a line from (20, 90) to (50, 90).
                typeModelData.InnerRimModelDatas[currentIndex].ConnectionInnerConstructionLine = new ConstructionLine(
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimOriginXValue,
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimInnerDiameter_rID / 2,
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimOriginXValue + typeModelData.InnerRimModelDatas[currentIndex].InnerRimLength_rL,
                    typeModelData.InnerRimModelDatas[currentIndex].InnerRimInnerDiameter_rID / 2);
                // Inner rims get no facet, so the edge type is `None` and the value is 0.
                typeModelData.InnerRimModelDatas[currentIndex].FacetEdgeType = FacetEdgeType.None;
                typeModelData.InnerRimModelDatas[currentIndex].FacetValue = 0;

                // Returns the X origin of the first connected rim when its gear crown is not
                // reversed. When reversed, it returns that origin minus the rim length, so the
                // inner rim starts at the other end of the rim. Example: rim origin 50 and length
                // 30 give 50 when not reversed and 20 when reversed.
                double GetInnerRimOriginXOffset(int currentInnerRim)
                {
                    var firstRim = typeModelData.InnerRimModelDatas[currentInnerRim].ConnectedRims.FirstOrDefault();

                    if (!typeModelData.RimModelDatas[firstRim].IsGearCrownReversed)
                        return typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[currentInnerRim].ConnectedRims[0]].RimOriginXValue;
                    else
                        return typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[currentInnerRim].ConnectedRims[0]].RimOriginXValue - typeModelData.RimModelDatas[typeModelData.InnerRimModelDatas[currentInnerRim].ConnectedRims[0]].RimLength_rL;
                }
            }
        }

        /// <summary>
        /// Builds each disk from the disk input at the same index: id, orientation, connection
        /// types, widths, diameters, slope, local offsets, facet edge, X origin and construction
        /// lines. It then creates empty connection lists, copies snap and rib settings, gives each
        /// enabled rib side a new disk rib index, and collects the slot rows that name this disk.
        /// </summary>
        internal void CalculationDiskTypeModelData(WheelTypeModelData typeModelData)
        {
            typeModelData.DiskModelDatas = new DiskModelData[typeModelData.NumberOfDisks];
            for (var currentIndex = 0; currentIndex < typeModelData.NumberOfDisks; currentIndex++)
            {
                typeModelData.DiskModelDatas[currentIndex] = new DiskModelData();
                typeModelData.DiskModelDatas[currentIndex].ID = _input.GetDiskId(currentIndex);
                // Per-disk input lists are indexed directly by disk index, so each must hold at
                // least `NumberOfDisks` entries.
                typeModelData.DiskModelDatas[currentIndex].IsDiskReversed = _input.Disk.IsDiskReversed[currentIndex];

                // Filling topology data
                typeModelData.DiskModelDatas[currentIndex].NumOfConnectedHub = 0;
                typeModelData.DiskModelDatas[currentIndex].NumOfConnectedRim = 0;
                // These connection types are read again below to set `SnapToNearestHub` and
                // `SnapToNearestRim`.
                typeModelData.DiskModelDatas[currentIndex].TypeOfDiskConnectionToHub = _input.Disk.TypeOfDiskConnectionToHubs[currentIndex];
                typeModelData.DiskModelDatas[currentIndex].TypeOfDiskConnectionToRim = _input.Disk.TypeOfDiskConnectionToRims[currentIndex];

                // Filling parametric model datas
                typeModelData.DiskModelDatas[currentIndex].DiskWidth_dW = (double)_input.Disk.Thickness.GetParameter(currentIndex);
                typeModelData.DiskModelDatas[currentIndex].ConnectionRadius_cR = (double)_input.Disk.ConnectionRadiusesValue.GetParameter(currentIndex);
                typeModelData.DiskModelDatas[currentIndex].DiskInnerDiameter_dID = (double)_input.Disk.InnerDiameter.GetParameter(currentIndex);
                typeModelData.DiskModelDatas[currentIndex].DiskOuterDiameter_dOD = (double)_input.Disk.OuterDiameter.GetParameter(currentIndex);
                // The stored slope adds 90 to the input tilt. For example, a tilt of 10 gives 100,
                // and a tilt of 0 gives 90.
                typeModelData.DiskModelDatas[currentIndex].DiskSlopeAngle_dSA = (double)_input.Disk.Tilt.GetParameter(currentIndex) + 90;
                typeModelData.DiskModelDatas[currentIndex].DiskInnerLocalOffsetXValue = (double)_input.Disk.InnerLocalOffsetsX.GetParameter(currentIndex);
                typeModelData.DiskModelDatas[currentIndex].DiskOuterLocalOffsetXValue = (double)_input.Disk.OuterLocalOffsetsX.GetParameter(currentIndex);
                // The connection edge gets the per-disk facet type, chamfer value and radius
                // together. The radius is the same value as `ConnectionRadius_cR` above.
                typeModelData.DiskModelDatas[currentIndex].ConnectionEdge.SetBooleanConnectionParameters(_input.Disk.FacetConnectionEdgeTypes.ElementAt(currentIndex), (double)_input.Disk.ConnectionFacetValues.GetParameter(currentIndex), (double)_input.Disk.ConnectionRadiusesValue.GetParameter(currentIndex));

                // The raw X offset, including any leading binding offset, is written first. The
                // result of `GetDiskXOriginValue` then replaces it as the final origin.
                typeModelData.DiskModelDatas[currentIndex].DiskOriginXValue = GetDiskOriginXOffset(currentIndex);
                typeModelData.DiskModelDatas[currentIndex].DiskOriginXValue =
                    typeModelData.DiskModelDatas[currentIndex].GetDiskXOriginValue();
                // Runs after width, diameters, slope angle, local offsets and origin are all set,
                // since these are the values assigned before it.
                typeModelData.DiskModelDatas[currentIndex].RecalculateConstructionLines();
                // Connection lists are created after the construction lines and always start
                // empty. Only the rib and slot lists are filled in this method.
                typeModelData.DiskModelDatas[currentIndex].ConnectedHubs = new List<StepAddress>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedRims = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedInnerRims = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedSpokes = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedLeftDiskRibs = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedRightDiskRibs = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedSlots = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedHubIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedRimIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedInnerRimIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedSpokesIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedLeftDiskRibsIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedRightDiskRibsIds = new List<int>();
                typeModelData.DiskModelDatas[currentIndex].ConnectedSlotsIds = new List<int>();

                //Create bool list
                typeModelData.DiskModelDatas[currentIndex].IsBooleanConnectionCreated = new List<bool>();

                //Connection properties
                typeModelData.DiskModelDatas[currentIndex].SnapToNearestHub =
                    typeModelData.DiskModelDatas[currentIndex].TypeOfDiskConnectionToHub ==
                    TypeOfDiskConnectionToEntity.ToNearest;
                // A snap-to-nearest flag is true only when its connection type is `ToNearest`. Any
                // other type leaves it false.
                typeModelData.DiskModelDatas[currentIndex].SnapToNearestRim =
                    typeModelData.DiskModelDatas[currentIndex].TypeOfDiskConnectionToRim ==
                    TypeOfDiskConnectionToEntity.ToNearest;
                typeModelData.DiskModelDatas[currentIndex].SnapToHubMiddle = _input.Disk.SnapDiskToHubMiddle[currentIndex];
                typeModelData.DiskModelDatas[currentIndex].SnapToRimMiddle = _input.Disk.SnapDiskToRimMiddle[currentIndex];
                // The hub and rim ids to connect to are copied from input as given. They are not
                // matched against hub or rim data here.
                typeModelData.DiskModelDatas[currentIndex].ConnectedHubId = _input.Disk.ConnectedHubIds[currentIndex];
                typeModelData.DiskModelDatas[currentIndex].ConnectedRimId = _input.Disk.ConnectedRimIds[currentIndex];
                typeModelData.DiskModelDatas[currentIndex].AreLeftRibsEnabled = _input.Disk.AreLeftRibsEnabled[currentIndex];
                typeModelData.DiskModelDatas[currentIndex].AreRightRibsEnabled = _input.Disk.AreRightRibsEnabled[currentIndex];

                // Each enabled side takes the current `NumberOfDiskRibs` as its rib index and then
                // advances it, so indices continue from whatever value the counter holds on entry.
                // Example: starting at 0, with disk 0 having both sides and disk 1 only the right
                // side, the indices are left 0, right 1 for disk 0 and right 2 for disk 1, and the
                // counter ends at 3.
                if (typeModelData.DiskModelDatas[currentIndex].AreLeftRibsEnabled)
                {
                    typeModelData.DiskModelDatas[currentIndex].ConnectedLeftDiskRibs.Add(typeModelData.NumberOfDiskRibs++);
                }

                if (typeModelData.DiskModelDatas[currentIndex].AreRightRibsEnabled)
                {
                    var numberOfRightRibs = (double)_input.Disk.NumberOfRightRibs.Parameters[currentIndex];

                    if (_input.Disk.SameAsLeft[currentIndex])
                    {
                        numberOfRightRibs = (double)_input.Disk.NumberOfLeftRibs.Parameters[currentIndex];
                    }

                    // The right side adds exactly one rib index, just like the left. The rib count
                    // for the row is read later in `CalculationDiskRibsTypeModelData`.
                    typeModelData.DiskModelDatas[currentIndex].ConnectedRightDiskRibs.Add(typeModelData.NumberOfDiskRibs++);
                }

                //Find slots
                for (int j = 0; j < typeModelData.NumberOfSlotRows; j++)
                {
                    // A slot row belongs to this disk when its `ConnectedDiskIds` contains this
                    // disk's id, which is why the id is set before this loop. A row naming several
                    // disks is added to each of them. Both the row index and its slot id are
                    // recorded.
                    if (_input.Slot.ConnectedDisks[j].ConnectedDiskIds.Contains(typeModelData.DiskModelDatas[currentIndex].ID))
                    {
                        typeModelData.DiskModelDatas[currentIndex].ConnectedSlots.Add(j);
                        typeModelData.DiskModelDatas[currentIndex].ConnectedSlotsIds.Add(_input.Slot.IDs[j]);
                    }
                }
            }

            // Returns the disk's X offset from input, plus the leading binding's offset along the
            // leading axis when a leading binding exists. Example: offset 15 with a binding offset
            // of 40 gives 55, and 15 alone without a binding.
            double GetDiskOriginXOffset(int currentDisk)
            {
                if (_input.Model.BindingMaster.HasLeadingBinding())
                {
                    return (double)_input.Disk.OffsetsX.GetParameter(currentDisk) +
                           _input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis;
                }

                return (double)_input.Disk.OffsetsX.GetParameter(currentDisk);
            }
        }

        /// <summary>
        /// Builds one `DiskRibModelData` per rib index that the disk pass handed out. For each
        /// index it finds the disk holding it in its left list or right list, then fills the rib
        /// from that disk's left or right rib inputs. It also sets the facet type and radius from
        /// either the universal or the per-disk settings, and zeroes taper and facet for weld
        /// construction.
        /// </summary>
        internal void CalculationDiskRibsTypeModelData(WheelTypeModelData typeModelData)
        {
            // The size comes from the `NumberOfDiskRibs` left by `CalculationDiskTypeModelData`,
            // so that pass must run first and `DiskModelDatas` must be filled.
            typeModelData.DiskRibModelDatas = new DiskRibModelData[typeModelData.NumberOfDiskRibs];
            int masterDiskIndex = 0;
            int previousDiscIndex = 0;
            int previousDiscRibIndex = 0;
            // Each index is looked up on both sides. Indices given out by the disk pass sit in
            // only one list, so only one of the two blocks below creates the entry. An index found
            // in neither list leaves its entry unset.
            for (int currentIndex = 0; currentIndex < typeModelData.NumberOfDiskRibs; currentIndex++)
            {
                masterDiskIndex = GetConnectedDiskIndex(currentIndex, ConnectedToDiskSide.Left);
                double currentRadius = 0;
                FacetEdgeType facetType = FacetEdgeType.None;
                if (masterDiskIndex >= 0)
                {
                    if (masterDiskIndex != previousDiscIndex)
                    {
                        previousDiscIndex = masterDiskIndex;
                        previousDiscRibIndex = 0;
                    }

                    // With universal settings the facet comes from the model, otherwise from the
                    // disk. Rounded uses the connection radius, Chamfered uses the chamfer value,
                    // and any other type gives 0.
                    if (_input.Disk.AreUniversalFacetSettingsUsed[masterDiskIndex])
                    {
                        facetType = _input.Model.FacetConnectionEdgeUniversalType;
                        if (facetType == FacetEdgeType.Rounded)
                        {
                            currentRadius = (double)_input.Model.RadiusConnectionValueUniversal;
                        }
                        else if (facetType == FacetEdgeType.Chamfered)
                        {
                            currentRadius = (double)_input.Model.FacetConstructionValueUniversal;
                        }
                        else
                        {
                            currentRadius = 0;
                        }
                    }
                    else
                    {
                        facetType = _input.Disk.FacetConnectionEdgeTypes[masterDiskIndex];
                        if (facetType == FacetEdgeType.Rounded)
                        {
                            currentRadius = (double)_input.Disk.ConnectionRadiusesValue.GetParameter(masterDiskIndex);
                        }
                        else if (facetType == FacetEdgeType.Chamfered)
                        {
                            currentRadius = (double)_input.Disk.ConnectionFacetValues.GetParameter(masterDiskIndex);
                        }
                        else
                        {
                            currentRadius = 0;
                        }
                    }
                    typeModelData.DiskRibModelDatas[currentIndex] = new DiskRibModelData();
                    var diskRib = typeModelData.DiskRibModelDatas[currentIndex];

                    // Left ribs of a non-reversed disk are on its left side; on a reversed disk
                    // they are placed on the right side.
                    diskRib.ConnectedToDiskSide = _input.Disk.IsDiskReversed[masterDiskIndex] == false ? ConnectedToDiskSide.Left : ConnectedToDiskSide.Right;
                    diskRib.IsConnectedToHub = _input.Disk.LeftRibsSnapToHub[masterDiskIndex];
                    diskRib.IsConnectedToRim = _input.Disk.LeftRibsSnapToRim[masterDiskIndex];
                    // The rib count is stored as a double and truncated toward zero, so 7.9
                    // becomes 7.
                    diskRib.NumberOfRibsInOneRow = (int)(double)_input.Disk.NumberOfLeftRibs.GetParameter(masterDiskIndex);
                    diskRib.RibHeight_rH = (double)_input.Disk.LeftRibsHeight.GetParameter(masterDiskIndex);
                    diskRib.RibInnerLength_rIL = (double)_input.Disk.LeftRibsInnerLength.GetParameter(masterDiskIndex);
                    diskRib.RibOuterLength_rOL = (double)_input.Disk.LeftRibsOuterLength.GetParameter(masterDiskIndex);
                    diskRib.RibThickness_rTh = (double)_input.Disk.LeftRibsWidth.GetParameter(masterDiskIndex);
                    diskRib.RibRotationAngle_rRA = (double)_input.Disk.LeftRibsRotationAngle.GetParameter(masterDiskIndex);
                    // Left ribs slope at 90 minus the disk tilt, while right ribs use 90 plus the
                    // tilt. Example: a tilt of 10 gives 80 for the left rib and 100 for the right
                    // rib.
                    diskRib.RibSlopeAngle_rSA = 90 - (double)_input.Disk.Tilt.GetParameter(masterDiskIndex);
                    diskRib.IndexOfMasterDisk = masterDiskIndex;
                    // Weld construction turns off the pattern taper and the rib facet. Otherwise
                    // the rib takes the model's taper and the facet chosen above.
                    if (_input.Model.IsWeldConstruction)
                    {
                        diskRib.RibPatternTaperAngle = 0;
                        diskRib.RibFacetRadius_rFR = 0;
                        diskRib.RibFacetEdgeType_rFET = FacetEdgeType.None;
                    }
                    else
                    {
                        diskRib.RibPatternTaperAngle = (double)_input.Model.PatternTaper;
                        diskRib.RibFacetRadius_rFR = currentRadius;
                        diskRib.RibFacetEdgeType_rFET = facetType;
                    }

                    previousDiscRibIndex++;
                }

                // The same lookup for the right list. It rebuilds the entry if the index is also
                // found there.
                masterDiskIndex = GetConnectedDiskIndex(currentIndex, ConnectedToDiskSide.Right);
                currentRadius = 0;
                facetType = FacetEdgeType.None;
                if (masterDiskIndex >= 0)
                {
                    if (masterDiskIndex != previousDiscIndex)
                    {
                        previousDiscIndex = masterDiskIndex;
                        previousDiscRibIndex = 0;
                    }

                    if (_input.Disk.AreUniversalFacetSettingsUsed[masterDiskIndex])
                    {
                        facetType = _input.Model.FacetConnectionEdgeUniversalType;
                        if (facetType == FacetEdgeType.Rounded)
                        {
                            currentRadius = (double)_input.Model.RadiusConnectionValueUniversal;
                        }
                        else if (facetType == FacetEdgeType.Chamfered)
                        {
                            currentRadius = (double)_input.Model.FacetConstructionValueUniversal;
                        }
                        else
                        {
                            currentRadius = 0;
                        }
                    }
                    else
                    {
                        facetType = _input.Disk.FacetConnectionEdgeTypes[masterDiskIndex];
                        if (facetType == FacetEdgeType.Rounded)
                        {
                            currentRadius = (double)_input.Disk.ConnectionRadiusesValue.GetParameter(masterDiskIndex);
                        }
                        else if (facetType == FacetEdgeType.Chamfered)
                        {
                            currentRadius = (double)_input.Disk.ConnectionFacetValues.GetParameter(masterDiskIndex);
                        }
                        else
                        {
                            currentRadius = 0;
                        }
                    }
                    typeModelData.DiskRibModelDatas[currentIndex] = new DiskRibModelData();
                    var diskRib = typeModelData.DiskRibModelDatas[currentIndex];

                    // Mirrors the left rule: right ribs of a non-reversed disk are on the right
                    // side, and on a reversed disk they are on the left.
                    diskRib.ConnectedToDiskSide = _input.Disk.IsDiskReversed[masterDiskIndex] == false ? ConnectedToDiskSide.Right : ConnectedToDiskSide.Left;
                    // When `SameAsLeft` is set, the right rib row copies every left rib input
                    // (snap, count, height, lengths, width, rotation). Otherwise it uses its own
                    // right inputs.
                    if (_input.Disk.SameAsLeft[masterDiskIndex] == false)
                    {
                        diskRib.IsConnectedToHub = _input.Disk.RightRibsSnapToHub[masterDiskIndex];
                        diskRib.IsConnectedToRim = _input.Disk.RightRibsSnapToRim[masterDiskIndex];
                        diskRib.NumberOfRibsInOneRow = (int)(double)_input.Disk.NumberOfRightRibs.GetParameter(masterDiskIndex);
                        diskRib.RibHeight_rH = (double)_input.Disk.RightRibsHeight.GetParameter(masterDiskIndex);
                        diskRib.RibInnerLength_rIL = (double)_input.Disk.RightRibsInnerLength.GetParameter(masterDiskIndex);
                        diskRib.RibOuterLength_rOL = (double)_input.Disk.RightRibsOuterLength.GetParameter(masterDiskIndex);

                        diskRib.RibThickness_rTh = (double)_input.Disk.RightRibsWidth.GetParameter(masterDiskIndex);
                        diskRib.RibRotationAngle_rRA = (double)_input.Disk.RightRibsRotationAngle.GetParameter(masterDiskIndex);
                    }
                    else
                    {
                        diskRib.IsConnectedToHub = _input.Disk.LeftRibsSnapToHub[masterDiskIndex];
                        diskRib.IsConnectedToRim = _input.Disk.LeftRibsSnapToRim[masterDiskIndex];
                        diskRib.NumberOfRibsInOneRow = (int)(double)_input.Disk.NumberOfLeftRibs.GetParameter(masterDiskIndex);
                        diskRib.RibHeight_rH = (double)_input.Disk.LeftRibsHeight.GetParameter(masterDiskIndex);
                        diskRib.RibInnerLength_rIL = (double)_input.Disk.LeftRibsInnerLength.GetParameter(masterDiskIndex);
                        diskRib.RibOuterLength_rOL = (double)_input.Disk.LeftRibsOuterLength.GetParameter(masterDiskIndex);
                        diskRib.RibThickness_rTh = (double)_input.Disk.LeftRibsWidth.GetParameter(masterDiskIndex);
                        diskRib.RibRotationAngle_rRA = (double)_input.Disk.LeftRibsRotationAngle.GetParameter(masterDiskIndex);
                    }

                    diskRib.IndexOfMasterDisk = masterDiskIndex;
                    diskRib.RibSlopeAngle_rSA = 90 + (double)_input.Disk.Tilt.GetParameter(masterDiskIndex);
                    if (_input.Model.IsWeldConstruction)
                    {
                        diskRib.RibPatternTaperAngle = 0;
                        diskRib.RibFacetRadius_rFR = 0;
                        diskRib.RibFacetEdgeType_rFET = FacetEdgeType.None;
                    }
                    else
                    {
                        if (_input.Disk.SameAsLeft[masterDiskIndex] == false)
                        {
                            diskRib.RibPatternTaperAngle = (double)_input.Model.PatternTaper;
                            diskRib.RibFacetRadius_rFR = currentRadius;
                            diskRib.RibFacetEdgeType_rFET = facetType;
                        }
                        else
                        {
                            diskRib.RibPatternTaperAngle = (double)_input.Model.PatternTaper;
                            diskRib.RibFacetRadius_rFR = currentRadius;
                            diskRib.RibFacetEdgeType_rFET = facetType;
                        }
                    }

                    previousDiscRibIndex++;
                }
            }

            // Linear search over all disks and their rib lists for the requested side. It returns
            // the first disk whose list contains the rib index, or −1 when none does.
            int GetConnectedDiskIndex(int diskRibIndex, ConnectedToDiskSide side)
            {
                if (side == ConnectedToDiskSide.Left)
                {
                    for (int ii = 0; ii < typeModelData.DiskModelDatas.Length; ii++)
                    {
                        for (int jj = 0; jj < typeModelData.DiskModelDatas[ii].ConnectedLeftDiskRibs.Count; jj++)
                        {
                            if (typeModelData.DiskModelDatas[ii].ConnectedLeftDiskRibs[jj] == diskRibIndex)
                            {
                                return ii;
                            }
                        }
                    }
                }
                else
                {
                    for (int ii = 0; ii < typeModelData.DiskModelDatas.Length; ii++)
                    {
                        for (int jj = 0; jj < typeModelData.DiskModelDatas[ii].ConnectedRightDiskRibs.Count; jj++)
                        {
                            if (typeModelData.DiskModelDatas[ii].ConnectedRightDiskRibs[jj] == diskRibIndex)
                            {
                                return ii;
                            }
                        }
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Builds each spoke row from the spoke input at the same index. Some fields are read from
        /// input, some are fixed values, and the ellipse and rounding sizes are derived from the
        /// inner ellipse thickness. The construction lines are recalculated once the sizes and
        /// angles are set, then the connection lists are created and a rounded connection edge is
        /// applied.
        /// </summary>
        internal void CalculationSpokeTypeModelData(WheelTypeModelData typeModelData)
        {
            typeModelData.SpokeModelDatas = new SpokeModelData[typeModelData.NumberOfSpokeRows];
            for (var currentIndex = 0; currentIndex < typeModelData.NumberOfSpokeRows; currentIndex++)
            {
                typeModelData.SpokeModelDatas[currentIndex] = new SpokeModelData();
                typeModelData.SpokeModelDatas[currentIndex].ID = _input.Spokes.IDs[currentIndex];
                typeModelData.SpokeModelDatas[currentIndex].IsSpokeReversed = _input.Spokes.IsSpokeReversed[currentIndex];

                // Filling topology data
                typeModelData.SpokeModelDatas[currentIndex].TypeOfSpokes = _input.Spokes.SpokeTypes[currentIndex];
                typeModelData.SpokeModelDatas[currentIndex].SpokeContactWithDiscSide = SpokeContactWithDiscSide.None;
                typeModelData.SpokeModelDatas[currentIndex].NumOfConnectedHub = 0;
                typeModelData.SpokeModelDatas[currentIndex].NumOfConnectedRim = 0;
                // Adds a single zero entry, so `NumOfConnectedDisc` must already exist on a new
                // `SpokeModelData`.
                typeModelData.SpokeModelDatas[currentIndex].NumOfConnectedDisc.Add(0);


                // The spoke count is rounded to the nearest integer, so 7.6 becomes 8. Disk rib
                // counts are truncated instead.
                typeModelData.SpokeModelDatas[currentIndex].NumberOfSpokesInOneRow = (int)Math.Round(((double)_input.Spokes.NumberOfSpokes.GetParameter(currentIndex)));
                // As with disks, the raw offset is written first. The result of
                // `GetSpokeXOriginValue` then replaces it as the origin.
                typeModelData.SpokeModelDatas[currentIndex].SpokeOriginXValue = GetSpokeOriginXOffset(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].SpokeOriginXValue = typeModelData.SpokeModelDatas[currentIndex].GetSpokeXOriginValue();
                // Origin Z, height, taper angle, the connection flags, the outer and inner
                // diameters, outer hub rounding and diameter offset are fixed values here, not
                // read from `_input`.
                typeModelData.SpokeModelDatas[currentIndex].SpokeOriginZValue = 100;
                typeModelData.SpokeModelDatas[currentIndex].SpokeHeight_sH = 120;
                typeModelData.SpokeModelDatas[currentIndex].SpokePatternTaperAngle_sPTA = 5;
                typeModelData.SpokeModelDatas[currentIndex].IsConnectedToHub = true;
                typeModelData.SpokeModelDatas[currentIndex].IsConnectedToRim = true;
                typeModelData.SpokeModelDatas[currentIndex].EllipseSpokeInnerRadiusType = _input.Spokes.EllipseSpokeInnerRadiusTypes[currentIndex];
                typeModelData.SpokeModelDatas[currentIndex].OuterDiameter = 510;
                typeModelData.SpokeModelDatas[currentIndex].InnerDiameter = 120;
                typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerLenght_sEIL = (double)_input.Spokes.SpokeEllipseInnerThickness.GetParameter(currentIndex);
                // The ellipse sizes scale from the inner length, which is read from the inner
                // thickness input. Example: inner length 50 gives inner width 20, outer length 40
                // and outer width 16; the riff width then becomes 16, the outer rim rounding 37.5
                // and the inner rim rounding 15.
                typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerWidth_sEIW = 0.4 * typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerLenght_sEIL;
                typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseOuterLenght_sEOL = 0.8 * typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerLenght_sEIL;
                typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseOuterWidth_sEOW = 0.8 * typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerWidth_sEIW;
                typeModelData.SpokeModelDatas[currentIndex].RimRiffLength_rRL = (double)_input.Spokes.RiffHeight.GetParameter(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].RimRiffWidth_rRW = typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseOuterWidth_sEOW;
                typeModelData.SpokeModelDatas[currentIndex].OuterRimRounding_orR = 0.75 * typeModelData.SpokeModelDatas[currentIndex].SpokeEllipseInnerLenght_sEIL;
                typeModelData.SpokeModelDatas[currentIndex].InnerRimRounding_irR = 0.4 * typeModelData.SpokeModelDatas[currentIndex].OuterRimRounding_orR;
                typeModelData.SpokeModelDatas[currentIndex].OuterHubRounding_ohR = 50;
                typeModelData.SpokeModelDatas[currentIndex].OuterDiameterOffset = 0;
                typeModelData.SpokeModelDatas[currentIndex].SpokeThickness_sTh = (double)_input.Spokes.Width.GetParameter(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].SpokeOuterLength_sOL = (double)_input.Spokes.OuterLength.GetParameter(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].SpokeInnerLength_sIL = (double)_input.Spokes.InnerLength.GetParameter(currentIndex);
                // Slope is 90 minus the tilt, and the tilt itself is also stored. A tilt of 15
                // gives a slope of 75.
                typeModelData.SpokeModelDatas[currentIndex].SpokeSlopeAngle_sSA = 90 - (double)_input.Spokes.TiltAngle.GetParameter(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].SpokeTiltAngle_sTA = (double)_input.Spokes.TiltAngle.GetParameter(currentIndex);
                typeModelData.SpokeModelDatas[currentIndex].SpokeRotationAngle_sRA = (double)_input.Spokes.RotationAngle.GetParameter(currentIndex);
                // Called after all sizes and angles above are set, and before the connection lists
                // are created.
                typeModelData.SpokeModelDatas[currentIndex].RecalculateConstructionLines();
                typeModelData.SpokeModelDatas[currentIndex].ConnectedHubs = new List<int>();
                typeModelData.SpokeModelDatas[currentIndex].ConnectedRims = new List<int>();
                typeModelData.SpokeModelDatas[currentIndex].ConnectedInnerRims = new List<int>();
                typeModelData.SpokeModelDatas[currentIndex].ConnectedDiscs = new List<int>();
                // Every spoke row is marked `Mirrored`, and its edge is always Rounded with a
                // chamfer value of 0 and the input connection radius.
                typeModelData.SpokeModelDatas[currentIndex].GeometryPositionType = GeometryPositionType.Mirrored;
                typeModelData.SpokeModelDatas[currentIndex].ConnectionEdge.SetBooleanConnectionParameters(FacetEdgeType.Rounded, 0, (double)_input.Spokes.ConnectionRadius.GetParameter(currentIndex));
            }

            // Returns the spoke row's X offset from input, plus the leading binding offset when a
            // leading binding exists. Example: offset 5 with a binding offset of 40 gives 45.
            double GetSpokeOriginXOffset(int currentSpoke)
            {
                if (_input.Model.BindingMaster.HasLeadingBinding())
                {
                    return (double)_input.Spokes.OffsetsX.GetParameter(currentSpoke) +
                           _input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis;
                }

                return (double)_input.Spokes.OffsetsX.GetParameter(currentSpoke);
            }
        }

        internal void CalculationPlanarSpokeTypeModelData()
        {

        }
    }
}
