using System;
using System.IO;
using System.Reflection;
using EnterpriseDT.Net.Ftp;
using log4net;

namespace Taltezo.Infrastructure.FileTransfer
{
    /// <summary>
    /// Downloads a file from FTP to a stream. The download buffer is retrieved and transferred
    /// when the Execute() method is called.
    /// </summary>
    public class FtpDownloadWorker : FtpBackgroundFileWorker
    {
        long _fileSize;

        #region Initialization

        /// <summary>
        /// Initializes an instance of the FTP download worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpDownloadWorker(String serverAddress, String filePath, Stream stream, Boolean binary, ReportProgress reporter = null)
            : base(serverAddress, filePath, stream, "Receiving data from server", binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP download worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpDownloadWorker(String serverAddress, String filePath, Stream stream, String username, String password, Boolean binary, ReportProgress reporter = null)
            : base(serverAddress, filePath, stream, username, password, "Receiving data from server", binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP download worker with the given parameters. For descriptions of the
        /// parameters, see the internal implementation.
        /// </summary>
        public FtpDownloadWorker(String serverAddress, String filePath, Stream stream, String username, String password,
            String message, Boolean binary, ReportProgress reporter = null)
            : base(serverAddress, filePath, stream, username, password, message, binary, reporter)
        {
        }

        /// <summary>
        /// Initializes an instance of the FTP download worker with the given parameters. This constructor uses an
        /// existing connection instead of creating a new one for performing the actual download in the background.
        /// For descriptions of the IFtpConnection parameters, see the internal implementation.
        /// </summary>
        public FtpDownloadWorker(String filePath, Stream stream, IFtpConnection ftpClient,
            String message, Boolean binary, ReportProgress reporter = null)
            : base(filePath, stream, ftpClient, message, false, binary, reporter)
        {
        }
        #endregion Initialization

        #region Implementation
        private static readonly ILog DiagLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        protected override void ProcessFtpFileRequest(IFtpConnection ftpClient, ReportProgress progressReporter)
        {
            base.ProcessFtpFileRequest(ftpClient, progressReporter);

            try
            {
                var inbound = WritableStream;
                // In simple mode no SIZE query is sent and 1024 is used, so percentages can exceed
                // 100 for larger files.
                _fileSize = SimpleMode ? 1024 : ftpClient.GetSize(FileName);

                // The size is queried before this check, so a missing remote file still raises the
                // 550 error even when no stream can be written.
                if (inbound == null) return;
                if (progressReporter != null)
                {
                    // Initial report announces the file at 0 percent before any bytes arrive.
                    progressReporter(FileName, 0, 0);
                }
                lock (inbound)
                {
                    // Stored so OnBytesTransferred and the finally block use the same reporter
                    // that this call received.
                    ProgressReporter = progressReporter;
                    if (ProgressReporter != null)
                        ftpClient.BytesTransferred += OnBytesTransferred;
                    ftpClient.DownloadStream(inbound, FileName);
                }
            }
            catch (FTPException ex)
            {
                DiagLog.Error(string.Format("{0} download error {1} ({2})", FileName, ex.Message, ex.ReplyCode));
                // Reply 550 means the file or directory is unavailable, which is reported as not
                // found; other codes count as unknown.
                FtpResult = (ex.ReplyCode == 550)
                                ? FtpBackgroundWorkerResult.QueryResultNotFound
                                : FtpBackgroundWorkerResult.UnknownError;
            }
            catch (IOException e)
            {
                DiagLog.Error(FileName + " download caused IOException " + e.Message);
                FtpResult = FtpBackgroundWorkerResult.FileTransferFailed;
            }
            catch (Exception e)
            {
                // Other exceptions are logged and not rethrown, and FtpResult records an unknown
                // error.
                DiagLog.Error(String.Format("{0} caught downloading {1}: {2}", e.GetType(), FileName, e.Message));
                FtpResult = FtpBackgroundWorkerResult.UnknownError;
            }
            finally
            {
                if (ProgressReporter != null)
                {
                    // Only unsubscribes when a reporter was set, which matches the condition under
                    // which the handler was added.
                    ftpClient.BytesTransferred -= OnBytesTransferred;
                    // Cleared so that a later call on this worker does not report to the reporter
                    // from this call.
                    ProgressReporter = null;
                }
                var friendly = FriendlyFtpResult(FtpResult);
                // An empty readable result means no error was recorded, and the message is logged
                // as a success.
                DiagLog.DebugFormat("{0} {1} ({2} bytes)", 
                    String.IsNullOrEmpty(friendly) ? "Downloaded" : "Failed to download", FileName, _fileSize);
            }
        }

        private void OnBytesTransferred(object sender, BytesTransferredEventArgs e)
        {
            // Example: 300 of 1200 bytes gives 25 percent; in simple mode 2048 bytes over 1024
            // gives 200.
            var progress = (int)Math.Round(e.ByteCount / (double)_fileSize * 100);
            if (ProgressReporter != null)
            {
                ProgressReporter(FileName, _fileSize, progress);
            }
        }

        #endregion Implementation
    }
}
