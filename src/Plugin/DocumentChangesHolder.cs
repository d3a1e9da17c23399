/*
 * Guards a single named change block on a document. The _begin flag makes BeginChanges,
 * EndChanges, CancelChanges and ApplyChanges safe to call repeatedly, since each acts on the
 * document only when the flag's state allows. With delayed false the block opens in the
 * constructor, and disposing ends it, so a using statement brackets one edit.
 */
using System;
using TFlex.Gears;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class DocumentChangesHolder : IDisposable
    {
        private readonly Document _doc;
        private string _changesName;
        private bool _begin;
        public bool IsChanging => _begin;
        public Document Document => _doc;
        public bool Merge { get; set; }
        public DocumentChangesHolder(Document doc, string changesName, bool delayed = false)
        {
            _doc = doc;
            _changesName = changesName;
            if (!delayed)
                BeginChanges();
        }
        public DocumentChangesHolder(Document doc) : this(doc, "TFGearPlugin changes", false) { }

        /// <summary>
        /// A second begin while a block is already open is ignored, so nested callers do not open
        /// extra blocks.
        /// </summary>
        private void BeginChanges(string name)
        {
            if (!_begin)
            {
                _doc.BeginChanges(name);
                _begin = true;
            }
        }

        /// <summary>
        /// The name is kept even before the block opens, so a later BeginChanges uses it.
        /// </summary>
        public void RenameChanges(string name)
        {
            _changesName = name;
            if (_begin)
                _doc.RenameChanges(name);
        }
        public void BeginChanges()
        {
            BeginChanges(_changesName);
        }

        /// <summary>
        /// The selection is cleared before ending. Merge is passed to the document so it can join
        /// this block with the previous one.
        /// </summary>
        public void EndChanges()
        {
            if (_begin)
            {
                _doc.Selection.DeselectAll();
                _doc.EndChanges(false, true, Merge);
                _begin = false;
            }
        }
        /// <summary>
        /// Ends blocks until the document reports none open, including blocks not started by this
        /// holder.
        /// </summary>
        public void EndAllChanges()
        {
            while (Document.IsChanging())
                Document.EndChanges();
            _begin = false;
        }
        public void CancelChanges()
        {
            if (_begin)
            {
                _doc.Selection.DeselectAll();
                _doc.CancelChanges();
                _begin = false;
            }
        }
        public void ApplyChanges()
        {
            if (_begin)
            {
                _doc.ApplyChanges();
            }
        }
        public void Dispose()
        {
            EndChanges();
        }
    }
}
