using System;
using System.IO;
using System.Linq;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    /// <summary>
    /// Wraps one connection to the unit over plain or secure FTP; IsSecureFtp and Protocol tell
    /// which is in use.
    /// </summary>
    public interface IFtpConnection
    {
        bool IsSecureFtp { get; }
        bool IsConnected { get; }
        string Scheme { get; }
        string ServerAddress { get; }
        string PublicIPAddress { get; set; }
        string UserName { get; }
        string Password { get; }
        string UserInfo { get; }
        /// <summary>
        /// Timeout is read and written as a plain int here; its unit comes from the implementation.
        /// </summary>
        int Timeout { get; set; }
        string DefaultFolder { get; }

        
        FTPTransferType TransferType { get; set; }

        /// <summary>
        /// Whether streams passed to the stream transfer methods are closed once a transfer ends.
        /// </summary>
        bool CloseStreamsAfterTransfer { get; set; }

        event BytesTransferredHandler BytesTransferred;

        void Connect();
        void Close();
        void Dispose();
        FileTransferProtocol Protocol { get; }

        /// <summary>
        /// Unlike CreateDirectory, directory changes and file operations report failure through a
        /// bool return.
        /// </summary>
        bool ChangeWorkingDirectory(string absolutePath);

        bool ChangeWorkingDirectoryUp();

        void CreateDirectory(string directory);

        bool DeleteFile(string fileName);

        FTPFile[] GetFileInfos(string directory);

        FTPFile[] GetFileInfos();

        string[] WelcomeMessage { get; }

        string[] GetFiles();

        long GetSize(string fileName);

        bool DirectoryExists(string directory);

        bool Exists(string fileName);

        bool RenameFile(string from, string to);

        byte[] DownloadByteArray(string fileName);

        void DownloadStream(Stream stream, string fileName);

        void UploadStream(Stream stream, string fileName, bool append);

        void UploadByteArray(byte[] bytes, string remoteFile);

        void DownloadFile(string localPath, string remoteFile);

        string ServerDirectory { get; set; }

        FTPReply InvokeSiteCommand(string command, params string[] arguments);

        EnterpriseDT.Util.Debug.LogLevel FtpLogLevel { get; set; }

        /// <summary>
        /// How often, in bytes, BytesTransferred is raised during a transfer.
        /// </summary>
        long TransferNotifyInterval { get; set; } 

        /// <summary>
        /// Must be paired with EndDownloadStream on the returned IAsyncResult, in the standard .NET
        /// async pattern.
        /// </summary>
        IAsyncResult BeginDownloadStream(Stream destStream, string remoteFile, AsyncCallback callback, object state);

        void EndDownloadStream(IAsyncResult asyncResult);
    }
}
