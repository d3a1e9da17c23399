using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the calculated geometry of a gear into its fragment document (2D or 3D elements).
    /// </summary>
    internal interface IElementChanger
    {
        /// <summary>
        /// False when the document could not take the geometry.
        /// </summary>
        bool SetElements(Document fragmentDocument, GearData gearData);

        /// <summary>
        /// True when the changer edits 3D elements, so the document needs a 3D regeneration.
        /// </summary>
        bool Changes3D();
    }
}
