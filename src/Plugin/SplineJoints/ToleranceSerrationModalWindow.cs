/*
 * Builds the tolerance dialog for serrated splines in the same shape as the involute window, but
 * with a three-row auxiliary grid: profile shift, a tooth-thickness select shown only for DIN
 * 5481, and the display-mode select. The constructor reads the standard from the joint context
 * and, when the geometry is not serration, returns before creating any controls of its own. On
 * update, the display mode and tooth-thickness choice go from the selects into the DIN tolerance
 * set, and the shaft and hub tabs load. The profile-shift row is then filled from the OST or DIN
 * tooth-shift data, depending on the standard.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Spline;
using DialogGridControl = TFlex.Dialogs.GridControl;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Контрол модального окна допусков и посадок для внешенго зубчатого соединения.
    /// </summary>
    class ToleranceSerrationModalWindow : SplineAccuracyModalDialogBase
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

        #region Public properties
        public ToleranceDisplaySelect ToleranceDisplaySelect { get; }
        public ToothThicknessSelect ToothThickSelect { get; }
        public DialogGridControl ProfilShift { get; }

        // profilShift
        private readonly ToleranceRow profilShift;
        #endregion

        #region Constructor

        /// <summary>
        /// The standard is read once here, so whether the tooth-thickness row exists depends on the
        /// standard at the time the window is built, not on later updates.
        /// </summary>
        public ToleranceSerrationModalWindow(SplineJointDialogHandler handler) : base(Resources.IDS_SplineJoint_AccuracyModalWindowHeader)
        {
            if (!(handler.Context.SplineJoint.Input.GeometricProperties.Geometry is SerrationGeometricProperties serration))
            {
                return;
            }

            var std = serration.Standard;

            #region Init

            MainTabInit();
            MainTab.InitializeTabs(new ToleranceModalTabShaftInvoluteSerration(DialogEvents, handler), new ToleranceModalTabHubInvoluteSerration(DialogEvents, handler));
            MainTab.AddTabsAndControls();

            profilShift = new ToleranceRow(ControlTableToleranceModalWindowtId, string.Empty, DialogEvents, true);

            // Сразу включаем возможность менять начальные значения, т.к. они рассчитываются ручками
            profilShift.LowerDevNumeric.IsEnabled = profilShift.UpperDevNumeric.IsEnabled = profilShift.LowerLimitNumeric.IsEnabled = profilShift.UpperLimitNumeric.IsEnabled = true;

            // Стандартные вещи
            ProfilShift = new DialogGridControl(ControlTableToleranceGridtId, 1, _columnCount);
            MainTab.SetRowToGrid(0, ProfilShift, profilShift, true, true);

            // Выставляем авторастягивание
            ProfilShift.SetAutoWidth(0);

            ToothThickSelect = new ToothThicknessSelect();
            ToleranceDisplaySelect = new ToleranceDisplaySelect();

            // Подписываем на события изменения
            DialogEvents.SubscribeToChanges(ToothThickSelect);
            DialogEvents.SubscribeToChanges(ToleranceDisplaySelect);

            // Row 0 holds the profile shift, row 1 the tooth-thickness select, row 2 the display
            // mode; captions are in column 0 and inputs in column 1.
            var auxGrid = new DialogGridControl("auxGrid", 3, 2);
            var shift = new StaticTextControl("shiftOST")
            {
                Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ProfilShift,
                AutoAddLabelColon = true,
            };
            StaticTextControl thickness;

            // For any other standard, row 1 of auxGrid stays empty, and ToothThickSelect is
            // created and subscribed but not placed in any grid.
            if (std == SerrSplineStandard.DIN5481)
            {
                thickness = new StaticTextControl("toothThickDIN5480")
                {
                    Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle,
                    AutoAddLabelColon = true,
                };
                MainTab.AddControl(ToothThickSelect);

                auxGrid.SetControl(1, 0, thickness);
                auxGrid.SetControl(1, 1, ToothThickSelect);
            }

            var typeOfDisplayOst = new StaticTextControl("tDisplayOST")
            {
                Label = Resources.IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType,
                AutoAddLabelColon = true
            };

            auxGrid.SetControl(0, 0, shift);
            auxGrid.SetControl(2, 0, typeOfDisplayOst);

            auxGrid.SetAutoWidth(0);

            auxGrid.SetControl(0, 1, ProfilShift);
            auxGrid.SetControl(2, 1, ToleranceDisplaySelect);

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
        /// Only serration geometry is handled. Order: deviations flipped, selects synced into the
        /// DIN set, shaft and hub tabs loaded, and then the profile-shift row filled according to
        /// the standard.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            if (!(handler.Input.GeometricProperties.Geometry is SerrationGeometricProperties serration))
            {
                return;
            }

            bool isSaved = handler.IsSaved;
            CheckDimensions();
            UpdateToleranceDisplaySelectInput(serration, isSaved);
            UpdateToothThickSelectInput(serration, isSaved);

            MainTab.ShaftTab.UpdateData(handler);
            MainTab.HubTab.UpdateData(handler);

            // Defaults are applied here on every update, whether the data is saved or not, unlike
            // the involute window. Only OST 100092 and DIN 5481 fill the row; any other standard
            // leaves it unchanged.
            if (serration.Standard == SerrSplineStandard.OST100092)
            {
                serration.ToleranceOST.SetDefaultValues(serration);

                // ToleranceOST
                profilShift.UpdateData(serration.ToleranceOST.ToothShift, isSaved);
            }
            else if (serration.Standard == SerrSplineStandard.DIN5481)
            {
                serration.ToleranceDIN.SetDefaultValues(serration);
                profilShift.UpdateData(serration.ToleranceDIN.ToothShift, isSaved);
            }

            // The output is read after the row loads, and row 0 of ProfilShift is then swapped to
            // match; this also runs when neither standard branch filled the row.
            profilShift.output = ToleranceDisplaySelect.SelectedEnum;

            MainTab.UpdateNumerics(0, ProfilShift, profilShift);
        }

        /// <summary>
        /// Only the DIN tolerance set receives the display mode; the OST set does not.
        /// </summary>
        private void UpdateToleranceDisplaySelectInput(SerrationGeometricProperties serration, bool isSaved)
        {
            serration.ToleranceDIN.ToleranceDisplay = ToleranceDisplaySelect.UpdateData(serration.ToleranceDIN.ToleranceDisplay, isSaved);
        }

        private void UpdateToothThickSelectInput(SerrationGeometricProperties serration, bool isSaved)
        {
            // The thickness choice is stored on the DIN set for every standard, even when the
            // select is not shown.
            serration.ToleranceDIN.ToothThickSelect = ToothThickSelect.UpdateData(serration.ToleranceDIN.ToothThickSelect, isSaved);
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
