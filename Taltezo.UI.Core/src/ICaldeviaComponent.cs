/*
 * Extends IComponentBase with the shared generic app context and two events for initialisation and
 * shutdown, both carrying CaldeviaComponentEventArgs.
 */
using System;
using Taltezo.UI.Core;
using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;

namespace Taltezo.UI.Core.Interfaces
{
    public interface ICaldeviaComponent<TKeysType> : IComponentBase
    {
        ICaldeviaAppContext<TKeysType> AppContext { get;}

        event EventHandler<CaldeviaComponentEventArgs> ComponentInitialised;

        event EventHandler<CaldeviaComponentEventArgs> ComponentShutdown;
    }
}
