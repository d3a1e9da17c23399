using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// An object of the plug-in whose material properties come from the document's material
    /// base and are read again when the materials are reloaded.
    /// </summary>
    internal interface IMaterialParamsHolder
    {
        void LoadMaterialParams(Document document);
    }
}
