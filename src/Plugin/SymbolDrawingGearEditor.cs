using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Places the symbol of one gear: the gear prototype, or the internal gear prototype for an
    /// internal gear, bound to the gear's projected line and filled with the gear's symbol sizes.
    /// </summary>
    class SymbolDrawingGearEditor : BaseSymbolDrawingEditor
    {
        /// <summary>
        /// Priority of a gear that is drawn over the others (the pinion inside an internal gear).
        /// </summary>
        private const int HighPriorityFragment = 2;

        public SymbolDrawingGearEditor(Document document, SimpleDrawingProjection projection) : base(document, projection)
        {
        }

        /// <summary>
        /// Accepts only a single gear item with a binding line and symbol data; any other item is
        /// left to the other editors.
        /// </summary>
        public override bool InsertSymbolFragment(ISymbolDrawingItem item)
        {
            if (!(item is SymbolDrawingGearItem gearItem) || gearItem.FragmentBindingLine == null || gearItem.DrawingData == null)
                return false;

            string fileName = gearItem.IsInternal || gearItem.DrawingData is SymbolDrawingInternalGearParameters ? SymbolDrawingGearFile.InternalGear : SymbolDrawingGearFile.Gear;
            Fragment fragment = InsertFragment(gearItem.FragmentBindingLine, fileName);
            if (gearItem.HighPriority)
                fragment.Priority = HighPriorityFragment;

            SetGearVariables(fragment, gearItem.DrawingData);
            fragment.SetVariableValue(Constants.HideSecondPartInAssemblyVarName, gearItem.HideSecondPartInAssembly ? 1 : 0);
            fragment.SetVariableValue(Constants.DifferentPartInDetailVarName, gearItem.DifferentPartInDetail ? 1 : 0);
            fragment.SetVariableValue(Constants.SwapPartVarName, gearItem.SwapPart ? 1 : 0);

            // An internal gear symbol also shows the meshing pinion, so it needs the center
            // distance and the pinion tip radius stored in its connector.
            if (gearItem.DrawingData is SymbolDrawingInternalGearParameters internalData)
            {
                fragment.SetVariableValue(Constants.CenterDistanceVarName, internalData.CenterDistance);
                fragment.SetVariableValue(Constants.HalfDaPinionVarName, internalData.HalfDaPinion);
            }

            return true;
        }

        /// <summary>
        /// Writes the symbol sizes of a gear into the prototype variables of the same names.
        /// </summary>
        internal static void SetGearVariables(Fragment fragment, SymbolDrawingParameters data)
        {
            fragment.SetVariableValue(Constants.HalfDa, data.HalfDa);
            fragment.SetVariableValue(Constants.HalfDf, data.HalfDf);
            fragment.SetVariableValue(Constants.ChamferDepthLineName, data.Depth);
            fragment.SetVariableValue(Constants.ChamferOffset1Name, data.ChamferOffset1);
            fragment.SetVariableValue(Constants.ChamferOffset2Name, data.ChamferOffset2);
            fragment.SetVariableValue(Constants.ChamferOffsetRight1Name, data.ChamferOffsetRight1);
            fragment.SetVariableValue(Constants.ChamferOffsetRight2Name, data.ChamferOffsetRight2);
        }
    }
}
