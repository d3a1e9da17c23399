/*
 * Supplies drawing-table data and fragment pages for one spline joint. The constructor stores the
 * six profile settings (straight, involute and serration, each for shaft and hub) and records the
 * shaft and hub parent proxy ids as the first and second entity ids. CalculateData builds and
 * fills a SplineDrawingTable from these settings. GetFragmentPagesInfo yields at most one
 * shaft-side item, then at most one hub-side item. Each item comes either from the joint's own
 * fragment or, when _shaftOrWheel is set, from the parent shaft or wheel operation whose id equals
 * _ownerId. HasGear and HasPinion report each side as present if it has its own fragment or a
 * nonzero parent id.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spline
{
	internal class FragmentTableInfo : BaseFragmentTableInfo
    {
        private readonly Document _document;
        private ProxyObjects.SplineJoint _spline;
        private SplineProductStructureSetting _straightHub;
        private SplineProductStructureSetting _involuteHub;
        private SplineProductStructureSetting _serrationHub;
        private SplineProductStructureSetting _straightShaft;
        private SplineProductStructureSetting _involuteShaft;
        private SplineProductStructureSetting _serrationShaft;
        /// <summary>
        /// When true, page items are taken from the matching parent operation rather than from the
        /// joint's own shaft and hub fragments.
        /// </summary>
        private bool _shaftOrWheel;
        /// <summary>
        /// Compared with the parent proxy ids. Both checks also require a nonzero parent id, so the
        /// default of 0 never selects a parent.
        /// </summary>
        private ulong _ownerId;
        public FragmentTableInfo(ExternalOperation operation, ProxyObjects.SplineJoint spline, Document document, SplineProductStructureSetting straightShaft,
            SplineProductStructureSetting involuteShaft, SplineProductStructureSetting serrationShaft, SplineProductStructureSetting straightHub,
            SplineProductStructureSetting involuteHub, SplineProductStructureSetting serrationHub, bool isEngVersion, bool shaftOrWheel = false,  ulong ownerId = 0) : base(operation, isEngVersion)
        {
            _document = document;
            _straightShaft = straightShaft;
            _involuteShaft = involuteShaft;
            _serrationShaft = serrationShaft;
            _straightHub = straightHub;
            _involuteHub = involuteHub;
            _serrationHub = serrationHub;
            _spline = spline;
            _shaftOrWheel = shaftOrWheel;
            _ownerId = ownerId;

            // The shaft side becomes the first entity and the hub side the second. A parent id of
            // 0 means that side has no parent, as HasGear and HasPinion assume.
            FirstEntityNumberID = (ObjectId)_spline.Input.SplineCreationInfo.ShaftParent.ParentProxyId;
            SecondEntityNumberID = (ObjectId) _spline.Input.SplineCreationInfo.HubParent.ParentProxyId;
            GearingType = GearingModelType.Spline;
        }

        public override BaseDrawingTable CalculateData()
        {
            // The settings are passed here as shaft/hub pairs per profile, an order that differs
            // from the constructor's parameter order.
            var calculateData = new SplineDrawingTable(_spline, _straightShaft, _straightHub, _involuteShaft, _involuteHub, _serrationShaft, _serrationHub);
            // Any exception from FillTable is swallowed and turned into a null result, so callers
            // must handle null.
            try
            {
                calculateData.FillTable();
            }
            catch (System.Exception)
            {
                return null;
            }
            return calculateData;
        }
      
        public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
        {
            var operationName = _spline.Operation.DisplayName;
            var creationInfo = _spline.Input.SplineCreationInfo;

            var shaftFragment3D = _spline.ShaftFragment.Value;
            // The own shaft fragment is used only outside owner mode. In owner mode, this side
            // yields only when the shaft parent id is nonzero and equals _ownerId.
            if (shaftFragment3D != null && !_shaftOrWheel)
            {
                var name = operationName + " " + Resources.IDS_ProxyObjectNames_Shaft;
                var fragmentPageItem = FragmentPageItem.NewInstance(shaftFragment3D, name, ToothType.Pinion, null, this);
                if (fragmentPageItem != null)
                {
                    yield return fragmentPageItem;
                }
            }
            else if (creationInfo.ShaftParent.ParentProxyId != 0 &&
                     _shaftOrWheel && creationInfo.ShaftParent.ParentProxyId == _ownerId)
            {
                // If the id does not resolve to an ExternalOperation, operation is null and
                // neither branch yields, but the hub side below still runs.
                var operation = _document.GetObjectById((ObjectId)creationInfo.ShaftParent.ParentProxyId) as ExternalOperation;

                if (operation?.ConstObject is ShaftOperation shaftOperation)
                {
                    var name = operationName + " " + Resources.IDS_ProxyObjectNames_Shaft;
                    // Unlike the own-fragment case, the parent operation is passed, so the page
                    // item is tied to that shaft operation.
                    var fragmentPageItem = FragmentPageItem.NewInstance(shaftOperation.ShaftFragment.Value, name, ToothType.Pinion, operation, this);
                    if (fragmentPageItem != null)
                    {
                        yield return fragmentPageItem;
                    }
                }
                else if (operation?.ConstObject is WheelOperation wheelOperation)
                {
                    var name = operationName + " " + Resources.IDS_Shaft_Geometry_ModificationJointHub;
                    var fragmentPageItem = FragmentPageItem.NewInstance(wheelOperation.WheelFragment.Value, name, ToothType.Pinion, operation, this);
                    if (fragmentPageItem != null)
                    {
                        yield return fragmentPageItem;
                    }
                }
            }

            var hubFragment = _spline.HubFragment.Value;
            // The hub side is evaluated after the shaft side in every case, so a hub item always
            // follows any shaft item.
            if (hubFragment != null && !_shaftOrWheel)
            {
                var name = operationName + " " + Resources.IDS_Shaft_Geometry_ModificationJointHub;

                var fragmentPageItem = FragmentPageItem.NewInstance(hubFragment, name, ToothType.Gear, null, this);

                if (fragmentPageItem != null)
                {
                    yield return fragmentPageItem;
                }
            }
            else
            {
                // This branch covers both a missing hub fragment and owner mode. Outside owner
                // mode the condition below is false and nothing is yielded.
                var name = operationName + " " + Resources.IDS_Shaft_Geometry_ModificationJointHub;

                if (_spline.Input.SplineCreationInfo.HubParent.ParentProxyId != 0 &&
                    _shaftOrWheel && creationInfo.HubParent.ParentProxyId == _ownerId)
                {
                    ExternalOperation parentOperation;
                    if (_document.GetObjectById((ObjectId)creationInfo.HubParent.ParentProxyId) is ExternalOperation exOper)
                    {
                        parentOperation = exOper;
                    }
                    else
                    {
                        // This ends the whole sequence. Because the hub side comes last, only the
                        // hub item is lost.
                        yield break;
                    }

                    if (parentOperation?.ConstObject is ShaftOperation shaftOperation)
                    {
                        var fragmentPageItem = FragmentPageItem.NewInstance(shaftOperation.ShaftFragment.Value, name, ToothType.Gear, parentOperation, this);
                        if (fragmentPageItem != null)
                        {
                            yield return fragmentPageItem;
                        }
                    }
                    else if (parentOperation?.ConstObject is WheelOperation wheelOperation)
                    {
                        var fragmentPageItem = FragmentPageItem.NewInstance(wheelOperation.WheelFragment.Value, name, ToothType.Gear, parentOperation, this);
                        if (fragmentPageItem != null)
                        {
                            yield return fragmentPageItem;
                        }
                    }
                }
            }
        }

        public override bool HasGear()
        {
            // For example, a joint with no hub fragment but a hub parent id of 5 still reports a
            // gear.
            return _spline.HubFragment.Value != null || _spline.Input.SplineCreationInfo.HubParent.ParentProxyId != 0;
        }

        public override bool HasPinion()
        {
            // The shaft side counts as the pinion, matching ToothType.Pinion in
            // GetFragmentPagesInfo.
            return _spline.ShaftFragment.Value != null || _spline.Input.SplineCreationInfo.ShaftParent.ParentProxyId != 0;
        }
    }
}
