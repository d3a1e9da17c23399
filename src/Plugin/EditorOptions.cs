/*
 * Holds what an editor is created with: the document, the external and proxy operations, and the
 * preview settings. Only Document is fixed when the object is built.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class EditorOptions
    {
        internal Document Document { get; }
        internal ProxyOperation ProxyOperation { get; set; }
        internal ExternalOperation ExternalOperation { get; set; }
        internal bool Preview { get; set; }
        internal string PreviewFolder { get; set; }

        internal EditorOptions(Document document, ExternalOperation externalOperation,ProxyOperation proxy)
        {
            Document = document;
            ExternalOperation = externalOperation;
            ProxyOperation = proxy;
        }

    }
}
