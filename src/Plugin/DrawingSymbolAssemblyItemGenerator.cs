/*
 * Turns a document's gear pairs and three-pinion chains into symbol drawing items for an assembly
 * projection. The constructor builds the fragment-to-projection-info map once. GetAssemblyItems
 * then handles stand-alone pairs first and chains second. Every wheel lookup goes through GetInfo,
 * which drops fragments that are not selected or have no projection info. Meshed wheels become two
 * wheel items plus a gearing item, with mirroring and center distance sign set by binding line
 * direction; a wheel without its partner becomes a single item mirrored per the dialog setting.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Генератор позиций для вывода условного изображения в сборке.
    /// </summary>
    class DrawingSymbolAssemblyItemGenerator
    {
        readonly SimpleDrawingProjection _projection;
        readonly SymbolDrawingInterfaceData _data;
        readonly GearOperations _gearOperations;
        Dictionary<Fragment3D, ProjectionInfoGenerator.ProjectionInfo> _fragmentConnectorMap;
        List<Fragment3D> _selectedFragments;
        public DrawingSymbolAssemblyItemGenerator(Document document, LorroRex plugin, SimpleDrawingProjection projection, SymbolDrawingInterfaceData data)
        {
            _projection = projection;
            _data = data;
            _gearOperations = new GearOperations(plugin, document);
            var generator = new ProjectionInfoGenerator(_projection);
            _fragmentConnectorMap = generator.GetFragmentProjectionInfoMap();
            _selectedFragments = _data.SelectedFragments;
        }

        /// <summary>
        /// Получить массив позиций для вывода в таблицу позиций сборки.
        /// </summary>
        /// <returns>
        /// Массив позиций.
        /// </returns>
        public List<ISymbolDrawingItem> GetAssemblyItems()
        {
            var items = new List<ISymbolDrawingItem>();
            // Child gearings of every chain are removed from the pair list, so they are drawn only
            // through AddChainItems and not a second time as stand-alone pairs; gearings whose
            // object is not a GearPair are dropped by the null filter.
            var externalChainsOperations = _gearOperations.GetChains();
            var chainOps = externalChainsOperations.SelectMany(ch => (ch.ConstObject as ThreePinionChain).GetChildOperations());
            var pairs = _gearOperations.GetGearings().Except(chainOps).Select(op => op.ConstObject as GearPair).Where(pair => pair != null);

            // The returned list holds all stand-alone pair items first, then all chain items.
            AddSeparatePairItems(items, pairs);
            AddChainItems(items, externalChainsOperations);

            return items;
        }

        /// <summary>
        /// Each chain gives a first meshing (pinion with first gear) and a second meshing (first
        /// gear with intermediate wheel). The shared first gear is added only once. A chain with
        /// just one usable fragment adds nothing, unlike a stand-alone pair.
        /// </summary>
        private void AddChainItems(List<ISymbolDrawingItem> items, IEnumerable<ExternalOperation> chainOps)
        {
            foreach (var op in chainOps)
            {
                var threePinionChain = op.ConstObject as ThreePinionChain;

                var firstPair = threePinionChain.FirstPair.Value.ConstObject as GearPair;
                Fragment3D firstPinion = firstPair.Pinion.Value;
                ProjectionInfoGenerator.ProjectionInfo firstPinionConnectorInfo = GetInfo(firstPinion);

                Fragment3D firstGear = (threePinionChain.FirstPair.Value.ConstObject as GearPair).Gear.Value;
                var firstGearConnectorInfo = GetInfo(firstGear);

                Fragment3D intermediate = (threePinionChain.SecondPair.Value.ConstObject as GearPair).Gear.Value;
                var intermediateConnectorInfo = GetInfo(intermediate);

                bool isValidFirst = firstPinionConnectorInfo != null && firstGearConnectorInfo != null;
                // The first gear is added here only when the second meshing will not be drawn. For
                // example, with all three fragments selected, this call adds the pinion and the
                // next call adds the first gear and the intermediate wheel.
                if (isValidFirst)
                    AddGearingItems(items, firstPair.Parameters.Type, firstPair.Parameters.CenterDistance, firstPinionConnectorInfo, firstGearConnectorInfo, true, intermediateConnectorInfo == null);

                bool isValidSecond = firstGearConnectorInfo != null && intermediateConnectorInfo != null;
                if (isValidSecond)
                {
                    // The second meshing keeps the first pair's gearing type but uses the chain's
                    // second center distance.
                    double distance = threePinionChain.Parameters.SecondCenterDistance;
                    // The pinion flag is set because the first meshing call leaves the shared gear
                    // to this call.
                    AddGearingItems(items, firstPair.Parameters.Type, distance, firstGearConnectorInfo, intermediateConnectorInfo, true, true);
                }
            }
        }

        private void AddSeparatePairItems(List<ISymbolDrawingItem> items, IEnumerable<GearPair> gearPairs)
        {
            foreach (var pair in gearPairs)
            {
                ProjectionInfoGenerator.ProjectionInfo pinionInfo = GetInfo(pair.Pinion.Value);
                Fragment3D gearFragment = pair.Gear.Value;
                ProjectionInfoGenerator.ProjectionInfo gearInfo = GetInfo(gearFragment);

                // Both wheels usable gives a full meshing, one gives that wheel alone, and neither
                // adds nothing; when alone, only the gear side can be marked internal.
                if (pinionInfo != null && gearInfo != null)
                    AddGearingItems(items, pair.Parameters.Type, pair.Parameters.CenterDistance, pinionInfo, gearInfo, true, true);
                else if (pinionInfo != null)
                    AddPinionItems(items, pinionInfo);
                else if (gearInfo != null)
                    AddGearItems(items, pair.Parameters.Type, gearInfo);

            }
        }
        ProjectionInfoGenerator.ProjectionInfo GetInfo(Fragment3D fragment)
        {
            // Null means the fragment is unselected or unmapped, and callers use it to skip that
            // wheel.
            if (_selectedFragments.Contains(fragment) && _fragmentConnectorMap.TryGetValue(fragment, out var info))
                return info;

            return null;
        }

        private void AddPinionItems(List<ISymbolDrawingItem> items, ProjectionInfoGenerator.ProjectionInfo pinionInfo)
        {
            items.Add(GetGearItem(pinionInfo));
        }

        private void AddGearItems(List<ISymbolDrawingItem> items, TFlex.Gears.GeneralUtils.Type type, ProjectionInfoGenerator.ProjectionInfo gearInfo)
        {
            var item = GetGearItem(gearInfo);
            if (type == TFlex.Gears.GeneralUtils.Type.Internal)
                item.IsInternal = true;

            items.Add(item);
        }

        /// <summary>
        /// Lone wheels copy the mirroring flag from the dialog data, whereas meshed wheels get
        /// theirs from geometry in AddGearingItems.
        /// </summary>
        private SymbolDrawingGearItem GetGearItem(ProjectionInfoGenerator.ProjectionInfo pinionInfo)
        {
            return new SymbolDrawingGearItem
            {
                SwapPart = _data.SwapPart,
                FragmentBindingLine = pinionInfo.BindingLine,
                DrawingData = pinionInfo.Connector.GetDataFromConnector()
            };
        }

        /// <summary>
        /// The first info is drawn as the pinion and the second as the gear. The method adds up to
        /// two wheel items and always one gearing item; addPinion and addGear let chain callers
        /// skip a wheel that is already added.
        /// </summary>
        private void AddGearingItems(List<ISymbolDrawingItem> items, TFlex.Gears.GeneralUtils.Type gearingType, double centerDistance, ProjectionInfoGenerator.ProjectionInfo first, ProjectionInfoGenerator.ProjectionInfo second, bool addPinion, bool addGear)
        {
            bool firstMore = false, outerTop = false;
            // Unless both binding lines are line geometries, firstMore and outerTop stay false and
            // the last branch below applies.
            if (((Outline)first.BindingLine).Geometry is LineGeometry firstLine
                && ((Outline)second.BindingLine).Geometry is LineGeometry secondLine)
            {
                // For a horizontal first line, firstMore means it lies above the second line and
                // outerTop means it runs toward larger X. Otherwise, firstMore means it lies left
                // of the second line and outerTop means it runs toward larger Y.
                if (GeneralUtils.Utils.DoublesAreEqual(firstLine.Y1, firstLine.Y2))
                {
                    firstMore = firstLine.Y1 > secondLine.Y1;
                    outerTop = firstLine.X1 < firstLine.X2;
                }
                else
                {
                    firstMore = firstLine.X1 < secondLine.X1;
                    outerTop = firstLine.Y1 < firstLine.Y2;
                }
            }

            var firstSymbolDrawingData = first.Connector.GetDataFromConnector();
            var pinion = new SymbolDrawingGearItem()
            {
                HideSecondPartInAssembly = true,
                FragmentBindingLine = first.BindingLine,
                DrawingData = firstSymbolDrawingData
            };
            var secondSymbolDrawingData = second.Connector.GetDataFromConnector();
            var gear = new SymbolDrawingGearItem()
            {
                IsInternal = gearingType == TFlex.Gears.GeneralUtils.Type.Internal,
                HideSecondPartInAssembly = true,
                FragmentBindingLine = second.BindingLine,
                DrawingData = secondSymbolDrawingData
            };

            // These branches choose the mirrored part and the sign of the center distance. Example
            // for an external pair at 50: first above and running toward smaller X mirrors the
            // pinion and keeps 50; first below and running toward smaller X mirrors the gear and
            // gives -50.
            if (firstMore && !outerTop)
            {
                pinion.SwapPart = true;
            }
            else if (!firstMore && outerTop)
            {
                if (gearingType == TFlex.Gears.GeneralUtils.Type.External)
                    pinion.SwapPart = true;
            }
            else if (firstMore && outerTop)
            {
                centerDistance *= -1;
                gear.SwapPart = true;
                if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                    pinion.SwapPart = true;
            }
            else
            {
                centerDistance *= -1;
                gear.SwapPart = true;
                if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
                    pinion.SwapPart = true;
            }

            // Internal meshing negates once more and gives the pinion priority. For example, 50 in
            // the firstMore and outerTop branch becomes -50 and then 50 again here.
            if (gearingType == TFlex.Gears.GeneralUtils.Type.Internal)
            {
                centerDistance *= -1;
                pinion.HighPriority = true;
            }


            if (addPinion)
                items.Add(pinion);
            if (addGear)
                items.Add(gear);

            // The gearing item reuses the wheel items' connector data objects and binds to the
            // first wheel's line.
            items.Add(new SymbolDrawingGearingItem
            {
                IsInternal = gearingType == TFlex.Gears.GeneralUtils.Type.Internal,
                Gear = secondSymbolDrawingData,
                Pinion = firstSymbolDrawingData,
                CenterDistance = centerDistance,
                FragmentBindingLine = first.BindingLine
            });
        }
    }
}
