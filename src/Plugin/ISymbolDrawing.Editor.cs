/*
 * Base for editors that insert symbol fragments into a drawing projection. InsertFragment places a
 * fragment between the two ends of a projection outline, on the projection's drawing view page and
 * at the projection's scale. Subclasses decide in InsertSymbolFragment what to insert for a given
 * item.
 */
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    abstract class BaseSymbolDrawingEditor
    {
        protected readonly Document _document;
        protected readonly SimpleDrawingProjection _projection;

        protected BaseSymbolDrawingEditor(Document document, SimpleDrawingProjection projection)
        {
            _document = document;
            _projection = projection;
        }


        protected Fragment InsertFragment(ProjectionOutline bindingLine, string fragmentFileName)
        {
            // Nodes 0 and 1 of the outline become the fragment's start and end nodes.
            var node1 = new ObjectNode(_document, bindingLine, 0);
            var node2 = new ObjectNode(_document, bindingLine, 1);
            var frPage = _projection.GetDrawingViewPage();
            var gostDrawingScaleVariablesHandler = new GostDrawingScaleVariables(_projection, frPage);

            FileLink fileLink = null;
            // The first link that is not disposed, not empty, embedded and has the same full path
            // is reused through a new FileLink built from it. Only when none matches is a new
            // embedded link to the file created.
            foreach(var item in _document.FileLinks)
            {
                if (!item.IsDisposed && !item.IsEmpty && item.IsEmbedded && item.FullFilePath == fragmentFileName)
                {
                    fileLink = new FileLink(item);
                    break;
                }
            }


            var fr = new Fragment(fileLink ?? new FileLink(_document, fragmentFileName, true))
            {
                StartNode = node1,
                EndNode = node2,
                Page = frPage,
                Scale = gostDrawingScaleVariablesHandler.GetProjectionScale(),
                ScaleLineWidth = false,
                Priority = 1
            };

            return fr;
        }

        public abstract bool InsertSymbolFragment(ISymbolDrawingItem item);
    }
}
