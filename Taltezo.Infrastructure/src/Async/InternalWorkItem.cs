/*
 * Runs one work item on the calling thread: Begin, then status polling, then Finished, optionally
 * inside a captured ExecutionContext.
 */
using System;
using System.Threading;

namespace Taltezo.Infrastructure.Async
{
    internal class InternalWorkItem
    {
        private const int StatusPollInterval = 10;

        public WaitCallback BeginCallback { get; set; }

        public StatusCallbackDelegate StatusCallback { get; set; }

        public WaitCallback FinishedCallback { get; set; }

        public ErrorCallbackDelegate ErrorCallback { get; set; }

        public object State { get; set; }

        public ExecutionContext Context { get; set; }

        public long Ticket { get; set; }

        public void Execute()
        {
            // With no captured context, Run executes in the caller's current context.
            if (Context == null)
                Run(null);
            else
                ExecutionContext.Run(Context, Run, null);
        }

        public void InvokeErrorCallback(Exception exception)
        {
            if (ErrorCallback != null)
                ErrorCallback(exception);
        }

        private void Run(object ignored)
        {
            BeginCallback(State);
            // Polls every 10 ms until StatusCallback returns null, so a status that never becomes
            // null blocks this thread. BeginCallback, StatusCallback and FinishedCallback must all
            // be set. Exceptions are not caught here; InvokeErrorCallback is a separate call.
            while (StatusCallback(State) != null)
                Thread.Sleep(StatusPollInterval);
            FinishedCallback(State);
        }
    }
}
