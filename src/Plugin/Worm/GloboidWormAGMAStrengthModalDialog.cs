using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Window with the results of the AGMA 6135 calculation of a globoid pair: the forces on the
    /// wheel, the bending moment of the worm shaft and the bending stress of the worm. The values
    /// are results only, so saving writes nothing back.
    /// </summary>
    internal class GloboidWormAGMAStrengthModalDialog : ModalDialog
    {
        private readonly WormStrengthGrid _results = new WormStrengthGrid(false);
        private readonly NumericInputControl _tangentionalForce;
        private readonly NumericInputControl _separatingForce;
        private readonly NumericInputControl _thrustForce;
        private readonly NumericInputControl _bendingMoment;
        private readonly NumericInputControl _bendingStress;

        internal GloboidWormAGMAStrengthModalDialog() : base(Resources.IDS_WormGearing_Report_StrengthResult_Title)
        {
            _tangentionalForce = _results.AddValue(Constants.GloboidWormStrengthParametersAGMA.TangentionalForce_Wt2);
            _separatingForce = _results.AddValue(Constants.GloboidWormStrengthParametersAGMA.SeporatingForce_Ws2);
            _thrustForce = _results.AddValue(Constants.GloboidWormStrengthParametersAGMA.ThrustForce_Wa2);
            _bendingMoment = _results.AddValue(Constants.GloboidWormStrengthParametersAGMA.WormShaftBendingMoment_M);
            _bendingStress = _results.AddValue(Constants.GloboidWormStrengthParametersAGMA.WormBendingSress_Sb);
            this.AppendTab(_results.CoeffGrid, Resources.IDS_WormGearing_Report_StrengthResult_Title);
        }

        /// <summary>
        /// Shows the results of the last calculation; with no results the values stay as they
        /// are.
        /// </summary>
        internal void UpdateData(WormDialogHandler handler)
        {
            if (handler.IsSaved)
                return;

            var result = handler.ComputedWormData?.GloboidStrengthAGMA?.Result;
            if (result == null)
                return;

            _results.Show(_tangentionalForce, result.TangentionalForce_Wt2);
            _results.Show(_separatingForce, result.SeporatingForce_Ws2);
            _results.Show(_thrustForce, result.ThrustForce_Wa2);
            _results.Show(_bendingMoment, result.WormShaftBendingMoment_M);
            _results.Show(_bendingStress, result.WormBendingSress_Sb);
        }
    }
}
