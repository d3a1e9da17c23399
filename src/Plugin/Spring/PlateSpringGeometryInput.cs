using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Spring
{
    /// <summary>
    /// Holds no fields of its own; it adds nothing to the base input, so there is nothing to
    /// copy and no parameter to list. Public, because the spring input serializes it by type.
    /// </summary>
    public class PlateSpringGeometryInput : SpringInputBase
    {
        public override void Assign(SpringInputBase other)
        {
        }

        public override IEnumerable<IInputParameter> GetInputParameters() => Enumerable.Empty<IInputParameter>();
    }
}
