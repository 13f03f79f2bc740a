using System;
using System.IO;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Infrastructure.FileTransfer
{
    /// <summary>
    /// Performs a file upload operation in a background thread. The upload buffer is retrieved and transferred
    /// when the Execute() method is called.
    /// </summary>
    public class FtpUploadWorker : FtpBackgroundFileWorker
    {
        /// <summary>
        /// Total stream length, captured before the upload so progress events can compute a
        /// percentage.
        /// </summary>
        long _fileSize;

        #region Initialization

        /// <summary>
        /// Initializes an instance of the FTP upload worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpUploadWorker(String serverAddress, String filePath, Stream stream, Boolean binary, ReportProgress reporter = null)
            : base(serverAddress, filePath, stream, "Sending data to server", binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP upload worker with the given parameters and sets creation of
        /// missing directories to false. For descriptions of the constructor parameters, see the internal 
        /// implementation.
        /// </summary>
        public FtpUploadWorker(String serverAddress, String filePath, Stream stream, String username, String password,
            Boolean binary, ReportProgress reporter = null)
            : this(serverAddress, filePath, stream, username, password, "Sending data to server", binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP upload worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpUploadWorker(String serverAddress, String filePath, Stream buffer, String username, String password,
            String message, Boolean binary, ReportProgress reporter = null)
            : this(serverAddress, filePath, buffer, username, password, message, false, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP upload worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpUploadWorker(String serverAddress, String filePath, Stream stream, String username, String password,
            String message, bool createDirectory, bool binary, ReportProgress reporter = null)
            : base(serverAddress, filePath, stream, username, password, message, createDirectory, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP upload worker with the given parameters. This constructor uses an
        /// existing connection instead of creating a new one for performing the actual upload. For descriptions
        /// of the IFtpConnection parameters, see the internal implementation.
        /// </summary>
        public FtpUploadWorker(String filePath, Stream stream, IFtpConnection ftpClient,
            String message, bool createDirectory, bool binary, ReportProgress reporter = null)
            : base(filePath, stream, ftpClient, message, createDirectory, binary, reporter)
        {
        }

        #endregion Initialization

        #region Implementation

        protected override void ProcessFtpFileRequest(IFtpConnection ftpClient, ReportProgress progressReporter)
        {
            base.ProcessFtpFileRequest(ftpClient, progressReporter);

            try
            {                
                // A stream that cannot be read leaves the result unchanged; the finally block
                // still reports it.
                var outbound = ReadableStream;
                if (outbound == null) return;
                // Locking the stream keeps other users of the same object from moving Position
                // during the upload.
                lock (outbound)
                {
                    // Rewinding sends the whole stream even if the caller left the position at the
                    // end after writing it.
                    outbound.Position = 0;
                    // If the length is zero, OnBytesTransferred divides by zero and the double
                    // result is NaN or infinity before the cast.
                    _fileSize = outbound.Length;
                    // Subscribed just before the transfer and removed in finally, so a reused
                    // connection does not keep calling this worker.
                    ftpClient.BytesTransferred += OnBytesTransferred;
                    ftpClient.UploadStream(outbound, FileName, false);
                }
            }
            catch (FTPException)
            {
                // Only FTP protocol errors are turned into a result here; other exceptions pass on
                // to the caller after the finally block runs.
                FtpResult = FtpBackgroundWorkerResult.FileTransferFailed;
            }
            finally
            {
                ftpClient.BytesTransferred -= OnBytesTransferred;
                if (ProgressReporter != null)
                {
                    // Final report passes the readable result text with progress 100, whether the
                    // upload succeeded or failed.
                    ProgressReporter(FriendlyFtpResult(FtpResult), 0L, 100);
                }
            }
        }

        private void OnBytesTransferred(object sender, BytesTransferredEventArgs e)
        {
            // Example: 512 of 2048 bytes gives 0.25 * 100 = 25 percent.
            var progress = (int)Math.Round((double)e.ByteCount / _fileSize * 100);
            if (ProgressReporter != null)
            {
                // Null text marks an ordinary progress tick, unlike the final report, which
                // carries the result.
                ProgressReporter(null, _fileSize, progress);
            }
        }

        #endregion Implementation
    }
}
