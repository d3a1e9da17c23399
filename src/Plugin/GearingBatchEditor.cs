/*
 * Collects gear pairs with their external operations through AddPair, then rebuilds them all in
 * RebuildPairs inside one document change, with status-bar progress. Before building, every pair
 * has its material parameters reloaded and its variable and center-distance changes checked. If
 * any pair uses build Version1, every pair goes through a CylindricalGearGenerator. Otherwise each
 * operation gets a GearingConstruction that changes the pinion and gear and then edits the
 * document. ConvertToLcsBinding sets _wasUndo, so every later change it ends, including the
 * rebuild's, is ended with Merge set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class GearingBatchEditor
    {
        /// <summary>
        /// One pair to rebuild, with its operation and the text shown for its progress steps.
        /// </summary>
        internal class Item
        {
            public GearPair GearPair { get; set; }
            public ExternalOperation Operation { get; set; }
            public string Description {get; set; }
        }

        private readonly List<Item> _items = new List<Item>();
        private readonly Document _document;
        private readonly MaterialLoader _materialLoader;
        private readonly TFlex.Plugin _owner;
        private readonly string _undoActionName;
        private readonly bool _needUpdatePrototypes;

        /// <summary>
        /// Starts false, so the first change is ended without Merge; only ConvertToLcsBinding sets
        /// it.
        /// </summary>
        private bool _wasUndo = false;

        public GearingBatchEditor(Document document, TFlex.Plugin owner, string undoName, bool needUpdatePrototypes)
        {
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _owner = owner;
            _undoActionName = undoName;
            _needUpdatePrototypes = needUpdatePrototypes;
        }

        internal void ConvertToLcsBinding(GearElementBinding elementBinding)
        {
            // Does nothing when the binding cannot create an LCS, leaving _wasUndo unchanged.
            if (elementBinding.CanCreateLCS)
            {
                _document.BeginChanges(_undoActionName);
                elementBinding.CreateLCS(_document, null);
                _document.EndChanges(new EndChangesOptions { Merge = _wasUndo });

                _wasUndo = true;
            }
        }

        public void AddPair(GearPair pair, ExternalOperation operation, string description)
        {
            _items.Add(new Item { GearPair = pair, Operation = operation, Description = description });
        }

        public void RebuildPairs(Action prePairBuildAction)
        {
            // Both sequences come from _items in the same order, so the zip below pairs each pair
            // with its own operation.
            var operations = _items.Select(i => i.Operation);
            var gearPairs = _items.Select(i => i.GearPair).ToList();

            foreach (var gearPair in gearPairs)
            {
                _materialLoader.ReloadMaterialParameters(gearPair);
            }

            foreach (var (gearPair, operation) in gearPairs.Zip(operations, Tuple.Create))
            {
                gearPair.Parameters.CheckVariablesChanged(true);
                gearPair.CheckCenterDistanceChanged(true);
                gearPair.ClearRegenerationFlags();
            }

            // The change begins before prePairBuildAction, so that action's edits fall inside the
            // same change. The finally block ends the change even when a rebuild throws.
            _document.BeginChanges(_undoActionName);
            prePairBuildAction();

            try
            {
                // A single Version1 pair sends the whole batch, pairs of other versions included,
                // down the generator path.
                if (gearPairs.Any(it => it.Parameters.BuildVersion == CylindricalBuildVersion.Version1))
                {
                    RebuildPairsForNewVersion();
                }
                else
                {
                    // Each construction works on a clone of the operation's const pair. The clone
                    // takes over the pair's references, which are then revoked from the original.
                    // ToList runs this once per item.
                    var constructions = _items.Select(i =>
                    {
                        var operation = i.Operation;
                        var gearPair = operation.ConstObject as GearPair;
                        var clone = new GearPair();
                        clone.Assign(gearPair);
                        clone.ApplyReferences(gearPair);
                        gearPair.RevokeReferences();

                        var construction = GearingConstruction.FromExistingOperation(_document, clone, _owner, operation);;
                        return Tuple.Create(construction, i.Description);
                    }).ToList();

                    if (constructions.Any())
                    {
                        // One final step, plus two per PinionAndGear pair and one per any other pair. For
                        // example, two PinionAndGear pairs and one Gear pair give 1 + 2 + 2 + 1 = 6.
                        uint totalSteps = 1; //Перестроение передач

                        foreach (var construction in constructions)
                        {
                            switch (construction.Item1.GearPair.Parameters.BuildType3D)
                            {
                                case BuildType3D.PinionAndGear:
                                    //Шестерня и зубчатое колесо
                                    totalSteps += 2;
                                    continue;
                                case BuildType3D.Gear:
                                //Зубчатое колесо
                                default:
                                    totalSteps += 1;
                                    break;
                            }
                        }

                        // Progress starts at step 1 of the totalSteps counted above.
                        using (var progress = new MainProgress(1, totalSteps))
                        {
                            // Items whose construction returns no gear data are dropped, so they
                            // get no build step and no EditDocument call.
                            var constructionGearDatas = constructions.Select(item =>
                            {
                                var gearData = item.Item1.GetGearData();
                                return gearData != null? Tuple.Create(item, gearData):null;
                            }).Where(it => it != null).ToList();

                            foreach (var (constructionItem, gearData) in constructionGearDatas)
                            {
                                var (construction, description) = constructionItem;

                                // A pinion or gear gets a progress step only when it can be built,
                                // so the steps taken can fall short of the counted total.
                                if (construction.CanBuildPinion())
                                {
                                    progress.Step(description);
                                    construction.ChangePinion(gearData);
                                }

                                if (construction.CanBuildGear())
                                {
                                    progress.Step(description);
                                    construction.ChangeGear(gearData);
                                }
                            }

                            // The final step comes after every pinion and gear build and before
                            // any EditDocument call, so documents are edited only once all parts
                            // are rebuilt.
                            progress.Step(Properties.Resources.IDS_GearingBuildMessage);

                            foreach (var (constructionItem, gearData) in constructionGearDatas)
                            {
                                var (construction, description) = constructionItem;
                                construction.EditDocument(gearData);
                            }
                        }
                    }
                }
            }
            finally
            {
                _document.EndChanges(new EndChangesOptions { Merge = _wasUndo });
            }
        }

        /// <summary>
        /// Each generator gets a deep copy of its operation's const pair. All calculations finish
        /// before any fragments are refreshed, and every external operation is refreshed after the
        /// final step. Progress totals one step per item plus one; for example, 3 items give a
        /// total of 4.
        /// </summary>
        private void RebuildPairsForNewVersion()
        {
            using (var progress = new MainProgress(1, (uint)(1 + _items.Count)))
            {
                var generatorsAndDescriptions =
                    _items.Select(it =>
                        {
                            var gear = new GearPair();
                            gear.DeepAssign(it.Operation.ConstObject as GearPair);
                            return new CylindricalGearGenerator(gear, 
                                _document, 
                                it.Operation, 
                                _needUpdatePrototypes);
                        })
                        .ToList();

                foreach (var generator in generatorsAndDescriptions)
                {
                    generator.OnBeforeCalculation();
                    generator.DoCalculation();
                }

                // Generator i is zipped with item i because both lists follow _items in order.
                foreach (var (generator, data) in generatorsAndDescriptions.Zip(_items, Tuple.Create))
                {
                    progress.Step(data.Description);

                    generator.RefreshFragments(null);
                }

                progress.Step(Properties.Resources.IDS_GearingBuildMessage);

                foreach (var generator in generatorsAndDescriptions)
                {
                    generator.RefreshExternalOperation(null);
                }
            }
        }
    }
}
