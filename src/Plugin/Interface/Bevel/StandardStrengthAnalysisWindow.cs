/*
 * Modal window showing ISO strength results for a bevel gear pair. The contact and bending result
 * sets are always built, but their tabs are appended only when the pair's strength standard is
 * ISO10300. LoadIntermediate copies computed stresses into them under the same condition.
 */
using System.Windows;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class StandardStrengthAnalysisWindow : ModalDialog
	{
		private readonly BevelGearPair _bevelGear;
		private readonly IsoStrengthContactResults _isoContactGrid;
		private readonly IsoStrengthBendingResults _isoBendingGrid;

		public StandardStrengthAnalysisWindow(BevelGearPair bevelGear) : base(Resources.IDS_BevelStandardStrength_IsoResults_WindowTitle)
		{
			_bevelGear = bevelGear;

			_isoContactGrid = new IsoStrengthContactResults(bevelGear);
			_isoBendingGrid = new IsoStrengthBendingResults(bevelGear);

			if (_bevelGear.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300)
			{
				this.AppendTab(_isoContactGrid.Parent, Resources.IDS_BevelStandardStrength_IsoResults_Contact);
				this.AppendTab(_isoBendingGrid.Parent, Resources.IDS_BevelStandardStrength_IsoResults_Bending);
			}
		}

		internal void LoadIntermediate(ComputedBevelData computedBevelData)
		{
			// Both the ISO10300 standard and a present ISO result are required; otherwise the
			// grids keep what they showed.
			if (_bevelGear.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300
					&& computedBevelData.StrengthAnalysisIso != null)
			{
				LoadIso(computedBevelData.StrengthAnalysisIso.OutputParam);
			}
		}

		private void LoadIso(BevelStandardOperationalСharacteristicsIso.OutputParameters outputParam)
		{
			var stressResult = outputParam.SressResultWindow;
			// Coast-side grids are loaded even when their tab is absent for non-hypoid pairs.
			_isoContactGrid.CoastSide.LoadInput(stressResult.CoastSide.ContactStressTab);
			_isoContactGrid.DriveSide.LoadInput(stressResult.DriveSide.ContactStressTab);

			_isoBendingGrid.CoastSide.LoadInput(stressResult.CoastSide.BendingStressTab);
			_isoBendingGrid.DriveSide.LoadInput(stressResult.DriveSide.BendingStressTab);
		}
	}
}
