/*
 * Collects gear pairs with descriptions and builds their 3D models in three passes. First every
 * generator is calculated, then each pair's fragments are refreshed with a progress step. Finally,
 * inside one change block, external operations are refreshed, moved to folders, regenerated and
 * collected into a group folder. ConvertToLcsBinding wraps each LCS creation in its own change
 * block, merged into the previous one once any block has been made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс-помощник, позволяющий пакетно построить 3D-модели зацеплений, через транзакцию для отката действия одним Undo.
    /// Пакетно резделяется и генерация и построение колес, так что могут строиться очень большие передачи.
    /// </summary>
    internal class GearingBatchBuilder
    {
        internal class Item
        {
            public GearPair GearPair { get; set; }
            public string Description { get; set; }
        }

        readonly List<Item> _items;

        readonly Document _document;
        readonly MaterialLoader _materialLoader;
        readonly TFlex.Plugin _owner;
        readonly string _undoActionName;
        readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;

        /// <summary>
        /// Becomes true after the first LCS conversion, so later conversions are merged with it;
        /// read through UndoBlockCreated.
        /// </summary>
        bool _wasUndo;

        public bool UndoBlockCreated { get { return _wasUndo; } }


        public GearingBatchBuilder(Document document, TFlex.Plugin owner, string undoName)
        {
            _items = new List<Item>();
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _owner = owner;
            _undoActionName = undoName;
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        internal void ConvertToLcsBinding(GearElementBinding elementBinding)
        {
            if (elementBinding.CanCreateLCS)
            {  
                _document.BeginChanges(_undoActionName);
                elementBinding.CreateLCS(_document, null);
                // The first conversion ends its block with Merge false and every later one with
                // Merge true, e.g. three convertible bindings give one block.
                _document.EndChanges(new EndChangesOptions { Merge = _wasUndo});

                _wasUndo = true;
            }
        }

        public void AddPair(GearPair pair, string description)
        {
            _items.Add(new Item { GearPair = pair, Description = description });
        }

        internal List<ExternalOperation> BuildPairsForNewVersion()
        {
            var operations = new List<ExternalOperation>();

            // One step per pair plus one for the build stage, e.g. three pairs give four steps.
            uint stepsCount = (uint)(1 + _items.Count);
            using (var progress = new MainProgress(1, stepsCount))
            {
                // ToList makes the generators exist once, so the calculation, drawing and build
                // loops all work on the same instances instead of re-running the deferred Select.
                var gens = _items.Select(it => new CylindricalGearGenerator(it.GearPair, _document, null, false)).ToList();
                foreach (var gen in gens)  // калькуляция
                {
                    gen.OnBeforeCalculation();
                    gen.DoCalculation();
                }
                // Zip pairs each generator with the item it came from, in order, to take the
                // progress description.
                foreach (var (gen, item) in gens.Zip(_items, Tuple.Create)) // вырисовка
                {
                    progress.Step(item.Description);
                    gen.RefreshFragments(null);
                }

                // Generation and drawing happen before this point, so only the creation of
                // operations and folders falls inside the change block.
                _document.BeginChanges(_undoActionName);
                progress.Step(Resources.IDS_GearingBuildMessage);
                foreach (var gen in gens)
                {
                    gen.RefreshExternalOperation(null);
                    gen.MoveObjectsToFolder();
                    var op = gen.ExternalOperation;
                    // Generators that produced no operation are skipped, so the returned list can
                    // be shorter than the number of pairs.
                    if (op != null)
                    {
                        _buildingElementsGroupHandler.Operations.Add(op);
                        operations.Add(op);
                        op.Regenerate(false);
                    }
                }
                // Runs after every operation has been added, so the group folder receives all of
                // them in one call.
                _buildingElementsGroupHandler.MoveObjectsToFolder();
            }
            return operations;
        }
    }
}
