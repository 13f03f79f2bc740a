using System;
using System.Threading;

namespace Taltezo.Infrastructure.Async
{
    public interface IAsyncWorker : IDisposable
    {
        long Run(IAsyncWorkItem workItem);

        long Run(WaitCallback beginCallback, StatusCallbackDelegate whileCallback, WaitCallback finishedCallback, ErrorCallbackDelegate errorCallback = null);

        bool Cancel(long ticket);
    }
}
