/*
 * Builds the wheel positioning preview: a front-view plot and a side (left) view plot sit in a
 * two-column TableLayoutPanel, which is wrapped as a native control and added to a GroupControl
 * together with three selectors. Resizing the panel recomputes how the width is split between the
 * plots. It also switches between showing both plots side by side (Full) and showing one plot
 * chosen with a selector (WithSelector), and asks the dialog to recompute input when that mode
 * flips. UpdateData syncs the selectors with the model input, calls UpdatePlot, then picks which
 * plots to show from the active element type and the open disk tab. AddElements draws rims, disks,
 * spokes, hubs and slot rows into both plots using one running series index, and SetViews empties
 * in each plot the series of the other view and, in the side plot, the entities unrelated to the
 * active element.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Drawing;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.GeneralUtils;
using OxyPlot.Series;
using OxyPlot;
using OxyPlot.Axes;
using System.Linq.Expressions;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    internal partial class WheelPositioningPreviewDialog
    {
        #region Поля
        /// <summary>
        /// Used to subscribe the three selectors to change notifications and to call
        /// TriggerInputChanged when a resize changes what the preview must show.
        /// </summary>
        private DialogEvents _dialogEvents;     // ссылка на события диалога
        /// <summary>
        /// Set at the start of Panel_SizeChanged and cleared at its end, so a SizeChanged raised
        /// while the handler rewrites column widths returns at once instead of running the handler
        /// again.
        /// </summary>
        private bool blockUpdates = false; // Отслеживание происходящего события изменения размера окна
        #endregion
        #region Свойства
        /// <summary>
        /// График элементов в виде спереди
        /// </summary>
        internal PlotGraphicsControl PlotGraphicsControlFrontView { get; set; }
        /// <summary>
        /// График элементов в виде слева
        /// </summary>
        internal PlotGraphicsControl PlotGraphicsControlLeftView { get; set; }
        /// <summary>
        /// Модель окна
        /// </summary>
        internal TFlex.Dialogs.NativeControl ViewsControl { get; set; }
        /// <summary>
        /// Селектор, показывающий только объекты спереди или сбоку
        /// </summary>
        internal PreviewDrawingModeSelect PreviewDrawingModeSelect { get; set; }
        /// <summary>
        /// Селектор, показывающий одновременно объекты слева и справа
        /// </summary>
        internal ProfileViewSelect ProfileViewSelect { get; set; }
        /// <summary>
        /// Селектор, что видно на графике
        /// </summary>
        internal CurrentViewSelect CurrentView { get; set; }
        /// <summary>
        /// Контрол TableLayoutPanel с двумя графиками 
        /// </summary>
        internal TableLayoutPanel Panel { get; set; }
        // Переменная высоты графиков
        internal int panelHeight;
        // Переменная ширины графиков
        internal int panelWidth;
        /// <summary>
        /// Родительский элемент
        /// </summary>
        internal GroupControl Parent { get; } = new GroupControl();
        /// <summary>
        /// Переменная ширины окна предпросмотра
        /// </summary>
        internal double PreviewWindowWidth { get; set; }
        /// <summary>
        /// Переменная высоты окна предпросмотра
        /// </summary>
        internal double PreviewWindowHeight { get; set; }
        /// <summary>
        /// Переменная, допустимой ширины объектов на плоскостях
        /// </summary>
        internal double availableWidth;
        /// <summary>
        /// Флаг, указывающий, созданы ли все необходимые компоненты диалога и окна
        /// </summary>
        internal bool isPropertiesWindowInitialized = false;
        /// <summary>
        /// Отношение ширины графика спереди к ширине панели
        /// </summary>
        internal double FrontViewRatio { get; set; } = 0.5;
        /// <summary>
        /// Отношение ширины графика сбоку к ширине панели
        /// </summary>
        internal double SideViewRatio { get; set; } = 0.5;
        /// <summary>
        /// Процент заполнения графика спереди в общей ширине. Изначально процент для левой и правой проекции равен 0.5
        /// </summary>
        internal float FrontPercentage { get; set; } = 50;
        // Переменная, указывающая, что окно отображения графика поменялось.
        internal bool isPlotWindowSizeChanged = false;     
        // Селектор выбора схемы отображения предпросмотра
        internal PreviewDemonstrationType previewDemonstrationType;
        // Позиция картинки на контроле
        internal ProfileView profileView;
        #endregion
        #region Конструктор
        /// <summary>
        /// The steps run in a fixed order. Both plots are created and finished before
        /// CreateViewsNative wraps them in windows. CreateViewsNative must run before ViewsControl
        /// is added and before SizeChanged is hooked, because it is what creates Panel and
        /// ViewsControl. Only the side plot hides its origin point.
        /// </summary>
        internal WheelPositioningPreviewDialog(DialogEvents dialogEvents)
        {
            _dialogEvents = dialogEvents;
            this.PlotGraphicsControlFrontView = new PlotGraphicsControl();
            this.PlotGraphicsControlFrontView.FinishSetup();
            this.PlotGraphicsControlLeftView = new PlotGraphicsControl();
            this.PlotGraphicsControlLeftView.IsOriginPointShown = false;
            this.PlotGraphicsControlLeftView.FinishSetup();
            this.CreateViewsNative();
            // The value returned by Parent.Add replaces ViewsControl; being added first, it is
            // child 0 of Parent, the index used by SetChildFillType below.
            this.ViewsControl = this.Parent.Add(ViewsControl);
            this.Panel.SizeChanged += Panel_SizeChanged;
            this.PreviewDrawingModeSelect = this.Parent.Add(new PreviewDrawingModeSelect());
            dialogEvents.SubscribeToChanges(this.PreviewDrawingModeSelect);
            this.ProfileViewSelect = this.Parent.Add(new ProfileViewSelect());
            dialogEvents.SubscribeToChanges(this.ProfileViewSelect);
            this.CurrentView = this.Parent.Add(new CurrentViewSelect());
            dialogEvents.SubscribeToChanges(this.CurrentView);
            // Child 0 is the views control, so the plots get the Maximize fill while the selectors
            // added after it do not.
            this.Parent.SetChildFillType(0, GroupControlFillType.Maximize);
        }

        /// <summary>
        /// Обновление изображения при изменении размера графиков
        /// </summary>
        private void Panel_SizeChanged(object sender, EventArgs e)
        {
            if (blockUpdates)
            {
                return;
            }
            blockUpdates = true;
            // The panel's current size is cached in the fields before the split between the plots
            // is computed.
            this.panelHeight = this.Panel.Height;
            this.panelWidth = this.Panel.Width;
            // Each plot's share is its data width times its horizontal axis scale, and
            // FrontPercentage is the front plot's share of their sum, in percent. Example: front
            // width 100 at scale 2 and side width 50 at scale 4 give 200 and 200, so
            // FrontPercentage is 50.
            double frontScale = this.PlotGraphicsControlFrontView._horizontalAxis.Scale;
            double leftScale = this.PlotGraphicsControlLeftView._horizontalAxis.Scale;
            double frontWidth = this.PlotGraphicsControlFrontView.GetWidth();
            double leftWidth = this.PlotGraphicsControlLeftView.GetWidth();
            double frontWindowWidth = frontWidth * frontScale;
            double leftWindowWidth = leftWidth * leftScale;
            FrontPercentage = (float)(frontWindowWidth * 100 / (frontWindowWidth + leftWindowWidth));
            // If the front column would be narrower than CommonData.PlotWidth, the percentage is
            // raised so that column is exactly PlotWidth wide. Example: panelWidth 400,
            // FrontPercentage 50 and PlotWidth 300 give 200 < 300, so FrontPercentage becomes 300
            // * 100 / 400 = 75.
            if (this.panelWidth * this.FrontPercentage / 100d < CommonData.PlotWidth)  // Изменение соотношения сторон при близости границ к ширине графика
            {
                FrontPercentage = CommonData.PlotWidth * 100f / this.panelWidth;
            }
            // Column 0 holds the front plot when the profile is Left and the side plot when it is
            // Right, matching ShowBothViews, so column 0 gets FrontPercentage or its complement.
            // The profileView field, set in UpdateData, decides which.
            if (this.profileView == ProfileView.Left)
            {
                Panel.ColumnStyles[0].Width = FrontPercentage;
            }
            else
            {
                Panel.ColumnStyles[0].Width = 100 - FrontPercentage;
            }
            bool needUpdate = false;
            // Stays true until the end of the next UpdateData, marking that redraw as following a
            // resize.
            this.isPlotWindowSizeChanged = true;
            // A panel wider than two plot widths shows both plots at once (Full); otherwise one
            // plot is shown and picked with the CurrentView selector. needUpdate is set only when
            // the mode actually changes. Example: with PlotWidth 300, a 650-wide panel is Full,
            // and shrinking it to 550 switches to WithSelector and requests an update.
            if (this.panelWidth > CommonData.PlotWidth * 2) // Ширина графиков ~ половина колонки таблицы втором случае
            {
                if (this.previewDemonstrationType == PreviewDemonstrationType.WithSelector)
                {
                    needUpdate = true;
                }
                this.previewDemonstrationType = PreviewDemonstrationType.Full;
            }
            else
            {
                if (this.previewDemonstrationType == PreviewDemonstrationType.Full)
                {
                    needUpdate = true;
                }
                this.previewDemonstrationType = PreviewDemonstrationType.WithSelector;
            }
            // Input is re-triggered only once the properties window exists (the flag is set in
            // UpdateData) and only on a mode change, so resizes that stay within one mode cause no
            // recomputation.
            if (isPropertiesWindowInitialized && needUpdate)
            {
                this._dialogEvents.TriggerInputChanged();
            }
            blockUpdates = false;
        }

        /// <summary>
        /// Создание вьюшек - графиков
        /// </summary>
        internal void CreateViewsNative()
        {
            // Each plot gets a WinFormsWindow wrapper, and the TableLayoutPanel gets its own
            // wrapper that becomes the native control's window; the constructor then adds that
            // native control to Parent.
            this.PlotGraphicsControlFrontView.CurrentWindow = new WinFormsWindow(this.PlotGraphicsControlFrontView);
            this.PlotGraphicsControlLeftView.CurrentWindow = new WinFormsWindow(this.PlotGraphicsControlLeftView);
            // One auto-sized row and two 50 percent columns; the front plot starts in column 0 and
            // the side plot in column 1, the same layout ShowBothViews produces for
            // ProfileView.Left.
            this.Panel = new TableLayoutPanel { ColumnCount = 2 };
            this.Panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            this.Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            this.Panel.Controls.Add(this.PlotGraphicsControlFrontView, 0, 0);
            this.Panel.Controls.Add(this.PlotGraphicsControlLeftView, 1, 0);
            WinFormsWindow tablePanelWindow = new WinFormsWindow(Panel);
            this.ViewsControl = new NativeControl() { Window = tablePanelWindow };
        }
        /// <summary>
        /// Вид спереди на одном графике
        /// </summary>
        internal void ShowFrontView()
        {
            // Every Show* method removes all controls before adding, so repeated calls never stack
            // plots; the single-plot layouts set ColumnCount to 1 and ShowBothViews restores 2.
            this.Panel.Controls.Clear();
            this.Panel.Controls.Add(this.PlotGraphicsControlFrontView);
            this.Panel.ColumnCount = 1;
        }
        /// <summary>
        /// Вид сбоку на одном графике
        /// </summary>
        internal void ShowSideView()
        {
            this.Panel.Controls.Clear();
            this.Panel.Controls.Add(this.PlotGraphicsControlLeftView);
            this.Panel.ColumnCount = 1;
        }
        /// <summary>
        /// Вывод видов на двух графиках
        /// </summary>
        internal void ShowBothViews(ProfileView profileView = ProfileView.Left)
        {
            // With ProfileView.Right the plots swap columns, putting the side plot first;
            // Panel_SizeChanged sizes column 0 to match this order.
            this.Panel.Controls.Clear();
            this.Panel.ColumnCount = 2;
            if (profileView == ProfileView.Left)
            {
                this.Panel.Controls.Add(this.PlotGraphicsControlFrontView, 0, 0);
                this.Panel.Controls.Add(this.PlotGraphicsControlLeftView, 1, 0);
            }
            else
            {
                this.Panel.Controls.Add(this.PlotGraphicsControlFrontView, 1, 0);
                this.Panel.Controls.Add(this.PlotGraphicsControlLeftView, 0, 0);
            }
        }
        /// <summary>
        /// Селектор выбора видов: спереди, сбоку или сразу два
        /// </summary>
        internal void ViewSelector(bool showFrontView, bool showLeftView, PreviewDemonstrationType previewDemonstrationType, ProfileView profileView = ProfileView.Left)
        {
            // In Full mode both selectors are hidden and the two flags alone decide the layout. If
            // both flags are false no Show* method runs and the panel keeps its previous content.
            if (previewDemonstrationType == PreviewDemonstrationType.Full)
            {
                this.PreviewDrawingModeSelect.IsVisible = false;
                this.CurrentView.IsVisible = false;
                if (showFrontView & showLeftView)
                {
                    ShowBothViews(profileView);
                }
                else if (showFrontView)
                {
                    ShowFrontView();
                }
                else if (showLeftView)
                {
                    ShowSideView();
                }
            }
            else
            {
                // In WithSelector mode only one plot fits, so when both views are wanted the
                // CurrentView selector is shown and enabled and its value picks the plot; a value
                // other than Front or Side leaves the panel as it was. When only one view is
                // wanted, the selector is disabled and hidden again because there is nothing to
                // choose.
                this.PreviewDrawingModeSelect.IsVisible = false;
                this.CurrentView.IsVisible = true;
                if (showFrontView & showLeftView)
                {
                    this.CurrentView.IsEnabled = true;
                    if (this.CurrentView.SelectedEnum == Connector.Wheel.ViewSelector.Front)
                    {
                        ShowFrontView();
                    }
                    else if (this.CurrentView.SelectedEnum == Connector.Wheel.ViewSelector.Side)
                    {
                        ShowSideView();
                    }
                }
                else if (showFrontView)
                {
                    this.CurrentView.IsEnabled = false;
                    this.CurrentView.IsVisible = false;
                    ShowFrontView();
                }
                else if (showLeftView)
                {
                    this.CurrentView.IsEnabled = false;
                    this.CurrentView.IsVisible = false;
                    ShowSideView();
                }
            }
        }


        /// <summary>
        /// Событие при изменении размера графика
        /// </summary>
        private void PlotGraphicsControlFrontView_ClientSizeChanged(object sender, EventArgs e)
        {
            // The width is the sum of both plots' ViewWidth less a fixed 200. availableWidth is
            // updated only when Utils.DoublesAreEqual reports it differs, and input is
            // re-triggered only once the properties window exists.
            double width = this.PlotGraphicsControlFrontView.ViewWidth + this.PlotGraphicsControlLeftView.ViewWidth - 200;
            if (!Utils.DoublesAreEqual(width, this.availableWidth))
            {
                this.availableWidth = width;
                if (this.isPropertiesWindowInitialized)
                {
                    this._dialogEvents.TriggerInputChanged();
                }
            }
        }
        
        /// <summary>
        /// Обновление данных на окне графиков
        /// </summary>
        internal void UpdateData(WheelDialogHandler handler)
        {
            // Without a redraw request the method returns at once, leaving the flags, selectors
            // and layout untouched.
            if (!handler.RedrawPreview)
            {
                return;
            }                     
            bool saved = handler.IsSaved;
            ModelInput input = handler.Input.Model;
            
            
            // Recomputed on every redraw; both resize handlers trigger input only after this is
            // true.
            this.isPropertiesWindowInitialized = handler.WheelCommand.PropertiesWindow != null;
            


            this.PreviewDrawingModeSelect.IsVisible = false;
             // The direction of synchronisation depends on IsSaved. When saved, the selectors are
             // the source and their values are written into the model input; otherwise the input
             // is loaded into the selectors. Either way the profileView field ends up equal to the
             // profile now shared by both.
             if (saved)
             {
                input.ProfileView = this.ProfileViewSelect.SelectedEnum;
                this.profileView = ProfileViewSelect.SelectedEnum;
                input.ViewSelector = this.CurrentView.SelectedEnum;
             }
             else
             {
                this.ProfileViewSelect.Load(input.ProfileView);
                this.profileView = input.ProfileView;
                this.CurrentView.Load(input.ViewSelector);
             }

            
            
            // UpdatePlot runs before the view choice below, which then only decides which plots
            // the panel shows and whether the profile selector is visible.
            UpdatePlot(handler);

            SelectionData selectionData = handler.SelectionData;
            // Rim and Hub show only the front plot. Slot shows only the side plot, makes the
            // profile selector visible and copies its value into the input. Spokes shows both
            // plots in the default Left order. Any other element type changes no layout.
            switch (selectionData.ActiveElementType)
            {
                case ActiveElementType.Rim:
                case ActiveElementType.Hub:
                    this.ViewSelector(true, false, this.previewDemonstrationType);
                    this.ProfileViewSelect.IsVisible = false;
                    break;
                case ActiveElementType.Disk:
                    // The disk layouts need at least one disk. The Spokes and ConnectionEdge tabs
                    // show only the front plot. On LeftRibs or RightRibs, and only when that
                    // side's ribs are enabled for the selected disk, both plots are shown with the
                    // side plot on the matching side, and that profile is written to the input.
                    // Other tabs leave the layout as it was. The explicit casts require the tab's
                    // Tag to hold a DiskDialogTab.
                    int selectedDiskIndex = selectionData.Disk.SelectedElementIndex;
                    if (handler.Input.Disk.Count >= 1)
                    {
                        if (handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag is DiskDialogTab.Spokes
                            || handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag is  DiskDialogTab.ConnectionEdge)
                        {     
                            this.ViewSelector(true, false, this.previewDemonstrationType);
                        }
                        if ((DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.LeftRibs
                            && handler.Input.Disk.AreLeftRibsEnabled[selectedDiskIndex])
                        {
                            this.ViewSelector(true, true, this.previewDemonstrationType);
                            input.ProfileView = ProfileView.Left;
                        }
                        if ((DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag == DiskDialogTab.RightRibs 
                            && handler.Input.Disk.AreRightRibsEnabled[selectedDiskIndex])
                        {
                            this.ViewSelector(true, true, this.previewDemonstrationType, ProfileView.Right);
                            input.ProfileView = ProfileView.Right;
                        }
                        this.ProfileViewSelect.IsVisible = false;
                    }
                    break;
                case ActiveElementType.Slot:
                    this.ViewSelector(false, true, this.previewDemonstrationType);
                    this.ProfileViewSelect.IsVisible = true;
                    input.ProfileView = ProfileViewSelect.SelectedEnum;
                    break;
                case ActiveElementType.Spokes:
                    this.ViewSelector(true, true, this.previewDemonstrationType);
                    this.ProfileViewSelect.IsVisible = false;
                    break;
            }
            // Cleared after the layout is chosen, so the resize flag covers exactly one redraw.
            isPlotWindowSizeChanged = false;
        }

        /// <summary>
        /// Вывод графиков
        /// </summary>
        bool AddElements(WheelDialogHandler handler)
        {
            // Contours are drawn from the handler's model data, while the input's collections are
            // only used to check the model's counts.
            WheelTypeModelData typeModelData = handler.WheelModelData;   // Получение моделированных данных для входных
            WheelInput input = handler.Input;
            // The model data counts as actual only when its numbers of rims, disks, spoke rows,
            // hubs and slot rows all match the input's collections. Example: a disk added to the
            // input but not yet modelled gives 2 against 1, and nothing is drawn. So false is
            // returned both for stale data and, below, when any AddSpoke call returns false.
            bool isActual()
            {
                if (typeModelData.NumberOfRims != input.Rim.Count ||
                    typeModelData.NumberOfDisks != input.Disk.Count ||
                    typeModelData.NumberOfSpokeRows != input.Spokes.Count ||
                    typeModelData.NumberOfHubs != input.Hub.Count ||
                    typeModelData.NumberOfSlotRows != input.Slot.Count)
                {
                    return false;
                }
                return true;
            }
            if (!isActual()) return false;
            bool aresEnoughCutterLengthForSpokes = true;
            // Running index of the first series for the next entity. The front and side Add* calls
            // get the same value, and it is advanced by the number of series the front plot
            // reports for the entity just added, so series indexes line up across both plots.
            // Example: rim 0 with 3 series and disk 0 with 2 series put disk 0 at 3 and the first
            // spoke row at 5.
            int firstSlotIndex = 0;  // Счетчик сечений слотов

            // Отображение ободьев
            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                this.AddRim(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlFrontView);
                this.AddRim(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlLeftView);
                firstSlotIndex += this.PlotGraphicsControlFrontView.GetNumberOfElements(WheelEntity.Rim, i);
            }
            // Отображение дисков
            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                this.AddDisk(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlFrontView);
                this.AddDisk(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlLeftView);
                firstSlotIndex += this.PlotGraphicsControlFrontView.GetNumberOfElements(WheelEntity.Disk, i);
            }
            // Отображение спиц
            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                // Rows without spokes have no outline; they add no series and do not advance the
                // offset.
                if (typeModelData.SpokeModelDatas[i].NumberOfSpokesInOneRow > 0)
                {
                    // Both calls run even if the first fails, so the row is still drawn in both
                    // plots; any false result makes the method return false.
                    if (!this.AddSpoke(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlFrontView))
                    { 
                        aresEnoughCutterLengthForSpokes = false; 
                    }
                    if (!this.AddSpoke(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlLeftView))
                    {
                        aresEnoughCutterLengthForSpokes = false;
                    }
                    firstSlotIndex += this.PlotGraphicsControlFrontView.GetNumberOfElements(WheelEntity.Spoke, i);
                }
            }
            // Отображение ступиц
            for (int i = 0; i < typeModelData.NumberOfHubs; i++)
            {
                this.AddHub(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlFrontView);
                this.AddHub(typeModelData, firstSlotIndex, i, this.PlotGraphicsControlLeftView);
                firstSlotIndex += this.PlotGraphicsControlFrontView.GetNumberOfElements(WheelEntity.Hub, i);
            }
            // Отображение слотов
            int secShaperIndex = 0;
            // The front call receives secShaperIndex but its return value is discarded; the side
            // call's return value carries the counter into the next row, so both plots start each
            // row from the same value.
            for (int i = 0; i < typeModelData.NumberOfSlotRows; i++)
            {
                this.AddSlotRow(typeModelData, firstSlotIndex, i, secShaperIndex, this.PlotGraphicsControlFrontView);
                secShaperIndex = this.AddSlotRow(typeModelData, firstSlotIndex, i, secShaperIndex, this.PlotGraphicsControlLeftView);
                firstSlotIndex += this.PlotGraphicsControlFrontView.GetNumberOfElements(WheelEntity.Slot, i);
            }
            // The origin point and the hint are added after all entities, once every series index
            // has been taken.
            AddOriginPoint(typeModelData);
            AddHintGraphics(typeModelData);
            return aresEnoughCutterLengthForSpokes;
        }
        #endregion
        #region Методы для построения графиков
        /// <summary>
        /// Нахождение крайней левой точки
        /// </summary>
        private double FindTheLeftmostPointX()
        {
            // Only front-view contours from the Solid and Background image parts are considered.
            // If the series list is not empty but no contour qualifies, double.MaxValue is
            // returned.
            double minX = double.MaxValue;
            // An empty series list yields 0 rather than double.MaxValue.
            if (this.PlotGraphicsControlFrontView.Series.Count == 0)
            {
                return 0;
            }
            for (int i = 0; i < this.PlotGraphicsControlFrontView.PreviewPartDatas.Count; i++)
            {
                for (int j = 0; j < this.PlotGraphicsControlFrontView.PreviewPartDatas[i].PreviewEntityDataElements.Count; j++)
                {
                    PreviewEntityDataElement entityDataElement = this.PlotGraphicsControlFrontView.PreviewPartDatas[i].PreviewEntityDataElements[j];
                    // EntityContourIndex maps each front-plot entity element to its series;
                    // elements of the left view are skipped.
                    int seriesIndex = entityDataElement.EntityContourIndex;
                    if (entityDataElement.View != WheelEntityView.Left)
                    {
                        if (entityDataElement.PreviewImagePart == PreviewImagePart.Solid 
                            || entityDataElement.PreviewImagePart == PreviewImagePart.Background)
                        {
                            for (int k = 0; k < this.PlotGraphicsControlFrontView.Series[seriesIndex].Points.Count; k++)
                            {
                                if (this.PlotGraphicsControlFrontView.Series[seriesIndex].Points[k].X < minX)
                                    minX = this.PlotGraphicsControlFrontView.Series[seriesIndex].Points[k].X;
                            }
                        }                        
                    }
                }
            }
            return minX;
        }

        /// <summary>
        /// Нахождение крайней верхней точки по оси Y
        /// </summary>
        private double FindTheUppermostPointY()
        {
            // maxY starts at 0, so when all front-view points lie below zero the result is 0, the
            // same as for an empty plot. Only series not belonging to the left view are scanned.
            double maxY = 0;
            if (this.PlotGraphicsControlFrontView.Series.Count == 0)
            {
                return 0;
            }
            for (int i = 0; i < this.PlotGraphicsControlFrontView.Series.Count; i++)
            {
                if (!this.PlotGraphicsControlFrontView.IsElementFromLeftView(i))
                {
                    for (int j = 0; j < this.PlotGraphicsControlFrontView.Series[i].Points.Count; j++)
                    {
                        if (this.PlotGraphicsControlFrontView.Series[i].Points[j].Y > maxY)
                            maxY = this.PlotGraphicsControlFrontView.Series[i].Points[j].Y;
                    }
                }
            }
            return maxY;
        }
        /// <summary>
        /// Применение параметров графика к построенным элементам
        /// </summary>
        private void AffectElements(PlotOptions plotOptions)
        {
            // Each front-view point's X becomes Offset + reverse * X while Y is kept. Example:
            // Offset 10 with IsReversed maps X = 3 to 10 - 3 = 7. Left-view series are not moved.
            double reverse = plotOptions.IsReversed ? -1 : 1;

            for (int i = 0; i < this.PlotGraphicsControlFrontView.Series.Count; i++)
            {
                if (!this.PlotGraphicsControlFrontView.IsElementFromLeftView(i))
                {
                    for (int j = 0; j < this.PlotGraphicsControlFrontView.Series[i].Points.Count; j++)
                        this.PlotGraphicsControlFrontView.Series[i].Points[j] = new Point(
                            plotOptions.Offset + reverse * this.PlotGraphicsControlFrontView.Series[i].Points[j].X,
                            this.PlotGraphicsControlFrontView.Series[i].Points[j].Y);
                }
            }
            // The origin point gets the same X mapping but its Y is set to 0; the hint points
            // follow the same mapping so they stay aligned with the contours.
            this.PlotGraphicsControlFrontView.OriginPoint.Point = new Point(plotOptions.Offset + reverse * this.PlotGraphicsControlFrontView.OriginPoint.Point.X, 0);
            for (int i = 0; i < this.PlotGraphicsControlFrontView.Hint.Points.Count; i++)
                this.PlotGraphicsControlFrontView.Hint.Points[i] = new Point(
                    plotOptions.Offset + reverse * this.PlotGraphicsControlFrontView.Hint.Points.ElementAt(i).X,
                    this.PlotGraphicsControlFrontView.Hint.Points.ElementAt(i).Y);
        }

        /// <summary>
        /// Series indexes are shared by both plots, so each index is emptied in the plot whose view
        /// it does not belong to: front-view series are cleared in the side plot and left-view
        /// series in the front plot. Left-view series are then filtered by the active element so
        /// the side plot keeps only the parts related to it. With Rim active nothing more is
        /// removed.
        /// </summary>
        private void SetViews(WheelDialogHandler handler)
        {
            PreviewEntityData entity = null; // Текущая сущность
            int activeElementIndex = 0;
            int activeElementHubIndex = 0; // Номер хаба, присоединенного к активной сущности
            int activeElementRimIndex = 0; // Номер обода, присоединенного к активной сущности
            int masterDiskIndex = 0; // Номер диска, присоединенного к активной сущности
            ProfileView profileView = handler.WheelDialog.PositioningPreviewDialog.ProfileViewSelect.SelectedEnum;
            List<int> activeElementSlotIndexes = null;
            for (int i = 0; i < PlotGraphicsControlFrontView.Series.Count; i++)
            {
                if (!this.PlotGraphicsControlFrontView.IsElementFromLeftView(i))
                {
                    this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                }
                else
                {
                    this.PlotGraphicsControlFrontView.Series[i].Points.Clear();
                    entity = this.PlotGraphicsControlLeftView.GetPreviewPartDataByIndex(i);
                    switch (handler.SelectionData.ActiveElementType)
                    {
                        case ActiveElementType.Rim:
                            break;
                        case ActiveElementType.Disk:
                            if (handler.WheelModelData.DiskModelDatas.Length == 0) 
                            {
                                break;
                            }
                            activeElementIndex = handler.SelectionData.Disk.SelectedElementIndex;
                            // A disk with no connected hubs gives -1, which matches no hub, so all
                            // hubs are hidden. An empty ConnectedRims gives 0, which keeps rim 0
                            // visible.
                            activeElementHubIndex = handler.WheelModelData.DiskModelDatas[activeElementIndex].ConnectedHubs.Count > 0?
                                handler.WheelModelData.DiskModelDatas[activeElementIndex].ConnectedHubs.FirstOrDefault().EntityIndex : -1;
                            activeElementRimIndex = handler.WheelModelData.DiskModelDatas[activeElementIndex].ConnectedRims.FirstOrDefault();
                            
                            activeElementSlotIndexes = handler.WheelModelData.DiskModelDatas[activeElementIndex].ConnectedSlots.ToList();
                            // The Spokes tab, and any tab other than LeftRibs and RightRibs,
                            // leaves the side plot unfiltered. Only the rib tabs hide the hubs,
                            // rims, disks and slots not tied to the selected disk, and every
                            // spoke.
                            if (handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag is DiskDialogTab.Spokes)
                            {
                                break;
                            }
                            if ((DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag != DiskDialogTab.LeftRibs
                                && (DiskDialogTab)handler.WheelDialog.EditGeometryDialog.DiskDialog.TabControl.SelectedTab.Tag != DiskDialogTab.RightRibs)
                            {
                                break;
                            }                            
                            if (entity.WheelEntity == WheelEntity.Hub && entity.EntityIndex != activeElementHubIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Rim && entity.EntityIndex != activeElementRimIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Disk && entity.EntityIndex != activeElementIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Slot && !activeElementSlotIndexes.Contains(entity.EntityIndex))
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Spoke)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            break;
                        case ActiveElementType.Slot:
                            // Slot filtering is based on the master disk chosen in the slot
                            // dialog. -1 falls back to disk 0 when the input has disks, and an
                            // index outside the disk model data skips filtering for this series.
                            int masterElementIndex = handler.WheelDialog.EditGeometryDialog.SlotDialog.SlotMainGeometryDialog.MasterElementSelectedIndex;
                            if (masterElementIndex == -1 && handler.Input.Disk.Count > 0)
                            {
                                masterElementIndex = 0;
                            }
                            if (masterElementIndex < 0 || masterElementIndex >= handler.WheelModelData.DiskModelDatas.Length)
                            {
                                break;
                            }
                            activeElementHubIndex = handler.WheelModelData.DiskModelDatas[masterElementIndex].ConnectedHubs.Count > 0 ?
                                handler.WheelModelData.DiskModelDatas[masterElementIndex].ConnectedHubs.FirstOrDefault().EntityIndex : -1;
                            activeElementRimIndex = handler.WheelModelData.DiskModelDatas[masterElementIndex].ConnectedRims.FirstOrDefault();
                            
                            activeElementSlotIndexes = handler.WheelModelData.DiskModelDatas[masterElementIndex].ConnectedSlots.ToList();
                            if (entity.WheelEntity == WheelEntity.Hub && entity.EntityIndex != activeElementHubIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Rim && entity.EntityIndex != activeElementRimIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Disk && entity.EntityIndex != masterElementIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            // Besides slots not connected to the master disk, slots on the side
                            // opposite to the selected profile are hidden: a RightSide slot under
                            // ProfileView.Left, or a LeftSide slot under ProfileView.Right.
                            if (entity.WheelEntity == WheelEntity.Slot 
                                && (!activeElementSlotIndexes.Contains(entity.EntityIndex) ||
                                (handler.WheelModelData.SlotModelDatas.ElementAt(entity.EntityIndex).Position == SlotPosition.RightSide 
                                && handler.WheelDialog.PositioningPreviewDialog.ProfileViewSelect.SelectedEnum == ProfileView.Left) ||
                                (handler.WheelModelData.SlotModelDatas.ElementAt(entity.EntityIndex).Position == SlotPosition.LeftSide 
                                && handler.WheelDialog.PositioningPreviewDialog.ProfileViewSelect.SelectedEnum == ProfileView.Right)))
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Spoke)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            break;
                        case ActiveElementType.Spokes:
                            // With no spoke model data, continue moves on to the next series;
                            // since nothing follows the switch, this acts the same as break.
                            if (handler.WheelModelData.SpokeModelDatas.Length == 0) continue;
                            activeElementIndex = handler.SelectionData.Spokes.SelectedElementIndex;
                            // Here the hub and rim indexes come from FirstOrDefault alone, so an
                            // empty list gives 0 and keeps hub 0 or rim 0 visible.
                            activeElementHubIndex = handler.WheelModelData.SpokeModelDatas[activeElementIndex].ConnectedHubs.FirstOrDefault();
                            activeElementRimIndex = handler.WheelModelData.SpokeModelDatas[activeElementIndex].ConnectedRims.FirstOrDefault();
                            if (entity.WheelEntity == WheelEntity.Hub && entity.EntityIndex != activeElementHubIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Rim && entity.EntityIndex != activeElementRimIndex)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            // Only spokes of the selected row that are also placed correctly stay
                            // visible; all disks and slots are hidden while spokes are active.
                            if (entity.WheelEntity == WheelEntity.Spoke && (entity.EntityIndex != activeElementIndex || !entity.IsPlacedCorrectly))
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            if (entity.WheelEntity == WheelEntity.Disk || entity.WheelEntity == WheelEntity.Slot)
                            {
                                this.PlotGraphicsControlLeftView.Series[i].Points.Clear();
                            }
                            break;
                    }
                  
                }
            }
        }
     
        #endregion
        #region Методы для изменения статусов состояния сущностей
        /// <summary>
        /// Проверка, что сущности нормально расположены
        /// </summary>
        private void CheckElementsPlacementCorrectness(WheelTypeModelData typeModelData)
        {
            // Runs the per-entity checks in the order rims, disks, spoke rows, slot rows, hubs,
            // with one call per index up to the model data counts; a kind with a zero count is
            // skipped.
            for (int i = 0; i < typeModelData.NumberOfRims; i++)
            {
                this.CheckRimPlacementCorrectness(typeModelData, i);
            }
            for (int i = 0; i < typeModelData.NumberOfDisks; i++)
            {
                this.CheckDiskPlacementCorrectness(typeModelData, i);
            }
            for (int i = 0; i < typeModelData.NumberOfSpokeRows; i++)
            {
                this.CheckSpokePlacementCorrectness(typeModelData, i);
            }
            for (int i = 0; i < typeModelData.NumberOfSlotRows; i++)
            {
                this.CheckSlotPlacementCorrectness(typeModelData, i);
            }
            for (int i = 0; i < typeModelData.NumberOfHubs; i++)
            {
                this.CheckHubPlacementCorrectness(typeModelData, i);
            }
        }
        #endregion
    }
}
