/*
 * Queries the document's external operations that belong to this plugin and sorts them by numeric
 * type id. GetAll is the base of every query, and each other method filters it by one TypeID. The
 * mechanism queries follow the child operations of type 2 and type 3 objects whose ConstObject is
 * a SingleRowPlanetaryGear or a ThreePinionChain. Methods that return IEnumerable are lazy and
 * read the document again on each enumeration, while those that return List take a snapshot at
 * call time.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
	class GearOperations
	{
		private readonly TFlex.Plugin _plugin;
		private readonly Document _document;

		public GearOperations(TFlex.Plugin plugin, Document document)
		{
			this._plugin = plugin;
			this._document = document;
		}

		#region ExternalOperations

		public IEnumerable<ExternalOperation> GetAll()
		{
			// Skips null entries, and drops operations owned by other plugins by comparing
			// PluginGuid with the plugin ID.
			return Document3D.GetExternalOperations(_document).Where(op => op != null && op.PluginGuid == _plugin.ID);
		}

		public List<ExternalOperation> GetMechanismGearPairs()
		{
			return GetSingleRows().Select(op => op.ConstObject).OfType<SingleRowPlanetaryGear>().SelectMany(singleRow => singleRow.GetChildOperations())
				.Concat(GetChainGearPairs())
				.ToList();
		}

		public IEnumerable<ExternalOperation> GetChainGearPairs()
		{
			return GetChains().Select(op => op.ConstObject).OfType<ThreePinionChain>().SelectMany(chain => chain.GetChildOperations());
		}

		/// <summary>
		/// Returns type 1 operations minus every child of planetary and chain mechanisms; Except
		/// uses the operations' own equality and also removes duplicates from the result.
		/// </summary>
		public List<ExternalOperation> GetGearPairsExceptMechanisms()
		{
			return GetAll().Where(op => op.TypeID == 1).Except(GetMechanismGearPairs()).ToList();
		}

		public List<ExternalOperation> GetGearPairs()
		{
			return GetAll().Where(op => op.TypeID == 1).ToList();
		}
		
		public List<ExternalOperation> GetBevelGears()
		{
			return GetAll().Where(op => op.TypeID == 4).ToList();
		}
		 
		public List<ExternalOperation> GetWormGears()
		{
			return GetAll().Where(op => op.TypeID == 5).ToList();
		}

		public IEnumerable<ExternalOperation> GetChains()
		{
			return GetAll().Where(op => op.TypeID == 3);
		}

		public IEnumerable<ExternalOperation> GetSingleRows()
		{
			return GetAll().Where(op => op.TypeID == 2);
		}

		#endregion

		#region Model Operations

		/// <summary>
		/// Applies the same TypeID 1 filter as GetGearPairs, but the result stays lazy.
		/// </summary>
		internal IEnumerable<ExternalOperation> GetGearings()
		{
			return GetAll().Where(op => op.TypeID == 1);
		}

		internal IEnumerable<ExternalOperation> GetShaft()
		{
			return GetAll().Where(op => op.TypeID == 103);
		}

		internal IEnumerable<ExternalOperation> GetWheel()
		{
			return GetAll().Where(op => op.TypeID == 102);
		}

		internal IEnumerable<ExternalOperation> GetKeyJoint()
		{
			return GetAll().Where(op => op.TypeID == 101);
		}

		internal IEnumerable<ExternalOperation> GetRollingBearing()
		{
			return GetAll().Where(op => op.TypeID == 120);
		}

		/// <summary>
		/// Keeps elements that are ShaftOperation and have at least one connected operation of type
		/// 1, then returns their Operation; the list is built at call time.
		/// </summary>
		internal IEnumerable<ExternalOperation> GetCylGearingInShaft()
		{
			return GetShaft().OfType<ShaftOperation>()
				.Where(shaftChild => shaftChild.GetAllConnectedExternalOperatons().Any(gearingOp => gearingOp.TypeID == 1))
				.Select(shaftOp => shaftOp.Operation)
				.ToList();
		}

		internal IEnumerable<ExternalOperation> GetCylGearingInWheel()
		{
			return GetWheel().OfType<WheelOperation>()
				.Where(wheelChild => wheelChild.GetConnectedGearArray(_document).Any(gearingOp => gearingOp.TypeID == 1))
				.Select(wheelOp => wheelOp.Operation)
				.ToList();
		}

		internal IEnumerable<ExternalOperation> GetSplines()
		{
			return GetAll().Where(op => op.TypeID == 100);
		}

		#endregion
	}
}
