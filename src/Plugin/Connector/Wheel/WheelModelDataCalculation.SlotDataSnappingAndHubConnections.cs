/*
 * Computes and adjusts the per-type wheel model held in a WheelTypeModelData from the plugin input
 * `_input`: slot rows, placeholder strength loads, an axial shift of all entity origins, index
 * lists sorted by axial offset, and the connection topology between hubs, rims, inner rims, disks
 * and spokes. Most methods read `_input` and fill arrays or connection lists on typeModelData,
 * while HubGeometryCorrection and CalculateDiskPosition also write computed offsets and lengths
 * back into `_input` parameters. Axial tests work on X intervals widened by
 * WheelConstants.PrecisionAllowance and on constrained intersections of construction lines.
 * ConnectionBuilder runs the connection passes in a fixed order, DisksSnap adds nearest and
 * selected disk links, and CalculateDiskPosition places disks from whatever hub and rim links are
 * already recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// This class represents the functionality and methods to calculate the model (geometry part), strength and gear set specification. 
    /// Data after calculation are stored in WheelDataCollection object
    /// </summary>
    internal partial class WheelModelDataCalculation
    {
        #region Model Data
        /// <summary>
        /// Fills typeModelData.SlotModelDatas with one entry per slot row, reading each row's
        /// values from _input.Slot by row index i, so the indexed input lists (SlotPositions,
        /// IsSlotReversed, TangentialSlotsDirections, ConnectedDisks, SlotFacetEdgeTypes, and
        /// SlotTypes when non-empty) must hold at least NumberOfSlotRows items.
        /// </summary>
        internal void CalculationSlotTypeModelData(WheelTypeModelData typeModelData)
        {
            // Mirrors the tangential direction for a reversed row: ClockWise becomes AntiClockWise
            // and any other value becomes ClockWise, while an unreversed row keeps its input
            // direction unchanged.
            TangentialSlotsDirection GetTangentialSlotDirection(TangentialSlotsDirection inputDirection, bool isSlotReversed)
            {
                if (isSlotReversed)
                    if (inputDirection == TangentialSlotsDirection.ClockWise)
                        return TangentialSlotsDirection.AntiClockWise;
                    else
                        return TangentialSlotsDirection.ClockWise;
                else
                    return inputDirection;
            }

            //NumberOfSlotRows не может быть меньше 1, как только мы делаем метод публичным понадобится проверка или вынесем ее
            if (typeModelData.NumberOfSlotRows == 0)
            {
                // With zero rows the array still gets one default-constructed entry, so readers of
                // SlotModelDatas[0] find an object instead of an empty array; nothing from
                // _input.Slot is read in that case.
                typeModelData.SlotModelDatas = new SlotModelData[1];
                typeModelData.SlotModelDatas[0] = new SlotModelData();
                return;
            }

            // The array is rebuilt on every call, so slot data from an earlier calculation is
            // dropped.
            typeModelData.SlotModelDatas = new SlotModelData[typeModelData.NumberOfSlotRows];

            for (int i = 0; i < typeModelData.NumberOfSlotRows; i++)
            {
                typeModelData.SlotModelDatas[i] = new SlotModelData();
                // When no slot types are given, TypeOfSlots keeps whatever the SlotModelData
                // constructor set.
                if (_input.Slot.SlotTypes.Count > 0)
                    typeModelData.SlotModelDatas[i].TypeOfSlots = _input.Slot.SlotTypes[i];

                typeModelData.SlotModelDatas[i].Position = _input.Slot.SlotPositions[i];
                typeModelData.SlotModelDatas[i].SlotDepth = (double)_input.Slot.SlotDepth.GetParameter(i);
                typeModelData.SlotModelDatas[i].IsSlotReversed = _input.Slot.IsSlotReversed[i];
                // The direction depends on IsSlotReversed, so that flag has to be assigned on the
                // row first.
                typeModelData.SlotModelDatas[i].TangentialSlotsDirection =
                    GetTangentialSlotDirection(_input.Slot.TangentialSlotsDirections[i], typeModelData.SlotModelDatas[i].IsSlotReversed);
                // Every row's NumOfConnectedDisc list starts with a single 0 entry.
                typeModelData.SlotModelDatas[i].NumOfConnectedDisc.Add(0);

                // Кол-во
                if (typeModelData.NumberOfSlotRows == 0)
                {
                    typeModelData.SlotModelDatas[i].NumberOfSlots = 0;
                }
                else
                {
                    // Math.Round without a mode rounds halves to even, e.g. 3.6 gives 4 and 2.5
                    // gives 2.
                    typeModelData.SlotModelDatas[i].NumberOfSlots =
                    (int)Math.Round((double)_input.Slot.NumberOfSlots.GetParameter(i));
                }

                // Диаметр сечения
                typeModelData.SlotModelDatas[i].SlotDiameter_sD = (double)_input.Slot.SlotDiameter.GetParameter(i);

                // Диаметр расположения центров сечений	
                typeModelData.SlotModelDatas[i].SlotBasicDiameter_sBD = (double)_input.Slot.BasicSlotDiameter.GetParameter(i);

                // Only a row of round slots keeps the basic diameter; every other type resets it
                // to 0, because its outer and inner diameters come straight from input below.
                if (typeModelData.SlotModelDatas[i].TypeOfSlots != TypeOfSlots.Round)
                    typeModelData.SlotModelDatas[i].SlotBasicDiameter_sBD = 0;

                typeModelData.SlotModelDatas[i].FacetEdgeType = _input.Slot.SlotFacetEdgeTypes.ElementAt(i);

                // Only Rounded and Chamfered edges set FacetValue, from the radius list and the
                // facet list respectively; any other edge type leaves it at its default.
                if (typeModelData.SlotModelDatas[i].FacetEdgeType == FacetEdgeType.Rounded)
                {
                    typeModelData.SlotModelDatas[i].FacetValue = (double)_input.Slot.SlotRadiusesValue.GetParameter(i);
                }
                else if (typeModelData.SlotModelDatas[i].FacetEdgeType == FacetEdgeType.Chamfered)
                {
                    typeModelData.SlotModelDatas[i].FacetValue = (double)_input.Slot.SlotFacetValues.GetParameter(i);
                }

                // InRange is checked first and && short-circuits, so ElementAt runs only when
                // Utils.InRange accepts i for the flag list's length; a missing or cleared flag
                // gives an offset of 0.
                if (Utils.InRange(i, 0, _input.Slot.EnableSlotLeftOffset.Count()) && _input.Slot.EnableSlotLeftOffset.ElementAt(i))
                {
                    typeModelData.SlotModelDatas[i].SlotLeftOffset = (double)_input.Slot.SlotLeftOffset.GetParameter(i);
                }
                else
                {
                    typeModelData.SlotModelDatas[i].SlotLeftOffset = 0;
                }

                // Same rule as the left offset, using the right-side flag list and value list.
                if (Utils.InRange(i, 0, _input.Slot.EnableSlotRightOffset.Count()) && _input.Slot.EnableSlotRightOffset.ElementAt(i))
                {
                    typeModelData.SlotModelDatas[i].SlotRightOffset = (double)_input.Slot.SlotRightOffset.GetParameter(i);
                }
                else
                {
                    typeModelData.SlotModelDatas[i].SlotRightOffset = 0;
                }

                typeModelData.SlotModelDatas[i].Rounding = (double)_input.Slot.SlotRounding.GetParameter(i);
                // Facet is taken from the radius list for every edge type, unlike FacetValue
                // above.
                typeModelData.SlotModelDatas[i].Facet = (double)_input.Slot.SlotRadiusesValue.GetParameter(i);

                // Non-round rows take outer and inner diameters straight from input; round rows
                // derive them from the basic diameter kept above.
                if (typeModelData.SlotModelDatas[i].TypeOfSlots != TypeOfSlots.Round)
                {
                    typeModelData.SlotModelDatas[i].SlotOuterDiameter_sOD = (double)_input.Slot.OuterDiameter.GetParameter(i);
                    typeModelData.SlotModelDatas[i].SlotInnerDiameter_sID = (double)_input.Slot.InnerDiameter.GetParameter(i);
                }
                else
                {
                    // For a round row the section is centred on the basic diameter, e.g. basic 100
                    // and section diameter 10 give outer 110 and inner 90.
                    typeModelData.SlotModelDatas[i].SlotOuterDiameter_sOD =
                        typeModelData.SlotModelDatas[i].SlotBasicDiameter_sBD + typeModelData.SlotModelDatas[i].SlotDiameter_sD;
                    typeModelData.SlotModelDatas[i].SlotInnerDiameter_sID =
                        typeModelData.SlotModelDatas[i].SlotBasicDiameter_sBD - typeModelData.SlotModelDatas[i].SlotDiameter_sD;
                }

                // Расстояние между сечениями по внутреннему диаметру
                typeModelData.SlotModelDatas[i].SlotGapAtInnerDiameter_scID = (double)_input.Slot.InnerThickness.GetParameter(i);

                // Расстояние между сечениями по наружному диаметру
                typeModelData.SlotModelDatas[i].SlotGapAtOuterDiameter_scOD = (double)_input.Slot.OuterThickness.GetParameter(i);

                // Угол сечения
                typeModelData.SlotModelDatas[i].SlotStartAngle = (double)_input.Slot.StartAngle.GetParameter(i);

                // Дисковые связи
                typeModelData.SlotModelDatas[i].ConnectedDiskIds = _input.Slot.ConnectedDisks[i].ConnectedDiskIds;

                // Связи топологии, к которым относится данное сечение

                typeModelData.SlotModelDatas[i].ConnectionEdge.SetBooleanConnectionParameters(
                _input.Slot.SlotFacetEdgeTypes.ElementAt(i), 
                (double)_input.Slot.SlotFacetValues.GetParameter(i),
                (double)_input.Slot.SlotRadiusesValue.GetParameter(i));
            }

        }
        #region Strength
        /// <summary>
        /// Задает типовые нагрузки, воздействующие на колесо
        /// </summary>
        internal void CalculationStrengthTypeModelData(WheelTypeModelData typeModelData)
        {
            // The arrays are sized by NumberOfRims, but only index 0 receives the fixed loads
            // 1000, 200 and 50; other rims stay at 0. At least one rim must exist in both
            // NumberOfRims and RimModelDatas, or indexing [0] throws.
            typeModelData.CircumferentialForce = new double[typeModelData.NumberOfRims];
            typeModelData.AxialForce = new double[typeModelData.NumberOfRims];
            typeModelData.CompressiveForce = new double[typeModelData.NumberOfRims];
            typeModelData.DiameterOfForceOriginPoint = new double[typeModelData.NumberOfRims];
            typeModelData.CircumferentialForce[0] = 1000;
            typeModelData.AxialForce[0] = 200;
            typeModelData.CompressiveForce[0] = 50;
            // The point where the force acts on rim 0 lies on that rim's outer diameter.
            typeModelData.DiameterOfForceOriginPoint[0] = typeModelData.RimModelDatas[0].RimOuterDiameter_rOD;

        }

        #endregion
        #region Gears

        #endregion
        #endregion

        #region Update Methods

        /// <summary>
        /// Shifts axial origins so the leftmost extent of any hub or rim lands at X = 0, stores the
        /// shift in UniversalOffsetX, then places OriginPoint at the leading binding owner's
        /// origin.
        /// </summary>
        internal void CalculationUniversalOffset(WheelTypeModelData typeModelData)
        {
            // Called only after the shift, so it returns the owner's already shifted origin X;
            // with no leading binding the origin point stays at X = 0.
            Double GetOriginPointOffsetX()
            {
                WheelBinding bm = _input.Model.BindingMaster.LeadingBinding;
                if (bm != null)
                {
                    if (bm.Owner == WheelEntity.Hub)
                    {
                        return typeModelData.HubModelDatas[_input.Hub.GetIndexById(bm.OwnerId)].HubOriginXValue;
                    }
                    else
                    {
                        // Any binding owner other than Hub is looked up among the rims.
                        return typeModelData.RimModelDatas[_input.Rim.GetIndexById(bm.OwnerId)].RimOriginXValue;
                    }
                }
                else return 0;     
            }
            // Starts at double.MaxValue so the first hub or rim always lowers it; with no hubs and
            // no rims it stays double.MaxValue, and that value is what gets stored and subtracted.
            double constraintOffset = double.MaxValue;
            foreach (HubModelData hd in typeModelData.HubModelDatas)
            {
                // A reversed hub extends to the left of its origin, so its leftmost X is origin
                // minus length.
                if (hd.IsHubReversed)
                {
                    if (hd.HubOriginXValue - hd.HubLength_hL < constraintOffset)
                        constraintOffset = hd.HubOriginXValue - hd.HubLength_hL;
                }
                else
                {
                    if (hd.HubOriginXValue < constraintOffset)
                        constraintOffset = hd.HubOriginXValue;
                }
            }
            foreach (RimModelData rm in typeModelData.RimModelDatas)
            {
                // Same rule for rims; e.g. a reversed rim at 10 with length 40 reaches -30 and an
                // unreversed hub at 5 reaches 5, so the offset is -30 and those origins become 40
                // and 35.
                if (rm.IsGearCrownReversed)
                {
                    if (rm.RimOriginXValue - rm.RimLength_rL < constraintOffset)
                        constraintOffset = rm.RimOriginXValue - rm.RimLength_rL;
                }
                else
                {
                    if (rm.RimOriginXValue < constraintOffset)
                        constraintOffset = rm.RimOriginXValue;
                }
            }
            typeModelData.UniversalOffsetX = constraintOffset;
            for (int i = 0; i < typeModelData.HubModelDatas.Length; i++)
            {
                typeModelData.HubModelDatas[i].HubOriginXValue -= constraintOffset;
            }
            for (int i = 0; i < typeModelData.RimModelDatas.Length; i++)
            {
                typeModelData.RimModelDatas[i].RimOriginXValue -= constraintOffset;
            }
            // Disks and spokes take no part in finding the minimum but are shifted by the same
            // amount, so they keep their positions relative to hubs and rims.
            for (int i = 0; i < typeModelData.DiskModelDatas.Length; i++)
            {
                typeModelData.DiskModelDatas[i].DiskOriginXValue -= constraintOffset;
            }
            for (int i = 0; i < typeModelData.SpokeModelDatas.Length; i++)
            {
                typeModelData.SpokeModelDatas[i].SpokeOriginXValue -= constraintOffset;
            }
            typeModelData.OriginPoint = new Point2D(GetOriginPointOffsetX(), 0);
        }

        #endregion
        #region EntitiesSort
        /// <summary>
        /// Fills the four sorted index lists in turn; each list is only appended to here, never
        /// cleared, so a second call adds the indexes again.
        /// </summary>
        internal void SortEntities(WheelTypeModelData typeModelData)
        {
            GetSortedHubsIndexes(typeModelData);
            GetSortedRimsIndexes(typeModelData);
            GetSortedDisksIndexes(typeModelData);
            GetSortedSpokeRowsIndexes(typeModelData);
        }

        /// <summary>
        /// Orders hub indexes by absolute axial offset, the sum of OffsetsX and BindingOffsetsX at
        /// the same index; BindingOffsetsX needs at least as many parameters as OffsetsX.
        /// </summary>
        internal void GetSortedHubsIndexes(WheelTypeModelData typeModelData)
        {
            Dictionary<int, double> HubsOffsetsXAbsolute = new Dictionary<int, double>();

            for (int i = 0; i < _input.Hub.OffsetsX.Parameters.Count(); i++)
            {
                HubsOffsetsXAbsolute.Add(i, (double)_input.Hub.OffsetsX.Parameters.ElementAt(i) + (double)_input.Hub.BindingOffsetsX.Parameters.ElementAt(i));
            }

            // Ascending by absolute offset, e.g. offsets 30, 10, 20 for hubs 0, 1, 2 append 1, 2,
            // 0.
            foreach (var val in HubsOffsetsXAbsolute.OrderBy(entry => entry.Value))
            {
                typeModelData.SortedHubsIndexes.Add(val.Key);
            }

        }

        /// <summary>
        /// Same ordering as for hubs, applied to rim offsets and SortedRimsIndexes.
        /// </summary>
        internal void GetSortedRimsIndexes(WheelTypeModelData typeModelData)
        {
            Dictionary<int, double> RimOffsetsXAbsolute = new Dictionary<int, double>();
            for (int i = 0; i < _input.Rim.OffsetsX.Parameters.Count(); i++)
            {
                RimOffsetsXAbsolute.Add(i, (double)_input.Rim.OffsetsX.Parameters.ElementAt(i) + (double)_input.Rim.BindingOffsetsX.Parameters.ElementAt(i));
            }
            foreach (var val in RimOffsetsXAbsolute.OrderBy(entry => entry.Value))
            {
                typeModelData.SortedRimsIndexes.Add(val.Key);
            }

        }

        /// <summary>
        /// Same ordering as for hubs, applied to disk offsets and SortedDisksIndexes.
        /// </summary>
        internal void GetSortedDisksIndexes(WheelTypeModelData typeModelData)
        {
            Dictionary<int, double> DisksOffsetsXAbsolute = new Dictionary<int, double>();
            for (int i = 0; i < _input.Disk.OffsetsX.Parameters.Count(); i++)
            {
                DisksOffsetsXAbsolute.Add(i, (double)_input.Disk.OffsetsX.Parameters.ElementAt(i) + (double)_input.Disk.BindingOffsetsX.Parameters.ElementAt(i));
            }
            foreach (var val in DisksOffsetsXAbsolute.OrderBy(entry => entry.Value))
            {
                typeModelData.SortedDisksIndexes.Add(val.Key);
            }
        }

        /// <summary>
        /// Same ordering as for hubs, applied to spoke row offsets and SortedSpokeRowsIndexes.
        /// </summary>
        internal void GetSortedSpokeRowsIndexes(WheelTypeModelData typeModelData)
        {
            Dictionary<int, double> spokeOffsetsXAbsolute = new Dictionary<int, double>();
            for (int i = 0; i < _input.Spokes.OffsetsX.Parameters.Count(); i++)
            {
                spokeOffsetsXAbsolute.Add(i, (double)_input.Spokes.OffsetsX.Parameters.ElementAt(i) + (double)_input.Spokes.BindingOffsetsX.Parameters.ElementAt(i));
            }
            foreach (var val in spokeOffsetsXAbsolute.OrderBy(entry => entry.Value))
            {
                typeModelData.SortedSpokeRowsIndexes.Add(val.Key);
            }
        }

        #endregion
        #region Model

        internal void UpdateHubs(WheelTypeModelData typeModelData)
        {
        }

        internal void UpdateRims(WheelTypeModelData typeModelData)
        {
        }

        /// <summary>
        /// Both passes go through the same ConnectDisk methods, with nearest-entity snapping done
        /// before snapping to selected entities.
        /// </summary>
        internal void DisksSnap(WheelTypeModelData typeModelData)
        {
            SnapDisksToNearest(typeModelData);
            SnapDisksToSelected(typeModelData);
        }

        /// <summary>
        /// Runs only when there is exactly one hub: it widens that hub's axial span to cover every
        /// rim that ConnectedToHub accepts, then writes the new origin and length back into the hub
        /// input parameters.
        /// </summary>
        internal void HubGeometryCorrection(BaseWheelInput input, WheelTypeModelData modelData)
        {
            // A rim qualifies only if it is Single and both its disk and spoke connection lists
            // are empty.
            bool ConnectedToHub(int rimIndex)
            {
                if (modelData.RimModelDatas[rimIndex].ConnectedDisks.Count == 0 && 
                    modelData.RimModelDatas[rimIndex].ConnectedSpokes.Count == 0 && 
                    modelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
                {
                    return true;
                }
                return false;
            }

            if (modelData.HubModelDatas.Length != 1)
                return;
            // The bounds start from the hub's own span, so the hub can only grow; e.g. hub 0..50
            // and a qualifying rim at -10 with length 80 give origin -10 and length 80.
            double maxXOriginPoint = modelData.HubModelDatas[0].HubOriginXValue;
            double maxXEndPoint = maxXOriginPoint + modelData.HubModelDatas[0].HubLength_hL;
            double minXOriginPoint = maxXOriginPoint;
            double rimOriginPoint = 0;
            double rimEndPoint = 0;



            for (int i = 0; i < modelData.RimModelDatas.Length; i++)
            {
                if(ConnectedToHub(i))
                {
                    rimOriginPoint = modelData.RimModelDatas[i].RimOriginXValue;
                    rimEndPoint = modelData.RimModelDatas[i].RimLength_rL + modelData.RimModelDatas[i].RimOriginXValue;
                    if (minXOriginPoint > rimOriginPoint)
                        minXOriginPoint = rimOriginPoint;
                    if (maxXEndPoint < rimEndPoint)
                        maxXEndPoint = rimEndPoint;
                }
            }
            modelData.HubModelDatas[0].HubOriginXValue = minXOriginPoint;
            modelData.HubModelDatas[0].HubLength_hL = maxXEndPoint - minXOriginPoint;
            // The corrected values also go into _input, so later reads of hub parameter 0 for
            // offset and length see them.
            _input.Hub.OffsetsX.GetParameter(0).Value = modelData.HubModelDatas[0].HubOriginXValue;
            _input.Hub.Lengths.GetParameter(0).Value = modelData.HubModelDatas[0].HubLength_hL;
        }

        /// <summary>
        /// For each disk flagged to snap, picks the hub and/or rim whose axial centre is nearest
        /// the disk's centre and connects the disk to it on connection edge 0.
        /// </summary>
        internal void SnapDisksToNearest(WheelTypeModelData typeModelData)
        {
            int connectionEdgeByDefault = 0;

            if (typeModelData.NumberOfDisks == 0)
                return;

            for (int currentDiskIndex = 0; currentDiskIndex < typeModelData.NumberOfDisks; currentDiskIndex++)
            {
                if (typeModelData.DiskModelDatas[currentDiskIndex].SnapToNearestHub)
                {
                    // With no hubs the search loop is skipped and index 0 is still passed to
                    // ConnectDiskToHub.
                    int closestHubIndex = 0;
                    double currentShortestDistance = double.MaxValue;
                    for (int hubItr = 0; hubItr < typeModelData.NumberOfHubs; hubItr++)
                    {
                        // Distance between centres, disk origin plus half its width against hub
                        // origin from GetHubXOriginValue plus half its length; e.g. a disk at 20
                        // with width 10 (centre 25) against hubs centred at 30 and 22 picks the
                        // second, distance 3.
                        double distance = Math.Abs((
                            typeModelData.DiskModelDatas[currentDiskIndex].DiskOriginXValue +
                            typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2.0) - (
                            typeModelData.HubModelDatas[hubItr].GetHubXOriginValue() +
                            typeModelData.HubModelDatas[hubItr].HubLength_hL / 2.0));
                        // Strict < keeps the lower index when two hubs are equally near.
                        if (distance < currentShortestDistance)
                        {
                            closestHubIndex = hubItr;
                            currentShortestDistance = distance;
                        }
                    }
                    ConnectDiskToHub(typeModelData, closestHubIndex, connectionEdgeByDefault, currentDiskIndex);

                    // The rim step is nested here and repeated in the else-if below, so a disk
                    // flagged for rims is handled whether or not it also snaps to a hub, and the
                    // hub link is always made first.
                    if (typeModelData.DiskModelDatas[currentDiskIndex].SnapToNearestRim)
                    {
                        int closestRimIndex = 0;
                        currentShortestDistance = int.MaxValue;

                        for (int rimItr = 0; rimItr < typeModelData.NumberOfRims; rimItr++)
                        {
                            double distance = Math.Abs((
                                typeModelData.DiskModelDatas[currentDiskIndex].DiskOriginXValue +
                                typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2.0) - (
                                typeModelData.RimModelDatas[rimItr].GetRimXOriginValue() +
                                typeModelData.RimModelDatas[rimItr].RimLength_rL / 2.0));
                            if (distance < currentShortestDistance)
                            {
                                closestRimIndex = rimItr;
                                currentShortestDistance = distance;
                            }

                        }

                        // A Single rim takes the disk directly; any other rim type passes it to
                        // its first connected inner rim, where FirstOrDefault yields the element
                        // type's default if that list is empty.
                        if (typeModelData.RimModelDatas[closestRimIndex].TypeOfRim == TypeOfRim.Single)
                        {
                            ConnectDiskToRim(typeModelData, closestRimIndex, currentDiskIndex);

                        }
                        else
                        {
                            ConnectDiskToInnerRim(typeModelData, typeModelData.RimModelDatas[closestRimIndex].ConnectedInnerRims.FirstOrDefault(), currentDiskIndex);
                        }

                    }
                }
                else if (typeModelData.DiskModelDatas[currentDiskIndex].SnapToNearestRim)
                {
                    int closestRimIndex = 0;
                    double currentShortestDistance = int.MaxValue;

                    for (int rimItr = 0; rimItr < typeModelData.NumberOfRims; rimItr++)
                    {
                        double distance = Math.Abs((
                            typeModelData.DiskModelDatas[currentDiskIndex].DiskOriginXValue +
                            typeModelData.DiskModelDatas[currentDiskIndex].DiskWidth_dW / 2.0) - (
                            typeModelData.RimModelDatas[rimItr].GetRimXOriginValue() +
                            typeModelData.RimModelDatas[rimItr].RimLength_rL / 2.0));
                        if (distance < currentShortestDistance)
                        {
                            closestRimIndex = rimItr;
                            currentShortestDistance = distance;
                        }

                    }

                    if (typeModelData.RimModelDatas[closestRimIndex].TypeOfRim == TypeOfRim.Single)
                    {
                        ConnectDiskToRim(typeModelData, closestRimIndex, currentDiskIndex);

                    }
                    else
                    {
                        ConnectDiskToInnerRim(typeModelData, typeModelData.RimModelDatas[closestRimIndex].ConnectedInnerRims.FirstOrDefault(), currentDiskIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Connects each disk whose connection type is BySelection to the hub and/or rim given by
        /// its stored ids, using connection edge 0 for hubs.
        /// </summary>
        internal void SnapDisksToSelected(WheelTypeModelData typeModelData)
        {
            int connectionEdgeByDefault = 0;

            if (typeModelData.NumberOfDisks == 0)
                return;

            for (int currentDiskIndex = 0; currentDiskIndex < typeModelData.NumberOfDisks; currentDiskIndex++)
            {
                if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToHub == TypeOfDiskConnectionToEntity.BySelection)
                {
                    int hubId = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedHubId;
                    // Ids are mapped to array indexes through typeModelData rather than through
                    // _input.
                    int hubIndex = typeModelData.GetHubIndexById(hubId);

                    ConnectDiskToHub(typeModelData, hubIndex, connectionEdgeByDefault, currentDiskIndex);

                    // As in SnapDisksToNearest, the rim branch is repeated in the else-if, so rim
                    // selection is handled independently of the hub setting.
                    if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToRim == TypeOfDiskConnectionToEntity.BySelection)
                    {
                        int rimId = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRimId;
                        int rimIndex = typeModelData.GetRimIndexById(rimId);

                        // Single rims connect directly; other rim types connect through the rim's
                        // first inner rim.
                        if (typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
                        {
                            ConnectDiskToRim(typeModelData, rimIndex, currentDiskIndex);
                        }
                        else
                        {
                            ConnectDiskToInnerRim(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault(), currentDiskIndex);
                        }
                    }
                }
                else if (typeModelData.DiskModelDatas[currentDiskIndex].TypeOfDiskConnectionToRim == TypeOfDiskConnectionToEntity.BySelection)
                {
                    int rimId = typeModelData.DiskModelDatas[currentDiskIndex].ConnectedRimId;
                    int rimIndex = typeModelData.GetRimIndexById(rimId);

                    if (typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
                    {
                        ConnectDiskToRim(typeModelData, rimIndex, currentDiskIndex);
                    }
                    else
                    {
                        ConnectDiskToInnerRim(typeModelData, typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.FirstOrDefault(), currentDiskIndex);
                    }
                }

            }
        }

        /// <summary>
        /// Positions and sizes each disk from its ConnectedHubs and ConnectedRims lists, so only
        /// links already recorded affect the result.
        /// </summary>
        internal void CalculateDiskPosition(WheelTypeModelData typeModelData)
        {
            if (typeModelData.NumberOfDisks == 0)
                return;

            for (int diskItr = 0; diskItr < typeModelData.NumberOfDisks; diskItr++)
            {
                bool ConnectedToHub = typeModelData.DiskModelDatas[diskItr].ConnectedHubs.Count > 0;
                bool ConnectedToRim = typeModelData.DiskModelDatas[diskItr].ConnectedRims.Count > 0;

                int hubIndex;
                int rimIndex;

                if (ConnectedToHub)
                {
                    // Only the first connected hub is used, through its EntityIndex.
                    hubIndex = typeModelData.DiskModelDatas[diskItr].ConnectedHubs.FirstOrDefault().EntityIndex;
                    // Centres the disk on the hub, e.g. hub origin 0 with length 60 (centre 30)
                    // and disk width 10 give disk origin 25.
                    typeModelData.DiskModelDatas[diskItr].DiskOriginXValue = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() 
                        + typeModelData.HubModelDatas[hubIndex].HubLength_hL / 2 
                        - typeModelData.DiskModelDatas[diskItr].DiskWidth_dW / 2;
                    // The disk's inner diameter meets the hub's outer diameter.
                    typeModelData.DiskModelDatas[diskItr].DiskInnerDiameter_dID = typeModelData.HubModelDatas[hubIndex].HubOuterDiameter_hOD;
                    // The computed origin is also written back into the disk's OffsetsX input
                    // parameter.
                    _input.Disk.OffsetsX.Parameters[diskItr].Set(typeModelData.DiskModelDatas[diskItr].DiskOriginXValue);

                    if (ConnectedToRim)
                    {
                        // Only the first connected rim is used; ConnectedRims holds rim indexes
                        // directly.
                        rimIndex = typeModelData.DiskModelDatas[diskItr].ConnectedRims.FirstOrDefault();
                        // The disk's outer diameter meets the inner diameter of the rim, or of its
                        // first inner rim when the rim is not Single.
                        if (typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
                        {
                            typeModelData.DiskModelDatas[diskItr].DiskOuterDiameter_dOD = typeModelData.RimModelDatas[rimIndex].RimInnerDiameter_rID;
                        }
                        else
                        {
                            typeModelData.DiskModelDatas[diskItr].DiskOuterDiameter_dOD = typeModelData.InnerRimModelDatas[typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims[0]].InnerRimInnerDiameter_rID;
                        }
                        // Slope in degrees, with rise equal to half the diameter difference and
                        // run equal to the axial distance from hub centre to rim centre; e.g.
                        // diameters 200 and 100 (rise 50) with centres at 30 and 80 (run 50) give
                        // 45 degrees.
                        typeModelData.DiskModelDatas[diskItr].DiskSlopeAngle_dSA = Utilities.ToDegrees(Math.Atan2(
                            (typeModelData.DiskModelDatas[diskItr].DiskOuterDiameter_dOD - typeModelData.DiskModelDatas[diskItr].DiskInnerDiameter_dID) / 2,
                            typeModelData.RimModelDatas[rimIndex].GetRimXOriginValue() + typeModelData.RimModelDatas[rimIndex].RimLength_rL / 2
                            - (typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() + typeModelData.HubModelDatas[hubIndex].HubLength_hL / 2)));
                    }
                }
                else if (ConnectedToRim)
                {
                    // A disk linked only to a rim gets only its outer diameter; its origin and
                    // inner diameter keep their current values.
                    rimIndex = typeModelData.DiskModelDatas[diskItr].ConnectedRims.FirstOrDefault();
                    if (typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Single)
                    {
                        typeModelData.DiskModelDatas[diskItr].DiskOuterDiameter_dOD = typeModelData.RimModelDatas[rimIndex].RimInnerDiameter_rID;
                    }
                    else
                    {
                        typeModelData.DiskModelDatas[diskItr].DiskOuterDiameter_dOD = typeModelData.InnerRimModelDatas[typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims[0]].InnerRimInnerDiameter_rID;
                    }
                }

                // Runs for every disk, connected or not, so the construction lines match whatever
                // values were just set.
                typeModelData.DiskModelDatas[diskItr].RecalculateConstructionLines();
            }
        }

        /// <summary>
        /// ConnectHubsToRims reads the rims' disk and spoke connection lists, so it runs after the
        /// disk and spoke passes; planar spokes are linked to disks last.
        /// </summary>
        internal void ConnectionBuilder(WheelTypeModelData typeModelData)
        {
            ConnectDisksToHubs(typeModelData);
            ConnectDisksToRims(typeModelData);
            ConnectSpokesToHubs(typeModelData);
            ConnectSpokesToRims(typeModelData);
            ConnectHubsToRims(typeModelData);
            ConnectPlanarSpokesToDisks(typeModelData);
        }

        /// <summary>
        /// Links each hub to each rim it intersects, as long as no disk or spoke is connected to
        /// that rim; non-Single rims are linked through their first inner rim.
        /// </summary>
        internal void ConnectHubsToRims(WheelTypeModelData typeModelData)
        {
            // Connection type 0 is the geometric one. The flag is cleared for every rim first and
            // then set for each rim that any hub connects to.
            int connectionGeometryType = 0; // Тип соединения - геометрическое
            bool connectionIsSetted;

            for (int rimItr = 0; rimItr < typeModelData.NumberOfRims; rimItr++)
                _input.Rim.IsRimConnectedToHub.Set(rimItr, connectionGeometryType, false);

            for (int hubItr = 0; hubItr < typeModelData.NumberOfHubs; hubItr++)
            {
                for (int rimItr = 0; rimItr < typeModelData.NumberOfRims; rimItr++)
                {
                    // Reset for each pair; since this loop only ever sets the flag to true, one
                    // connecting hub is enough to mark the rim.
                    connectionIsSetted = false;

                    if (AreHubAndRimIntersected(typeModelData, hubItr, rimItr))
                    {
                        if (!IsThereAnEntityBetweenHubAndRim(typeModelData, hubItr, rimItr))
                        {
                            connectionIsSetted = true;
                            if (typeModelData.RimModelDatas[rimItr].TypeOfRim == TypeOfRim.Single)
                            {
                                ConnectHubAndRim(typeModelData, hubItr, rimItr);
                            }
                            else
                            {
                                // ConnectedInnerRims must have at least one entry for a non-Single
                                // rim here.
                                int innerRimIndex = typeModelData.RimModelDatas[rimItr].ConnectedInnerRims[0];
                                ConnectHubAndInnerRim(typeModelData, hubItr, innerRimIndex);
                            }
                        }

                    }

                    if (connectionIsSetted)
                        _input.Rim.IsRimConnectedToHub.Set(rimItr, connectionGeometryType, connectionIsSetted);
                }

            }
        }

        /// <summary>
        /// Treats a rim as blocked when disks or spokes are already connected to it: a Compound rim
        /// is judged by its first inner rim's lists, any other type by its own.
        /// </summary>
        internal bool IsThereAnEntityBetweenHubAndRim(WheelTypeModelData typeModelData, int hubIndex, int rimIndex)
        {
            int innerRimIndex = -1;
            if (typeModelData.RimModelDatas[rimIndex].TypeOfRim == TypeOfRim.Compound)
            {
                innerRimIndex = typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims[0];

                return typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks.Count != 0 
                    || typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedSpokes.Count != 0;
            }
            else
            {
                return typeModelData.RimModelDatas[rimIndex].ConnectedSpokes.Count != 0 
                    || typeModelData.RimModelDatas[rimIndex].ConnectedDisks.Count != 0;
            }

        }

        internal bool AreHubAndRimIntersected(WheelTypeModelData typeModelData, int hubIndex, int rimIndex)
        {
            // The hub's axial interval is widened by PrecisionAllowance on both sides; a reversed
            // hub runs leftwards from its origin, e.g. origin 100 and length 40 give about
            // 100..140 normally and 60..100 reversed.
            double xLeftLimit = typeModelData.HubModelDatas[hubIndex].HubOriginXValue - WheelConstants.PrecisionAllowance;
            double xRightLimit = typeModelData.HubModelDatas[hubIndex].HubOriginXValue + typeModelData.HubModelDatas[hubIndex].HubLength_hL + WheelConstants.PrecisionAllowance;
            if (typeModelData.HubModelDatas[hubIndex].IsHubReversed == true)
            {
                xLeftLimit = typeModelData.HubModelDatas[hubIndex].HubOriginXValue - typeModelData.HubModelDatas[hubIndex].HubLength_hL - WheelConstants.PrecisionAllowance;
                xRightLimit = typeModelData.HubModelDatas[hubIndex].HubOriginXValue + WheelConstants.PrecisionAllowance;
            }

            //true, если есть пересечение, false, если границы совпадают (по сути не пересекаются), и не рассматриваем ситуацию, когда далеко друг от друга

            Point2D intersectionPoint;

            // Both constrained intersections must succeed: the rim's inner construction line
            // against its left line and against its right line, each bounded by the hub limits;
            // the computed points are discarded.
            if (Point2D.LinesIntersectionWithConstrain(
                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine,
                    typeModelData.RimModelDatas[rimIndex].ConnectionLeftConstructionLine,
                    out intersectionPoint, xLeftLimit, xRightLimit)
                && Point2D.LinesIntersectionWithConstrain(
                    typeModelData.RimModelDatas[rimIndex].ConnectionInnerConstructionLine, 
                    typeModelData.RimModelDatas[rimIndex].ConnectionRightConstructionLine,
                    out intersectionPoint, xLeftLimit, xRightLimit))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Records the link on both sides so each entity can find the other; nothing checks for a
        /// duplicate entry.
        /// </summary>
        internal void ConnectHubAndRim(WheelTypeModelData typeModelData, int hubIndex, int rimIndex)
        {
            typeModelData.RimModelDatas[rimIndex].ConnectedHubs.Add(hubIndex);
            typeModelData.HubModelDatas[hubIndex].ConnectedRims.Add(rimIndex);
        }

        /// <summary>
        /// Same two-sided record, but the rimIndex argument here indexes InnerRimModelDatas.
        /// </summary>
        internal void ConnectHubAndInnerRim(WheelTypeModelData typeModelData, int hubIndex, int rimIndex)
        {
            typeModelData.InnerRimModelDatas[rimIndex].ConnectedHubs.Add(hubIndex);
            typeModelData.HubModelDatas[hubIndex].ConnectedInnerRims.Add(rimIndex);
        }

        /// <summary>
        /// Tests every disk against every hub, so one disk may connect to several hubs; each link
        /// also connects that disk's planar spoke row to the hub.
        /// </summary>
        internal void ConnectDisksToHubs(WheelTypeModelData typeModelData)
        {
            int connection_edge_index = 0;

            if (typeModelData.NumberOfDisks == 0)
                return;

            for (int diskItr = 0; diskItr < typeModelData.NumberOfDisks; diskItr++)
            {
                for (int hubItr = 0; hubItr < typeModelData.NumberOfHubs; hubItr++)
                {
                    // -1 means no contact; any other value is the connection edge to use.
                    connection_edge_index = AreHubAndDiskIntersected(typeModelData, hubItr, diskItr);
                    if (connection_edge_index != -1)
                    {
                        ConnectDiskToHub(typeModelData, hubItr, connection_edge_index, diskItr);
                        ConnectPlanarSpokeRowToHub(typeModelData, hubItr, diskItr);
                    }
                }
            }
        }

        /// <summary>
        /// Returns connection edge 0 when the disk's left and right construction lines both meet
        /// the hub's outer construction lines within the hub's axial limits, and -1 otherwise; a
        /// negative hub index returns -1 at once.
        /// </summary>
        internal int AreHubAndDiskIntersected(WheelTypeModelData typeModelData, int hubIndex, int diskIndex)
        {
            int connection_edge_index = -1;
            if (hubIndex < 0)
                return connection_edge_index;

            double xLeftLimit = 0, xRightLimit = 0;

            // Unlike AreHubAndRimIntersected, the limits come from GetHubXOriginValue and always
            // extend rightwards by the hub length.
            xLeftLimit = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() - WheelConstants.PrecisionAllowance;
            xRightLimit = typeModelData.HubModelDatas[hubIndex].GetHubXOriginValue() + typeModelData.HubModelDatas[hubIndex].HubLength_hL + WheelConstants.PrecisionAllowance;


            Point2D intersectionPoint;

            // The disk's left line is tested against the hub's first outer construction line and
            // its right line against the last; with a single outer line both tests use the same
            // line.
            bool isLeftLineNotExceedLimit = Point2D.LinesIntersectionWithConstrain(
                typeModelData.DiskModelDatas[diskIndex].ConnectionLeftConstructionLine,
                typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.FirstOrDefault(),
                out intersectionPoint, xLeftLimit, xRightLimit);
            bool isRightLineNotExceedLimit = Point2D.LinesIntersectionWithConstrain(
                typeModelData.DiskModelDatas[diskIndex].ConnectionRightConstructionLine,
                typeModelData.HubModelDatas[hubIndex].ConnectionOuterConstructionLine.LastOrDefault(),
                out intersectionPoint, xLeftLimit, xRightLimit);

            if (isLeftLineNotExceedLimit && isRightLineNotExceedLimit)
                connection_edge_index = 0;

            return connection_edge_index;
        }
        #endregion Update Methods
    }
}
