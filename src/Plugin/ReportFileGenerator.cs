/*
 * Builds a report for one external operation of the document, chosen by the user. Run collects the
 * gearing, wheel, bearing, spline and key operations, turns each recognised type into a chapter
 * selection and shows the report window. On confirmation it finds the operation whose display name
 * matches the selection and calls GenerateReport. GenerateReport picks an exporter by file type
 * and a generator by proxy type, gets a target path either in the temp folder or through a save
 * dialog, then makes and exports the report through a background operation. Temp files are
 * remembered and deleted when the generator is finalized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;
using Microsoft.Win32;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class ReportFileGenerator
    {
        readonly Document _document;
        BackgroundOperationHandler _backgroundHandler;
        /// <summary>
        /// Filled by TryGetExportPath for temp exports and read only by the finalizer.
        /// </summary>
        readonly List<string> _tempReportFilePaths = new List<string>();

        public ReportFileGenerator(Document document)
        {
            _document = document;
            _backgroundHandler = new BackgroundOperationHandler();
        }

        /// <summary>
        /// Runs at garbage collection, not at a fixed point, so temp reports stay on disk until
        /// then. A failed delete is ignored.
        /// </summary>
        ~ReportFileGenerator()
        {
            foreach (var p in _tempReportFilePaths)
                try { File.Delete(p); }
                catch (Exception) { }
        }

        public void Run(TFlex.Plugin plugin)
        {
            var gearOperations = new GearOperations(plugin, _document);
            // The query is deferred. It is enumerated once to build the chapters and again by
            // First after the dialog, which calls the GearOperations getters a second time.
            var operations = gearOperations.GetGearPairsExceptMechanisms()
                .Concat(gearOperations.GetBevelGears())
                .Concat(gearOperations.GetWormGears())
                .Concat(gearOperations.GetCylGearingInShaft())
                .Concat(gearOperations.GetCylGearingInWheel())
                .Concat(gearOperations.GetWheel())
                .Concat(gearOperations.GetRollingBearing())
                .Concat(gearOperations.GetSplines())
                .Concat(gearOperations.GetKeyJoint());

            var chapters = operations.Select(exOper => GenerateChapterByOperation(exOper))
                .Where(it => it != null)
                .OrderBy(op => op.OperationName)
                .ToList();
            var reportVm = new ReportWindowVM(chapters);
            var reportWindow = new ReportWindow(reportVm);
            if (reportWindow.ShowDialog() == true)
            {
                // The match is by display name, so with duplicate names the first operation in
                // concatenation order is used. First throws if nothing matches.
                var element = operations.First(g => g.DisplayName == reportVm.SelectedItem);
                GenerateReport(element.ConstObject, reportVm.FileType, reportVm.CurrentChapter);
            }
        }

        ReportChapterBase GenerateChapterByOperation(ExternalOperation exOper)
        {
            // A null operation maps to -1 and returns null, as does any type id not listed. Run
            // drops those entries.
            switch (exOper?.TypeID ?? -1)
            {
                case 1:
                case 4:
                case 5:
                    return new GearingReportChapter(exOper);
                case 100:
                    return new SplineJointReportChapter(exOper);
                case 101:
                    return new KeyJointReportChapter(exOper);

                case 102:
                    return new WheelReportChapter(exOper);

                case 120:
                    return new RollingBearingReportChapter(exOper);
            }
            return null;
        }

        public void GenerateReport(ProxyOperation proxyOperation, ReportFileType type, ReportChapterBase chapters)
        {
            string path;
            var exporter = GetFileExporter(type);
            var generator = NewReportGenerator(proxyOperation);
            // Unrecognized proxies have no generator, so nothing is exported for them and no
            // dialog is shown.
            if (generator == null)
                return;

            if (TryGetExportPath(exporter, out path))
            {
                // Report creation and export run inside the background handler's work delegate,
                // and the result callback is empty.
                _backgroundHandler.Start<object>(() =>
                {
                    var report = generator.MakeReport(chapters);
                    exporter.Export(report, path);
                    return null;
                }, _ => { }, true);
            }
        }

        IReportGenerator NewReportGenerator(ProxyOperation proxy)
        {
            // The type checks run in this order and the first match wins.
            if (proxy is GearPair)
                return new GearPairReportGenerator(_document, (GearPair)proxy);

            if (proxy is BevelGearPair)
                return new BevelGearPairReportGenerator((BevelGearPair)proxy);

            if (proxy is WormGearPair)
                return new TFlex.Gears.Worm.ReportGenerator((WormGearPair)proxy);

            if (proxy is ProxyObjects.KeyJoint)
                return new KeyJointReportGenerator(_document, (ProxyObjects.KeyJoint)proxy);

            if (proxy is ProxyObjects.SplineJoint)
                return new SplineJointreportGenerator(_document, (ProxyObjects.SplineJoint)proxy);

            if (proxy is WheelOperation)
                return new WheelReportGenerator(_document, (WheelOperation)proxy);

            if (proxy is RollingBearingOperation)
                return new RollingBearingReportGenerator(_document, (RollingBearingOperation)proxy);

            return null;
        }

        private bool TryGetExportPath(IReportExporter exporter, out string path)
        {
            // heuristic algorithm of choosing the path for the given type of report and the current file
            var info = new ReportExportInfo();
            exporter.GetInfo(info);

            // Temp exports skip the dialog. A GUID file name in the temp folder makes a clash with
            // an existing file practically impossible, and the path is recorded for deletion.
            if (info.UseTempPath)
            {
                // generate unique name of the temp file
                path = Path.ChangeExtension(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), info.Extension);
                _tempReportFilePaths.Add(path);
                return true;
            }

            // propose a file name that is not taken yet next to the current document
            // and ask user where he wants to save the report
            var documentDir = _document.FilePath;
            var filename = PrepareFilename(documentDir, Resources.IDS_Report_SaveDialog_FileName, info.Extension);
            var dialog = new SaveFileDialog
            {
                FileName = filename,
                DefaultExt = info.Extension,
                InitialDirectory = _document.FilePath,
                Filter = Resources.IDS_Report_SaveDialog_Description + "(" + info.Extension + ")|*" + info.Extension
            };
            bool result = dialog.ShowDialog() == true;
            // If the user cancels, the method returns false with an empty path, and GenerateReport
            // exports nothing.
            path = result ? dialog.FileName : "";
            return result;
        }

        string PrepareFilename(string directory, string baseName, string extension)
        {
            // Returns a bare file name, not a path. If baseName is free, it is returned as is.
            // Otherwise baseName_1, baseName_2 and so on are tried up to _9999. For example, with
            // Report.pdf and Report_1.pdf present it returns "Report_2". If every candidate is
            // taken, it falls back to baseName.
            string filePath = Path.ChangeExtension(Path.Combine(directory, baseName), extension);

            if (File.Exists(filePath))
            {
                for (int n = 1; n < 10000; ++n)
                {
                    string filename = string.Format("{0}_{1}", baseName, n);

                    string testPath = Path.ChangeExtension(Path.Combine(directory, filename), extension);

                    if (!File.Exists(testPath))
                        return filename;
                }
            }

            return baseName;
        }

        private static IReportExporter GetFileExporter(ReportFileType type)
        {
            // Any type other than Html produces a PDF exporter.
            if (type == ReportFileType.Html)
                return new HtmlExporter();
            else
                return new PdfExporter();
        }
    }
}
