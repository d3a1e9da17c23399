/*
 * Accuracy window for an involute spline bound to the ToleranceISO4156 data of the geometry.
 * Construction runs MainTabInit, adds shaft and hub tabs, and builds a one-row profile-shift grid
 * and selectors for tolerance display and tooth thickness. Each of these is placed beside its
 * label in an auxiliary grid. UpdateData works only on involute geometry. It writes defaults for
 * an unsaved joint, stores the selector values back into the model, and loads the tabs and the
 * profile-shift row. Dimensions are checked both before and after loading. Control changes travel
 * through the base class's DialogEvents.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Окно точностей эвольвентного соединения
    /// </summary>
    internal class ToleranceInvoluteISO4156ModalWindow : SplineAccuracyModalDialogBase
    {
        #region Properties
        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }

        public ToothThicknessSelect ToothThickSelect { get; }

        public GridControl ProfilShift { get; }

        private readonly ToleranceRow profilShift;
        #endregion

        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";
        private const string ControlTableToleranceGridtId = "TFlexSplineAccuracyWindowGrid";

        #region Constructors

        /// <summary>
        /// Конструктор модального окна точностей эвольвентного соединения
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public ToleranceInvoluteISO4156ModalWindow ( SplineJointDialogHandler handler ) : base ( Resources.IDS_SplineJoint_AccuracyModalWindowHeader )
        {
            // Creates MainTab, which every following constructor step uses.
            MainTabInit();

            MainTab.InitializeTabs(
                new ToleranceModalTabShaftInvoluteSerration (this.DialogEvents, handler),
                new ToleranceModalTabHubInvoluteSerration (this.DialogEvents, handler)
            );
            MainTab.AddTabsAndControls();

            // The row is wired to the same DialogEvents as the tabs, so its edits raise the same
            // change events.
            profilShift = new ToleranceRow(ControlTableToleranceModalWindowtId, string.Empty, this.DialogEvents, true);

            profilShift.LowerLimitNumeric.IsEnabled = true;
            profilShift.UpperLimitNumeric.IsEnabled = true;
            profilShift.LowerDevNumeric.IsEnabled = true;
            profilShift.UpperDevNumeric.IsEnabled = true;

            // A grid of one row and _columnCount columns; its first column is auto-sized, then
            // SetRowToGrid fills row 0.
            ProfilShift = new GridControl(ControlTableToleranceGridtId, 1, _columnCount);
            ProfilShift.SetAutoWidth(0);

            MainTab.SetRowToGrid(0, ProfilShift, profilShift, true, true);

            ToleranceDisplaySelect = new ToleranceDisplaySelect();
            this.DialogEvents.SubscribeToChanges(ToleranceDisplaySelect);

            ToothThickSelect = new ToothThicknessSelect();
            this.DialogEvents.SubscribeToChanges(ToothThickSelect);

            // Three rows by two columns: label in column 0, matching control in column 1.
            GridControl auxGrid = new GridControl("auxGrid", 3, 2);

            StaticTextControl profilShiftText = new StaticTextControl("shiftISO4156");
            profilShiftText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift;
            profilShiftText.AutoAddLabelColon = true;

            StaticTextControl toothThickText = new StaticTextControl("toothThickISO4156");
            toothThickText.Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle;
            toothThickText.AutoAddLabelColon = true;

            StaticTextControl toleranceDisplayText = new StaticTextControl("tDisplayISO4156");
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

            // Appended only after MainTab holds every control.
            this.AppendTab ( MainTab.Parent, MainTab.GetName() );
        }
        #endregion

        public override void ResetToleranceStringIfFailed()
        {
            base.ResetToleranceStringIfFailed();
            // The profile-shift row is held by this class, so it gets its own reset after the base
            // reset of MainTab.
            this.profilShift.ResetToleranceStringControlIfFailed();
        }

        #region Methods

        /// <summary>
        /// Обновление данных из коннектора
        /// </summary>
        /// <param name="handler"> Обработчик данных в диалоге </param>
        public override void UpdateData ( SplineJointDialogHandler handler )
        {
            // Geometry that is not involute leaves the window and the model unchanged.
            if ( !( handler.Input.GeometricProperties.Geometry is InvoluteGeometricProperties involute ) ) { return; }

            bool isSaved = handler.IsSaved;

            if ( !isSaved )
            {
                // Defaults go in first so the selectors, tabs and row all read the filled values.
                involute.ToleranceISO4156.SetDefaultValues ( involute );
            }

            // Checked before loading and again once the profile-shift grid is refreshed.
            CheckDimensions();
            UpdateToleranceDisplaySelectInput(involute, isSaved);
            UpdateToothThickSelectInput(involute, isSaved);
            MainTab.ShaftTab.UpdateData ( handler );
            MainTab.HubTab.UpdateData ( handler );

            // Loads the profile-shift values into the row; isSaved is passed along to the row.
            this.profilShift.UpdateData(involute.ToleranceISO4156.ProfileShift, isSaved);
            // The row output follows the display selection, which was written back above, and
            // grid row 0 then shows the deviation or the limit fields to match.
            this.profilShift.output = ToleranceDisplaySelect.SelectedEnum;
            MainTab.UpdateNumerics(0, ProfilShift, profilShift);

            CheckDimensions();
        }

        private void UpdateToleranceDisplaySelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            // The value the selector returns is stored back, keeping the model in step with the
            // display.
            involute.ToleranceISO4156.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceISO4156.ToleranceDisplay, isSaved);
        }

        private void UpdateToothThickSelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            involute.ToleranceISO4156.ToothThickSelect = ToothThickSelect.UpdateData(involute.ToleranceISO4156.ToothThickSelect, isSaved);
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
