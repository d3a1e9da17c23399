/*
 * Loads material parameters from the stored document into whatever IMaterialParamsHolder is passed
 * to ReloadMaterialParameters.
 */
using TFlex.Gears.Cylindrical;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	class MaterialLoader
	{
		private readonly Document _document;

		public MaterialLoader(Document document)
		{
			_document = document;
		}

		public void ReloadMaterialParameters(IMaterialParamsHolder materialHolder)
		{
			materialHolder.LoadMaterialParams(_document);
		}
	}
}
