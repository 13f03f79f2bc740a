/*
 * Runs one FTP job with logging and maps failures to a result code. Execute either builds,
 * connects and later disposes its own connection from the address and credentials, or uses a
 * connection handed in, which it neither connects nor disposes. In between it calls
 * CommunicateWithFtpServer. Helpers such as SetDirectory act on that same connection and may
 * change FtpResult, which Execute returns.
 */
using System;
using System.IO;
using System.Reflection;
using EnterpriseDT.Net.Ftp;
using log4net;

namespace Taltezo.Infrastructure.FileTransfer
{
    /// <summary>
    /// Base class for the FTP jobs. Execute() connects (unless a connection was given), lets the
    /// derived class talk to the server and closes what it opened.
    /// </summary>
    public abstract class FtpBackgroundWorker
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly String _serverAddress;
        private readonly String _username;
        private readonly String _password;
        private readonly String _message;
        /// <summary>
        /// Set only by the second constructor; when it is non-null, the caller owns the connection.
        /// </summary>
        private readonly IFtpConnection _ftpClient;
        /// <summary>
        /// Holds the active connection during Execute only and is null otherwise. SetDirectory
        /// depends on it, so call SetDirectory only from within CommunicateWithFtpServer.
        /// </summary>
        private IFtpConnection _connection;

        #region Initialization

        protected FtpBackgroundWorker(String serverAddress, String username, String password, String message, ReportProgress reporter)
        {
            _serverAddress = serverAddress;
            _username = username;
            _password = password;
            _message = message;
            ProgressReporter = reporter;
        }

        protected FtpBackgroundWorker(IFtpConnection ftpClient, String message, ReportProgress reporter)
        {
            _ftpClient = ftpClient;
            _message = message;
            ProgressReporter = reporter;
        }

        #endregion Initialization

        #region Implementation

        protected bool SimpleMode { get; set; }

        protected ReportProgress ProgressReporter { get; set; }

        protected FtpBackgroundWorkerResult FtpResult { get; set; }

        public FtpBackgroundWorkerResult Execute()
        {
            Log.DebugFormat("{0} ({1})", _message, _serverAddress);
            // Reset on each run, so a result left from an earlier Execute does not carry over.
            FtpResult = FtpBackgroundWorkerResult.Success;
            _connection = _ftpClient ?? new FtpConnection(_serverAddress, _username, _password);
            try
            {
                // A handed-in connection is used as it is, without connecting it.
                if (_ftpClient == null) _connection.Connect();
                CommunicateWithFtpServer(_connection, ProgressReporter);
            }
            catch (FTPException e)
            {
                // FTPException maps to UnknownError and IOException to FileTransferFailed. Other
                // exceptions propagate after the finally block has run.
                Log.Error(string.Format("{0} failed: {1} ({2})", _message, e.Message, e.ReplyCode));
                FtpResult = FtpBackgroundWorkerResult.UnknownError;
            }
            catch (IOException e)
            {
                Log.Error(string.Format("{0} failed: {1}", _message, e.Message));
                FtpResult = FtpBackgroundWorkerResult.FileTransferFailed;
            }
            finally
            {
                // Disposes only a connection that this object created.
                if (_ftpClient == null) _connection.Dispose();
                _connection = null;
            }
            return FtpResult;
        }

        /// <summary>
        /// Derived jobs do their transfers here. They report failure by setting FtpResult or by
        /// throwing FTPException or IOException.
        /// </summary>
        protected abstract bool CommunicateWithFtpServer(IFtpConnection ftpClient, ReportProgress progressReporter);

        protected bool SetDirectory(String directory, bool create = false)
        {
            // A null or empty directory leaves the working directory unchanged and counts as
            // success.
            if (String.IsNullOrEmpty(directory)) return true;
            if (_connection.ChangeWorkingDirectory(directory)) return true;
            if (create)
            {
                // With create set, there is one CreateDirectory and one retry; an exception from
                // creating the directory propagates out of this method.
                _connection.CreateDirectory(directory);
                if (_connection.ChangeWorkingDirectory(directory)) return true;
            }
            Log.ErrorFormat("{0}: no directory {1}", _message, directory);
            // Sets the job result as well as returning false, so Execute reports
            // QueryResultNotFound even if the caller ignores the return value.
            FtpResult = FtpBackgroundWorkerResult.QueryResultNotFound;
            return false;
        }

        protected String FriendlyFtpResult(FtpBackgroundWorkerResult result)
        {
            switch (result)
            {
                case FtpBackgroundWorkerResult.Success:
                    return String.Empty;
                case FtpBackgroundWorkerResult.QueryResultNotFound:
                    return "File or directory not found on the server";
                case FtpBackgroundWorkerResult.FileTransferFailed:
                    return "File transfer failed";
                // UnknownError and any unlisted value get the generic text; Success gets an empty
                // string.
                default:
                    return "Unknown FTP error";
            }
        }

        #endregion Implementation
    }
}
