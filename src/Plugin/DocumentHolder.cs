/*
 * Gives scoped access to a document named by a prototype path. It reuses an already open document
 * when paths match, or opens it otherwise. WasOpen records whether this holder opened it, and
 * Dispose closes only such documents, after the SaveOnDispose step. Paths are compared after
 * normalization, so differences in case, trailing separators or file-URI form do not matter.
 */
using System;
using System.IO;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class DocumentHolder : IDisposable
    {
        public bool WasOpen { get; private set; }
        public bool SaveOnDispose { get; set; }
        public bool IsValid => Document != null;
        public Document Document { get; private set; }
        public string NormalizedPath { get; }

        private readonly string _originalPath;
        private readonly FileLink _originalFileLink;
        public DocumentHolder(PrototypePath prototypePath, bool saveOnDispose = true)
        {
            _originalFileLink = prototypePath.FileLink;
            _originalPath = prototypePath.Path;
            NormalizedPath = NormalizePath(_originalPath);
            SaveOnDispose = saveOnDispose;
            InitDocument();
        }
        /// <summary>
        /// Example: "c:\work\gear.grb\" becomes "C:\WORK\GEAR.GRB". Null or blank paths are
        /// returned unchanged. The Uri constructor throws on a relative path, so callers must pass
        /// absolute paths or file URIs.
        /// </summary>
        private static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return path;

            var uri = new Uri(path);
            return Path.GetFullPath(uri.LocalPath)
                       .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                       .ToUpperInvariant();
        }
        /// <summary>
        /// An already open document is reused and WasOpen stays false. The file link is preferred
        /// over the plain path when opening.
        /// </summary>
        private void InitDocument()
        {
            foreach (var doc in Application.Documents)
            {
                if (NormalizePath(doc.FileName) == NormalizedPath)
                {
                    Document = doc;
                    return;
                }
            }

            Document = _originalFileLink != null
                        ? Application.OpenDocument(_originalFileLink, false)
                        : Application.OpenDocument(_originalPath, false);

            WasOpen = Document != null;
        }
        /// <summary>
        /// Document is set to null afterwards, so IsValid turns false and a second Dispose does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (Document != null)
            {
                if (SaveOnDispose)
                    Utils.NotSaveDocumentMsg(Document, _originalPath);

                if (WasOpen)
                    Document.Close();
            }
            Document = null;
        }
    }
}
