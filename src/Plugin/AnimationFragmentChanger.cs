/*
 * Adapts an AssemblyChanger to IFragmentChanger. Change forwards the gear data with the external
 * operation given at construction and always reports success, so callers go on to Regenerate,
 * which fully regenerates the document and updates all links.
 */
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class AnimationFragmentChanger : IFragmentChanger
	{
		private Document _document;
		private AssemblyChanger _changer;
		private TFlex.Model.Model3D.ExternalOperation _operation;

		public AnimationFragmentChanger(Document document, AssemblyChanger change, TFlex.Model.Model3D.ExternalOperation operation)
		{
			_document = document;
			_changer = change;
			_operation = operation;
		}

		public bool Change(GearData gearData)
		{
			_changer.Change(gearData, _operation);
			return true;
		}

		public void Regenerate()
		{
			var regenerateOptions = new RegenerateOptions
			{
				Full = true,
				UpdateAllLinks = true
			};
			_document.Regenerate(regenerateOptions);
		}
	}
}
