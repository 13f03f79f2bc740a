/*
 * Callback type with no parameters and no result, stored in ITimeGraph.PreRefreshGraphCallback.
 */
namespace Taltezo.UI.Core.Interfaces
{
    public delegate void PreRefreshGraphDelegate();
}
