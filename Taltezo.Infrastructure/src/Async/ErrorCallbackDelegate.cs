/*
 * Callback that receives an exception; InternalWorkItem invokes it only when one is set.
 */
using System;

namespace Taltezo.Infrastructure.Async
{
    public delegate void ErrorCallbackDelegate(Exception exception);
}
