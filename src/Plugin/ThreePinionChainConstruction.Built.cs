/*
 * Rebuilds a three-pinion chain from an external operation. It recalculates the chain's two gear
 * pairs, passes them to a batch editor and, during the rebuild, copies the result into the
 * operation's volatile object. The binding LCS id read in the constructor is compared afterwards
 * with the new one so old binding LCSs can be deleted. With needUpdatePrototypes set, calculations
 * use Version1 instead of the chain's own build version.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class ThreePinionChainConstruction : BaseMechanismConstruction<ThreePinionChain>
    {
        private readonly bool _needUpdatePrototypes;

        public ThreePinionChainConstruction(Document document, TFlex.Plugin owner, ExternalOperation externalOperation,
            bool needUpdatePrototypes = false)
            : base(document, owner, externalOperation, false)
        {
            _needUpdatePrototypes = needUpdatePrototypes;
            // The const object is expected to be a ThreePinionChain; its starting binding id is
            // kept for the clean-up after processing.
            ThreePinionChain chain = externalOperation.ConstObject as ThreePinionChain;
            _bindingLcsId = chain.Parameters.BindingLcsId;
        }

        /// <summary>
        /// Обновление совместных зацеплений
        /// </summary>
        /// <param name="source"></param>
        protected override void ProcessPairs(ThreePinionChain source)
        {
            GearingBatchEditor editor = new GearingBatchEditor(_document, _owner,
                Properties.Resources.IDS_EditThreePinionChain, _needUpdatePrototypes);
            // Bindings are converted and their 3D ids set before the pairs are read and
            // calculated.
            editor.ConvertToLcsBinding(source.GetElementBinding());
            source.Set3DBindingsID();

            ThreePinionChainPairs pairs = source.GetConstPairs();
            ThreePinionChainCalculation calculation = new ThreePinionChainCalculation(StandardValuesLoader.Instance);
            calculation.FillGearPairs(source, pairs, GetNewVersion(source));

            editor.AddPair(pairs.First, source.FirstPair.Value, Properties.Resources.IDS_SunCalculation);
            editor.AddPair(pairs.Second, source.SecondPair.Value, Properties.Resources.IDS_CrownCalculation);
            // The rebuild callback copies the source and the calculated pairs into the volatile
            // chain.
            editor.RebuildPairs(() =>
            {
                ThreePinionChain chain = _externalOperation.VolatileObject as ThreePinionChain;
                chain.DeepAssign(source);
                chain.ApplyConstPairs(pairs);
            });

            DeleteOldBindingsLCS(_bindingLcsId, source.Parameters.BindingLcsId);
        }

        /// <summary>
        /// Пересчет в функции Button InputWaiting
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        protected override ThreePinionChain RecalcResultInput(ThreePinionChain source)
        {
            return ThreePinionChainCalculation.CalcResult(
                source.Parameters.Module,
                source,
                GetNewVersion(source)
                );
        }

        private CylindricalBuildVersion GetNewVersion(ThreePinionChain source)
        {
            // Without a prototype update, the chain keeps its stored build version.
            if (!_needUpdatePrototypes)
                return source.BuildVersion;

            return CylindricalBuildVersion.Version1;
        }
    }
}
