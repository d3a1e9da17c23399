/*
 * Keeps a gear-type mate between a gear pair's pinion and gear fragments in step with the pair's
 * joint mode. Change is the entry point. With the LCS bound and mode HasJoint, it finds an axis
 * edge on each fragment and creates or updates the mate, storing its id in the pair's parameters.
 * With mode None, it sets the stored mate aside and clears the id. RemoveUnusedObjects deletes
 * that set-aside mate, so it runs after Change. OnPreEditTransform blocks rotation about Y on both
 * fragments, and Change allows it again whenever a mate is still found.
 */
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Parameter = TFlex.Model.Parameter;

namespace TFlex.Gears.Plugin
{
    internal class GearJoint
    {
        /// <summary>
        /// Minimum absolute dot product between the fragment's Y axis and an edge axis. For unit
        /// vectors, 0.999 accepts edges within about 2.6 degrees of parallel or antiparallel.
        /// </summary>
        private const double Precision = 0.999;
        private readonly Document _document;
        private readonly GearPair _gearPair;
        private readonly GearData _gearData;

        /// <summary>
        /// Mate marked by RemoveLinksFromGear; it stays in the document until RemoveUnusedObjects
        /// deletes it.
        /// </summary>
        private ModelObject _deletedObject;

        public GearJoint(Document document, GearPair gearPair, GearData gearData)
        {
            _document = document;
            _gearPair = gearPair;
            _gearData = gearData;
        }

        private void Create()
        {
            // Regenerates first, so the solids and LCS geometry read below are current.
            _document.Regenerate3D();

            var pinionFragment = _gearPair.Pinion.Value;
            var gearFragment = _gearPair.Gear.Value;

            var pinionElement = GetJointElement(pinionFragment);
            var gearElement = GetJointElement(gearFragment);

            // If either fragment yields no axis, nothing is created or changed and the stored id
            // is left as it was.
            if (pinionElement != null && gearElement != null)
            {
                // Reuses the mate found through the stored id, so repeated calls update one mate
                // instead of adding more.
                var joint = GetJoint() ?? new Mate(_document);
                joint.Type = Mate.MateType.Gear;
                joint.Element1 = pinionElement;
                joint.Element2 = gearElement;
                // Entry 0 of GearModelDatas is paired with the pinion (Element1) and entry 1 with
                // the gear (Element2), so the list needs at least two entries.
                joint.AngAngRatio1 = new Parameter(_gearData.GearModelDatas[0].gearData2D.GearRatio);
                joint.AngAngRatio2 = new Parameter(_gearData.GearModelDatas[1].gearData2D.GearRatio);
                joint.ReversedDirection = true;
                _gearPair.Parameters.JointUid = (ulong)joint.ObjectId;
            }
        }

        private Mate GetJoint()
        {
            // Yields null when the id gives no object or the object is not a Mate.
            var objectId = ObjectId.Create(_gearPair.Parameters.JointUid);
            return objectId != null ? _document.GetObjectById(objectId) as Mate : null;
        }

        private void FixFragmentsFreedom(bool flag)
        {
            var pinionFragment = _gearPair.Pinion.Value;
            if (pinionFragment != null)
            {
                FixFragmentFreedom(pinionFragment, flag);
            }

            var gearFragment = _gearPair.Gear.Value;
            if (gearFragment != null)
            {
                FixFragmentFreedom(gearFragment, flag);
            }
        }

        internal void RemoveUnusedObjects()
        {
            if (_deletedObject != null)
            {
                _document.DeleteObjects(new ObjectArray(_deletedObject), new DeleteOptions { Silent = true });
            }
        }

        /// <summary>
        /// True allows rotation about Y, false blocks it; no other freedom is touched.
        /// </summary>
        private static void FixFragmentFreedom(Fragment3D fragment, bool flag)
        {
            fragment.FreedomPropertyContainer.EnableRotationY = flag;
        }

        /// <summary>
        /// Searches the first body of a valid solid, for either the pinion or the gear fragment. It
        /// returns the axis of the matching edge whose curve point lies farthest from the target
        /// LCS origin, or null if the solid is missing or invalid or no edge matches.
        /// </summary>
        private ModelAxis GetJointElement(Fragment3D pinionFragment)
        {
            if (pinionFragment.Geometry.Solid?.Valid ?? false)
            {
                var pinionBody = pinionFragment.Geometry.Solid[0];
                var pinionEdges = pinionBody?.Edges.OfType<ModelEdge>();
                var fragDir = pinionFragment.TargetLCS.Geometry.AxisY.Direction;
                var origin = pinionFragment.TargetLCS.Geometry.Origin;

                return pinionEdges
                    .Where(f =>
                    {
                        if (f.Geometry.CurvePoint != null)
                        {
                            var axis = f.Geometry.Axis;
                            if (axis != null)
                            {
                                // Abs lets opposite directions count; for example, a dot product
                                // of -0.9995 passes.
                                return System.Math.Abs(fragDir * axis.Direction) > Precision;
                            }
                        }
                        return false;
                    })
                    .OrderByDescending(f => origin.Distance(f.Geometry.CurvePoint))
                    .FirstOrDefault()?.Geometry?.Axis;
            }
            return null;
        }

        internal void OnPreEditTransform()
        {
            FixFragmentsFreedom(false);
        }

        /// <summary>
        /// With mode HasJoint but no bound LCS, neither branch runs, and any existing mate is kept
        /// as it is.
        /// </summary>
        internal void Change()
        {
            if (_gearPair.IsLcsBound && _gearPair.Parameters.GearJointMode == GearJointMode.HasJoint)
            {
                Create();
            }
            else if (_gearPair.Parameters.GearJointMode == GearJointMode.None)
            {
                RemoveLinksFromGear();
            }

            if (GetJoint() != null)
            {
                FixFragmentsFreedom(true);
            }
        }

        /// <summary>
        /// Only marks the mate and clears the stored id; the deletion itself is left to
        /// RemoveUnusedObjects.
        /// </summary>
        private void RemoveLinksFromGear()
        {
            var joint = GetJoint();
            if (joint != null)
            {
                _deletedObject = joint;
                _gearPair.Parameters.JointUid = 0;
            }
        }
    }
}
