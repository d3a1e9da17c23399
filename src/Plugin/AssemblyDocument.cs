/*
 * Creates or edits the gearing assembly inside single named change blocks, handing the actual
 * fragment updates to an AnimationFragmentChanger that wraps the given AssemblyChanger.
 */
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	internal class AssemblyDocument
	{
		private Document _document;
		private GearPair _gearPair;
		private IFragmentChanger _changer;
		private readonly TFlex.Plugin owner;
		private ExternalOperation _operation;

		public AssemblyDocument(Document document, TFlex.Plugin owner, GearPair pair, AssemblyChanger _assemblyChanger, ExternalOperation operation)
		{
			_document = document;
			this.owner = owner;
			this._gearPair = pair;
			_operation = operation;
			_changer = new AnimationFragmentChanger(document, _assemblyChanger, _operation);
		}

		public AssemblyDocument(Document document, TFlex.Plugin owner, GearPair pair, AssemblyChanger _assemblyChanger) : this(document, owner, pair, _assemblyChanger, null) { }

		internal ExternalOperation Create(GearData gearData)
		{
			_document.BeginChanges(Properties.Resources.IDS_CreateGearingPair);
			// The external operation is added before the fragments change. Regenerate runs only
			// when Change reports success, and EndChanges closes the block either way.
			var operation = new ExternalOperation(_gearPair, _document, owner);
			if (_changer.Change(gearData))
				_changer.Regenerate();
			_document.EndChanges();
			_operation = operation;
			return operation;
		}

		internal void Edit(GearData gearData, bool regenerate)
		{
			_document.BeginChanges(Properties.Resources.IDS_GearPairEdit);
			if (_changer.Change(gearData))
			{
				// Callers can pass false to apply parameter changes without regenerating.
				if (regenerate)
					_changer.Regenerate();
			}
			_document.EndChanges();
		}
	}
}
