/*
 * Supplies bevel gear pair data for the product-structure report. The constructor stores the
 * document, settings and gear pair, and takes the pinion and gear parent proxy ids as the two
 * entity ids. GetFragmentPagesInfo lazily yields at most one page per tooth side. In standalone
 * mode the pages come from the pair's own fragments. In shaft-or-wheel mode they come from the
 * enclosing shaft or wheel operation whose id equals the owner id. CalculateData reruns the full
 * calculation and fills a GOST drawing table, and HasPinion/HasGear report whether each side
 * exists directly or through a parent proxy.
 */
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.ProxyObjects;
using _Document = TFlex.Model.Document;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс, содержащий названия, размерности, обозначения и т. п. для табличных параметров,
    /// используемых в протоколе для пары конических зубчатых колес.
    /// </summary>
    class BevelFragmentTableInfo : BaseFragmentTableInfo
    {
        private readonly ProductStructureSettings _settings;
        private readonly BevelGearPair _bevelGearPair;
        private readonly _Document _document;
        /// <summary>
        /// When true, pages are built from the enclosing shaft or wheel operation instead of the
        /// pair's own pinion and wheel fragments.
        /// </summary>
        private bool _shaftOrWheel;
        /// <summary>
        /// Id of the enclosing operation. In shaft-or-wheel mode a side gets a page only when its
        /// parent proxy id is nonzero and equals this value, so the default of zero never matches.
        /// </summary>
        private ulong _ownerId;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="document"> Модель. </param>
        /// <param name="operation"> Операция конического зубчатого зацепления. </param>
        /// <param name="bevelGearPair">Моделятор.</param>
        /// <param name="settings"> Параметры вывода протокола ПС. </param>
        /// <param name="isEngVersion"> Печатать ли строки на английском. </param>
        /// <param name="shaftOrWheel">True, если операции включены в нарезной вал или маховик</param>
        /// <param name="ownerId">ID операции, в которой они находятся</param>
        public BevelFragmentTableInfo(_Document document, ExternalOperation operation, BevelGearPair bevelGearPair,
            ProductStructureSettings settings, bool isEngVersion, bool shaftOrWheel = false, ulong ownerId = 0)
            : base(operation, isEngVersion)
        {
            _document = document;
            _settings = settings;
            _bevelGearPair = bevelGearPair;
            ReportTableName = _settings.ReportTableName;
            //Для добавления в нарезной вал или маховик
            _shaftOrWheel = shaftOrWheel;
            _ownerId = ownerId;
            // A parent proxy id of zero means the side has no enclosing shaft or wheel, which is
            // how HasPinion and HasGear read it.
            this.FirstEntityNumberID = (ObjectId)bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId;
            this.SecondEntityNumberID = (ObjectId)bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId;
            this.GearingType = TFlex.Gears.GeneralUtils.GearingModelType.Bevel;
        }

        /// <summary>
        /// Получить информацию о страницах фрагмента ПС. Если операция зубчатой передачи помещена в нарезной вал и/или
        /// маховик, то парный фрагмент будет числиться в зубчатом колесе и шестерне соответственно, но нам необходимо вывести
        /// протокол несколько раз, по одному разу для каждой операции зубчатой передачи - поэтому этот метод коллекционный.
        /// </summary>
        public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
        {
            // The operation's display name is the shared prefix of every page name; only the
            // pinion or gear suffix differs.
            string operationName = _bevelGearPair.Operation.DisplayName;

            Fragment3D pinion = _bevelGearPair.PinionFragment.Value;

            // In standalone mode a null pinion fragment yields no pinion page, because the else
            // branch below also requires shaft-or-wheel mode.
            if (pinion != null && !_shaftOrWheel)
            {
                var pageName = operationName + " " + Constants.PinionPsNameSuffix;
                var pageItem = FragmentPageItem.NewInstance(pinion, pageName, ToothType.Pinion, null, this);
                if (pageItem != null)
                {
                    yield return pageItem;
                }
            }
            //Extra
            else if (_bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0 && _shaftOrWheel &&
                _bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId == _ownerId)
            {
                // The owner is looked up as an external operation, and its ConstObject is then
                // tested against both the shaft and the wheel operation kinds.
                var parentOperation = _document.GetObjectById((ObjectId)_bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId) as ExternalOperation;
                var proxyBinded = parentOperation.ConstObject as ShaftOperation;
                if (proxyBinded != null)
                {
                    var pageName = operationName + " " + Constants.PinionPsNameSuffix;
                    // The enclosing operation is passed along, unlike the standalone case, which
                    // passes null.
                    var pageItem = FragmentPageItem.NewInstance(proxyBinded.ShaftFragment.Value, pageName, ToothType.Pinion, parentOperation, this);
                    if (pageItem != null)
                    {
                        yield return pageItem;
                    }
                }
                // This check does not depend on the shaft check above; if ConstObject is neither
                // kind, this side yields nothing.
                var proxyBinded2 = parentOperation.ConstObject as WheelOperation;
                if (proxyBinded2 != null)
                {
                    var pageName = operationName + " " + Constants.PinionPsNameSuffix;
                    var pageItem = FragmentPageItem.NewInstance(proxyBinded2.WheelFragment.Value, pageName, ToothType.Pinion, parentOperation, this);
                    if (pageItem != null)
                    {
                        yield return pageItem;
                    }
                }
            }

            // The gear side is decided independently of the pinion. For example, with the pinion
            // in a shaft with id X and the gear in a wheel with id Y, an instance owned by X
            // yields only the pinion page.
            Fragment3D wheel = _bevelGearPair.WheelFragment.Value;

            if (wheel != null && !_shaftOrWheel)
            {
                var pageName = operationName + " " + Constants.GearPsNameSuffix;
                var pageItem = FragmentPageItem.NewInstance(wheel, pageName, ToothType.Gear, null, this);
                if (pageItem != null)
                {
                    yield return pageItem;
                }
            }
            //Extra
            else if (_bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0 && _shaftOrWheel &&
                _bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId == _ownerId)
            {
                var parentOperation = _document.GetObjectById((ObjectId)_bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId) as ExternalOperation;
                var proxyBinded = parentOperation.ConstObject as ShaftOperation;
                if (proxyBinded != null)
                {
                    var pageName = operationName + " " + Constants.GearPsNameSuffix;
                    var pageItem = FragmentPageItem.NewInstance(proxyBinded.ShaftFragment.Value, pageName, ToothType.Gear, parentOperation, this);
                    if (pageItem != null)
                    {
                        yield return pageItem;
                    }
                }
                var proxyBinded2 = parentOperation.ConstObject as WheelOperation;
                if (proxyBinded2 != null)
                {
                    var pageName = operationName + " " + Constants.GearPsNameSuffix;
                    var pageItem = FragmentPageItem.NewInstance(proxyBinded2.WheelFragment.Value, pageName, ToothType.Gear, parentOperation, this);
                    if (pageItem != null)
                    {
                        yield return pageItem;
                    }
                }
            }
        }

        /// <summary>
        /// Вычислить параметры для вывода протокола ПС.
        /// </summary>
        public override BaseDrawingTable CalculateData()
        {
            // A new calculation object is built on every call; nothing is cached between calls.
            CalculatedBevelGearData _calculatedBevelGearData = new CalculatedBevelGearData(
                this._bevelGearPair, this.Operation.Document);

            // All GOST, ISO and DIN geometric and accuracy analyses are forced before reading the
            // results.
            _calculatedBevelGearData.Recalculate(BevelCalcOptions.ForceGostGeometricalAnalysis
                | BevelCalcOptions.ForceIsoGeometricalAnalysis | BevelCalcOptions.ForceDinGeometricalAnalysis
                | BevelCalcOptions.ForceGostAccuracyAnalysis | BevelCalcOptions.ForceDinAccuracyAnalysis
                | BevelCalcOptions.ForceIsoAccuracyAnalysis, false, true);

            ComputedBevelData _computedBevelData = _calculatedBevelGearData.ComputedBevelData;
            // Only the GOST accuracy results go into the table, although every standard was
            // computed above.
            var _bevelProtocolData = new BevelGostDrawingTable(_computedBevelData.BevelGearData,
                this._bevelGearPair, _computedBevelData.BevelStandardParameters,
                _computedBevelData.AccuracyAnalysisGost, this._settings);

            // Any exception while filling makes this method return null, so callers must handle a
            // null table.
            try
            {
                _bevelProtocolData.FillTable();
            }
            catch (Exception)
            {
                return null;
            }

            return _bevelProtocolData;
        }

        public override bool HasPinion()
        {
            // True also when the pinion exists only as part of an enclosing operation, with no
            // fragment of its own.
            return _bevelGearPair.PinionFragment.Value != null ||
                    _bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0;
        }

        public override bool HasGear()
        {
            // Same rule for the gear side: a wheel fragment or a nonzero gear parent proxy id.
            return _bevelGearPair.WheelFragment.Value != null ||
                    _bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0;
        }
    }
}
