/*
 * Builds the accuracy tables of a spline-joint dialog as grid tabs. An abstract base lays out
 * seven-column tolerance rows and range hints. A main tab hosts a shaft tab and a hub tab, and the
 * straight-spline shaft and hub tabs fill their grids from the joint's tolerance data. The main
 * tab must receive its two tabs through InitializeTabs before AddTabsAndControls,
 * ResetToleranceStringIfFailed or UpdateData, since those dereference them. On each update a
 * straight tab copies the current geometry into the tolerance nominals, applies the display mode
 * to every row, swaps the numerics in columns 2 and 4, then loads the rows and flips their
 * deviations.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Base for every tolerance tab: Parent is the group a tab lays its controls into, and derived
    /// tabs build their rows on the shared _dialogEvents. SetRowToGrid fixes the column order:
    /// header, name toggle, lower value, nominal, upper value, deviation toggle, tolerance table,
    /// which is why _columnCount is 7.
    /// </summary>
    abstract class SplineAccuracyTabBase
    {
        /// <summary>
        /// Контрол, объединяющий, вкладки допусков для шлица / отверстия.
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();
        /// <summary>
        /// Assigned only by the constructor; derived tabs pass it into each ToleranceRow they
        /// create, and the main tab subscribes selects to it.
        /// </summary>
        internal DialogEvents _dialogEvents { get; private set; }

        /// <summary>
        /// Количество колонок в таблице допусков.
        /// </summary>
        protected int _columnCount { get; } = 7;
        /// <summary>
        /// Margin that SetMinMax adds to a lower bound or subtracts from an upper bound, so a value
        /// cannot equal the neighbouring dimension; with 0.000001 a root limit range starts at
        /// 0.000001 instead of 0.
        /// </summary>
        public double RangeAccuracy = 0.000001;

        protected SplineAccuracyTabBase(DialogEvents dialogEvents)
        {
            _dialogEvents = dialogEvents;
        }
        /// <summary>
        /// Обновляет данные в таблице.
        /// </summary>
        public abstract void UpdateData(SplineJointDialogHandler handler);

        /// <summary>
        /// The returned text becomes a tab caption: the main tab sets it as the label of each
        /// sub-tab, and the dialog windows use the main tab's name for the tab they append.
        /// </summary>
        public abstract string GetName();

        /// <summary>
        /// Implementations forward the call to each of their ToleranceRow objects, or, in the main
        /// tab, to both sub-tabs.
        /// </summary>
        public abstract void ResetToleranceStringIfFailed();

        /// <summary>
        /// The base body ignores the control; among the classes shown only ToleranceMainTab stores
        /// it, so calling this on a straight tab has no effect.
        /// </summary>
        public virtual void AddControl(BaseControl control)
        {
            // Переопределённо в разных вкладках. Поведение метода различается.
        }

        /// <summary>
        /// A GridControl argument binds to this overload at compile time, so grids passed to the
        /// main tab skip the SelectControl subscription check of the other overload.
        /// </summary>
        public virtual void AddControl(GridControl control)
        {
            // Переопределённо в разных вкладках. Поведение метода различается.
        }

        /// <summary>
        /// Lays out one ToleranceRow in grid row id. Columns 2 and 4 always receive the deviation
        /// numerics here, whatever the row's output mode; UpdateNumerics must be called afterwards
        /// to show the limit numerics instead.
        /// </summary>
        public void SetRowToGrid(int id , GridControl grid, ToleranceRow row, bool addToleranceTable = true, bool addToggle = true)
        {
            grid.SetControl(id, 0, row.HeaderText);
            // With addToggle false, column 1 of this row is left as it is and its auto width is
            // not set.
            if (addToggle)
            {
                grid.SetControl(id, 1, row.NameSelectToggle);
                grid.SetAutoWidth(1);
            }

            grid.SetControl(id, 2, row.LowerDevNumeric);
            grid.SetControl(id, 3, row.NominalNumeric);
            grid.SetControl(id, 4, row.UpperDevNumeric);
            grid.SetControl(id, 5, row.DeviationToggle);

            grid.SetAutoWidth(5);

            // With addToleranceTable false, column 6 of this row is not set.
            if (addToleranceTable)
            {
                grid.SetControl(id, 6, row.TableTolerances);
            }
        }

        /// <summary>
        /// Chooses which numeric pair sits in columns 2 and 4 of row id from row.output: the
        /// deviation inputs for AsDeviations, the absolute limit inputs for AsLimits. Any other
        /// output leaves both cells as they are, and the nominal in column 3 is never replaced.
        /// Rows are addressed by index only, so id must match the row the ToleranceRow was placed
        /// in.
        /// </summary>
        public void UpdateNumerics(int id, GridControl grid, ToleranceRow row)
        {
            if (row.output == ToleranceOutput.AsDeviations)
            {
                grid.SetControl(id, 2, row.LowerDevNumeric);
                grid.SetControl(id, 4, row.UpperDevNumeric);
            }
            else if (row.output == ToleranceOutput.AsLimits)
            {
                grid.SetControl(id, 2, row.LowerLimitNumeric);
                grid.SetControl(id, 4, row.UpperLimitNumeric);
            }
        }

        /// <summary>
        /// Метод для добавления строки в таблицу.
        /// </summary>
        /// <param name="id">Номер ряда. Должен быть указан явно.</param>
        /// <param name="grid">Контрол, в который добавят колонку.</param>
        /// <param name="row">Сама добавляемая строка.</param>
        public void SetRowToGrid(int id , GridControl grid, params BaseControl[] row)
        {
            // The array index is the column index, so argument order defines the layout; the
            // header rows pass null at index 5, the deviation-toggle column.
            for (int i = 0; i < row.Length; i++)
            {
                grid.SetControl(id, i, row[i]);
            }
        }

        /// <summary>
        /// Обновление диапозонов изменений значений активированных инпутов контрола.
        /// </summary>
        public virtual void CheckDimensions()
        {
            // Переопределётся в дочерних классах
        }
        /// <summary>
        /// Ожидающий метод.
        /// </summary>
        public virtual void SetMinMax()
        {
            // Ожидающий метод.
        }
        /// <summary>
        /// Генерирует текст подсказки.
        /// </summary>
        /// <param name="min">Минимум.</param>
        /// <param name="max">Максимум.</param>
        public string HintGenerator(double min, double max, bool isNegInfinity, bool isPosInfinity)
        {
            char begin = '(';
            char end = ')';
            char separator = ';';
            // Both bounds are rounded to three decimals before formatting, so min 0.12345 with max
            // 2.5 gives (0.123;2.5) under a culture that uses a point. Convert.ToString follows
            // the current culture, so the decimal separator may be a comma, while the bound
            // separator is always a semicolon.
            min = Math.Round(min, 3);
            max = Math.Round(max, 3);
            string minS;
            string maxS;

            // The infinity flags override the numbers: when a flag is set the rounded value is
            // ignored, e.g. isNegInfinity with max 10 gives (-∞;10).
            if (isNegInfinity)
            {
                minS = "-∞";
            }
            else
            {
                minS = Convert.ToString(min);
            }

            if (isPosInfinity)
            {
                maxS = "+∞";
            }
            else
            {
                maxS = Convert.ToString(max);
            }
            return $"{begin}{minS}{separator}{maxS}{end}";
        }
    }

    /// <summary>
    /// Контрол, объединяющий таблицы отверстия и шлица.
    /// </summary>
    class ToleranceMainTab : SplineAccuracyTabBase
    {
        /// <summary>
        /// Holds the extra controls added through AddControl; AddTabsAndControls puts it below the
        /// tab strip inside Parent, and later additions still land in the same instance.
        /// </summary>
        internal GroupControl GroupControl { get; } = new GroupControl();

        #region Property

        /// <summary>
        /// Both sub-tabs are null until InitializeTabs runs; AddTabsAndControls,
        /// ResetToleranceStringIfFailed and UpdateData all dereference them.
        /// </summary>
        internal SplineAccuracyTabBase ShaftTab { get; private set; }
        internal SplineAccuracyTabBase HubTab { get; private set; }

        #endregion
        public ToleranceMainTab(DialogEvents dialogEvents) : base(dialogEvents)
        {
        }

        /// <summary>
        /// Hub is reset before shaft; both must already be set by InitializeTabs.
        /// </summary>
        public override void ResetToleranceStringIfFailed()
        {
            HubTab.ResetToleranceStringIfFailed();
            ShaftTab.ResetToleranceStringIfFailed();
        }

        /// <summary>
        /// Must run after InitializeTabs, because it reads both sub-tabs. Parent receives a
        /// TabControl with the shaft tab first and the hub tab second, each labelled by its
        /// GetName, and then GroupControl, so controls added later through AddControl appear below
        /// the tabs.
        /// </summary>
        public void AddTabsAndControls()
        {
            TabControl tab = new TabControl();
            Parent.Add(tab);

            ShaftTab.Parent.Label = ShaftTab.GetName();

            tab.Tabs.Add(new Tab() { Control = ShaftTab.Parent });

            HubTab.Parent.Label = HubTab.GetName();

            tab.Tabs.Add(new Tab() { Control = HubTab.Parent });

            Parent.Add(GroupControl);
        }

        /// <summary>
        /// Only stores the references; the layout is built by AddTabsAndControls, which must be
        /// called after this.
        /// </summary>
        public void InitializeTabs(SplineAccuracyTabBase shaft, SplineAccuracyTabBase hub)
        {
            ShaftTab = shaft;
            HubTab = hub;
        }

        /// <summary>
        /// Adds the control to GroupControl and, when it is a SelectControl, also subscribes it to
        /// _dialogEvents.
        /// </summary>
        public override void AddControl(BaseControl control)
        {
            GroupControl.Add(control);
            if (control is SelectControl select)
            {
                _dialogEvents.SubscribeToChanges(select);
            }
        }

        public override void AddControl(GridControl control)
        {
            GroupControl.Add(control);
        }

        public override string GetName()
        {
            return Resources.IDS_SplineJoint_AccuracyModalWindowHeader;
        }

        /// <summary>
        /// Shaft is updated before hub with the same handler; each sub-tab returns early when the
        /// geometry is not of its kind.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            ShaftTab.UpdateData(handler);
            HubTab.UpdateData(handler);
        }
    }


    #region Straight

    /// <summary>
    /// Вкладка, предоставляющая доступ к таблице допусков для шлица.
    /// </summary>
    class ToleranceModalTabShaftStraight : SplineAccuracyTabBase
    {
        #region Id

        /// <summary>
        /// Id таблицы допуcков и посадок в модальном окне
        /// </summary>
        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";

        /// <summary>
        /// Id ряда для диаметра вершин.
        /// </summary>
        private const string OuterDiamShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowOuterDiamShaft";

        /// <summary>
        /// Id ряда для диаметра впадин.
        /// </summary>
        private const string InnerDiamShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowInnerDiamShaft";

        /// <summary>
        /// Id ряда для толщины зуба.
        /// </summary>
        private const string ToothWidhtShaftToleranceModalWindowtId = "TFlexSplineAccuracyWindowToothWidthShaft";
        #endregion

        #region Elements

        /// <summary>
        /// Контрол, хранящий строки.
        /// </summary>
        public GridControl GridControl { get; set; }

        // Строка заголовка.
        private ToleranceModalTitleRows titles { get; }

        // Ряд для диаметра вершин.
        private ToleranceRow outerDiamShaft { get; }

        // Ряд для диаметра впадин.
        private ToleranceRow innerDiamShaft { get; }

        // Ряд для толщины зуба.
        private ToleranceRow toothWidthShaft { get; }

        /// <summary>
        /// Teeth count copied from the geometry on each UpdateData.
        /// </summary>
        private double teethNumber;

        /// <summary>
        /// Количество строк в таблице.
        /// </summary>
        private int _rowCount = 4;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the header and the three data rows (tip diameter, root diameter, tooth
        /// thickness) before SetRows, which reads them. It then builds a 4-by-7 grid with a minimum
        /// width of 650 and adds it to Parent.
        /// </summary>
        public ToleranceModalTabShaftStraight(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Иницализация
            titles = new ToleranceModalTitleRows();
            outerDiamShaft = new ToleranceRow(OuterDiamShaftToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle, _dialogEvents);
            innerDiamShaft = new ToleranceRow(InnerDiamShaftToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle, _dialogEvents);
            toothWidthShaft = new ToleranceRow(ToothWidhtShaftToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_ToothWidthTiltle, _dialogEvents);

            // Стандартные вещи
            GridControl = new GridControl(ControlTableToleranceModalWindowtId, _rowCount, _columnCount) { MinWidth = 650 };
            SetRows();
            GridControl.SetAutoWidth(0);
            Parent.Children.Add(GridControl);
        }

        #endregion

        /// <summary>
        /// Row 0 is the header, built through the params overload: PartName in columns 0 and 1, the
        /// lower, nominal and upper captions in 2 to 4, null in 5 and the tolerance caption in 6.
        /// Rows 1 to 3 hold tip diameter, root diameter and tooth thickness in that order, and
        /// UpdateSelectChanges relies on that order.
        /// </summary>
        private void SetRows()
        {
            // Заголовок
            base.SetRowToGrid(0, GridControl, titles.PartName, titles.PartName, titles.LowerValue, titles.NominalValue, titles.UpperValue, null, titles.Tolerance);
            GridControl.SetColumnSpan(0, 4, 2);
            SetRowToGrid(1, GridControl, outerDiamShaft);
            SetRowToGrid(2, GridControl, innerDiamShaft);
            SetRowToGrid(3, GridControl, toothWidthShaft);
            GridControl.SetAutoWidth(0);
        }

        #region Update Data

        /// <summary>
        /// Обновляет данные в таблице после изменений в диалоговом окне зубчатого соединения ЕСКД.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            // Only straight geometry is handled; with any other geometry the method returns and
            // the table keeps its previous values.
            if (!(handler.Input.GeometricProperties.Geometry is StraightGeometricProperties straight))
            {
                return;
            }

            bool isSaved = handler.IsSaved;
            teethNumber = (double)straight.TeethNumber;
            StraightGeometricProperties.Tolerance tol = straight.ToleranceData;

            // Nominals are copied from the current geometry into the tolerance data on every
            // update, before the rows read that data.
            tol.ShaftTipDiam.Nominal.Set((double)straight.ShaftToothTipDiameter);
            tol.ShaftRootDiam.Nominal.Set((double)straight.ShaftToothRootDiameter);
            tol.ShaftToothThick.Nominal.Set((double)straight.ShaftToothThickness);

            // The display mode is applied first, so each row's output and the numerics in columns
            // 2 and 4 already match it when the rows load their values.
            UpdateSelectChanges(straight.ToleranceData.ToleranceDisplay);

            outerDiamShaft.UpdateData(tol.ShaftTipDiam, isSaved);
            innerDiamShaft.UpdateData(tol.ShaftRootDiam, isSaved);
            toothWidthShaft.UpdateData(tol.ShaftToothThick, isSaved);

            // Runs after the rows hold their new values, so deviations are flipped on fresh data.
            CheckDimensions();
        }

        public override void ResetToleranceStringIfFailed()
        {
            outerDiamShaft.ResetToleranceStringControlIfFailed();
            innerDiamShaft.ResetToleranceStringControlIfFailed();
            toothWidthShaft.ResetToleranceStringControlIfFailed();
        }

        /// <summary>
        /// Pushes one display mode to all three rows and to the header captions, then swaps the
        /// numeric pair of grid rows 1 to 3 to match.
        /// </summary>
        private void UpdateSelectChanges(ToleranceOutput tol)
        {
            outerDiamShaft.output = tol;
            innerDiamShaft.output = tol;
            toothWidthShaft.output = tol;
            titles.DimensionDisplay(tol);

            UpdateNumerics(1, GridControl, outerDiamShaft);
            UpdateNumerics(2, GridControl, innerDiamShaft);
            UpdateNumerics(3, GridControl, toothWidthShaft);
        }

        #endregion

        public override string GetName()
        {
            return Resources.IDS_SplineJoint_AccuracyModalWindow_ShaftTitle;
        }

        /// <summary>
        /// Обновление предельных значений инпутов таблицы.
        /// </summary>
        public override void CheckDimensions()
        {
            // Скрывает недостатки старого контрола.
            outerDiamShaft.FlipDeviations();
            innerDiamShaft.FlipDeviations();
            toothWidthShaft.FlipDeviations();
        }

        /// <summary>
        /// Limits how far the tip and root diameter inputs may move, so the tip stays above the
        /// root. Tip values must exceed the root's upper limit. Root values must stay above zero
        /// and below the tip nominal plus its upper deviation. Each bound is kept RangeAccuracy
        /// away. Deviation and limit inputs get separate ranges because deviations are relative to
        /// the nominal.
        /// </summary>
        public override void SetMinMax()
        {
            // The lower deviation bound is the root upper limit minus the tip nominal plus
            // RangeAccuracy: with tip nominal 40 and root upper limit 36 it is -3.999999, so the
            // smallest tip value is 36.000001, which is also where the limit range starts.
            Range tipRange = new Range(-(outerDiamShaft.NominalNumeric.Value - innerDiamShaft.UpperLimitNumeric.Value) + RangeAccuracy, double.PositiveInfinity);
            outerDiamShaft.LowerDevNumeric.Range = tipRange;
            outerDiamShaft.UpperDevNumeric.Range = tipRange;
            Range tipLimitRange = new Range(innerDiamShaft.UpperLimitNumeric.Value + RangeAccuracy, double.PositiveInfinity);
            outerDiamShaft.LowerLimitNumeric.Range = tipLimitRange;
            outerDiamShaft.UpperLimitNumeric.Range = tipLimitRange;

            // With root nominal 36, tip nominal 40 and tip upper deviation 0.1, root deviations
            // lie in (-35.999999; 4.099999) and root limits in (0.000001; 40.099999). That keeps a
            // root value between just above zero and just below 40.1.
            Range rootRange = new Range(-innerDiamShaft.NominalNumeric.Value + RangeAccuracy, outerDiamShaft.NominalNumeric.Value + outerDiamShaft.UpperDevNumeric.Value - innerDiamShaft.NominalNumeric.Value - RangeAccuracy);
            innerDiamShaft.LowerDevNumeric.Range = rootRange;
            innerDiamShaft.UpperDevNumeric.Range = rootRange;
            Range rootLimitRange = new Range(0 + RangeAccuracy, outerDiamShaft.NominalNumeric.Value + outerDiamShaft.UpperDevNumeric.Value - RangeAccuracy);
            innerDiamShaft.LowerLimitNumeric.Range = rootLimitRange;
            innerDiamShaft.UpperLimitNumeric.Range = rootLimitRange;
        }
    }

    /// <summary>
    /// Вкладка, предоставляющая доступ к таблице допусков для отверстия.
    /// </summary>
    class ToleranceModalTabHubStraight : SplineAccuracyTabBase
    {
        #region Id

        /// <summary>
        /// Id таблицы допуcков и посадок в модальном окне
        /// </summary>
        private const string ControlTableToleranceModalWindowtId = "TFlexSplineAccuracyWindowControlTable";

        /// <summary>
        /// Id ряда для диаметра вершин.
        /// </summary>
        private const string OuterDiamHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowOuterDiamHub";

        /// <summary>
        /// Id ряда для диаметра впадин.
        /// </summary>
        private const string InnerDiamHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowInnerDiamHub";

        /// <summary>
        /// Id ряда для толщины зуба.
        /// </summary>
        private const string ToothWidhtHubToleranceModalWindowtId = "TFlexSplineAccuracyWindowToothWidthHub";

        #endregion

        #region Elements

        /// <summary>
        /// Контрол, хранящий строки.
        /// </summary>
        public GridControl GridControl { get; set; }

        // Строка заголовка.
        private ToleranceModalTitleRows titles { get; }

        // Ряд для диаметра вершин.
        private ToleranceRow outerDiamHub { get; }

        // Ряд для диаметра впадин.
        private ToleranceRow innerDiamHub { get; }

        // Ряд для толщины зуба.
        private ToleranceRow toothWidthHub { get; }


        // Количество зубьев
        private double teethNumber;

        /// <summary>
        /// Количество строк в таблице.
        /// </summary>
        private int _rowCount = 4;
        /// <summary>
        /// Hub outer cylinder diameter from the binding info, refreshed on each UpdateData.
        /// </summary>
        private double hubDiam;
        #endregion

        #region Constructor

        /// <summary>
        /// Same layout as the shaft tab, but outerDiamHub carries the hub root diameter and
        /// innerDiamHub the hub tip diameter, with captions to match, and the third row shows
        /// groove width instead of tooth thickness.
        /// </summary>
        public ToleranceModalTabHubStraight(DialogEvents dialogEvents) : base(dialogEvents)
        {
            // Иницализация
            titles = new ToleranceModalTitleRows();
            outerDiamHub = new ToleranceRow(OuterDiamHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle, _dialogEvents);
            innerDiamHub = new ToleranceRow(InnerDiamHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle, _dialogEvents);
            toothWidthHub = new ToleranceRow(ToothWidhtHubToleranceModalWindowtId, Resources.IDS_SplineJoint_AccuracyModalWindow_ToothGrooveWidthTiltle, _dialogEvents);

            // Стандартные вещи
            GridControl = new GridControl(ControlTableToleranceModalWindowtId, _rowCount, _columnCount) { MinWidth = 650 };
            SetRows();
            GridControl.SetAutoWidth(0);
            Parent.Add(GridControl);
        }

        #endregion

        /// <summary>
        /// Row indexes 1 to 3 must stay in step with UpdateSelectChanges, which swaps numerics by
        /// index.
        /// </summary>
        private void SetRows()
        {
            // Заголовок
            base.SetRowToGrid(0, GridControl, titles.PartName, titles.PartName, titles.LowerValue, titles.NominalValue, titles.UpperValue, null, titles.Tolerance);
            GridControl.SetColumnSpan(0, 4, 2);
            SetRowToGrid(1, GridControl, outerDiamHub);
            SetRowToGrid(2, GridControl, innerDiamHub);
            SetRowToGrid(3, GridControl, toothWidthHub);
            GridControl.SetAutoWidth(0);
        }

        #region Update Data

        /// <summary>
        /// Обновляет данные в таблице после изменений в диалоговом окне зубчатого соединения ЕСКД.
        /// </summary>
        public override void UpdateData(SplineJointDialogHandler handler)
        {
            if (!(handler.Input.GeometricProperties.Geometry is StraightGeometricProperties straight))
            {
                return;
            }

            bool isSaved = handler.IsSaved;
            teethNumber = (double)straight.TeethNumber;
            // Taken from the handler's context rather than from the spline geometry.
            hubDiam = handler.Context.BindingInfo.Hub.OuterCylinderDiameter;

            StraightGeometricProperties.Tolerance tol = straight.ToleranceData;

            // Nominals come from the current hub geometry: root diameter, tip diameter and groove
            // width.
            tol.HubRootDiam.Nominal.Set((double)straight.HubToothRootDiameter);
            tol.HubTipDiam.Nominal.Set((double)straight.HubToothTipDiameter);
            tol.HubToothWidth.Nominal.Set((double)straight.HubToothGrooveWidth);

            UpdateSelectChanges(straight.ToleranceData.ToleranceDisplay);

            outerDiamHub.UpdateData(tol.HubRootDiam, isSaved);
            innerDiamHub.UpdateData(tol.HubTipDiam, isSaved);
            toothWidthHub.UpdateData(tol.HubToothWidth, isSaved);
            CheckDimensions();
            // Runs last, after the rows hold their new values; in this class its body is empty.
            SetMinMax();
        }

        public override void ResetToleranceStringIfFailed()
        {
            outerDiamHub.ResetToleranceStringControlIfFailed();
            innerDiamHub.ResetToleranceStringControlIfFailed();
            toothWidthHub.ResetToleranceStringControlIfFailed();
        }

        private void UpdateSelectChanges(ToleranceOutput tol)
        {
            outerDiamHub.output = tol;
            innerDiamHub.output = tol;
            toothWidthHub.output = tol;
            titles.DimensionDisplay(tol);

            UpdateNumerics(1, GridControl, outerDiamHub);
            UpdateNumerics(2, GridControl, innerDiamHub);
            UpdateNumerics(3, GridControl, toothWidthHub);
        }

        #endregion

        public override string GetName()
        {
            return Resources.IDS_SplineJoint_AccuracyModalWindow_HubTitle;
        }

        /// <summary>
        /// Обновление предельных значений инпутов таблицы.
        /// </summary>
        public override void CheckDimensions()
        {
            // Скрывает недостатки старого контрола.
            outerDiamHub.FlipDeviations();
            innerDiamHub.FlipDeviations();
            toothWidthHub.FlipDeviations();
        }

        /// <summary>
        /// No range limits are set for the hub rows.
        /// </summary>
        public override void SetMinMax()
        {
        }
    }
    #endregion
}
