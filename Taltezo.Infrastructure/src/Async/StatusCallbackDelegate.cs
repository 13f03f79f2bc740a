/*
 * Status poll for a work item; InternalWorkItem keeps polling while it returns non-null.
 */
namespace Taltezo.Infrastructure.Async
{
    public delegate object StatusCallbackDelegate(object state);
}
