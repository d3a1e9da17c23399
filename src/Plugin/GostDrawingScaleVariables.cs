/*
 * Returns a hidden document variable whose expression reads the scale of the page holding a
 * drawing projection. An existing variable of the same name is reused.
 */
using System;
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	internal class GostDrawingScaleVariables
	{
		private readonly SimpleDrawingProjection _projection;
		private readonly Page _page;

		public GostDrawingScaleVariables(SimpleDrawingProjection projection, Page page)
		{
			_projection = projection;
			_page = page;
		}

		public Variable GetProjectionScale()
		{
			Document document = _projection.Document;

			// The projection's object id in the name gives each projection its own variable and
			// stops duplicates.
			String variableName = $"TFGearPlugin_Scale_{_projection.ObjectId}";
			Variable scaleVariable = document.GetVariables().FirstOrDefault(current => current.Name == variableName);

			if (scaleVariable == null)
				scaleVariable = new Variable(document, variableName, "getv(\"SCALE_" + _page.DisplayName + "\",0)") { Hidden = true };

			return scaleVariable;
		}
	}
}
