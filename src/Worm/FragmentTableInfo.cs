/*
 * Describes a worm gear pair to a drawing-table framework. It supplies the fragment pages that
 * receive a table and builds the contents of that table. GetFragmentPagesInfo yields page items
 * either from the pair's own worm and wheel fragments or, in owner mode, from the shaft or wheel
 * operation the pair is bound to. CalculateData runs a worm gear calculation with accuracy and
 * control options and passes the results into a WormDrawingTable. HasPinion and HasGear report a
 * part as present when it has its own fragment or a bound parent.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Worm
{
    internal class FragmentTableInfo : BaseFragmentTableInfo
    {
        private readonly ProductStructureSettings _settingsWorm;
        private readonly ProductStructureSettings _settingsWheel;
        private readonly WormGearPair _wormGearPair;
        private readonly Document _document;

        /// <summary>
        /// When true, page items come from the parent shaft or wheel operation whose proxy id
        /// equals _ownerId, not from the pair's own fragments.
        /// </summary>
        private bool _shaftOrWheel;
        /// <summary>
        /// Proxy id compared with the pinion and gear parent ids in owner mode. The default 0 never
        /// matches, because a parent id of 0 is rejected before the comparison is made.
        /// </summary>
        private ulong _ownerId;

        public FragmentTableInfo(
            Document document,
            ExternalOperation operation,
            WormGearPair wormGearPair,
            ProductStructureSettings settingsWorm,
            ProductStructureSettings settingsWheel,
            bool isEngVersion,
            bool shaftOrWheel = false,
            ulong ownerId = 0) : base(operation, isEngVersion)
        {
            _document = document;
            _settingsWorm = settingsWorm;
            _settingsWheel = settingsWheel;
            _wormGearPair = wormGearPair;
            // The table name comes only from the worm settings; the wheel settings are only passed
            // on to the table built in CalculateData.
            ReportTableName = _settingsWorm.ReportTableName;

            _shaftOrWheel = shaftOrWheel;
            _ownerId = ownerId;

            // The first entity is the worm's bound parent and the second is the wheel's; HasPinion
            // and HasGear treat an id of 0 as no parent.
            FirstEntityNumberID = (ObjectId)wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId;
            SecondEntityNumberID = (ObjectId)wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId;
            GearingType = Gears.GeneralUtils.GearingModelType.Worm;
        }

        #region BaseFragmentTableInfo members

        /// <summary>
        /// This is an iterator, so nothing runs until the caller enumerates it, and each
        /// enumeration reads the pair's fragments and bindings again. The worm side and the wheel
        /// side are checked independently, so either side can be missing from the result.
        /// </summary>
        public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
        {
            string operationName = _wormGearPair.Operation.DisplayName;

            // In own-fragment mode the worm item is yielded only when the fragment value is a
            // Fragment3D. With _shaftOrWheel false the else branch cannot match, so a worm without
            // a 3D fragment gives no pinion item.
            if (_wormGearPair.WormFragment.Value is Fragment3D shaftFragm && !_shaftOrWheel)
            {
                string _partName = operationName + " " + Constants.PinionPsNameSuffix;
                FragmentPageItem resultShaft = FragmentPageItem.NewInstance(shaftFragm, _partName, ToothType.Pinion, null, this);
                if (resultShaft != null)
                {
                    yield return resultShaft;
                }
            }
            else if (_wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0 && _shaftOrWheel && _wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId == _ownerId)
            {
                // The bound parent is looked up in the document, and its ConstObject decides the
                // fragment: a shaft operation supplies its shaft fragment and a wheel operation
                // its wheel fragment. The external operation itself is handed to the page item.
                ExternalOperation shaftOrWheelExtOper = _document.GetObjectById((ObjectId)_wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId) as ExternalOperation;

                if (shaftOrWheelExtOper.ConstObject is ShaftOperation shaftOper)
                {
                    string _partName = operationName + " " + Constants.PinionPsNameSuffix;
                    FragmentPageItem resultShaft = FragmentPageItem.NewInstance(shaftOper.ShaftFragment.Value, _partName, ToothType.Pinion
                        , shaftOrWheelExtOper, this);
                    if (resultShaft != null)
                    {
                        yield return resultShaft;
                    }
                }
                if (shaftOrWheelExtOper.ConstObject is WheelOperation wheelOper)
                {
                    string _partName = operationName + " " + Constants.PinionPsNameSuffix;
                    FragmentPageItem resultShaft = FragmentPageItem.NewInstance(wheelOper.WheelFragment.Value, _partName, ToothType.Pinion, shaftOrWheelExtOper, this);
                    if (resultShaft != null)
                    {
                        yield return resultShaft;
                    }
                }
            }
            // The same two-mode choice for the wheel side, keyed on the gear parent id; it runs
            // whatever happened on the worm side.
            if (_wormGearPair.WheelFragment.Value is Fragment3D wheelFragm && !_shaftOrWheel)
            {
                string _partName = operationName + " " + Constants.GearPsNameSuffix;
                FragmentPageItem resultWheel = FragmentPageItem.NewInstance(wheelFragm, _partName, ToothType.Gear, null, this);
                if (resultWheel != null)
                {
                    yield return resultWheel;
                }
            }

            else if (_wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId != 0 && _shaftOrWheel && _wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId == _ownerId)
            {
                ExternalOperation shaftOrWheelExtOper = _document.GetObjectById((ObjectId)_wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId) as ExternalOperation;

                if (shaftOrWheelExtOper.ConstObject is ShaftOperation shaftOper)
                {
                    string _partName = operationName + " " + Constants.GearPsNameSuffix;
                    FragmentPageItem resultWheel = FragmentPageItem.NewInstance(shaftOper.ShaftFragment.Value, _partName, ToothType.Gear
                        , shaftOrWheelExtOper, this);
                    if (resultWheel != null)
                    {
                        yield return resultWheel;
                    }
                }
                if (shaftOrWheelExtOper.ConstObject is WheelOperation wheelOper)
                {
                    string _partName = operationName + " " + Constants.GearPsNameSuffix;
                    FragmentPageItem resultWheel = FragmentPageItem.NewInstance(wheelOper.WheelFragment.Value, _partName, ToothType.Gear, shaftOrWheelExtOper, this);
                    if (resultWheel != null)
                    {
                        yield return resultWheel;
                    }
                }
            }
        }

        /// <summary>
        /// Calculation runs in two steps: Recalculate with the accuracy and control-dimension
        /// options, then Calculate with Intermediate, whose result parts feed the table
        /// constructor. Exceptions from those two calls propagate; only a failure inside FillTable
        /// becomes a null result, which callers must handle.
        /// </summary>
        public override BaseDrawingTable CalculateData()
        {
            CalculatedWormGearData worm = new CalculatedWormGearData(_wormGearPair, Operation.Document);

            //Отдельно запускаем перерасчет с нужными параметрами
            worm.Recalculate(WormCalculationOptions.AccuracyGost
                | WormCalculationOptions.AccuracyDin
                | WormCalculationOptions.StandardControll
                | WormCalculationOptions.GloboidAccuracyGost, true);

            var data = worm.Calculate(WormCalculationOptions.Intermediate);

            WormDrawingTable table = new WormDrawingTable(WormDrawingTableType.Gost, _wormGearPair, data.WormGearData, data.AccuracyGost, data.AccuracyDin, data.GloboidAccuracyGost, data.StandardControll, _settingsWorm, _settingsWheel);
            try
            {
                table.FillTable();
            }
            catch (Exception)
            {
                return null;
            }
            return table;
        }

        /// <summary>
        /// A part counts as present when it has its own fragment value or a non-zero parent proxy
        /// id; either one is enough for GetFragmentPagesInfo to look for it.
        /// </summary>
        public override bool HasPinion() => _wormGearPair.WormFragment.Value != null || _wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0;

        public override bool HasGear() => _wormGearPair.WheelFragment.Value != null || _wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId != 0;

        #endregion BaseFragmentTableInfo members
    }
}
