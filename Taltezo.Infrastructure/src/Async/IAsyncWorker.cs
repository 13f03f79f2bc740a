/*
 * Disposable worker interface that declares nothing beyond IDisposable.
 */
using System;

namespace Taltezo.Infrastructure.Async
{
    public interface IAsyncWorker : IDisposable
    {
    }
}
