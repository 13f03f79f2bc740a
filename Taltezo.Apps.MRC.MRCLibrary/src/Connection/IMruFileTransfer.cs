using System.IO;

namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Moves the unit's files (mru.cfg, ip.net) to and from the unit; error is empty on success.
    /// </summary>
    public interface IMruFileTransfer
    {
        string ConfigurationFileName { get; }

        string AddressFileName { get; }

        Stream GetFile(string name, string progressMessage, bool silent, out string error);

        bool PutFile(string name, Stream stream, string progressMessage, bool silent, out string error);

        bool DeleteFile(string name, string progressMessage, bool silent, out string error);
    }
}
