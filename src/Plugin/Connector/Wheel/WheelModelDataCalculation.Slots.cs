using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    partial class WheelModelDataCalculation
    {
        /// <summary>
        /// Builds the extrusion profile of every slot. Slots without a master disk (index -1) are
        /// left without a profile, as UpdateSlotGeometry skips them too. Returns false when any
        /// slot profile could not be built; the other slots are still built.
        /// </summary>
        internal bool CreateSlotGeometry(WheelTypeModelData typeModelData)
        {
            SlotOutParameters = new ExtrusionEntityOutParameters[WheelAssembly_wA.Slots.Length];
            bool isOk = true;

            for (int slotIndex = 0; slotIndex < WheelAssembly_wA.Slots.Length; slotIndex++)
            {
                SlotOutParameters[slotIndex] = new ExtrusionEntityOutParameters
                {
                    MergeIntoOneEntity = typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.BooleanGeneration
                };

                var slot = WheelAssembly_wA.Slots[slotIndex];
                if (slot.MasterEntity == null || slot.MasterEntity.Index == -1)
                    continue;

                if (!slot.CalculationSlotOutParameters())
                    isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// Slopes of the inner rim toward its first and last connected disks, built like the disk
        /// slopes of a single rim: the inner rim surface runs at the pattern taper from its ends
        /// until it meets the outer connection line of the first and last disk, and those disks
        /// are moved to the same points. Welded wheels are left unchanged.
        /// </summary>
        internal UpdateGeometryResult AddSlopesForDisksToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            if (typeModelData.TypeOfWheelCreation == TypeOfWheelCreation.Welded) return UpdateGeometryResult.Ok;

            if (typeModelData.PatternTaper < 0 || typeModelData.PatternTaper > 80)
                return UpdateGeometryResult.PatternSlopeError;

            for (int i = 0; i < WheelAssembly_wA.numberOfRims; i++)
            {
                int rimIndex = typeModelData.SortedRimsIndexes[i];
                if (typeModelData.RimModelDatas[rimIndex].TypeOfRim != TypeOfRim.Compound
                    || typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.Count == 0)
                    continue;

                int innerRimIndex = typeModelData.RimModelDatas[rimIndex].ConnectedInnerRims.First();
                int disksCount = typeModelData.InnerRimModelDatas[innerRimIndex].ConnectedDisks.Count;
                if (disksCount == 0)
                    continue;

                // Section 0 holds the start point, two inserted points per connected disk and the
                // end point, so the end point has the index 1 + 2 * disks.
                int endIndex = 1 + 2 * disksCount;
                int firstDiskIndex = GetFirstConnectedDiskToInnerRim(typeModelData, innerRimIndex);
                int lastDiskIndex = GetLastConnectedDiskToInnerRim(typeModelData, innerRimIndex);

                var innerRim = WheelAssembly_wA.InnerRims[innerRimIndex];
                var section = innerRim.Parameters.RotationEntitySections.ElementAt(0).Section;
                double offsetX = innerRim.InnerRimOriginXOffsetValue_rOXOV;
                var firstDisk = WheelAssembly_wA.Disks[firstDiskIndex];
                var lastDisk = WheelAssembly_wA.Disks[lastDiskIndex];
                var firstDiskSection = firstDisk.Parameters.RotationEntitySections.ElementAt(0).Section;
                var lastDiskSection = lastDisk.Parameters.RotationEntitySections.ElementAt(0).Section;

                Point2D.LinesIntersection(
                    new ConstructionLine(new Point2D(section.ElementAt(0).X + offsetX, section.ElementAt(0).Z), -typeModelData.PatternTaper),
                    typeModelData.DiskModelDatas[firstDiskIndex].ConnectionLeftConstructionLine,
                    out Point2D intersectionPoint);
                if (intersectionPoint == null)
                    return UpdateGeometryResult.PatternSlopeError;

                // The inner rim and the first disk meet in one point, each in its own local X.
                section.ElementAt(1).X = intersectionPoint.X - offsetX;
                section.ElementAt(1).Z = intersectionPoint.Y;
                firstDiskSection.ElementAt(0).X = intersectionPoint.X - firstDisk.DiskOriginXOffsetValue_dOXOV;
                firstDiskSection.ElementAt(0).Z = intersectionPoint.Y;
                firstDiskSection.ElementAt(4).X = intersectionPoint.X - firstDisk.DiskOriginXOffsetValue_dOXOV;
                firstDiskSection.ElementAt(4).Z = intersectionPoint.Y;
                if (disksCount >= 2)
                {
                    section.ElementAt(2).X = firstDiskSection.ElementAt(1).X - offsetX + firstDisk.DiskOriginXOffsetValue_dOXOV;
                }

                Point2D.LinesIntersection(
                    new ConstructionLine(new Point2D(section.ElementAt(endIndex).X + offsetX, section.ElementAt(endIndex).Z), 180 + typeModelData.PatternTaper),
                    typeModelData.DiskModelDatas[lastDiskIndex].ConnectionRightConstructionLine,
                    out intersectionPoint);
                if (intersectionPoint == null)
                    return UpdateGeometryResult.PatternSlopeError;

                section.ElementAt(endIndex - 1).X = intersectionPoint.X - offsetX;
                section.ElementAt(endIndex - 1).Z = intersectionPoint.Y;
                lastDiskSection.ElementAt(1).X = intersectionPoint.X - lastDisk.DiskOriginXOffsetValue_dOXOV;
                lastDiskSection.ElementAt(1).Z = intersectionPoint.Y;
                if (disksCount >= 2)
                {
                    section.ElementAt(endIndex - 2).X = lastDiskSection.ElementAt(0).X - offsetX + lastDisk.DiskOriginXOffsetValue_dOXOV;
                }

                // The disk profiles were edited, so a disk left invalid by the taper is reported
                // as a slope error.
                if (!firstDisk.AreParametersCorrect() || !lastDisk.AreParametersCorrect())
                    return UpdateGeometryResult.PatternSlopeError;
            }

            return UpdateGeometryResult.Ok;
        }

        /// <summary>
        /// Edge of the inner rim at both ends of its inner surface (corners 7 and 1), taken from the
        /// inner rim's facet type and value. FacetEdgeType.None leaves the profile as it is. All
        /// inner rims are processed before a failed facet is reported.
        /// </summary>
        internal UpdateGeometryResult AddFacetsToInnerRimGeometry(WheelTypeModelData typeModelData)
        {
            bool isOk = true;
            for (int innerRimIndex = 0; innerRimIndex < WheelAssembly_wA.numberOfInnerRims; innerRimIndex++)
            {
                var modelData = typeModelData.InnerRimModelDatas[innerRimIndex];
                var innerRim = WheelAssembly_wA.InnerRims[innerRimIndex];
                if (modelData.FacetValue < 0)
                    return UpdateGeometryResult.FacetError;

                switch (modelData.FacetEdgeType)
                {
                    case FacetEdgeType.Rounded:
                        isOk &= innerRim.AddRounding(7, modelData.FacetValue);
                        isOk &= innerRim.AddRounding(1, modelData.FacetValue);
                        break;
                    case FacetEdgeType.Chamfered:
                        isOk &= innerRim.AddChamfer(7, modelData.FacetValue, modelData.FacetValue);
                        isOk &= innerRim.AddChamfer(1, modelData.FacetValue, modelData.FacetValue);
                        break;
                }
            }

            return isOk ? UpdateGeometryResult.Ok : UpdateGeometryResult.FacetError;
        }
    }
}
