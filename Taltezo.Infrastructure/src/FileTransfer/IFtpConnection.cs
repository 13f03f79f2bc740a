/*
 * Declares the operations used against a remote FTP server, built on the transfer type and
 * progress event types of the EnterpriseDT FTP library. Transfers move data between a Stream the
 * caller supplies and a named remote file.
 */
using System.IO;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Infrastructure.FileTransfer
{
    public interface IFtpConnection
    {
        FTPTransferType TransferType { get; set; }

        event BytesTransferredHandler BytesTransferred;

        void Connect();

        void Dispose();

        /// <summary>
        /// Unlike CreateDirectory, directory changes and file operations report failure through a
        /// bool return.
        /// </summary>
        bool ChangeWorkingDirectory(string absolutePath);

        void CreateDirectory(string directory);

        bool DeleteFile(string fileName);

        long GetSize(string fileName);

        bool Exists(string fileName);

        void DownloadStream(Stream stream, string fileName);

        void UploadStream(Stream stream, string fileName, bool append);
    }
}
