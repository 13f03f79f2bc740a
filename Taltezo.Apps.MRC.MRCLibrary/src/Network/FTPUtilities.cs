/*
 * Connects to a processing unit over FTP or a secure variant and works out its file system layout,
 * with connection options read from application settings. The ConnectToServer overloads all lead
 * to the seven-argument version, which tries a secure protocol first and falls back to plain FTP
 * after SFTP or I/O errors. Layout detection opens a short plain-FTP session and reads the
 * server's welcome banner, then probes directories when the banner is inconclusive.
 * GetNAVEngineLogPath turns that layout into a log URL. Protocol, ConnectMode and ConnectTimeout
 * read the configuration on every access and cache nothing, so an unsupported protocol value
 * throws each time it is read.
 */
using EnterpriseDT.Net.Ftp;
using Taltezo.Infrastructure.Utils;
using log4net;
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
    public class FTPUtilities
    {
        static readonly ILog Log = LogManager.GetLogger(
#pragma warning disable CA1062 // Validate arguments of public methods
            System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
#pragma warning restore CA1062 // Validate arguments of public methods

        /// <summary>
        /// Values returned by the detection methods; Unknown means no connection could be made, or
        /// neither the banner nor the directory probes matched.
        /// </summary>
        public enum FileSystemLayout
        {
            [Description("Unable to detect file system layout")]
            Unknown,

            [Description("File system layout as in BELTENIA PU with ELinOS 5.1")]
            ELinOS51Style,

            [Description("File system layout as in BELTENIA PU with ELinOS 6.2")]
            ELinOS62Style,
        }

        /// <summary>
        /// Used as the fallback when edtftp.connect.timeout is missing or not an integer. Each
        /// client built by ConnectToServer also gets it as its constructor timeout, before the
        /// Timeout property is overwritten with the caller's value.
        /// </summary>
        public static int DefaultTimeout
        {
            get { return 10000; }
        }

        /// <summary>
        /// Get files system layout
        /// </summary>
        /// <param name="puAddress">Address of host.</param>
        /// <param name="user">User name.</param>
        /// <param name="pwd">Password.</param>
        public static FileSystemLayout DetectPUFileSystemLayout(
            IPAddress puAddress, string user = null, string pwd = null)
        {
            // Missing credentials default to the support account, whose password comes from
            // ftp.support.password and is empty when that key is absent.
            user ??= "support";
            pwd ??= ConfigurationManager.AppSettings["ftp.support.password"] ?? string.Empty;

            // Detection always uses plain FTP with a 1000 ms timeout, whatever protocol is
            // configured, but it honours the configured active or passive mode; the failure text
            // in message is discarded.
            IFtpConnection? protocolcheck = ConnectToServer(
                        puAddress.ToString(), user, pwd,
                        FileTransferProtocol.FTP,
                        1000,
                        ConnectMode,
                        out string message);

            // A failed connection is reported as Unknown rather than thrown, so callers see the
            // same result for an unreachable host and an unrecognised one.
            if (protocolcheck == null)
                return FileSystemLayout.Unknown;

            var ftypeparsemessage = DetectPUFileSystemLayout(protocolcheck);
            if (ftypeparsemessage == FileSystemLayout.Unknown)
                Log.Warn("Unable to deduce PU file system layout");
            // The session is closed here because this overload opened it; the IFtpConnection
            // overload leaves closing to its caller.
            protocolcheck.Close();
            return ftypeparsemessage;
        }

        /// <summary>
        /// Deduce the file system layout of the PU by connecting to the pu and inspecting the welcome message..
        /// The support user on BELTENIA is SXFTPd on ELinOS 5.1 and Linux File Zilla on ELinOS 6.2
        /// The navigator user on BELTENIA is GNU on ELinOS 6.2 and file zilla on ELinOS 5.1
        /// </summary>
        /// <param name="ftp">The connection to manage the ftp connection</param>
        /// <returns></returns>
        public static FileSystemLayout DetectPUFileSystemLayout(IFtpConnection ftp)
        {
            // The banner is checked first because it needs no extra round trips; only an
            // inconclusive banner leads to directory probing.
            FileSystemLayout deducedlayout = DeduceLayoutFromWelcomeMessage(ftp.WelcomeMessage);
            if (deducedlayout != FileSystemLayout.Unknown)
                return deducedlayout;
            // The comparison is exact and case-sensitive, so only the lowercase name skips the
            // probes.
            if (ftp.UserName.Equals("navigator"))
                return deducedlayout; // not able to deduce - probably non existant or wrong content in /opt/taltezo/nav

            // The etc directory is tested before the nav directory, so a server that holds both is
            // reported as ELinOS62Style.
            if (ftp.DirectoryExists("/opt/taltezo/etc"))
                return FileSystemLayout.ELinOS62Style;
            if (ftp.DirectoryExists("/opt/taltezo/nav"))
                return FileSystemLayout.ELinOS51Style;

            return deducedlayout;
        }

        /// <summary>
        /// Maps banner text to a layout by substring search over all lines. A GNU inetutils banner
        /// means ELinOS62Style unless it names version 1.8, and a FileZilla banner means
        /// ELinOS51Style unless it carries the v2.0.0 server string. For example, a line "220 GNU
        /// inetutils 1.8 ready" gives ELinOS51Style, while "GNU inetutils 2.0" gives ELinOS62Style.
        /// </summary>
        private static FileSystemLayout DeduceLayoutFromWelcomeMessage(string[] welcomeMessage)
        {
            FileSystemLayout layout = FileSystemLayout.Unknown;
            if (welcomeMessage == null)
                return layout;

            if(welcomeMessage.Length == 0)
                return layout;

            // GNU inetutils is tested first, so a banner that mentions both servers is judged as
            // GNU.
            if (welcomeMessage.Any(x => x.Contains("GNU inetutils")))
            {
                layout = FileSystemLayout.ELinOS62Style;
                if (welcomeMessage.Any(x => x.Contains("GNU inetutils 1.8")))
                {
                    layout = FileSystemLayout.ELinOS51Style;
                }
            }
            else if (welcomeMessage.Any(x => x.Contains("FileZilla")))
            {
                layout = FileSystemLayout.ELinOS51Style;
                if (welcomeMessage.Any(x => x.Contains("Taltezo FTP server v2.0.0")))
                {
                    layout = FileSystemLayout.ELinOS62Style;
                }
            }
            return layout;
        }

        /// <param name="addr">hostname</param>
        /// <param name="user">username</param>
        /// <param name="pwd">password</param>
        /// <param name="protocol">The transfer protocol to use, e.g. FileTransferProtocol.SFTP</param>
        /// <param name="timeout">Timeout in milliseconds</param>
        /// <param name="connectMode">If using FTPS or FTP</param>
        /// <param name="message">Return value OUT. Details about problem</param>
        public static IFtpConnection? ConnectToServer(string addr, string user, string pwd, 
            FileTransferProtocol protocol, int timeout, FTPConnectMode connectMode, out string message)
        {
            // message starts empty and is filled only on failure paths. However, text set by the
            // SFTP catch is kept when the FTP fallback later succeeds, so success is shown by a
            // non-null return value, not by an empty message.
            message = string.Empty;
            IFtpConnection? ftpClient = null;

            // Only FTPS explicit, FTPS implicit, SFTP and SCP take the secure path; plain FTP goes
            // straight to the FtpConnection block.
            if (IsSecureProtocol(protocol))
            {
                try
                {
                    // The host key handler is attached before Connect so that it runs during the
                    // handshake.
                    var pc = new SecureFtpConnection(addr, user, pwd, "", DefaultTimeout);
                    pc.Protocol = protocol;
                    pc.ServerValidation = SecureFTPServerValidationType.Automatic;
                    pc.Timeout = timeout;
                    pc.ValidatingServer += SavePublicKeyToKnownHosts;
                    pc.Connect();
                    Log.Debug($"Connected to SFTP@{addr}");
                    ftpClient = pc;
                    return ftpClient;
                }
                catch (EnterpriseDT.Net.Ftp.Ssh.SFTPException ex)
                {
                    Log.Debug($"{ex.GetType()}: {ex}");
                    // An SFTPException whose message mentions negotiation is reported as an
                    // unsupported key algorithm, and any other as SFTP not being offered. Either
                    // way, control falls through to the FTP attempt.
                    message = !ex.Message.Contains("negotiation") ? "Host " + addr + " does not offer " + "SFTP." : "Key verification algorithm not supported";
                }
                catch (System.IO.IOException ex) // if connection time expired, we'll try ftp next, unless the error is a timeout
                {
                    // Any I/O error, timeouts included, also falls through to FTP and leaves
                    // message empty.
                    Log.Debug($"{ex.GetType()}: {ex}");
                    Log.Warn("host " + addr + " did not accept SFTP connection.");
                }
                catch (Exception ex)
                {
                    // Any other failure stops here and returns null without trying FTP.
                    Log.Error($"{ex.GetType()}: {ex}");
                    message = ex.Message;
                    return ftpClient;
                }
                Log.Warn("Trying FTP");
            }
           
            // non-secure FTP
            FtpConnection c = null;
            try
            {
                // The fallback always builds an FtpConnection, whatever protocol was requested,
                // using the caller's timeout and active or passive mode.
                c = new FtpConnection(addr, user, pwd, "", DefaultTimeout);
                c.Timeout = timeout;
                c.ConnectMode = connectMode;
                c.Connect();
                Log.Debug($"Connected to FTP@{addr}");
                ftpClient = c;
            }
            catch (FTPException ex)
            {
                // A rejected login or other library error, like the general catch below, returns
                // null with the exception text in message.
                Log.Warn($"Could not log on to {addr} as user {user}");
                message = ex.Message;
                return ftpClient;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to connect to FTP server on " + addr);
                message = ex.Message;
                return ftpClient;
            }
         
            return ftpClient;
        }

        public static IFtpConnection? ConnectToServer(string addr, string user, string pwd, FileTransferProtocol protocol, out string message)
        {
            // Takes the timeout from configuration but always uses ACTIVE mode instead of the
            // configured ConnectMode.
            return ConnectToServer(addr, user, pwd, protocol, ConnectTimeout, FTPConnectMode.ACTIVE, out message);
        }

        /// <summary>
        /// Establish a FTP connection to the PU.
        /// user = navigator will default to FTP. Shipped PUs does not accept the navigator account directory structure over sftp - for some reason
        /// </summary>
        /// <param name="addr">The IP address of the CPU</param>
        /// <param name="message">Information about errors..</param>
        /// <returns>An FTPConnection instance or null</returns>
        public static IFtpConnection? ConnectToServer(string addr, string user, string pwd, out string message)
        {
            // Logging for the FTP library is reconfigured on every call. Reading Protocol next can
            // throw ArgumentOutOfRangeException for an unsupported setting.
            PrepareEdtLogging();
            var protocol = Protocol;
            // This is an exact, case-sensitive match, so only "navigator" is forced to plain FTP.
            if (Equals(user, "navigator"))
            {
                protocol = FileTransferProtocol.FTP;
                Log.Warn("Secure ftp is not supported for user 'navigator'. Using plain FTP");
            }
            var timeout = ConnectTimeout;
            Log.Debug($"Connecting to {addr} using {protocol} protocol. FTPConnectionMode: {ConnectMode} Timeout {timeout} ms");
            return ConnectToServer(addr, user, pwd, protocol, timeout, ConnectMode, out message);
        }

        /// <summary>
        /// Evaluated on each access, and it throws as Protocol does when the setting is invalid.
        /// </summary>
        public static bool PreferSecureFTP => IsSecureProtocol(Protocol);

        /// <returns>True if p is a secure protocol</returns>
        public static bool IsSecureProtocol(FileTransferProtocol p)
        {
            return 
                FileTransferProtocol.FTPSExplicit == p ||
                FileTransferProtocol.FTPSImplicit == p ||
                FileTransferProtocol.SFTP == p ||
                FileTransferProtocol.SCP == p
                ;
        }


        /// <summary>
        /// Read App.config for key edtftp.connect.protocol.
        /// Valid options are 'ftps', 'ftpsi', 'ftpse', 'sftp', '' or empty or missing.
        /// If not values are found in the App.config, the values of the obsolete key edtftp.connect.secure is used instead. 
        /// </summary>
        public static FileTransferProtocol Protocol
        {
            get
            {
                // When this key is missing or empty, the obsolete edtftp.connect.secure flag
                // decides: "true" in any casing gives SFTP, and "false", a missing flag or an
                // unparsable one all give FTP.
                var protocol = ConfigurationManager.AppSettings["edtftp.connect.protocol"];
                if (string.IsNullOrEmpty(protocol))
                {
                    bool edtftpnetsecure = false;
                    if (bool.TryParse(ConfigurationManager.AppSettings["edtftp.connect.secure"], out edtftpnetsecure))
                    {
                        return edtftpnetsecure
                               ? FileTransferProtocol.SFTP
                               : FileTransferProtocol.FTP;
                    }
                    return FileTransferProtocol.FTP;
                }

                // Matching is case-sensitive and accepts only the four strings below, so a value
                // such as "SFTP" or "ftp" reaches the default branch and throws.
                switch (protocol)
                {
                    case "sftp":
                        return FileTransferProtocol.SFTP;
                    case "ftps":
                    case "ftpse":
                        return FileTransferProtocol.FTPSExplicit;
                    case "ftpsi":
                        return FileTransferProtocol.FTPSImplicit;
                    default:
                        {
                            throw new ArgumentOutOfRangeException(
                                "protocol", protocol + " is not a supported FTP protocol");
                        }
                }
            }
        }


        public static FTPConnectMode ConnectMode
        {
            get
            {
                // Only ACTIVE, compared without regard to case, selects active mode; any other
                // value, or none, selects passive.
                if (string.Equals(ConfigurationManager.AppSettings["edtftp.connect.mode"], "ACTIVE", StringComparison.OrdinalIgnoreCase))
                    return FTPConnectMode.ACTIVE;

                return FTPConnectMode.PASV;
            }
        }

        public static int ConnectTimeout
        {
            get
            {
                int to;
                // Any integer text is returned as is, so "0" or "-5" passes through unchanged;
                // only missing or non-numeric text falls back to DefaultTimeout.
                if (!int.TryParse(ConfigurationManager.AppSettings["edtftp.connect.timeout"], out to))
                    to = DefaultTimeout;
                
                return to;
            }
        }

        /// <summary>
        /// Sets the FTP library's static logging options on FTPConnection from edtftp.* settings;
        /// because they are static, every connection in the process shares them. Only
        /// configuration, I/O and type-initialisation exceptions are caught and logged.
        /// </summary>
        public static void PrepareEdtLogging()
        {
            string loglevel = string.Empty;
            try
            {
                loglevel = ConfigurationManager.AppSettings["edtftp.log.level"];
                if(string.IsNullOrEmpty(loglevel))
                    loglevel = "Error";
                // An "off" level returns before any library setting is touched, so whatever was
                // set earlier stays in effect.
                if(string.Equals("off",loglevel, StringComparison.OrdinalIgnoreCase))
                {
                    Log.Debug("edtFTPnet/PRO logging disabled");
                    return;
                }
                var logTrace = ConfigurationManager.AppSettings["edtftp.log.trace"];
                var logConsole = ConfigurationManager.AppSettings["edtftp.log.console"];
                var logFile = ConfigurationManager.AppSettings["edtftp.log.file"];
                bool trylogFileDir = !string.IsNullOrEmpty(logFile);
                var DirPath = Path.GetDirectoryName(logFile);
                if (trylogFileDir && string.IsNullOrEmpty(DirPath) && Environment.CurrentDirectory.Contains("Program Files"))
                    Log.Warn($"Limited access to {Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)} and subfolders!!");

                // A log file path is chosen and assigned only when edtftp.log.file is empty. The
                // name comes from ftp.debug.file or defaults to edtftp-log.txt, and the file goes
                // in a folder under the common application data directory, which is created if
                // missing.
                if(!trylogFileDir)
                {
                    logFile = ConfigurationManager.AppSettings["ftp.debug.file"];
                    if (string.IsNullOrEmpty(logFile))
                        logFile = "edtftp-log.txt";

                    var sessionLogDir = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Taltezo",
                        "edtftpnet_logs");
                    if (!Directory.Exists(sessionLogDir))
                        Directory.CreateDirectory(sessionLogDir);
                    
                    FTPConnection.LogFile = Path.Combine(sessionLogDir, logFile);
                }

                // Trace and console output are enabled only by the text "true" in any casing;
                // anything else, including absence, turns them off.
                FTPConnection.LogToTrace = !string.IsNullOrEmpty(logTrace) && logTrace.Equals("true", StringComparison.OrdinalIgnoreCase);
                FTPConnection.LogToConsole = !string.IsNullOrEmpty(logConsole) && logConsole.Equals("true", StringComparison.OrdinalIgnoreCase);
                FTPConnection.LogLevel = EnterpriseDT.Util.Debug.LogLevelHelper.GetLogLevel(loglevel);
                Log.Debug(string.Format("edtFTPnet/PRO configuration:\r\nLog file: {0}\r\nLogLevel {1}\r\nTrace {2}\r\nConsole {3}",
                    FTPConnection.LogFile, FTPConnection.LogLevel,
                    FTPConnection.LogToTrace ? "On" : "Off",
                    FTPConnection.LogToConsole ? "On" : "Off"
                    ));
            }
            catch (ConfigurationErrorsException ex)
            {
                Log.Error("Failed to read application configuration: " + ex.Message);
            }
            catch (IOException ex)
            {
                Log.Error("Source unavailable" + ex.Message);
            }
            catch (TypeInitializationException ex)
            {
                Log.Error($"Unable to init FTP logging - FTP library initialization error ({ex.GetType()})");
            }
        }

        /// <summary>
        /// Walks from the server root down through each segment of pathToCreate, creating missing
        /// directories when create is true, and leaves the connection in the deepest one. Split
        /// accepts both slash kinds and the loop starts at index 1, so "/logs/today" yields "",
        /// "logs", "today" and only the last two are visited. With create false, it returns false
        /// at the first missing segment, with the working directory left at the parent reached so
        /// far.
        /// </summary>
        public static bool SetWorkingFolder(IFtpConnection conn, string pathToCreate, bool create = true)
        {
            if (string.IsNullOrEmpty(pathToCreate))
                throw new ArgumentNullException(nameof(pathToCreate));

            if (conn == null)
                throw new ArgumentNullException(nameof(conn));

            if (!conn.IsConnected)
            {
                Log.Error("conn.IsConnected is false");
                return false;
            }

            try
            {
                conn.ServerDirectory = "/";
                string[] levels = pathToCreate.Split(new char[] { '\\', '/' });
                //check that the folder does not exist, and create all levels..
                for (int level = 1; level < levels.Length; level++)
                {
                    // Only directory entries of the current folder are considered, and names must
                    // match exactly, including case.
                    FTPFile? found = (from FTPFile f in conn.GetFileInfos()
                                     where f.Dir == true
                                     select f).ToList().FirstOrDefault(d => d.Name.Equals(levels[level]));
                    if (string.IsNullOrEmpty(found?.Name))
                    {
                        if (!create)
                            return false;
                        // create subfolder
                        conn.CreateDirectory(levels[level]);
                    }

                    //go into it
                    var dir = conn.ServerDirectory;
                    // Keeps a single slash between the current directory and the segment: "/" plus
                    // "logs" gives "/logs/".
                    if (!dir.EndsWith("/"))
                        dir = dir + "/";
                    dir = dir + levels[level] + "/";
                    conn.ServerDirectory = dir;
                }
            }
            catch (Exception ex)
            {
                // Any failure while listing, creating or changing directories is logged and
                // returned as false instead of thrown.
                Log.Error(string.Format("Failed to create folder '{0}'\r\n{1}: {2}", pathToCreate, ex.GetType(), ex));
                return false;
            }

            return true;
        }

        public static bool GetNAVEngineLogPath(string puAddr, out string logPath, out string message)
        {
            // This overload always triggers layout detection over the network.
            return GetNAVEngineLogPath(puAddr, FileSystemLayout.Unknown, out logPath, out message);
        }

        public static bool GetNAVEngineLogPath(string puAddr, FileSystemLayout layout, out string logPath, out string message)
        {
            logPath = string.Empty;
            message = string.Empty;
            // An unparsable address throws ArgumentException; otherwise the method always returns
            // true and leaves message empty.
            if (!IPAddressUtil.TryParse(puAddr, out IPAddress address))
                throw new ArgumentException(puAddr + " is not a valid IP address", nameof(puAddr));

            // Detection connects as the support user. If it still yields Unknown, the root URL is
            // used, the same as for ELinOS62Style.
            if (layout == FileSystemLayout.Unknown)
                layout = DetectPUFileSystemLayout(address);

            // The URL names the navigator account and ends in a slash; only ELinOS51Style appends
            // the user/ subfolder.
            logPath = "ftp://navigator:navigator@" + puAddr + "/";
            if(layout == FileSystemLayout.ELinOS51Style)
                logPath = logPath + "user/";

            return true;
        }

        /// <summary>
        /// From https://docs.edtftpnet.com/html/19c681e1-92c1-4b29-8079-2bdd02547698.htm
        /// Event handler for verifying the remote host server's key. We will implement a form of trust on first use - which appends the key to the known_hosts on first connection.
        /// Since this is edge-runtime 5.1, just validate the key if it not there. If it exists and doesn't match, the connection is refused; to validate if there is an update,
        /// use the manual approach described in this FAQ: https://docs.edtftpnet.com/html/7fd6c0d4-6713-4fec-ac50-a7e177aab732.htm
        /// In this handler, a key of a host that is not yet in our known_hosts file is accepted and added to it.
        /// </summary>
        private static void SavePublicKeyToKnownHosts(object sender, ServerValidationEventArgs e)
        {
            // Handles the ValidatingServer event. A key the library already accepted is left
            // alone. A key for a host absent from the known hosts file is added, the file is
            // rewritten and the key accepted. A host that already has an entry keeps IsValid
            // false, so a changed key is not accepted.
            var conn = sender as SecureFtpConnection;
            if(conn == null)
                throw new ArgumentException("sender is of an unknown type");
            if (e.IsValid)
                return;
            // Each line is cut at its first space and the host field is split at commas, so a line
            // "hostA,hostB ssh-rsa ..." matches a ServerAddress of hostA or hostB.
            if (File.ReadLines(conn.KnownHostsPath).Any(line => line.Split(' ')[0].Split(',').Contains(conn.ServerAddress)))
            {
                Log.Warn("The SFTP host key of " + conn.ServerAddress + " does not match the one in " + conn.KnownHostsPath);
                return;
            }
            // The key is added in memory and then written to the file, so later connections find
            // it.
            conn.KnownHosts.AddHostKey(conn.ServerAddress, e.SSHPublicKey);
            //Overwrite the old known_hosts file with the new entry.
            conn.KnownHosts.WriteKnownHosts(conn.KnownHostsPath);
            e.IsValid = true;
            Log.Debug("Added " + conn.ServerAddress + " to SFTP hosts");
        }
    }
}
