/*
 * Holds a document and an object id given at construction; Run reports success by returning true.
 */
using TFlex.Model;
using System.Windows.Media.Media3D;

namespace TFlex.Gears.Plugin.Wheel
{
    class BoolEditor
    {
        private readonly Document _document;
        private readonly ObjectId _id;

        internal BoolEditor(Document document, ObjectId id)
        {
            _document = document;
            _id = id;
        }
        internal bool Run()
        {
            return true;
        }
    }
}
