/*
 * Places and orients the pinion and gear 3D fragments of a gear pair by giving them LCS fixings
 * and named transformation groups. The constructor recalculates the pair to get per-wheel model
 * data, with index 0 read for the pinion and index 1 for the gear, which supply centre distances,
 * Y offsets and rotation angles. MoveFragments picks a binding from the pair's pinion and gear
 * nodes and LCSs and routes it through MoveTo3DObject, MoveToLcs or MoveByDistance.
 * RotateFragments then adds Y rotations to the first group carrying the offset name.
 * DeleteTransform and DeleteFixing remove that group and the LCS fixing again.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    internal class Fragment3DMover
    {
        private Document _document;
        /// <summary>
        /// Per-wheel 3D data; index 0 is read for the pinion and index 1 for the gear, so moves and
        /// rotations need at least two entries.
        /// </summary>
        private List<GearModelData> _modelData;
        private GearPair _gearPair;
        private Fragment3D pinion3DFragment;
        private Fragment3D gear3dFragment;

        public Fragment3DMover(Document document, List<GearModelData> modelData, GearPair gearPair,
            Fragment3D pinion, Fragment3D gear)
        {
            _document = document;
            _gearPair = gearPair;

            // The pair is recalculated without reloading materials; its model data is preferred,
            // and the passed list is used only when the calculation yields no gear data.
            CalculatedGearData calculatedGearData = new CalculatedGearData(
                _gearPair, new MaterialLoader(_document));
            calculatedGearData.Recalculate(new CalculationOptions { Current = CalculationOption.None, ReloadMaterials = false });

            if (calculatedGearData.GearData != null)
                _modelData = calculatedGearData.GearData.GearModelDatas;
            else
                _modelData = modelData;

            pinion3DFragment = pinion;
            gear3dFragment = gear;
        }

        //Удалить трансформацию
        internal void DeleteTransform()
        {
            // Only fragments built as 3D lose their offset group, and only the first group with
            // that name is removed per fragment.
            if (_gearPair.Parameters.HasGear3DBuildType())
                DeleteTransformByName(gear3dFragment);

            if (_gearPair.Parameters.HasPinion3DBuildType())
                DeleteTransformByName(pinion3DFragment);
        }

        //Удалить фиксацию
        internal void DeleteFixing()
        {
            // A side with no LCS has its default LCS fixed to null, which drops any earlier LCS
            // binding; a side that still has an LCS keeps its fixing.
            if (_gearPair.PinionLCS.Value == null && pinion3DFragment != null)
                pinion3DFragment.FixByFragmentLCS(pinion3DFragment.GetDefaultLCS(), null);

            if (_gearPair.GearLCS.Value == null && gear3dFragment != null)
                gear3dFragment.FixByFragmentLCS(gear3dFragment.GetDefaultLCS(), null);
        }

        //перемещение фрагментов
        internal void MoveFragments()
        {
            // With both LCSs set, each wheel's Z axis is aimed at the other wheel's position, and
            // RotateFragments adds 180 degrees to the gear for this case.
            if (_gearPair.PinionLCS.Value != null && _gearPair.GearLCS.Value != null)
            {
                ModelPoint3D gearPosition = TFlexUtils.GetPosition(_gearPair.GearLCS.Value);

                // A pinion node takes priority: both fragments are moved onto it, and neither LCS
                // is used for fixing.
                Node3D pinionNode = _gearPair.PinionObject.Value as Node3D;
                if (pinionNode != null)
                {
                    MoveTo3DObject(false, pinionNode, gearPosition);
                    return;
                }

                LCS pinionLcs = _gearPair.PinionLCS.Value;
                if (pinionLcs != null)
                {
                    MoveToLcs(CalcPinionOffset(false), gearPosition, pinionLcs, pinion3DFragment);

                    LCS gearLcs = _gearPair.GearLCS.Value;
                    if (gearLcs != null)
                    {
                        // The gear is fixed to its own LCS, aimed at the pinion LCS origin, and
                        // shifted by its base offset plus the pinion axis offsets.
                        MoveToLcs(CalcGearOffset(true), TFlexUtils.GetPosition(pinionLcs), gearLcs, gear3dFragment);
                        return;
                    }

                    MoveToLcs(CalcGearOffset(true), gearPosition, pinionLcs, gear3dFragment);
                }
            }
            else
            {
                // Without both LCSs, the first available binding wins, in the order pinion node,
                // pinion LCS, gear node, gear LCS; with none, the fragments are only shifted by
                // their offsets.
                Node3D pinionNode = _gearPair.PinionObject.Value as Node3D;
                if (pinionNode != null)
                {
                    MoveTo3DObject(false, pinionNode);
                    return;
                }

                LCS pinionLcs = _gearPair.PinionLCS.Value;
                if (pinionLcs != null)
                {
                    MoveToLcs(CalcPinionOffset(false), pinionLcs, pinion3DFragment);
                    MoveToLcs(CalcGearOffset(false), pinionLcs, gear3dFragment);
                    return;
                }

                Node3D gearNode = _gearPair.GearObject.Value as Node3D;
                if (gearNode != null)
                {
                    MoveTo3DObject(true, gearNode);
                    return;
                }

                LCS gearLcs = _gearPair.GearLCS.Value;
                if (gearLcs != null)
                {
                    // Binding to the gear LCS negates the pinion centre distance, and each wheel
                    // gets its own axis offsets.
                    MoveToLcs(CalcPinionOffset(true, true), gearLcs, pinion3DFragment);
                    MoveToLcs(CalcGearOffset(true, true), gearLcs, gear3dFragment);
                    return;
                }

                MoveByDistance();
            }
        }

        //поворот фрагментов
        internal void RotateFragments()
        {
            // Only a rack pair adds the pinion's corrected rotation angle; the gear always adds
            // its own.
            double crownOffsetAngle = 0;

            if (_gearPair.Parameters.Type == GeneralUtils.Type.Rack)
            {
                crownOffsetAngle = _modelData[0].gearData3D.CorrectedRotationAngle;
            }
            RotateFragment(pinion3DFragment, (double)_gearPair.Parameters.PinionRotation + crownOffsetAngle);

            double gearOffsetAngle = _modelData[1].gearData3D.CorrectedRotationAngle;

            if (_gearPair.PinionLCS.Value != null && _gearPair.GearLCS.Value != null)
                gearOffsetAngle += 180;

            RotateFragment(gear3dFragment, (double)_gearPair.Parameters.GearRotation + gearOffsetAngle);
        }

        private void RotateFragment(Fragment3D gear, double angle)
        {
            // A total angle of zero adds nothing, so no group is created just for the rotation.
            if (gear == null || GeneralUtils.Utils.DoublesAreEqual(angle, 0))
                return;

            // The first group with the offset name is reused, so after a move the rotation follows
            // that group's moves; otherwise a new named group holds only the rotation.
            TransformationGroup group = GetTransformationGroup(gear);
            if (group == null)
            {
                group = gear.Transformations.AddBaseTransfGroup();
                group.Name = Constants.OffsetTransformationGroupName;
            }
            group.AddRotateTransf(TransformationCoordinate.Y, (Parameter)angle);
        }

        private TransformationGroup GetTransformationGroup(Fragment3D gear)
        {
            // Returns null when no base group carries the offset name; when several do, the first
            // is returned.
            return gear.Transformations.GetBaseTransfGroups()
                .Where(group => group.Name == Constants.OffsetTransformationGroupName)
                .FirstOrDefault();
        }

        private void DeleteTransformByName(Fragment3D secondGear)
        {
            if (secondGear == null)
                return;

            TransformationGroup group = GetTransformationGroup(secondGear);
            if (group != null)
                secondGear.Transformations.DeleteBaseTransfGroup(group.IndexInContainer);
        }

        /// <summary>
        /// Both fragments go to the same node point, and isGearCenter decides which axis offsets
        /// each wheel gets.
        /// </summary>
        private void MoveTo3DObject(bool isGearCenter, Node3D node3D, ModelPoint3D zAxisDirectionObject = null)
        {
            Point3D pinionOffset = CalcPinionOffset(isGearCenter);
            Point3D gearOffset = CalcGearOffset(isGearCenter);
            MoveToPoint(pinionOffset, pinion3DFragment, node3D.Geometry.Point, zAxisDirectionObject);
            MoveToPoint(gearOffset, gear3dFragment, node3D.Geometry.Point, zAxisDirectionObject);
        }

        /// <summary>
        /// The base offset is (0, CorrectedOffsetY, CenterDistance), and the horizontal and
        /// vertical parameters add to X and Z. Example: CenterDistance 50, CorrectedOffsetY 2 and
        /// pinion offsets 3 and 1 give (3, 2, 51) when not gear-centred, and (3, 2, -49) with
        /// isGearCenter and isByGear.
        /// </summary>
        private Point3D CalcPinionOffset(bool isGearCenter, bool isByGear = false)
        {
            Point3D offset = GetOriginalPinionOffset();
            offset.Z *= -1;

            // Gear-centred without isByGear, the negated base takes the gear's axis offsets
            // instead of the pinion's.
            if (isGearCenter && !isByGear)
                return AddGearAxisOffset(offset);

            if (isGearCenter && isByGear)
                return AddPinionAxisOffset(offset);

            // When not gear-centred, the un-negated base gets the pinion axis offsets.
            return AddPinionAxisOffset(GetOriginalPinionOffset());
        }

        /// <summary>
        /// The gear's Z is never negated; only the gear-centred case without isByGear swaps in the
        /// pinion axis offsets.
        /// </summary>
        private Point3D CalcGearOffset(bool isGearCenter, bool isByGear = false)
        {
            if (isGearCenter && !isByGear)
                return AddPinionAxisOffset(GetOriginalGearOffset());

            return AddGearAxisOffset(GetOriginalGearOffset());
        }

        private Point3D AddGearAxisOffset(Point3D point)
        {
            return new Point3D(point.X + (double)_gearPair.Parameters.GearHorizontalOffset, point.Y,
                point.Z + (double)_gearPair.Parameters.GearVerticalOffset);
        }

        private Point3D AddPinionAxisOffset(Point3D point)
        {
            return new Point3D(point.X + (double)_gearPair.Parameters.PinionHorizontalOffset, point.Y,
                point.Z + (double)_gearPair.Parameters.PinionVerticalOffset);
        }

        private Point3D GetOriginalPinionOffset()
        {
            return new Point3D(0, _modelData[0].gearData3D.CorrectedOffsetY, _modelData[0].gearData3D.CenterDistance);
        }

        private Point3D GetOriginalGearOffset()
        {
            return new Point3D(0, _modelData[1].gearData3D.CorrectedOffsetY, _modelData[1].gearData3D.CenterDistance);
        }

        /// <summary>
        /// The fragment is always fixed to the LCS; a group is added only when the offset is
        /// non-zero or an aim point is given.
        /// </summary>
        private void MoveToLcs(Point3D offset, ModelPoint3D zAxisDirectionObject, LCS bindingLcs, Fragment3D fragment)
        {
            if (fragment == null)
                return;

            fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), bindingLcs);
            if (!GeneralUtils.Utils.DoublesAreEqual(offset.X, 0) || !GeneralUtils.Utils.DoublesAreEqual(offset.Y, 0) ||
                !GeneralUtils.Utils.DoublesAreEqual(offset.Z, 0) || zAxisDirectionObject != null)
            {
                ChangeFragmentCenterTransformation(offset, fragment, zAxisDirectionObject);
            }
        }

        /// <summary>
        /// Works like the overload above but without aiming, so a zero offset leaves only the LCS
        /// fixing.
        /// </summary>
        private void MoveToLcs(Point3D offset, LCS bindingLcs, Fragment3D fragment)
        {
            if (fragment == null)
                return;

            fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), bindingLcs);
            if (!GeneralUtils.Utils.DoublesAreEqual(offset.X, 0) || !GeneralUtils.Utils.DoublesAreEqual(offset.Y, 0) ||
                !GeneralUtils.Utils.DoublesAreEqual(offset.Z, 0))
            {
                ChangeFragmentCenterTransformation(offset, fragment);
            }
        }

        /// <summary>
        /// Used when no node or LCS is bound: each fragment is only shifted by its offset with its
        /// own axis offsets.
        /// </summary>
        private void MoveByDistance()
        {
            if (pinion3DFragment != null)
                ChangeFragmentCenterTransformation(CalcPinionOffset(false), pinion3DFragment);

            if (gear3dFragment != null)
                ChangeFragmentCenterTransformation(CalcGearOffset(false), gear3dFragment);
        }

        /// <summary>
        /// Always adds a new named group that moves to the binding point, optionally aims Y and Z
        /// at a point, then shifts. All three shifts are added when any component is non-zero.
        /// </summary>
        private static void MoveToPoint(Point3D offset, Fragment3D gear, ModelPoint3D bindingPosition,
            ModelPoint3D zAxisDirectionObject)
        {
            if (gear == null)
                return;

            TransformationGroup group = gear.Transformations.AddBaseTransfGroup();
            group.Name = Constants.OffsetTransformationGroupName;
            group.AddMoveToNodeTransf(bindingPosition);

            if (zAxisDirectionObject != null)
                group.AddDirectAxisByAxisToPointTransf(TransformationCoordinate.Y, TransformationCoordinate.Z, zAxisDirectionObject);

            if (!GeneralUtils.Utils.DoublesAreEqual(offset.X, 0) || !GeneralUtils.Utils.DoublesAreEqual(offset.Y, 0) ||
                !GeneralUtils.Utils.DoublesAreEqual(offset.Z, 0))
            {
                group.AddMoveTransf(TransformationCoordinate.X, (Parameter)offset.X);
                group.AddMoveTransf(TransformationCoordinate.Y, (Parameter)offset.Y);
                group.AddMoveTransf(TransformationCoordinate.Z, (Parameter)offset.Z);
            }
        }

        /// <summary>
        /// Adds a new named group on each call and never reuses an existing one. It does not check
        /// the fragment for null, so callers must.
        /// </summary>
        private static void ChangeFragmentCenterTransformation(Point3D point, Fragment3D gear,
            ModelPoint3D zAxisDirectionObject = null)
        {
            TransformationGroup group = gear.Transformations.AddBaseTransfGroup();
            group.Name = Constants.OffsetTransformationGroupName;

            if (zAxisDirectionObject != null)
                group.AddDirectAxisByAxisToPointTransf(TransformationCoordinate.Y, TransformationCoordinate.Z, zAxisDirectionObject);

            group.AddMoveTransf(TransformationCoordinate.X, (Parameter)point.X);
            group.AddMoveTransf(TransformationCoordinate.Y, (Parameter)point.Y);
            group.AddMoveTransf(TransformationCoordinate.Z, (Parameter)point.Z);
        }
    }
}
