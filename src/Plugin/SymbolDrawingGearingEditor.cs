using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Places the symbol of the meshing of two gears: the gearing prototype, or the internal
    /// gearing prototype, bound to the pinion's projected line. The sizes are those of the gear,
    /// with the pinion tip radius and the signed center distance.
    /// </summary>
    class SymbolDrawingGearingEditor : BaseSymbolDrawingEditor
    {
        public SymbolDrawingGearingEditor(Document document, SimpleDrawingProjection projection) : base(document, projection)
        {
        }

        /// <summary>
        /// Accepts only a meshing item with a binding line and the data of both gears.
        /// </summary>
        public override bool InsertSymbolFragment(ISymbolDrawingItem item)
        {
            if (!(item is SymbolDrawingGearingItem gearingItem) || gearingItem.FragmentBindingLine == null
                || gearingItem.Gear == null || gearingItem.Pinion == null)
                return false;

            string fileName = gearingItem.IsInternal ? SymbolDrawingGearFile.InternalGearing : SymbolDrawingGearFile.Gearing;
            Fragment fragment = InsertFragment(gearingItem.FragmentBindingLine, fileName);

            SymbolDrawingGearEditor.SetGearVariables(fragment, gearingItem.Gear);
            fragment.SetVariableValue(Constants.HalfDaPinionVarName, gearingItem.Pinion.HalfDa);
            // The sign of the distance tells on which side of the pinion line the gear lies.
            fragment.SetVariableValue(Constants.CenterDistanceVarName, gearingItem.CenterDistance);

            return true;
        }
    }
}
