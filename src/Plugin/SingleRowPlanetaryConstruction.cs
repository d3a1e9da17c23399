/*
 * Rebuilds an existing single-row planetary gear in the document on the calling thread.
 * RecalcResultInput calculates the result for the gear's module and target version. ProcessPairs
 * then refills the sun, crown and satellite gear pairs and rebuilds each into its existing
 * operation through a GearingBatchEditor. It writes the gear and its pairs back into the external
 * operation and deletes the previous binding LCS if the binding changed.
 */
using System;
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class SingleRowPlanetaryConstruction : BaseMechanismConstruction<SingleRowPlanetaryGear>
	{
		private readonly bool _needUpdatePrototypes;


		public SingleRowPlanetaryConstruction(Document document, TFlex.Plugin owner, ExternalOperation externalOperation, bool needUpdatePrototypes = false) : 
			base(document, owner, externalOperation, false)
		{
			_needUpdatePrototypes = needUpdatePrototypes;

			var singleGear = externalOperation.ConstObject as SingleRowPlanetaryGear;
			// Recorded at construction, before any rebuild, so ProcessPairs can compare it with
			// the binding LCS id the gear has afterwards.
			_bindingLcsId = singleGear.Parameters.BindingLcsId;
		}

		protected override void ProcessPairs(SingleRowPlanetaryGear source)
		{
			var batch = new GearingBatchEditor(_document, _owner, Properties.Resources.IDS_EditSingleRowPlanetaryAction, _needUpdatePrototypes);
			batch.ConvertToLcsBinding(source.GetElementBinding());
			source.Set3DBindingsID();
			var pairs = source.GetConstPairs();
			var constructor = new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance);
			// Pairs are filled with the same target version that RecalcResultInput used.
			constructor.FillGearPairs(source, pairs, GetNewVersion(source));
			 
			batch.AddPair(pairs.Sun, source.SunGear.Value, Properties.Resources.IDS_SunCalculation);
			batch.AddPair(pairs.Crown, source.CrownGear.Value, Properties.Resources.IDS_CrownCalculation);

			int satelliteIndex = 1;
			// Zip matches each satellite pair with the satellite at the same position and stops at
			// the shorter list. With three satellite pairs the messages end in (1/3), (2/3) and
			// (3/3).
			var combination = pairs.Satellites.Zip(source.Satellites, (p1, p2) => Tuple.Create(p1, p2));
			foreach (var (sattelitePair, satelliteInBundle) in combination)
			{
				batch.AddPair(sattelitePair, satelliteInBundle, $"{Properties.Resources.IDS_SatelliteCalculation} ({satelliteIndex++}/{pairs.Satellites.Count})");
			}

			// The callback writes the rebuilt gear and its pairs into the operation's volatile
			// object.
			batch.RebuildPairs(() =>
			{
				var extOperation = _externalOperation.VolatileObject as SingleRowPlanetaryGear;
				extOperation.DeepAssign(source);
				extOperation.ApplyConstPairs(pairs);
			});

			DeleteOldBindingsLCS(_bindingLcsId, source.Parameters.BindingLcsId);
		}

		protected override SingleRowPlanetaryGear RecalcResultInput(SingleRowPlanetaryGear source)
		{
			return SingleRowPlanetaryGearCalculation.CalcResult(source.Parameters.Module, source, GetNewVersion(source));
		}

        /// <summary>
        /// needUpdatePrototypes maps to Version1; otherwise the gear's own build version is kept.
        /// </summary>
        private CylindricalBuildVersion GetNewVersion(SingleRowPlanetaryGear source)
        {
            if (!_needUpdatePrototypes)
            {
                return source.BuildVersion;
            }
            return CylindricalBuildVersion.Version1;
        }
    }
}
