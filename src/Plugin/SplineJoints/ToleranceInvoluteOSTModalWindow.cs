/*
 * Builds the tolerance dialog for involute splines. The shared main tab gets shaft and hub tabs,
 * plus a section with a one-row profile-shift grid and a display-mode select, and the whole main
 * tab is appended to the window. On update, OST defaults are computed from the geometry when the
 * handler reports unsaved data. Each of the four involute tolerance sets then has its display mode
 * passed through the select. After that, the shaft and hub tabs load, and the profile-shift row
 * loads from the OST set and switches to deviations or limits to match the select.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Контрол модального окна допусков и посадок для внешенго зубчатого соединения.
    /// </summary>
    class ToleranceInvoluteOSTModalWindow : SplineAccuracyModalDialogBase
    {
        #region Id

        /// <summary>
        /// Id таблицы допуcков и посадок в модальном окне
        /// </summary>
        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";

        /// <summary>
        /// Id таблицы допуcков и посадок в GridControl'е
        /// </summary>
        private const string ControlTableToleranceGridtId = "TFlexSplineAccuracyWindowGrid";

        #endregion

        #region Public Properties

        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }
        public GridControl ProfilShift { get; }

        // profilShift
        private readonly ToleranceRow profilShift;

        #endregion

        #region Constructor

        /// <summary>
        /// MainTabInit runs first; the sub-tabs are handed to MainTab before AddTabsAndControls,
        /// which reads them, and auxGrid joins the main group before MainTab.Parent is appended as
        /// the window tab.
        /// </summary>
        public ToleranceInvoluteOSTModalWindow(SplineJointDialogHandler handler)
            : base(Resources.IDS_SplineJoint_AccuracyModalWindowHeader)
        {
            #region Init

            MainTabInit();
            // The involute window reuses the involute/serration shaft and hub tabs, each given the
            // handler.
            MainTab.InitializeTabs(new ToleranceModalTabShaftInvoluteSerration(DialogEvents, handler), new ToleranceModalTabHubInvoluteSerration(DialogEvents, handler));
            MainTab.AddTabsAndControls();

            profilShift = new ToleranceRow(ControlTableToleranceModalWindowtId, string.Empty, DialogEvents, true);


            // Сразу включаем возможность менять начальные значения, т.к. они рассчитываются ручками
            profilShift.LowerDevNumeric.IsEnabled = profilShift.UpperDevNumeric.IsEnabled = profilShift.LowerLimitNumeric.IsEnabled = profilShift.UpperLimitNumeric.IsEnabled = true;

            // A one-row grid with the tab tables' seven columns; the profile-shift row is placed
            // in row 0 with its toggle and tolerance table.
            ProfilShift = new GridControl(ControlTableToleranceGridtId, 1, _columnCount);
            MainTab.SetRowToGrid(0, ProfilShift, profilShift, true, true);

            // Выставляем авторастягивание
            ProfilShift.SetAutoWidth(0);

            ToleranceDisplaySelect = new ToleranceDisplaySelect();

            // Подписываем на события изменения
            DialogEvents.SubscribeToChanges(ToleranceDisplaySelect);

            // Two-by-two layout: captions in column 0, with the profile-shift grid and the display
            // select beside them in column 1.
            var auxGrid = new GridControl("auxGrid", 2, 2);
            var shift = new StaticTextControl("shiftOST")
            {
                Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift,
                AutoAddLabelColon = true,

            };
            var typeOfDisplay = new StaticTextControl("tDisplayOST")
            {
                Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType,
                AutoAddLabelColon = true

            };

            auxGrid.SetControl(0, 0, shift);
            auxGrid.SetControl(1, 0, typeOfDisplay);
            auxGrid.SetAutoWidth(0);

            auxGrid.SetControl(0, 1, ProfilShift);
            auxGrid.SetControl(1, 1, ToleranceDisplaySelect);
            MainTab.AddControl(auxGrid);
            this.AppendTab(MainTab.Parent, MainTab.GetName());

            #endregion
        }
        #endregion

        public override void ResetToleranceStringIfFailed()
        {
            base.ResetToleranceStringIfFailed();
            profilShift.ResetToleranceStringControlIfFailed();
        }

        #region Update Data

        /// <summary>
        /// Only involute geometry is handled. Order: OST defaults when unsaved, deviations flipped,
        /// display modes synced, shaft and hub loaded, then the profile-shift row.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            if (!(handler.Input.GeometricProperties.Geometry is InvoluteGeometricProperties involute))
            {
                return;
            }

            bool isSaved = handler.IsSaved;
            if (!isSaved)
            {
                involute.ToleranceOST.SetDefaultValues(involute);
            }

            CheckDimensions();
            UpdateToleranceDisplaySelectInput(involute, isSaved);

            MainTab.ShaftTab.UpdateData(handler);
            MainTab.HubTab.UpdateData(handler);

            // ToleranceOST
            profilShift.UpdateData(involute.ToleranceOST.ProfileShift, isSaved);

            // The select's current mode is copied after the row loads, so the next line swaps row
            // 0 of ProfilShift to deviations or limits accordingly.
            profilShift.output = ToleranceDisplaySelect.SelectedEnum;

            MainTab.UpdateNumerics(0, ProfilShift, profilShift);
        }

        private void UpdateToleranceDisplaySelectInput(InvoluteGeometricProperties involute, bool isSaved)
        {
            // Each of the four involute tolerance sets passes its display mode through the
            // select's UpdateData with the saved flag and stores the result back.
            involute.ToleranceISO4156.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceISO4156.ToleranceDisplay, isSaved);
            involute.ToleranceGOST6033.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceGOST6033.ToleranceDisplay, isSaved);
            involute.ToleranceDIN5480.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceDIN5480.ToleranceDisplay, isSaved);
            involute.ToleranceOST.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(involute.ToleranceOST.ToleranceDisplay, isSaved);
        }

        /// <summary>
        /// Обновление предельных значений инпутов таблицы.
        /// </summary>
        public override void CheckDimensions()
        {
            MainTab.ShaftTab.CheckDimensions();
            MainTab.HubTab.CheckDimensions();

            // Скрывает недостатки старого контрола.
            profilShift.FlipDeviations();
        }
        #endregion

        public override void SetMinMax()
        {
        }
    }
}
