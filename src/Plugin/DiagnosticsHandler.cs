/*
 * Adds result warnings to a document's diagnostics list and records the returned ids so that
 * exactly those entries can be removed later. Warnings that lock the calculation are added as
 * Warning and set HasBlockingWarnings, other warnings are added as plain messages, and results
 * that are not warnings are ignored. UpdateMessages clears the earlier entries, then adds the new
 * result and, if requested, an intersections warning.
 */
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class DiagnosticsHandler
    {
        readonly Document _document;

        /// <summary>
        /// Holds the ids returned by Diagnostics.Add, which Remove needs; entries added to the
        /// document by other code are never touched.
        /// </summary>
        readonly List<DiagnosticsMessageId> _messages;

        public bool HasBlockingWarnings { get; private set; }

        public DiagnosticsHandler(Document document)
        {
            _document = document;
            _messages = new List<DiagnosticsMessageId>();
        }

        internal void ShowMessage(ResultMessage resultMessage)
        {
            if (!resultMessage.IsWarning)
            {
                return;
            }

            if (resultMessage.LockCalculation)
            {
                // Only ClearMessages resets this flag, so calling ShowMessage repeatedly can set
                // it but never clear it.
                HasBlockingWarnings = true;
                _messages.Add(_document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, resultMessage.Message)));
            }
        
            else
            {
                _messages.Add(_document.Diagnostics.Add(
                    new DiagnosticsMessage(DiagnosticsMessageType.Message, resultMessage.Message)));
            }
        }

        internal void UpdateMessages(ResultMessage resultMessage, bool hasIntersections)
        {
            ClearMessages();

            ShowMessage(resultMessage);

            if (hasIntersections)
            {
            
                // The intersections entry is always a Warning but does not set
                // HasBlockingWarnings.
                _messages.Add(_document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning,
                    Properties.Resources.IDS_Intersections)));
            }
        }

        internal void ClearMessages()
        {
            foreach (var message in _messages)
            {
                _document.Diagnostics.Remove(message); 
            }

            _messages.Clear();
            HasBlockingWarnings = false;
        }
    }
}
