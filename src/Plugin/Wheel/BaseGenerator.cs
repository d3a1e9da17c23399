/*
 * Base for wheel part generators: EditPath finds a pipe path in the fragment document by attribute
 * name and rewrites it from route sections through PipePathEditor, returning that editor's result.
 */
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Model3D;
using System.Collections.Generic;
using System.Linq;


namespace TFlex.Gears.Plugin.Wheel
{
    class BaseGenerator : BaseGearFragmentEditor
    {
        protected BaseGenerator(PrototypePath path) : base(path) { }

        protected bool EditPath(string attribName, List<RouteSection> routeSections)
        {
            var path = FragmentDocument.GetObjectByAttribute<PipePath3D>(attribName);
            // Each route section becomes one segment carrying its points and path type, in input
            // order.
            var pipePathSegments = routeSections.Select(it => new PipePathSegment { Points = it.Section, PipePath = it.RoutePathType });
            var editor = new PipePathEditor(path);
            return editor.EditPath(pipePathSegments);
        }
    }
}
