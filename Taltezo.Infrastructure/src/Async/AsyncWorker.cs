using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using log4net;

namespace Taltezo.Infrastructure.Async
{
    public class AsyncWorker : IAsyncWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private bool _isDelegateQueuedOrRunning;
        private bool _hasEndMarkerArrived;
        private long _ticket;
        private readonly Queue<InternalWorkItem> _workItems;
        private readonly InternalWorkItem _endMarker = new InternalWorkItem();
        private bool _isDisposed;

        public AsyncWorker()
        {
            Log.Debug("Enter");
            _workItems = new Queue<InternalWorkItem>();
           
            Log.Debug("Exit");
        }

        public long Run(IAsyncWorkItem workItem)
        {
            Log.Debug("Enter");
            var ticket = Enqueue(workItem.Execute, new StatusCallbackDelegate(workItem.QueryStatus), workItem.Finished, new ErrorCallbackDelegate(workItem.Error),
                null);

            Log.DebugFormat("Exit, ticket: {0}", ticket);
            return ticket;
        }

        public long Run(WaitCallback beginCallback, StatusCallbackDelegate whileCallback, WaitCallback finishedCallback, ErrorCallbackDelegate errorCallback = null)
        {
            Log.Debug("Enter");
            long ticket = Enqueue(beginCallback, whileCallback, finishedCallback, errorCallback, null);

            Log.DebugFormat("Exit, ticket: {0}", ticket);
            return ticket;
        }
        private long Enqueue(WaitCallback beginCallback, StatusCallbackDelegate statusCallback, WaitCallback finishedCallback, ErrorCallbackDelegate errorCallback, object state)
        {
            // Tickets start at 1 and only increase, so they never equal the long.MinValue returned
            // after disposal.
            long ticket = Interlocked.Increment(ref _ticket);

            var workItem = new InternalWorkItem
                               {
                                   BeginCallback = beginCallback,
                                   StatusCallback = statusCallback ?? (_ => null),
                                   FinishedCallback = finishedCallback ?? (_ => { }),
                                   ErrorCallback = errorCallback,
                                   State = state,
                                   Context = ExecutionContext.Capture(),
                                   Ticket = ticket
                               };

            lock (_workItems)
            {
                if (_isDisposed)
                {
                    Log.Debug("Is disposed - not queueing work item.");
                    return long.MinValue;
                }

                _workItems.Enqueue(workItem);
                // This flag lets only one ProcessQueuedItems drain the queue at a time, so jobs
                // run one after another in the order they were queued. It is checked and set under
                // the same lock as the enqueue.
                if (!_isDelegateQueuedOrRunning)
                {
                    _isDelegateQueuedOrRunning = true;
                    ThreadPool.UnsafeQueueUserWorkItem(ProcessQueuedItems, null);
                }

                return ticket;
            }

        }
        public bool Cancel(long ticket)
        {
            bool canceled = false;

            lock (_workItems)
            {
                // The queue is rebuilt without the matching ticket and keeps its order. A job
                // already dequeued for running cannot be found, so cancelling it returns false.
                var newWorkItems = new Queue<InternalWorkItem>(_workItems.Count);
                foreach (var item in _workItems)
                {
                    if (item.Ticket == ticket)
                        canceled = true;
                    else
                        newWorkItems.Enqueue(item);
                }

                _workItems.Clear();
                foreach (var newItem in newWorkItems)
                    _workItems.Enqueue(newItem);
            }

            return canceled;
        }

        private void ProcessQueuedItems(object ignored)
        {
            while (!_hasEndMarkerArrived)
            {
                InternalWorkItem workItem;

                lock (_workItems)
                {
                    if (_workItems.Count == 0)
                    {
                        // The flag is cleared under the lock that Enqueue uses. An item queued
                        // after the queue was found empty therefore always schedules a fresh drain
                        // and is never left waiting.
                        _isDelegateQueuedOrRunning = false;
                        break;
                    }
                    else
                    {
                        workItem = _workItems.Dequeue();
                        // This compares by reference with the private marker. Dispose sets
                        // _isDisposed before queueing the marker, so the marker is always the last
                        // item.
                        if (workItem == _endMarker)
                        {
                            _hasEndMarkerArrived = true;
                            continue;
                        }
                    }
                }

                try
                {
                    workItem.Execute();
                }
                catch (AggregateException exc)
                {
                    Log.Fatal("Exception while processing work.", exc);
                    // The error callback gets the inner exception, not the AggregateException
                    // wrapper.
                    workItem.InvokeErrorCallback(exc.InnerException);
                }
                catch (Exception exc)
                {
                    Log.Fatal("Exception while processing work.", exc);
                    workItem.InvokeErrorCallback(exc);
                }
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            Log.DebugFormat("Enter, isDisposing: {0}", isDisposing);

            lock (_workItems)
            {
                if (!_isDisposed)
                {
                    _isDisposed = true;

                    // When called from a finalizer, the worker is only marked disposed and nothing
                    // is queued.
                    if (isDisposing)
                    {
                        _workItems.Enqueue(_endMarker);
                        if (!_isDelegateQueuedOrRunning)
                        {
                            _isDelegateQueuedOrRunning = true;
                            ThreadPool.UnsafeQueueUserWorkItem(ProcessQueuedItems, null);
                        }
                    }
                }
            }

            Log.Debug("Exit");
        }
    }
}
