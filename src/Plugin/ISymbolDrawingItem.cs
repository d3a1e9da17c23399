using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// One symbol to place on a drawing projection: a single gear or the meshing of two gears.
    /// The editors check the concrete kind and place the matching prototype fragment.
    /// </summary>
    internal interface ISymbolDrawingItem
    {
        /// <summary>
        /// The gear or the meshing is internal; the internal prototypes are used then.
        /// </summary>
        bool IsInternal { get; }

        /// <summary>
        /// Projected line that the fragment is bound to, from its start to its end.
        /// </summary>
        ProjectionOutline FragmentBindingLine { get; }

        SymbolDrawingType SymbolDrawingType { get; }
    }
}
