/*
 * Builds a FastReport report with one page that holds a single data band, and lays out titles,
 * text blocks and tables on it from top to bottom. The band's Height works as a running cursor:
 * each Add method places its object at the current height and then grows the band, so the order of
 * calls is the order things appear in the report. Titles are numbered through a shared
 * TitleCounter. ColumnVisibility decides which pinion and gear columns the tables get. Build runs
 * the report engine on the finished template and returns the report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Table;
using FastReport.Utils;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;

namespace TFlex.Gears.Plugin
{
    internal class ReportTemplateBuilder
    {
        /// <summary>
        /// The single report that owns the page and band created in the constructor and that Build
        /// prepares.
        /// </summary>
        private readonly Report _report;
        private readonly Font _mainFont;
        private readonly Font _titleFont;
        private readonly Font _subtitleFont;
        private readonly Font _deviationFont;
        /// <summary>
        /// Every object is added to this band, and its Height is where the next object's Top is
        /// placed.
        /// </summary>
        private readonly DataBand _dataBand;
        private readonly Border _cellBorder;
        /// <summary>
        /// Keeps the title numbering across calls, so a title resets the numbering of the subtitles
        /// that follow it.
        /// </summary>
        private readonly TitleCounter _title;
        /// <summary>
        /// These lengths are in report units, scaled by Units.Centimeters: the 23 cm total minus
        /// the 12.5 cm name column and the 2.5 cm symbol column leaves 8 cm for the value columns.
        /// </summary>
        private readonly float _totalWidth;
        private readonly float _firstColumnWidth;
        private readonly float _symbolColumnWidth;
        private readonly float _rowHeight;
        /// <summary>
        /// The table methods read this when they are called, so it has to be set before those
        /// tables are added.
        /// </summary>
        public ReportColumnVisibility ColumnVisibility { get; internal set; }

        private ReportTemplateBuilder()
        {
            _firstColumnWidth = 12.5f * Units.Centimeters;
            _totalWidth = 23 * Units.Centimeters;
            _symbolColumnWidth = 2.5f * Units.Centimeters;
            _rowHeight = 1 * Units.Centimeters;
            _report = new Report();
            _titleFont = new Font("Segoe UI", 14, FontStyle.Bold);
            _subtitleFont = new Font("Segoe UI", 12, FontStyle.Bold);
            _mainFont = new Font("Segoe UI", 12, FontStyle.Regular);
            _deviationFont = new Font("Segoe UI", 8, FontStyle.Regular);
            // With an unlimited page height, the page grows with the band instead of a fixed page
            // size limiting it.
            var page = new ReportPage {Name = "Page1", UnlimitedHeight = true};
            _report.Pages.Add(page);
            
            _dataBand = new DataBand();
            // FastReport objects need unique names within the report, so each created object gets
            // one before it is used.
            _dataBand.CreateUniqueName();
            _dataBand.CanShrink = true;
            page.Bands.Add(_dataBand);
            
            var border = new BorderLine
            {
                Color = Color.LightGray,
                Width = 1
            };
            // One Border, with light grey lines on all four sides, is assigned to every bordered
            // cell.
            _cellBorder = new Border
            {
                BottomLine = border,
                TopLine = border,
                LeftLine = border,
                RightLine = border,
                Width = 1f,
                Color = Color.Black,
                Lines = BorderLines.All
            };
            
            _title = new TitleCounter();
        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to get a builder, and each
        /// call starts a fresh report.
        /// </summary>
        public static ReportTemplateBuilder NewInstance() => new ReportTemplateBuilder();

        internal void AddTitle(string text)
        {
            // Numbered at the top level, for example "1) Text", and centred in the title font.
            CreateTextObject(_title.FormatTitle(text), HorzAlign.Center, _titleFont);
        }

        internal void AddSubtitle(string text)
        {
            CreateTextObject(_title.FormatSubTitle(text), HorzAlign.Left, _subtitleFont);
        }

        internal void AddSubSubTitle(string text)
        {
            CreateTextObject(_title.FormatSubSubTitle(text), HorzAlign.Left, _subtitleFont);
        }

        private void CreateTextObject(string text, HorzAlign horizontalAlignment, Font font)
        {
            var textObject = new TextObject();
            textObject.CreateUniqueName();
            textObject.Bounds = new RectangleF(0, 0, _totalWidth, 1 * Units.Centimeters);
            textObject.Text = text;
            textObject.HorzAlign = horizontalAlignment;
            textObject.Font = font;
            _dataBand.Objects.Add(textObject);
            textObject.Top = _dataBand.Height + (0.3f * Units.Centimeters);
            _dataBand.Height += 1 * Units.Centimeters;
        }

        /// <summary>
        /// Leaves 1 cm of empty space by moving the band's bottom, without adding any object.
        /// </summary>
        internal void AddSmallBreak()
        {
            _dataBand.Height += 1 * Units.Centimeters;
        }

        internal void AddSimpleText(string text, bool bold = true)
        {
            // Bold text uses the 12 pt bold subtitle font, and plain text uses the 12 pt regular
            // main font.
            CreateTextObject(text, HorzAlign.Left, bold ? _subtitleFont : _mainFont);
        }

        /// <summary>
        /// Joins all rows into one multi-line text object, so the whole block is a single object in
        /// the band.
        /// </summary>
        internal void AddChapter(List<SimpleTextRow> values)
        {
            TextObject textObject = new TextObject();
            textObject.CreateUniqueName();
            // The height grows with the number of rows: for three rows it is 12 * 4 + 2 = 50
            // report units.
            textObject.Bounds = new RectangleF(0, 0, _totalWidth, (12 * (values.Count + 1)) + 2);
            foreach (var textRow in values)
            {
                // The first row starts the text and each later row is added after a CRLF line
                // break, so there is no leading blank line.
                if (string.IsNullOrEmpty(textObject.Text))
                    textObject.Text = textRow.Text;
                else
                    textObject.Text += "\r\n" + textRow.Text;
            }
            textObject.HorzAlign = HorzAlign.Left;
            textObject.Font = _mainFont;
            _dataBand.Objects.Add(textObject);
            textObject.Top = 1 * Units.Centimeters;
            _dataBand.Objects.Add(textObject);
            // The chapter's final Top is the current band height, and the band then grows by the
            // block's full height.
            textObject.Top = _dataBand.Height;
            _dataBand.Height += textObject.Bounds.Height;
        }

        /// <summary>
        /// Name and symbol columns first, then pinion and gear value columns chosen by
        /// ColumnVisibility.
        /// </summary>
        internal void AddTable(ParameterPinionGearTable table)
        {
            TableObject tableObject = new TableObject();
            tableObject.CreateUniqueName();
            // The initial height allows 1 cm for each row, but rows are set to AutoSize below.
            tableObject.Bounds = new RectangleF(0, 0, _totalWidth, 1 * Units.Centimeters * table.Rows.Count);
            tableObject.Top = _dataBand.Height;

            // With Both there are 4 columns and the 8 cm left after the preset name and symbol
            // widths is split into two 4 cm columns; otherwise one 8 cm value column remains.
            int columnCount = ColumnVisibility == ReportColumnVisibility.Both ? 4 : 3;
            SetupTableColumns(tableObject, columnCount, _firstColumnWidth,
                _symbolColumnWidth);
            tableObject.RowCount = table.Rows.Count;
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                var row = table.Rows[i];
                tableObject.Rows[i].AutoSize = true;
                int column = 0;
                tableObject[column++, i] = CreateCell(row.Name);
                tableObject[column++, i] = CreateCell(row.Symbol);
                // The column index moves only when a cell is written, so a skipped pinion column
                // lets the gear value take its place.
                if (ColumnVisibility != ReportColumnVisibility.Gear)
                {
                    tableObject[column++, i] = CreateCell(row.Pinion);
                }

                if (ColumnVisibility != ReportColumnVisibility.Pinion)
                {
                    tableObject[column++, i] = CreateCell(row.Gear);
                }
            }

            // The band grows by the table's height, so the next object starts below the table.
            _dataBand.Height += tableObject.Height;
            _dataBand.Objects.Add(tableObject);
        }

        /// <summary>
        /// Name and value table: the value column takes the whole width that the name column
        /// leaves, 23 − 12.5 = 10.5 cm.
        /// </summary>
        internal void AddTable(TwoColumnTable table)
        {
            TableObject tableObject = new TableObject();
            tableObject.CreateUniqueName();
            tableObject.Bounds = new RectangleF(0, 0, _totalWidth, 1 * Units.Centimeters * table.Rows.Count);
            tableObject.Top = _dataBand.Height;

            tableObject.ColumnCount = 2;
            tableObject.Columns[0].Width = _firstColumnWidth;
            tableObject.Columns[1].Width = _totalWidth - _firstColumnWidth;

            tableObject.RowCount = table.Rows.Count;
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                var row = table.Rows[i];
                tableObject.Rows[i].AutoSize = true;

                tableObject[0, i] = CreateCell(row.Name);

                tableObject[1, i] = CreateCell(row.Value);
            }

            _dataBand.Height += tableObject.Height;
            _dataBand.Objects.Add(tableObject);
        }

        /// <summary>
        /// Name, symbol and value table with fixed widths: 12.5 cm, 2.5 cm and the remaining 8 cm.
        /// </summary>
        internal void AddTable(ThreeColumnTable table)
        {
            TableObject tableObject = new TableObject();
            tableObject.CreateUniqueName();
            tableObject.Bounds = new RectangleF(0, 0, _totalWidth, 1 * Units.Centimeters * table.Rows.Count);
            tableObject.Top = _dataBand.Height;

            tableObject.ColumnCount = 3;
            tableObject.Columns[0].Width = _firstColumnWidth;
            tableObject.Columns[1].Width = _symbolColumnWidth;
            tableObject.Columns[2].Width = _totalWidth - _firstColumnWidth - _symbolColumnWidth;

            tableObject.RowCount = table.Rows.Count;
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                var row = table.Rows[i];
                tableObject.Rows[i].AutoSize = true;

                tableObject[0, i] = CreateCell(row.Name);

                tableObject[1, i] = CreateCell(row.Symbol);

                tableObject[2, i] = CreateCell(row.Value);
            }

            _dataBand.Height += tableObject.Height;
            _dataBand.Objects.Add(tableObject);
        }

        /// <summary>
        /// Name plus up to three value columns (pinion, gearing, gear). The column count starts at
        /// 4 and drops by one for each group that is not shown.
        /// </summary>
        internal void AddTable(FourColumnTable table)
        {
            TableObject tableObject = new TableObject();
            tableObject.CreateUniqueName();
            tableObject.Bounds = new RectangleF(0, 0, _totalWidth, 1 * Units.Centimeters * table.Rows.Count);
            tableObject.Top = _dataBand.Height;

            int columnCount = 4;
            // The gearing column appears only when the table reports gearing values.
            bool showGearing = table.HasGearingValues;
            if (!showGearing)
                columnCount--;
            // The pinion column is dropped only when visibility is Gear and the table has no
            // pinion values. The gear column below follows the mirror rule.
            bool showPinion = !(ColumnVisibility == ReportColumnVisibility.Gear) || table.HasPinionValues;
            if (!showPinion)
                columnCount--;
            bool showGear = !(ColumnVisibility == ReportColumnVisibility.Pinion) || table.HasGearValues;
            if (!showGear)
                columnCount--;
            // Only the name width is preset here, so with all four columns the other three share
            // 10.5 cm at 3.5 cm each.
            SetupTableColumns(tableObject, columnCount, _firstColumnWidth);
            tableObject.RowCount = table.Rows.Count;
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                var row = table.Rows[i];
                tableObject.Rows[i].AutoSize = true;
                int column = 0;
                tableObject[column++, i] = CreateCell(row.Name);
                if (showPinion)
                {
                    // Values without a tolerance become plain cells. Values with a tolerance
                    // become a cell that holds a nested nominal/deviation table.
                    if (row.PinionToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.PinionValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.PinionToleranceType, row.PinionValue,
                            row.PinionUpperLimitValue, row.PinionBottomLimitValue);
                }

                if (showGearing)
                {
                    if (row.GearingToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.GearingValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.GearingToleranceType, row.GearingValue,
                            row.GearingUpperLimitValue, row.GearingBottomLimitValue);
                }

                if (showGear)
                {
                    if (row.GearToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.GearValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.GearToleranceType, row.GearValue,
                            row.GearUpperLimitValue, row.GearBottomLimitValue);
                }
            }

            _dataBand.Height += tableObject.Height;
            _dataBand.Objects.Add(tableObject);
        }

        /// <summary>
        /// Plain bordered cell at the standard 1 cm row height.
        /// </summary>
        private TableCell CreateCell(string contents)
        {
            return CreateCell(contents, _rowHeight);
        }

        /// <summary>
        /// Left-aligned, vertically centred, with 5 units of left padding and the shared border
        /// enabled. This is the cell style used for every ordinary table entry.
        /// </summary>
        private TableCell CreateCell(string contents, float rowHeight)
        {
            TableCell tableCell = new TableCell();
            tableCell.CreateUniqueName();
            tableCell.Bounds = new RectangleF(0, 0, _firstColumnWidth, rowHeight);
            tableCell.Text = contents;
            tableCell.HorzAlign = HorzAlign.Left;
            tableCell.VertAlign = VertAlign.Center;
            tableCell.Font = _mainFont;
            tableCell.Padding = new Padding(5,0,0,0);
            tableCell.Width = _firstColumnWidth;
            tableCell.Border = _cellBorder;
            tableCell.FlagUseBorder = true;
            return tableCell;
        }

        /// <summary>
        /// Borderless, auto-width cell used inside tolerance sub-tables. Deviation cells use the 8
        /// pt font and get no left padding, while nominal cells keep the 12 pt font and 5 units of
        /// padding.
        /// </summary>
        private TableCell CreateCell(string contents, float rowHeight, float columnWidth, bool isDeviationCell = false)
        {
            TableCell tableCell = new TableCell();
            tableCell.CreateUniqueName();
            tableCell.Bounds = new RectangleF(0, 0, 0, rowHeight);
            tableCell.AutoWidth = true;
            tableCell.Text = contents;
            tableCell.HorzAlign = HorzAlign.Left;
            tableCell.VertAlign = VertAlign.Center;
            if (isDeviationCell)
            {
                tableCell.Font = _deviationFont;
            }
            else 
            {
                tableCell.Font = _mainFont;
            }
            if (!isDeviationCell)
            {
                tableCell.Padding = new Padding(5, 0, 0, 0);
            }
            return tableCell;
        }

        /// <summary>
        /// Returns a bordered outer cell with no text of its own that hosts a 2×2 sub-table. The
        /// sub-table shows the nominal value on the left and, depending on the tolerance type, its
        /// deviations on the right.
        /// </summary>
        private TableCell CreateCellWithTolerance(ReportToleranceParameterType toleranceType, string nominalValue, string upperLimitValue, string bottomLimitValue)
        {
            TableCell tableCell = new TableCell();
            tableCell.CreateUniqueName();
            tableCell.Bounds = new RectangleF(0, 0, 0, _rowHeight);
            tableCell.AutoWidth = true;
            tableCell.HorzAlign = HorzAlign.Left;
            tableCell.VertAlign = VertAlign.Center;
            tableCell.Font = _mainFont;
            tableCell.Padding = new Padding(5,0,0,0);
            tableCell.Width = _firstColumnWidth;
            tableCell.Border = _cellBorder;
            tableCell.FlagUseBorder = true;
            
            // Every sub-table cell is created with this 1.5 cm width argument.
            float columnWidth = 1.5f * Units.Centimeters;

            var subTable = new TableObject();
            subTable.CreateUniqueName();
            subTable.RowCount = 2;
            subTable.ColumnCount = 2;

            // The nominal value spans both rows of column 0; deviations sit in column 1. Indexing
            // here is [column, row], so [1,0] is the upper-right slot and [1,1] is the lower-right
            // slot.
            switch (toleranceType)
            {
                case ReportToleranceParameterType.None:
                    subTable[0, 0] = CreateCell(nominalValue, _rowHeight, columnWidth);
                    subTable[0, 0].RowSpan = 2;
                    subTable[0, 0].ColSpan = 2;
                    break;
                // With only an upper deviation, the lower-right slot stays empty and the value
                // sits beside the top half of the nominal.
                case ReportToleranceParameterType.OnlyUpper:
                    subTable[0, 0] = CreateCell(nominalValue, _rowHeight, columnWidth);
                    subTable[1, 0] = CreateCell(upperLimitValue, _rowHeight, columnWidth, true);
                    subTable[0, 0].RowSpan = 2;
                    break;
                case ReportToleranceParameterType.OnlyBottom:
                    subTable[0, 0] = CreateCell(nominalValue, _rowHeight, columnWidth);
                    subTable[1, 1] = CreateCell(bottomLimitValue, _rowHeight, columnWidth, true);
                    subTable[0, 0].RowSpan = 2;
                    break;
                // A symmetric tolerance is written once as "±" plus the upper value, in the main
                // font, spanning both rows so it lines up with the nominal.
                case ReportToleranceParameterType.Common:
                    subTable[0, 0] = CreateCell(nominalValue, _rowHeight, columnWidth);
                    subTable[1, 0] = CreateCell("±" + upperLimitValue, _rowHeight, columnWidth);
                    subTable[0, 0].RowSpan = 2;
                    subTable[1, 0].RowSpan = 2;
                    break;
                // Each deviation gets half the row height, 0.5 cm, so the upper and lower values
                // stack within one standard row.
                case ReportToleranceParameterType.Both:
                    subTable[0, 0] = CreateCell(nominalValue, _rowHeight, columnWidth);
                    subTable[1, 0] = CreateCell(upperLimitValue, _rowHeight/2, columnWidth, true);
                    subTable[1, 1] = CreateCell(bottomLimitValue, _rowHeight/2, columnWidth, true);
                    subTable[0, 0].RowSpan = 2;
                    break;
            }
          
            // The sub-table becomes a child of the cell, so it is drawn inside the bordered outer
            // cell.
            tableCell.AddChild(subTable);

            return tableCell;
        }

        /// <summary>
        /// Assigns the preset widths to the first columns in order, then splits whatever remains of
        /// the 23 cm total evenly among the other columns.
        /// </summary>
        internal void SetupTableColumns(TableObject table, int tableColumnCount, params float[] presetWidths)
        {
            // The column count is never lower than the number of presets, so every preset width
            // has a column to go to.
            table.ColumnCount = Math.Max(tableColumnCount, presetWidths.Length);

            var columnIndex = 0;
            var presetWidthSum = 0f;
            foreach (var presetWidth in presetWidths)
            {
                table.Columns[columnIndex++].Width = presetWidth;
                presetWidthSum += presetWidth;
            }

            var restWidth = _totalWidth - presetWidthSum;
            var restColumnCount = Math.Max(0, table.ColumnCount - presetWidths.Length);
            // When the presets use up every column, nothing is left to share out and the method
            // stops here.
            if (restColumnCount < 1)
                return;

            // Example: 5 columns with presets 12.5 and 2.5 cm leave 8 cm for 3 columns, about 2.67
            // cm each.
            var restColumnWidth = restWidth / restColumnCount;
            for (; columnIndex < tableColumnCount; columnIndex++)
            {
                table.Columns[columnIndex].Width = restColumnWidth;
            }
        }

        /// <summary>
        /// Like the four-column table, but with a symbol column and a starting count of 5 columns.
        /// </summary>
        internal void AddTable(CoefficientsTable table)
        {
            TableObject tableObject = new TableObject();
            tableObject.CreateUniqueName();
            tableObject.Bounds = new RectangleF(0, 0, _totalWidth, _rowHeight * table.Rows.Count);
            tableObject.Top = _dataBand.Height;

            int columnCount = 5;
            bool showGearing = table.HasGearingValues;
            if (!showGearing)
                columnCount--;
            // Here a value column appears only when visibility allows it and the table also has
            // values for it.
            bool showPinion = !(ColumnVisibility == ReportColumnVisibility.Gear) && table.HasPinionValues;
            if (!showPinion)
                columnCount--;
            bool showGear = !(ColumnVisibility == ReportColumnVisibility.Pinion) && table.HasGearValues;
            if (!showGear)
                columnCount--;
            // Name and symbol widths are preset. With all three value columns shown, each one gets
            // 8 / 3 ≈ 2.67 cm.
            SetupTableColumns(tableObject, columnCount, _firstColumnWidth, _symbolColumnWidth);
            tableObject.RowCount = table.Rows.Count;
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                var row = table.Rows[i];
                tableObject.Rows[i].AutoSize = true;
                int column = 0;
                tableObject[column++, i] = CreateCell(row.Name, _rowHeight);
                tableObject[column++, i] = CreateCell(row.Symbol, _rowHeight);
                if (showPinion)
                {
                    if (row.PinionToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.PinionValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.PinionToleranceType, row.PinionValue,
                            row.PinionUpperLimitValue, row.PinionBottomLimitValue);
                }

                if (showGearing)
                {
                    if (row.GearingToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.GearingValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.GearingToleranceType, row.GearingValue,
                            row.GearingUpperLimitValue, row.GearingBottomLimitValue);
                }

                if (showGear)
                {
                    if (row.GearToleranceType == ReportToleranceParameterType.None)
                        tableObject[column++, i] = CreateCell(row.GearValue);
                    else
                        tableObject[column++, i] = CreateCellWithTolerance(row.GearToleranceType, row.GearValue,
                            row.GearUpperLimitValue, row.GearBottomLimitValue);
                }
            }

            _dataBand.Height += tableObject.Height;
            _dataBand.Objects.Add(tableObject);
        }

        /// <summary>
        /// Prepare turns the template into the finished pages, so all Add calls must come before
        /// this.
        /// </summary>
        public Report Build()
        {
            _report.Prepare();
            return _report;
        }
    }
}
