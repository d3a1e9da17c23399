/*
 * Rebuilds an existing three-pinion chain in the document without a background thread.
 * RecalcResultInput calculates the result from the chain's module for the target version.
 * ProcessPairs refills the first and second gear pairs, has a GearingBatchEditor rebuild them, and
 * copies the chain and pairs into the external operation. Finally it removes the binding LCS that
 * was used before the rebuild if a different one is now in use.
 */
using System.Linq;

using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class ThreePinionChainConstruction : BaseMechanismConstruction<ThreePinionChain>
    {
        private readonly bool _needUpdatePrototypes;

        public ThreePinionChainConstruction(Document document, TFlex.Plugin owner, ExternalOperation externalOperation, bool needUpdatePrototypes = false) :
            base(document, owner, externalOperation, false)
        {
            _needUpdatePrototypes = needUpdatePrototypes;

            var threePinionChain = externalOperation.ConstObject as ThreePinionChain;
            // Taken from the stored chain before any rebuild, so it is the id DeleteOldBindingsLCS
            // compares against afterwards.
            _bindingLcsId = threePinionChain.Parameters.BindingLcsId;
        }

        protected override void ProcessPairs(ThreePinionChain source)
        {
            var batch = new GearingBatchEditor(_document, _owner, Properties.Resources.IDS_EditSingleRowPlanetaryAction, _needUpdatePrototypes);
            batch.ConvertToLcsBinding(source.GetElementBinding());
            source.Set3DBindingsID();
               
            var loadedPairs = source.GetConstPairs();
            var constructor = new ThreePinionChainCalculation(StandardValuesLoader.Instance);
            // The pairs are filled for the same version that RecalcResultInput calculated with.
            constructor.FillGearPairs(source, loadedPairs, GetNewVersion(source));

            // Each pair is rebuilt into its existing operation.
            batch.AddPair(loadedPairs.First, source.FirstPair.Value, Properties.Resources.IDS_ThreePinionChainCalculationFirst);
            batch.AddPair(loadedPairs.Second, source.SecondPair.Value, Properties.Resources.IDS_ThreePinionChainCalculationSecond);

            // The chain and its pairs are written into the operation's volatile object inside the
            // batch's callback.
            batch.RebuildPairs(() =>
            {
                var extOperation = _externalOperation.VolatileObject as ThreePinionChain;
                extOperation.DeepAssign(source);
                extOperation.ApplyConstPairs(loadedPairs);
            });
                
            DeleteOldBindingsLCS(_bindingLcsId, source.Parameters.BindingLcsId);
        }

        protected override ThreePinionChain RecalcResultInput(ThreePinionChain source)
        {
            return ThreePinionChainCalculation.CalcResult(source.Parameters.Module, source, GetNewVersion(source));
        }

        /// <summary>
        /// Returns Version1 when prototypes are to be updated, and otherwise the chain's current
        /// build version.
        /// </summary>
        private CylindricalBuildVersion GetNewVersion(ThreePinionChain source)
        {
            if (!_needUpdatePrototypes)
            {
                return source.BuildVersion;
            }
            return CylindricalBuildVersion.Version1;
        }
    }
}
