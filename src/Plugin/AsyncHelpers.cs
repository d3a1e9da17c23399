using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Runs an asynchronous method to its end on the calling thread. The continuations of the
    /// method are queued to a synchronization context of this thread and run here, so code that
    /// must stay on the host's thread (its status bar) never moves to the thread pool, and the
    /// caller does not deadlock waiting for itself.
    /// </summary>
    internal static class AsyncHelpers
    {
        /// <summary>
        /// Returns when the task of the method has finished; its exception, if any, is thrown
        /// here.
        /// </summary>
        public static void RunSync(Func<Task> task)
        {
            var previousContext = SynchronizationContext.Current;
            var context = new ExclusiveSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                context.Post(async _ =>
                {
                    try
                    {
                        await task();
                    }
                    catch (Exception e)
                    {
                        context.InnerException = e;
                        throw;
                    }
                    finally
                    {
                        context.EndMessageLoop();
                    }
                }, null);
                context.BeginMessageLoop();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previousContext);
            }
        }

        private sealed class ExclusiveSynchronizationContext : SynchronizationContext
        {
            private readonly AutoResetEvent _workItemsWaiting = new AutoResetEvent(false);
            private readonly Queue<Tuple<SendOrPostCallback, object>> _items = new Queue<Tuple<SendOrPostCallback, object>>();
            private bool _done;

            public Exception InnerException { get; set; }

            public override void Send(SendOrPostCallback d, object state)
            {
                throw new NotSupportedException("Cannot send to the same thread.");
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (_items)
                {
                    _items.Enqueue(Tuple.Create(d, state));
                }
                _workItemsWaiting.Set();
            }

            public void EndMessageLoop()
            {
                Post(_ => _done = true, null);
            }

            /// <summary>
            /// Runs the queued continuations until the method has ended.
            /// </summary>
            public void BeginMessageLoop()
            {
                while (!_done)
                {
                    Tuple<SendOrPostCallback, object> item = null;
                    lock (_items)
                    {
                        if (_items.Count > 0)
                            item = _items.Dequeue();
                    }

                    if (item != null)
                    {
                        item.Item1(item.Item2);
                        if (InnerException != null)
                            throw new AggregateException("The asynchronous method failed.", InnerException);
                    }
                    else
                    {
                        _workItemsWaiting.WaitOne();
                    }
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
