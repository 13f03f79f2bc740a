using System;
using System.IO;
using EnterpriseDT.Net.Ftp;
using log4net;

namespace Taltezo.Infrastructure.FileTransfer
{
    /// <summary>
    /// Base class for performing file transfers in the background over FTP. This allows UI
    /// elements to remain responsive while the FTP action is taking place.
    /// </summary>
    public abstract class FtpBackgroundFileWorker : FtpBackgroundWorker
    {
        /// <summary>
        /// The path is split later: the directory part selects the server working directory and the
        /// file-name part is the remote file name.
        /// </summary>
        private readonly String _filePath;
        /// <summary>
        /// One stream serves both directions; whether it can be read or written decides what the
        /// upload or download worker does with it.
        /// </summary>
        private readonly Stream _stream;
        private readonly Boolean _createDirectory;
        private readonly Boolean _binary;

        #region Initialization

        /// <summary>
        /// Initializes an instance of the backgound FTP thread with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        protected FtpBackgroundFileWorker(String serverAddress, String filePath, Stream stream, Boolean binary, ReportProgress reporter)
            : this(serverAddress, filePath, stream, string.Empty, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the backgound FTP thread with the given parameters. The username is set
        /// to "anonymous". For descriptions of the remaining parameters, see the internal implementation.
        /// </summary>
        protected FtpBackgroundFileWorker(String serverAddress, String filePath, Stream stream, string message, Boolean binary, ReportProgress reporter = null)
            : this(serverAddress, filePath, stream, "anonymous", string.Empty, message, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the background FTP thread with the given parameters and
        /// sets creation of missing directories to false. For descriptions of the constructor
        /// parameters, see the internal implementation.
        /// </summary>
        protected FtpBackgroundFileWorker(String serverAddress, String filePath, Stream stream, String username, String password,
            String message, bool binary, ReportProgress reporter = null)
            : this(serverAddress, filePath, stream, username, password, message, false, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the background FTP thread with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        protected FtpBackgroundFileWorker(String serverAddress, String filePath, Stream stream, String username, String password,
            String message, bool createDirectory, bool binary, ReportProgress reporter = null)
            : base(serverAddress, username, password, message, reporter)
        {
            _filePath = filePath;
            _stream = stream;
            _createDirectory = createDirectory;
            _binary = binary;
        }

        /// <summary>
        /// Initializes an instance of the background FTP thread with the given parameters. This constructor
        /// uses an existing connection instead of creating a new one for performing the actual transfer. For
        /// descriptions of the IFtpConnection parameters, see the internal implementation.
        /// </summary>
        protected FtpBackgroundFileWorker(String filePath, Stream stream, IFtpConnection ftpClient,
            String message, bool createDirectory, bool binary, ReportProgress reporter = null)
            : base(ftpClient, message, reporter)
        {
            _filePath = filePath;
            _stream = stream;
            _createDirectory = createDirectory;
            _binary = binary;
        }

        #endregion Initialization

        #region Implementation

        /// <summary>
        /// Only the last path segment, so the transfer runs relative to the directory set in
        /// CommunicateWithFtpServer.
        /// </summary>
        protected String FileName
        {
            get { return Path.GetFileName(_filePath); }
        }

        protected Stream ReadableStream
        {
            // Null when the stream cannot be read, so an upload with a write-only stream quietly
            // does nothing.
            get { return _stream.CanRead ? _stream : null; }
        }

        protected Stream WritableStream
        {
            // Null when the stream cannot be written, so a download into a read-only stream
            // quietly does nothing.
            get { return _stream.CanWrite ? _stream : null; }
        }

        protected override bool CommunicateWithFtpServer(IFtpConnection ftpClient, ReportProgress progressReporter)
        {
            // For a bare name such as "a.txt" this gives an empty directory; for "in/a.txt" it
            // gives "in".
            var directory = Path.GetDirectoryName(_filePath);
            // Order matters: the working directory must be set before the transfer because the
            // transfer uses only FileName.
            if (!SetDirectory(directory, _createDirectory)) return false;
            ProcessFtpFileRequest(ftpClient, progressReporter);
            return true;
        }

        /// <summary>
        /// Overrides must call this first so the transfer type is set before any data moves.
        /// </summary>
        protected virtual void ProcessFtpFileRequest(IFtpConnection ftpClient, ReportProgress progress)
        {
            // ASCII mode lets the server convert line endings, which corrupts binary content;
            // choose binary for anything but plain text.
            ftpClient.TransferType = _binary ? FTPTransferType.BINARY : FTPTransferType.ASCII;
        }

        #endregion Implementation
    }
}
