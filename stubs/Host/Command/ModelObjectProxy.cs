// Stand-in for the CAD host: the selection stand-in of a plug-in's own model objects. In the
// selection filters these objects are the plug-in items (shafts, wheels and the like).
using TFlex.Model;

namespace TFlex.Command
{
    public static class ModelObjectProxy
    {
        /// <summary>The filter type under which the plug-in's own objects are offered for picking.</summary>
        public static ObjectType ModelObjectType => ObjectType.Item;
    }
}
