/*
 * Defines an FTP connection contract that extends the infrastructure IFtpConnection with
 * connection details, credentials, timeouts, directory navigation, listings as EnterpriseDT
 * FTPFile entries, renaming, byte-array and file transfers, SITE commands and logging settings.
 * Downloads can also run asynchronously into a stream the caller supplies, through a Begin/End
 * pair.
 */
using System;
using System.IO;
using System.Linq;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    public interface IFtpConnection : Taltezo.Infrastructure.FileTransfer.IFtpConnection
    {
        bool IsSecureFtp { get; }
        bool IsConnected { get; }
        string Scheme { get; }
        string ServerAddress { get; }
        string PublicIPAddress { get; set; }
        string UserName { get; }
        string Password { get; }
        string UserInfo { get; }
        int Timeout { get; set; }
        string DefaultFolder { get; }

        
        bool CloseStreamsAfterTransfer { get; set; }

        void Close();
        FileTransferProtocol Protocol { get; }

        bool ChangeWorkingDirectoryUp();

        FTPFile[] GetFileInfos(string directory);

        FTPFile[] GetFileInfos();

        string[] WelcomeMessage { get; }

        string[] GetFiles();

        bool DirectoryExists(string directory);

        bool RenameFile(string from, string to);

        byte[] DownloadByteArray(string fileName);

        void UploadByteArray(byte[] bytes, string remoteFile);

        void DownloadFile(string localPath, string remoteFile);

        string ServerDirectory { get; set; }

        FTPReply InvokeSiteCommand(string command, params string[] arguments);

        EnterpriseDT.Util.Debug.LogLevel FtpLogLevel { get; set; }

        long TransferNotifyInterval { get; set; } 

        /// <summary>
        /// Follows the asynchronous Begin/End pattern: the returned IAsyncResult must later be
        /// passed to EndDownloadStream, and the callback receives the given state object.
        /// </summary>
        IAsyncResult BeginDownloadStream(Stream destStream, string remoteFile, AsyncCallback callback, object state);

        void EndDownloadStream(IAsyncResult asyncResult);
    }
}
