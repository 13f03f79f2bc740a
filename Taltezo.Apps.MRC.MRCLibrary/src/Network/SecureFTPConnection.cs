/*
 * Wraps the EnterpriseDT secure FTP connection class and exposes it through IFtpConnection. The
 * constructor sets the connection options up front: SFTP on port 22, passive mode, the timeout,
 * the default folder and automatic server validation. It also points the library at a known_hosts
 * file in a Taltezo folder under the shared application-data folder, creating the file empty if it
 * is absent. The interface members forward to the inherited properties and to Close.
 */
using System;
using System.ComponentModel;
using System.IO;
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util.Debug;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
  /// <summary>
  /// Represents a connection to a FTP server.
  /// </summary>
  [DesignerCategory("Code")]
  public sealed class SecureFtpConnection : SecureFTPConnection, IFtpConnection
  {
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// The timeout is assigned to Timeout unchanged and defaults to 10000.
    /// </summary>
    public SecureFtpConnection(string address, string user, string pwd, string path = "", int timeout = 10000)
    {
      LicenseOwner = "ExampleLicenseOwner";
      LicenseKey = "<LICENSE-KEY>";
      ServerAddress = address;
      ServerPort = 22;

      // Only the exact, case-sensitive name 'root' is replaced, and the replacement is logged as a
      // warning.
      if (Equals(user, "root"))
      {
        Log.Warn("FTP user 'root' replaced by 'support'");
        UserName = "support";
      }
      else
      {
        UserName = user;
      }

      Password = pwd;
      // UserInfo is built from the user argument, so 'root' stays 'root' here while UserName
      // becomes 'support'.
      UserInfo = user + ":" + pwd;
      Timeout = timeout;
      ConnectMode = FTPConnectMode.PASV;
      DeleteOnFailure = false;
      TransferNotifyInterval = 512;
      CloseStreamsAfterTransfer = false;
      Protocol = FileTransferProtocol.SFTP;
      ServerValidation = SecureFTPServerValidationType.Automatic;
      DefaultFolder = path;
      var commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      KnownHostsPath = Path.Combine(commonDataPath, "Taltezo", "known_hosts");

      // An empty file is created so the path exists before the first connect. The Taltezo folder
      // is created first if it does not exist yet.
      if (!File.Exists(KnownHostsPath))
      {
        Directory.CreateDirectory(Path.GetDirectoryName(KnownHostsPath));
        // Dispose closes the handle that File.Create opens, so the file isn't left open.
        File.Create(KnownHostsPath).Dispose();
      }
      KnownHosts.KnownHostsFile = KnownHostsPath;
    }

    public string KnownHostsPath { get; }

    /// <summary>
    /// Empty when no server address is set, otherwise 'sftp'.
    /// </summary>
    public string Scheme => string.IsNullOrEmpty(ServerAddress) ? "" : "sftp";

    public bool IsSecureFtp => true;

    public string DefaultFolder { get; private set; }

    public string UserInfo { get; private set; }

    public LogLevel FtpLogLevel
    {
      get => LogLevel;
      set => LogLevel = value;
    }

    #region IFtpConnection

    bool IFtpConnection.IsConnected
    {
      get => IsConnected;
    }

    string IFtpConnection.PublicIPAddress
    {
      get => PublicIPAddress;
      set => PublicIPAddress = value;
    }

    void IFtpConnection.Close()
    {
      Close();
    }

    string IFtpConnection.ServerDirectory
    {
      get => ServerDirectory;
      set => ServerDirectory = value;
    }
  }

  #endregion
}
