using System.IO;
using System.Reflection;
using EnterpriseDT.Net.Ftp;
using log4net;
using Taltezo.Apps.MRC.MRCLibrary.Network;

namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Moves the unit's files over an FTP/SFTP connection, in the connection's current folder.
    /// </summary>
    public class MruFtpFileTransfer : IMruFileTransfer
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IFtpConnection _connection;

        public MruFtpFileTransfer(IFtpConnection connection)
        {
            _connection = connection;
        }

        public string ConfigurationFileName => "mru.cfg";

        public string AddressFileName => "ip.net";

        /// <summary>
        /// Returns the whole file buffered in memory, or null with error set on an FTP or IO
        /// failure; other exceptions propagate.
        /// </summary>
        public Stream GetFile(string name, string progressMessage, bool silent, out string error)
        {
            error = string.Empty;
            Log.Info(progressMessage);
            try
            {
                var stream = new MemoryStream();
                _connection.DownloadStream(stream, name);
                // Rewound so the caller reads from the start rather than from the end of the
                // download.
                stream.Position = 0;
                return stream;
            }
            catch (System.Exception e) when (e is FTPException || e is IOException)
            {
                error = e.Message;
            }

            return null;
        }

        /// <summary>
        /// False with error set on an FTP or IO failure; other exceptions propagate.
        /// </summary>
        public bool PutFile(string name, Stream stream, string progressMessage, bool silent, out string error)
        {
            error = string.Empty;
            Log.Info(progressMessage);
            try
            {
                _connection.UploadStream(stream, name, false);
                return true;
            }
            catch (System.Exception e) when (e is FTPException || e is IOException)
            {
                error = e.Message;
            }

            return false;
        }

        public bool DeleteFile(string name, string progressMessage, bool silent, out string error)
        {
            error = string.Empty;
            Log.Info(progressMessage);
            try
            {
                // The connection's own result is passed on, so false can come with an empty error.
                return _connection.DeleteFile(name);
            }
            catch (System.Exception e) when (e is FTPException || e is IOException)
            {
                error = e.Message;
            }

            return false;
        }
    }
}
