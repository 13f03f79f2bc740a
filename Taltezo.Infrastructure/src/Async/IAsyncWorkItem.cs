/*
 * Work item hooks: run, poll status and finish, each taking a state object, plus an error hook.
 */
using System;

namespace Taltezo.Infrastructure.Async
{
    public interface IAsyncWorkItem
    {
        void Execute(object state);

        object QueryStatus(object state);

        void Finished(object state);

        void Error(Exception exception);
    }
}
