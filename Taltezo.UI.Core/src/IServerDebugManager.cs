using System;
using Taltezo.UI.Core.Events;
using System.Collections.Generic;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Enables access to gather debug entries from the CaldeviaServer
    /// </summary>
    public interface IServerDebugManager : IDisposable
    {
        /// <summary>
        /// Occurs when a ServerDebugEntry message is recieved from the CaldeviaServer
        /// </summary>
        event EventHandler<ServerDebugEntryEventArgs> DebugEntryRecieved;

        /// <summary>
        /// Clears all internally store server debug messages
        /// </summary>
        void ClearEntries();

        /// <summary>
        /// Access to all debug messages recieved from the CaldeviaServer since time of creation
        /// </summary>
        ICollection<IServerDebugEntry> ReportEntries{ get; }
    }
}
