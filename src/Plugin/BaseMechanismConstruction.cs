/*
 * Rebuilds an existing mechanism from an input of type T. A subclass recalculates the input; a
 * non-null result goes to the subclass's pair processing and then to the success callback, while a
 * null result only triggers the failure callback. With onBackgroundThread the recalculation runs
 * through a BackgroundOperationHandler and the result is handled in its completion callback;
 * otherwise both steps run inline. Subclasses share the document, plugin and external operation,
 * plus the binding LCS id they record before a rebuild, which DeleteOldBindingsLCS compares with
 * the new id afterwards.
 */
using System;

using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal abstract class BaseMechanismConstruction<T>
    {
        protected readonly Document _document;
        protected readonly TFlex.Plugin _owner;
        protected readonly ExternalOperation _externalOperation;
        protected readonly bool _onBackgroundThread;
        /// <summary>
        /// Created only when onBackgroundThread is true, and RebuildMechanism reads it only in that
        /// case; otherwise it stays null.
        /// </summary>
        private BackgroundOperationHandler _backgroundOperationHandler;
        protected ulong _bindingLcsId;

        public BaseMechanismConstruction(Document document, TFlex.Plugin owner, ExternalOperation externalOperation, bool onBackgroundThread)
        {
            _document = document;
            _owner = owner;
            _externalOperation = externalOperation;
            _onBackgroundThread = onBackgroundThread;

            if (_onBackgroundThread)
            {
                _backgroundOperationHandler = new BackgroundOperationHandler();
            }
        }

        protected abstract void ProcessPairs(T source);

        protected abstract T RecalcResultInput(T source);

        internal void RebuildMechanism(T source, Action onSuccess = null, Action onFailure = null)
        {
            if (_onBackgroundThread)
            {
                _backgroundOperationHandler.Start(
                    () => RecalcResultInput(source),
                    (input) =>
                    {
                        ProcessResult(input, onSuccess, onFailure);
                    });
                // Without this return the inline path would run as well. On this path
                // RebuildMechanism returns before ProcessPairs or either callback has run, because
                // the result arrives later through the completion callback.
                return;
            }

            var result = RecalcResultInput(source);
            ProcessResult(result, onSuccess, onFailure);
        }

        protected void ProcessResult(T input, Action onSuccess, Action onFailure)
        {
            // A null input is the failure signal from RecalcResultInput, so nothing is built in
            // that case.
            if (input != null)
            {
                ProcessPairs(input);
                onSuccess?.Invoke();
            }
            else
            {
                onFailure?.Invoke();
            }
        }

        protected void DeleteOldBindingsLCS(ulong sourceID, ulong currentID)
        {
            // The old LCS is deleted only when the binding changed and an old one existed. An id
            // of 0 means no earlier LCS, so sourceID 0 deletes nothing, and sourceID 7 with
            // currentID 7 also deletes nothing.
            if (sourceID != currentID && sourceID != 0)
            {
                var objects = new ObjectArray();
                objects.Add(_document.GetObjectById((ObjectId)sourceID));
                _document.DeleteObjects(objects, new DeleteOptions(true));
            }
        }
    }
}
