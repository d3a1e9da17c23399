/*
 * Accuracy window for an involute spline bound to the ToleranceGOST6033 data of the geometry. The
 * constructor builds shaft and hub tabs, a one-row profile-shift grid of _columnCount columns and
 * selectors for tooth thickness and tolerance display. Each of these sits beside its label in an
 * auxiliary grid added to MainTab. UpdateData works only for involute geometry. It sets defaults
 * for an unsaved joint, writes the selector values back into the model, loads the tabs and the
 * profile-shift row, and checks dimensions once at the end. All controls report changes through
 * the shared DialogEvents.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Окно точностей эвольвентного соединения
    /// </summary>
    internal class ToleranceInvoluteGOST6033ModalWindow : SplineAccuracyModalDialogBase
    {
        #region Properties
        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }

        public ToothThicknessSelect ToothThickSelect { get; }

        public GridControl ProfilShift { get; }
        #endregion

        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";
        private const string ControlTableToleranceGridtId = "TFlexSplineAccuracyWindowGrid";

        private readonly ToleranceRow profilShift;
        #region Constructors

        /// <summary>
        /// Конструктор модального окна точностей эвольвентного соединения
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public ToleranceInvoluteGOST6033ModalWindow ( SplineJointDialogHandler handler )
               : base ( Resources.IDS_SplineJoint_AccuracyModalWindowHeader )
        {
            // Creates MainTab; every later MainTab call in the constructor depends on it.
            MainTabInit();

            MainTab.InitializeTabs(
                new ToleranceModalTabShaftInvoluteSerration (this.DialogEvents, handler),
                new ToleranceModalTabHubInvoluteSerration (this.DialogEvents, handler)
            );

            MainTab.AddTabsAndControls();

            // Shares DialogEvents with the tabs so profile-shift edits raise the same change
            // events.
            profilShift = new ToleranceRow(ControlTableToleranceModalWindowtId, string.Empty, this.DialogEvents, true);

            profilShift.LowerLimitNumeric.IsEnabled = true;
            profilShift.UpperLimitNumeric.IsEnabled = true;
            profilShift.LowerDevNumeric.IsEnabled = true;
            profilShift.UpperDevNumeric.IsEnabled = true;

            // One row wide enough for _columnCount columns; SetRowToGrid fills row 0 with the
            // row's controls.
            ProfilShift = new GridControl(ControlTableToleranceGridtId, 1, _columnCount);
            MainTab.SetRowToGrid(0, ProfilShift, profilShift, true, true);

            ProfilShift.SetAutoWidth(0);

            ToothThickSelect = new ToothThicknessSelect();
            this.DialogEvents.SubscribeToChanges(ToothThickSelect);

            ToleranceDisplaySelect = new ToleranceDisplaySelect();
            this.DialogEvents.SubscribeToChanges(ToleranceDisplaySelect);

            // Labels go in column 0 and the matching controls in column 1, row by row.
            GridControl auxGrid = new GridControl("auxGrid", 3, 2);

            StaticTextControl profilShiftText = new StaticTextControl("shiftGOST6033");
            profilShiftText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift;
            profilShiftText.AutoAddLabelColon = true;

            StaticTextControl toothThickText = new StaticTextControl("toothThickGOST6033");
            toothThickText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle;
            toothThickText.AutoAddLabelColon = true;

            StaticTextControl toleranceDisplayText = new StaticTextControl("tDisplayGOST6033");
            toleranceDisplayText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType;
            toleranceDisplayText.AutoAddLabelColon = true;

            auxGrid.SetControl(0, 0, profilShiftText);
            auxGrid.SetControl(1, 0, toothThickText);
            auxGrid.SetControl(2, 0, toleranceDisplayText);
            auxGrid.SetAutoWidth(0);

            auxGrid.SetControl(0, 1, ProfilShift);
            auxGrid.SetControl(1, 1, ToothThickSelect);
            auxGrid.SetControl(2, 1, ToleranceDisplaySelect);

            MainTab.AddControl(auxGrid);

            // Added as a tab only after all controls are in place.
            this.AppendTab ( MainTab.Parent, MainTab.GetName() );
        }
        #endregion

        public override void ResetToleranceStringIfFailed()
        {
            base.ResetToleranceStringIfFailed();
            // The profile-shift row is held by this class, so it needs its own reset next to the
            // base reset of MainTab.
            this.profilShift.ResetToleranceStringControlIfFailed();
        }

        #region Methods

        /// <summary>
        /// Обновление данных из коннектора
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public override void UpdateData ( SplineJointDialogHandler handler )
        {
            SplineGeometricProperties input = handler.Input.GeometricProperties.Geometry;
            bool isSaved = handler.IsSaved;

            // Non-involute geometry is ignored without any change.
            if ( input is InvoluteGeometricProperties involute )
            {
                if ( !isSaved )
                {
                    // Defaults are set before the selectors and tabs read the data, so an unsaved
                    // joint shows them.
                    involute.ToleranceGOST6033.SetDefaultValues ( involute );
                }

                UpdateToleranceDisplaySelectInput(involute, isSaved);
                UpdateToothThickSelectInput(involute, isSaved);

                MainTab.ShaftTab.UpdateData ( handler );
                MainTab.HubTab.UpdateData ( handler );

                this.profilShift.UpdateData(involute.ToleranceGOST6033.ProfileShift, isSaved);
                // The row output follows the display choice written back just before, and
                // UpdateNumerics then refreshes row 0 to match.
                this.profilShift.output = ToleranceDisplaySelect.SelectedEnum;
                MainTab.UpdateNumerics(0, ProfilShift, profilShift);
                // The only CheckDimensions call here, made after all data is loaded.
                CheckDimensions();
            }
        }

        private void UpdateToleranceDisplaySelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            // The selector's result is stored back so the model matches what the selector shows.
            involute.ToleranceGOST6033.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceGOST6033.ToleranceDisplay, isSaved);
        }

        private void UpdateToothThickSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceGOST6033.ToothThickSelect = ToothThickSelect.UpdateData(involute.ToleranceGOST6033.ToothThickSelect, isSaved);
        }

        public override void SetMinMax ()
        {
        }

        public override void CheckDimensions ()
        {
            MainTab.ShaftTab.CheckDimensions ();
            MainTab.HubTab.CheckDimensions ();
            // Besides the two tabs' checks, the profile-shift row's deviations are passed through
            // FlipDeviations.
            this.profilShift.FlipDeviations();
        }

        #endregion
    }
}
