/*
 * Configures an edtFTPnet ExFTPConnection for plain FTP on port 21 in passive mode, and exposes
 * the scheme, default folder and user info read through IFtpConnection. Every setting is fixed in
 * the constructor. Only the log level can change later, and because it is static it applies to all
 * connections.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util.Debug;
using System.ComponentModel;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    [DesignerCategory("Code")]
    public sealed class FtpConnection:ExFTPConnection, IFtpConnection
    {
        static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType!);
        public FtpConnection(string address, string user, string pwd,string path="", int timeout=10000)
        {
            LicenseOwner = "ExampleLicensee";
            LicenseKey = "<edtftpnet-license-key>";
            ServerAddress = address;
            ServerPort = 21;
            UserName = user;
            // Equals compares the strings by value, so only the exact, case-sensitive name root is
            // replaced.
            if(Equals(UserName, "root"))
            {
                Log.Warn("FTP user 'root' replaced by 'support'");
                UserName = "support";
            }
            Password = pwd;
            UserInfo = user + ":" + pwd;
            Timeout = timeout;
            Protocol = FileTransferProtocol.FTP;
            ConnectMode = FTPConnectMode.PASV;
            DeleteOnFailure=false;
            TransferNotifyInterval=512;
            CloseStreamsAfterTransfer = false;
            DefaultFolder = path;
        }

        /// <summary>
        /// Returns an empty scheme when no server address is set.
        /// </summary>
        public string Scheme => string.IsNullOrEmpty(ServerAddress)
            ? ""
            : "ftp";

        public
#pragma warning disable CA1822 // Mark members as static
            bool IsSecureFtp => false;
#pragma warning restore CA1822 // Mark members as static
        public string DefaultFolder { get; }

        public string UserInfo { get; }

        /// <summary>
        /// Reads and writes the static FTPConnection.LogLevel, so setting it on one instance
        /// changes it for every instance.
        /// </summary>
        public LogLevel FtpLogLevel
        {
            get
            { return FTPConnection.LogLevel; }
            set
            { FTPConnection.LogLevel = value; }
        }
    }
}
