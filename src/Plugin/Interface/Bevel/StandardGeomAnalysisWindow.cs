/*
 * Result window for the standard geometry analysis. It shows the GOST, DIN or ISO result grid
 * according to the standard stored in the gear pair's geometry parameters. The standard is read
 * once in the constructor, so the displayed grid does not follow later changes to it.
 * LoadIntermediate fills all three result sets from the computed data, whichever one is visible.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    //Расчет геометрии по станд. - Window
    internal class StandardGeomAnalysisWindow : ModalDialog
    {
        private readonly BevelGearPair _bevelGear;
        private readonly GostResultParams _gostResultParams;
        private readonly DinResultParams _dinResultParams;
        private readonly IsoResultParams _isoResultParams;
        
        public StandardGeomAnalysisWindow(BevelGearPair bevelGear) : base(Resources.IDS_BevelGearing_StandardGeomAnalysis_Results)
        {
            _bevelGear = bevelGear;

            // All three result sets are created even though at most one is shown, so
            // LoadIntermediate can call each without checks.
            _gostResultParams = new GostResultParams();
            _dinResultParams = new DinResultParams();
            _isoResultParams = new IsoResultParams();

            var dialog = new ControlsWindowForm { Caption = Resources.IDS_BevelGearing_StandardGeomAnalysis_ResultTab };
            
            // There is no default case, so a standard other than these three leaves the page
            // empty. The ISO result set is added directly, while GOST and DIN add their CoeffGrid.
            switch (_bevelGear.Parameters.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    dialog.Controls.Add(_isoResultParams);
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    dialog.Controls.Add(_gostResultParams.CoeffGrid);
                    break;
                case CalcStandard.Din3971:
                    dialog.Controls.Add(_dinResultParams.CoeffGrid);
                    break;
            }
            
            this.Pages.Add(new ModalDialogPage(dialog));
        }

        internal void LoadIntermediate(ComputedBevelData computedBevelData)
        {
            // Each result set reads its own member of the computed data: BevelStandardParameters
            // for GOST, and the Din and Iso variants for the others.
            _gostResultParams.LoadIntermediate(computedBevelData.BevelStandardParameters);
            _dinResultParams.LoadIntermediate(computedBevelData.BevelStandardParametersDin);
            _isoResultParams.LoadIntermediate(computedBevelData.BevelStandardParametersIso);
        }
    }
}
