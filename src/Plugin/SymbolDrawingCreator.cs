/*
 * Inserts gear symbol fragments into a drawing projection within one undoable change. Create
 * gathers items either from the selected assembly fragments or from the first connector found on
 * the projection. Each item is offered first to the single gear editor and then to the gear pair
 * editor. The change is committed only if every item was inserted. An item that neither editor
 * accepts ends the loop and cancels the whole change, as does an empty item list.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class SymbolDrawingCreator
    {
        private readonly Document _document;
        private readonly LorroRex _plugin;
        private readonly SimpleDrawingProjection _projection;
        private readonly SymbolDrawingInterfaceData _data;
        private readonly SymbolDrawingGearingEditor _gearPairEditor;
        private readonly SymbolDrawingGearEditor _gearEditor;

        public SymbolDrawingCreator(Document document, LorroRex plugin, SymbolDrawingInterfaceData data)
        {
            _document = document;
            _plugin = plugin;
            // Null when the projection is not a SimpleDrawingProjection, and both editors receive
            // that same value.
            _projection = data.Projection as SimpleDrawingProjection;
            _gearEditor = new SymbolDrawingGearEditor(_document, _projection);
            _gearPairEditor = new SymbolDrawingGearingEditor(_document, _projection);
            _data = data;
        }

        public void Create()
        {
            _document.BeginChanges(Resources.IDS_SymbolDrawing_Undo);
            // Starts false, so an empty input list cancels the change instead of committing an
            // empty one.
            bool change = false;

            foreach (var data in PrepareInput())
            {
                change = _gearEditor.InsertSymbolFragment(data);
                if (!change)
                    change = _gearPairEditor.InsertSymbolFragment(data);

                if (!change)
                    break;
            }

            if (change)
                _document.EndChanges();
            else
                _document.CancelChanges();
        }

        private bool IsAssembly()
        {
            // Any selected fragment switches input preparation to assembly mode.
            return _data.SelectedFragments.Any();
        }

        List<ISymbolDrawingItem> PrepareInput()
        {
            if (IsAssembly())
            {
                var assemblyParamsGenerator = new DrawingSymbolAssemblyItemGenerator(_document, _plugin, (_data.Projection as SimpleDrawingProjection), _data);
                return assemblyParamsGenerator.GetAssemblyItems();
            }

            var gearItem = GetSingleGearItem();
            if (gearItem != null)
                return new List<ISymbolDrawingItem> { gearItem };
            return new List<ISymbolDrawingItem>();
        }

        SymbolDrawingGearItem GetSingleGearItem()
        {
            var projectionGenerator = new ProjectionInfoGenerator(_data.Projection as SimpleDrawingProjection);
            var info = projectionGenerator.GetProjectionInfoList().FirstOrDefault();
            // With no projection info, an error is shown and the null result leads PrepareInput to
            // return an empty list, so Create cancels the change.
            if (info == null)
            {
                AlertUtils.ShowError(Resources.IDS_NotDefinedConnector);
                return null;
            }

            // Only the first projection info is used.
            return new SymbolDrawingGearItem
            {
                SwapPart = _data.SwapPart,
                DifferentPartInDetail = _data.DifferentPartInDetail,
                DrawingData = info.Connector.GetDataFromConnector(),
                FragmentBindingLine = info.BindingLine
            };
        }
    }
}
