/*
 * A hosted application that exposes its main window, its windowed and exclusive flags, and
 * disposal.
 */
using Taltezo.UI.Core;

namespace Taltezo.UI.Core.Interfaces
{
    public interface ICaldeviaApplication<TKeysType>
    {        
        ICaldeviaAppWindow<TKeysType> AppForm { get; }

        bool IsWindowed { get; }

        bool IsExclusive { get;  }

        void Dispose();
    }
}
