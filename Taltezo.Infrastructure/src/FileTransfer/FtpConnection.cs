/*
 * Connection preset for the given address and credentials: plain FTP on port 21, in passive mode.
 */
using System.ComponentModel;
using EnterpriseDT.Net.Ftp;

namespace Taltezo.Infrastructure.FileTransfer
{
    [DesignerCategory("Code")]
    internal sealed class FtpConnection : ExFTPConnection, IFtpConnection
    {
        public FtpConnection(string address, string user, string pwd)
        {
            ServerAddress = address;
            ServerPort = 21;
            UserName = user;
            Password = pwd;
            Protocol = FileTransferProtocol.FTP;
            // In passive mode, the client opens the data connection to the server.
            ConnectMode = FTPConnectMode.PASV;
            CloseStreamsAfterTransfer = false;
        }
    }
}
