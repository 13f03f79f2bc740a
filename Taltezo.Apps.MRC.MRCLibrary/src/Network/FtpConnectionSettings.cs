/*
 * Holds FTP connection settings built either from a URI or from separate fields, and creates
 * clients from them. Both constructors replace the root user with support. The URI path also fills
 * in a missing password from configuration for the support and navigator accounts. The
 * GetFtpConnection overloads build a settings object and delegate to the one taking
 * FtpConnectionSettings, which picks a secure or plain client from SecureFTP and optionally
 * connects.
 */
using EnterpriseDT.Net.Ftp;
using EnterpriseDT.Util.Debug;
using Taltezo.Infrastructure.i18n;
using System;
using System.Configuration;
using System.IO;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    public class FtpConnectionSettings
    {
        static readonly log4net.ILog Log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);
        /// <summary>
        /// new Uri throws UriFormatException for text that is not an absolute URI.
        /// </summary>
        public FtpConnectionSettings(string uriString) : this(new Uri(uriString)) { }

        public FtpConnectionSettings(Uri uri)
        {
            SetUserAndPassword(uri.UserInfo);
            Address = uri.Host;
            // Only the sftp scheme, in any casing, marks the settings as secure; ftps or any other
            // scheme is treated as plain FTP, while Scheme keeps the original text.
            SecureFTP = uri.Scheme.Equals("sftp", StringComparison.OrdinalIgnoreCase);
            // AbsolutePath keeps percent-escapes, so a space in the path is stored as %20.
            Path = uri.AbsolutePath;
            Scheme = uri.Scheme;
        }

        public FtpConnectionSettings(string address, string username, string password, string path = "/", bool secure = false)
        {
            Address = address;
            Username = username;
            if (Equals(Username, "root"))
            {
                Log.Warn("FTP user 'root' replaced by 'support'");
                Username = "support";
            }
            Password = password;
            SecureFTP = secure;
            Path = path;

            // Scheme is derived only from the address and SecureFTP, so an empty address gives an
            // empty Scheme and IsValid false.
            Scheme = IsValid
                ? (SecureFTP ? "sftp" : "ftp")
                : "";
        }

        public bool IsValid
        {
            // Only the address is checked; an empty user name or password still counts as valid.
            get { return !string.IsNullOrEmpty(Address); }
        }

        public string Address { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public string Path { get; private set; }

        public bool SecureFTP { get; private set; }

        public string Scheme { get; private set; }

        public override string ToString()
        {
            return string.Format(ENFormat.FrameworkCulture, "{0}ftp://{1}:{2}@{3}",
                SecureFTP ? "s" : "",
                Username, Password, Address);
        }
        public static IFtpConnection GetFtpConnection(string address, string username, string password, string path = "/", bool secure = false, bool doConnect = true, int timeout = 3000)
        {
            var cfg = new FtpConnectionSettings(address, username, password, path, secure);
            return GetFtpConnection(cfg, doConnect, timeout);
        }

        public static IFtpConnection GetFtpConnection(string uri, bool doConnect = true, int timeout = 3000)
        {
            var cfg = new FtpConnectionSettings(uri);
            return GetFtpConnection(cfg, doConnect, timeout);
        }

        public static IFtpConnection GetFtpConnection(Uri uri, bool doConnect = true, int timeout = 3000)
        {
            var cfg = new FtpConnectionSettings(uri);
            return GetFtpConnection(cfg, doConnect, timeout);
        }

        /// <summary>
        /// The timeout goes to the client constructor. With doConnect false, the unconnected client
        /// is returned and the caller must call Connect.
        /// </summary>
        public static IFtpConnection GetFtpConnection(FtpConnectionSettings cfg, bool doConnect = true, int timeout = 3000)
        {
            Log.DebugFormat("Creating {0} connection to {1}, path {2}. Timeout {3} ms", cfg.Scheme, cfg.Address, cfg.Path, timeout);
            IFtpConnection ftpClient = cfg.SecureFTP
                ? (IFtpConnection)new SecureFtpConnection(cfg.Address, cfg.Username, cfg.Password, cfg.Path, timeout)
                : new FtpConnection(cfg.Address, cfg.Username, cfg.Password, cfg.Path, timeout);

            if (doConnect)
            {
                var before = DateTime.UtcNow;
                try
                {
                    ftpClient.Connect();
                    Log.Debug("Connection succeeded");
                }
                catch(System.IO.IOException e)
                {
                    // An I/O error mentioning "timeout" that arrives before the full timeout has
                    // elapsed is taken to mean the protocol is not served. With timeout 3000, a
                    // failure after 500 ms makes a secure client throw SFTPException and a plain
                    // client return null. A failure after 3200 ms, or any other I/O error, is
                    // rethrown, and non-I/O exceptions pass through untouched.
                    if(e.Message.Contains("timeout") && (DateTime.UtcNow - before).TotalMilliseconds < timeout)
                    {
                        if (ftpClient is SecureFtpConnection)
                            throw new EnterpriseDT.Net.Ftp.Ssh.SFTPException($"{cfg.Scheme} is not supported by {cfg.Address}");
                        ftpClient = null;
                    }
                    else
                        throw;
                }
            }
            return ftpClient;
        }

        private void SetUserAndPassword(string userInfo)
        {
            // "support" with no colon takes its password from ftp.support.password, "user:pw"
            // gives pw, and an empty user info gives an empty user and password. The root check is
            // case-sensitive, while the support and navigator checks ignore case.
            string[] userinfo = userInfo.Split(':');
            Username = userinfo[0];
            if (Equals(Username, "root"))
            {
                Log.Warn("FTP user 'root' replaced by 'support'");
                Username = "support";
            }
            if (userinfo.Length > 1)
                Password = userinfo[1];
            else
            if (Username.Equals("support", StringComparison.OrdinalIgnoreCase))
                Password = ConfigurationManager.AppSettings["ftp.support.password"] ?? string.Empty;
            else if (Username.Equals("navigator", StringComparison.OrdinalIgnoreCase))
                Password = ConfigurationManager.AppSettings["ftp.navigator.password"] ?? string.Empty;
            else
                Password = string.Empty;
        }

        /// <summary>
        /// Unlike FTPUtilities.PrepareEdtLogging, it always assigns a log file in an hmi_logs
        /// folder under the common application data directory without creating that folder. It
        /// gives "off" no special handling and reads console output from edt.log.console. Only
        /// configuration and I/O exceptions are caught.
        /// </summary>
        public static void PrepareEdtLogging()
        {
            try
            {
                Log.Info("edtFTPnetPro - setting config");
                var SessionLogPath = System.IO.Path.Combine(
                    System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Taltezo"
                        ),
                    "hmi_logs");

                var logFile = ConfigurationManager.AppSettings["edtftp.log.file"];
                var logLevel = ConfigurationManager.AppSettings["edtftp.log.level"];
                var logTrace = ConfigurationManager.AppSettings["edtftp.log.trace"];
                var logConsole = ConfigurationManager.AppSettings["edt.log.console"];
                if (string.IsNullOrEmpty(logLevel))
                    logLevel = "Error";
                if (string.IsNullOrEmpty(logFile))
                    logFile = "edtftp-log.txt";

                FTPConnection.LogToTrace = !string.IsNullOrEmpty(logTrace) && logTrace.Equals("true", StringComparison.OrdinalIgnoreCase);
                FTPConnection.LogToConsole = !string.IsNullOrEmpty(logConsole) && logConsole.Equals("true", StringComparison.OrdinalIgnoreCase);
                FTPConnection.LogLevel = LogLevelHelper.GetLogLevel(logLevel);
                FTPConnection.LogFile = System.IO.Path.Combine(SessionLogPath, logFile);
                Log.InfoFormat("edtFTPnet/PRO: {0} LogLevel {1} Trace {2} Console {3}",
                    FTPConnection.LogFile, FTPConnection.LogLevel,
                    FTPConnection.LogToTrace ? "On" : "Off",
                    FTPConnection.LogToConsole ? "On" : "Off"
                    );
            }
            catch (ConfigurationErrorsException ex)
            {
                Log.Error("Failed to read application configuration: " + ex.Message);
            }
            catch (IOException ex)
            {
                Log.Error("Source unavailable" + ex.Message);
            }
        }
    }
}
