/*
 * Accuracy window for an involute spline that reads and writes the ToleranceDIN5480 data of the
 * geometry. The constructor builds shaft and hub tabs, a one-row profile-shift grid and a selector
 * each for tooth thickness and tolerance display. It places the profile-shift grid and the two
 * selectors beside their labels in a three-row auxiliary grid. UpdateData fills defaults when the
 * joint is not saved, then pushes the tolerance data into the tabs and the profile-shift row.
 * Selector values are written back into the model. Changes from the row and both selectors go
 * through the shared DialogEvents.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Окно точностей эвольвентного соединения
    /// </summary>
    internal class ToleranceInvoluteDIN5480ModalWindow : SplineAccuracyModalDialogBase
    {
        #region Properties
        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }

        public ToothThicknessSelect ToothThickSelect { get; }

        public GridControl ProfilShift { get; }

        public GridControl InvoluteDeviations { get; }


        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";
        private const string ControlTableToleranceGridtId = "TFlexSplineAccuracyWindowGrid";

        private readonly ToleranceRow profilShift;

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор модального окна точностей эвольвентного соединения
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public ToleranceInvoluteDIN5480ModalWindow ( SplineJointDialogHandler handler )
                : base ( Resources.IDS_SplineJoint_AccuracyModalWindowHeader )
        {

            // Must come first: every later line that touches MainTab needs the object this
            // creates.
            MainTabInit();

            MainTab.InitializeTabs(
                new ToleranceModalTabShaftInvoluteSerration (this.DialogEvents, handler),
                new ToleranceModalTabHubInvoluteSerration (this.DialogEvents, handler)
            );

            MainTab.AddTabsAndControls();

            // The row shares this window's DialogEvents, so edits in it raise the same change
            // events as the tabs.
            profilShift = new ToleranceRow(ControlTableToleranceModalWindowtId, string.Empty, this.DialogEvents, true);

            profilShift.LowerLimitNumeric.IsEnabled = true;
            profilShift.UpperLimitNumeric.IsEnabled = true;
            profilShift.LowerDevNumeric.IsEnabled = true;
            profilShift.UpperDevNumeric.IsEnabled = true;

            // One row by six columns; SetRowToGrid then places the profile-shift row's controls
            // into row 0.
            ProfilShift = new GridControl(ControlTableToleranceGridtId, 1, 6);
            MainTab.SetRowToGrid(0, ProfilShift, profilShift, true, true);

            ProfilShift.SetAutoWidth(0);

            ToleranceDisplaySelect = new ToleranceDisplaySelect();
            this.DialogEvents.SubscribeToChanges(ToleranceDisplaySelect);

            ToothThickSelect = new ToothThicknessSelect();
            this.DialogEvents.SubscribeToChanges(ToothThickSelect);

            // Three rows by two columns: labels go in column 0, and the matching grid or selector
            // goes in column 1 of the same row.
            GridControl auxGrid = new GridControl("auxGrid", 3, 2);

            StaticTextControl profilShiftText = new StaticTextControl("shiftDIN5480");
            profilShiftText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift;
            profilShiftText.AutoAddLabelColon = true;

            StaticTextControl toothThickText = new StaticTextControl("toothThickDIN5480");
            toothThickText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle;
            toothThickText.AutoAddLabelColon = true;

            StaticTextControl toleranceDisplayText = new StaticTextControl("tDisplayDIN5480");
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

            // Appended last, after every control has been added to MainTab.
            this.AppendTab ( MainTab.Parent, MainTab.GetName() );
        }
        #endregion

        public override void ResetToleranceStringIfFailed()
        {
            base.ResetToleranceStringIfFailed();
            // The profile-shift row is held by this class, so it is reset here in addition to the
            // base reset of MainTab.
            profilShift.ResetToleranceStringControlIfFailed();
        }

        #region Methods

        /// <summary>
        /// Обновление данных из коннектора
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public override void UpdateData ( SplineJointDialogHandler handler )
        {
            // Any geometry that is not involute leaves the window and the model untouched.
            if ( !( handler.Input.GeometricProperties.Geometry is InvoluteGeometricProperties involute ) ) { return; }

            bool isSaved = handler.IsSaved;

            if ( !isSaved )
            {
                // For an unsaved joint the defaults are written before anything below reads the
                // tolerance data.
                involute.ToleranceDIN5480.SetDefaultValues ( involute );
            }

            // Called both before loading and again after the profile-shift numerics are refreshed.
            CheckDimensions();
            UpdateToleranceDisplaySelectInput(involute, isSaved);
            UpdateToothThickSelectInput(involute, isSaved);
            MainTab.ShaftTab.UpdateData ( handler );
            MainTab.HubTab.UpdateData ( handler );

            // Loads the profile-shift values into the row; isSaved is passed along to the row.
            this.profilShift.UpdateData(involute.ToleranceDIN5480.ProfileShift, isSaved);
            // The row output follows the display selection written back just above, and
            // UpdateNumerics then refreshes grid row 0 to match.
            this.profilShift.output = ToleranceDisplaySelect.SelectedEnum;
            MainTab.UpdateNumerics(0, ProfilShift, profilShift);

            CheckDimensions();
        }

        private void UpdateToleranceDisplaySelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            // Assigns the selector's returned value back, so the model stores what the selector
            // now shows.
            involute.ToleranceDIN5480.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceDIN5480.ToleranceDisplay, isSaved);
        }

        private void UpdateToothThickSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceDIN5480.ToothThickSelect = ToothThickSelect.UpdateData(involute.ToleranceDIN5480.ToothThickSelect, isSaved);
        }

        public override void CheckDimensions ()
        {
            MainTab.ShaftTab.CheckDimensions ();
            MainTab.HubTab.CheckDimensions ();
            // Besides the two tabs' checks, the profile-shift row's deviations are passed through
            // FlipDeviations.
            this.profilShift.FlipDeviations();
        }

        public override void SetMinMax ()
        {
        }
        #endregion
    }
}
