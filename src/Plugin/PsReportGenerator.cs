/*
 * Writes product structure report tables into drawing pages the user picks. GenerateReport finds
 * or creates the product structure of the gearing scheme, lists fragment pages in a dialog and
 * runs generation once per selected page. Each run opens the fragment document, refreshes the
 * structure and temporarily subscribes two static generator events. One sends the output into that
 * fragment document; the other sets filter attributes and the rectangle for the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.Plugin.Interface;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace TFlex.Gears.Plugin
{
    class PsReportGenerator
    {
        /// <summary>
        /// The same fixed id both starts generation and is written as the context IdString.
        /// </summary>
        private static readonly Guid ReportId = Guid.Parse("0315388d-a592-475b-9528-cc79b0bbf2a4");

        private static readonly string DetailFilterAttribute = "DetailFilter";
        private static readonly string BriefReportFilterAttribute = "BriefReportFilter";
        private static readonly string IsSecondGearingColumnVisibleAttr = "IsSecondGearingColumnVisibleAttr";
        private static readonly string TableNameAttribute = "TableName";
        private static readonly string TempReportSuffix = "temp_report.grb";
        private static readonly string FormatFragAttr = "TFORM_Format";
        /// <summary>
        /// Layout values: the top offset is 20, the margin used on pages without a format block is
        /// 5, and the table width is at most 110.
        /// </summary>
        private static readonly double _tableTopOffset = 20;
        private static readonly double _formatOffset = 5;
        private static readonly double _maxTableWidth = 110;


        private readonly LorroRex _plugin;
        private readonly Document _document;

        public PsReportGenerator(LorroRex lorroRex, Document document)
        {
            _plugin = lorroRex;
            _document = document;
        }

        private ProductStructure GetProductStructure() => _document.GetProductStructures().FirstOrDefault(structure => structure.SchemeId == ProductStructureGenerator.SCHEME_ID);

        public void GenerateReport()
        {
            var ps = GetProductStructure();
            if (ps == null)
            {
                // If no structure exists for this scheme yet, one is generated and looked up
                // again; if it is still missing, nothing happens.
                new ProductStructureGenerator(_plugin, _document).Generate();
                ps = GetProductStructure();
                if (ps == null)
                {
                    return;
                }
            }

            var pages = BaseFragmentTableInfo.FindAllFromPs(ps).SelectMany(it => it.GetFragmentPagesInfo());
            var selectedPages = new List<string>();
            var vm = new PsReportDialogVm(pages);
            var dialog = new PsReportDialog() { VM = vm };
            if (dialog.ShowDialog() == true)
            {
                var isBriefReport = vm.PsReportType == PsReportType.Brief;
                foreach (var pageItemVm in vm.Pages.Where(page => page.IsSelected))
                {
                    selectedPages.Add(pageItemVm.Item.ThirdColumnInfo);
                    // TableNumber counts how many selected pages so far, including this one, share
                    // this ThirdColumnInfo, so pages A, A, B get 1, 2, 1.
                    pageItemVm.Item.TableNumber = selectedPages.Where(it => it == pageItemVm.Item.ThirdColumnInfo).Count();
                    GenerateReport(ps, pageItemVm, isBriefReport);
                }
            }
        }

        private void GenerateReport(ProductStructure ps, FragmentPageItemVm pageVM, bool isBriefReport)
        {
            Document fragDoc;
            var fileLink = pageVM.Item.FileLink;
            // Embedded fragments are opened through their link and others by full path; if the
            // document does not open, the page is skipped.
            if (fileLink != null && fileLink.IsEmbedded)
            {
                fragDoc = Application.OpenDocument(fileLink);
            }
            else
            {
                fragDoc = Application.OpenDocument(pageVM.Item.FullFragmentPath);
            }

            if (fragDoc == null)
            {
                return;
            }

            Action<CadReportGenerator.CadReportGenerator, ReportGenerationContext> onBeforeGeneration = (gener, genCtx) =>
            {
                var attributes = gener.Props.Attributes;
                if (attributes.HasAttribute(DetailFilterAttribute))
                {
                    attributes[DetailFilterAttribute].Value = pageVM.Item.FullPsName;
                }

                if (attributes.HasAttribute(BriefReportFilterAttribute))
                {
                    attributes[BriefReportFilterAttribute].ValueAsBool = isBriefReport;
                }

                if (attributes.HasAttribute(IsSecondGearingColumnVisibleAttr))
                {
                    attributes[IsSecondGearingColumnVisibleAttr].ValueAsBool = pageVM.Item.IsSecondColumVisible;
                }

                var tableName = pageVM.Item.TableInfo.ReportTableName;
                if (!string.IsNullOrEmpty(tableName) && attributes.HasAttribute(TableNameAttribute))
                {
                    attributes[TableNameAttribute].Value = tableName;
                }

                genCtx.IsQuietMode = true;
                genCtx.IdString = ReportId.ToString();
                genCtx.ReportResultPath = TempReportSuffix;
                // Existing output is rewritten only when the object does not mix gearing types;
                // mixed types instead get tables in separate columns.
                genCtx.RewriteExistingDoc = !pageVM.Item.DifferentGearingTypeInObject;
                var page = fragDoc.GetPages().FirstOrDefault(p => p.Rank == pageVM.SelectedPageInfo.PageIndex);
                Rectangle bounds = pageVM.SelectedPageInfo.PageBounds;
                double top = _tableTopOffset;
                double left = 0;
                //еесли не формат
                if (!HasFormatBlock(page))
                {
                    left = _formatOffset;
                    if (pageVM.Item.DifferentGearingTypeInObject)
                    {
                        // Each table gets its own column: TableNumber 2 gives left = 2 × (5 + 110)
                        // = 230, so the table spans from Right − 340 to Right − 230.
                        left = pageVM.Item.TableNumber * (_formatOffset + _maxTableWidth);
                    }
                    top = _tableTopOffset + _formatOffset;

                }

                // The rectangle hugs the right edge of the page bounds. For one table without a
                // format block, x runs from Right − 115 to Right − 5, and y is inset by top from
                // both the top and the bottom.
                TextRectangle.Point p1 = new TextRectangle.Point(bounds.Right - _maxTableWidth - left, bounds.Top - top);
                TextRectangle.Point p2 = new TextRectangle.Point(bounds.Right - left, bounds.Bottom + top);

                gener.CurrentPageOverrideRectangle = new TextRectangle(p1, p2, page, 0);
            };

            Action<CadReportGenerator.CadReportGenerator, CadReportGenerator.GenerContext> onInitializeContext = (gener, genCtx) =>
            {
                genCtx.ReportDocumentOverride = fragDoc;
            };

            try
            {
                _document.BeginChanges(Properties.Resources.IDS_RefreshProductStructureAction);
                // The structure is refreshed in its own change block before generation, so the
                // report reads current data.
                ps.UpdateStructure();
                _document.EndChanges();
                // The events are static, so they apply to every generator run until they are
                // removed in finally.
                CadReportGenerator.CadReportGenerator.OnBeforeGeneration += onBeforeGeneration;
                CadReportGenerator.CadReportGenerator.OnInitializeContext += onInitializeContext;

                ps.RunReportGeneration(ReportId, new ProductStructureReportOptions());
            }
            finally
            {
                CadReportGenerator.CadReportGenerator.OnInitializeContext -= onInitializeContext;
                CadReportGenerator.CadReportGenerator.OnBeforeGeneration -= onBeforeGeneration;
            }
        }

        private bool HasFormatBlock(Page page)
        {
            // A page has a format block when any fragment placed on it carries a positive
            // TFORM_Format integer attribute.
            return page.Document.GetFragments().FirstOrDefault(frag =>
            {
                if (frag.Page == page)
                {
                    var attrs = frag.GetAttributes();
                    return attrs.HaveAttribute(FormatFragAttr) && attrs.GetIntAttribute(FormatFragAttr) > 0;
                }

                return false;
            }) != null;
        }
    }
}
