// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
// FTP and FTPS go through FluentFTP, SFTP through SSH.NET.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using EnterpriseDT.Net.Ftp.Ssh;
using FluentFTP;
using FluentFTP.Exceptions;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace EnterpriseDT.Net.Ftp
{
    [DesignerCategory("Code")]
    public class ExFTPConnection : FTPConnection
    {
        private FtpClient _ftp;
        private SftpClient _sftp;
        private string[] _welcomeMessage = new string[0];
        private long _lastNotified;

        /// <summary>
        /// LicenseOwner and LicenseKey are stored but never read by this stub, so it runs without
        /// any licence check, unlike the library, which checks them.
        /// </summary>
        public string LicenseOwner { get; set; }

        public string LicenseKey { get; set; }

        public string ServerAddress { get; set; }

        public int ServerPort { get; set; } = 21;

        public string UserName { get; set; }

        public string Password { get; set; }

        public int Timeout { get; set; } = 120000;

        public FileTransferProtocol Protocol { get; set; }

        public FTPConnectMode ConnectMode { get; set; } = FTPConnectMode.PASV;

        public bool DeleteOnFailure { get; set; } = true;

        public long TransferNotifyInterval { get; set; } = 4096;

        public bool CloseStreamsAfterTransfer { get; set; } = true;

        /// <summary>
        /// PublicIPAddress is never read here, so active-mode transfers use whatever address
        /// FluentFTP picks, unlike the library, which uses this address for active mode.
        /// </summary>
        public string PublicIPAddress { get; set; }

        public FTPTransferType TransferType { get; set; } = FTPTransferType.BINARY;

        public string[] WelcomeMessage
        {
            get { return _welcomeMessage; }
        }

        public bool IsConnected
        {
            get { return _ftp != null ? _ftp.IsConnected : _sftp != null && _sftp.IsConnected; }
        }

        public string ServerDirectory
        {
            get { return Run(() => _ftp != null ? _ftp.GetWorkingDirectory() : Sftp.WorkingDirectory); }
            set { Run(() => { if (_ftp != null) _ftp.SetWorkingDirectory(value); else Sftp.ChangeDirectory(value); return true; }); }
        }

        public event BytesTransferredHandler BytesTransferred;

        public void Connect()
        {
            Run(() =>
            {
                // SCP is served by the SFTP client in this stub, unlike the library, which speaks
                // the SCP protocol for it.
                if (Protocol == FileTransferProtocol.SFTP || Protocol == FileTransferProtocol.SCP)
                    ConnectSftp();
                else
                    ConnectFtp();
                return true;
            });
        }

        public void Close()
        {
            if (_ftp != null)
            {
                if (_ftp.IsConnected) _ftp.Disconnect();
                _ftp.Dispose();
                _ftp = null;
            }
            if (_sftp != null)
            {
                if (_sftp.IsConnected) _sftp.Disconnect();
                _sftp.Dispose();
                _sftp = null;
            }
        }

        public bool ChangeWorkingDirectory(string directory)
        {
            try
            {
                ServerDirectory = directory;
                return true;
            }
            catch (FTPException)
            {
                return false;
            }
        }

        public bool ChangeWorkingDirectoryUp()
        {
            if (_ftp == null) return ChangeWorkingDirectory("..");
            var current = ServerDirectory.TrimEnd('/');
            var slash = current.LastIndexOf('/');
            return ChangeWorkingDirectory(slash > 0 ? current.Substring(0, slash) : "/");
        }

        public void CreateDirectory(string directory)
        {
            Run(() => { if (_ftp != null) _ftp.CreateDirectory(directory); else Sftp.CreateDirectory(directory); return true; });
        }

        public bool DeleteFile(string fileName)
        {
            return Run(() => { if (_ftp != null) _ftp.DeleteFile(fileName); else Sftp.DeleteFile(fileName); return true; });
        }

        public FTPFile[] GetFileInfos(string directory)
        {
            return Run(() => _ftp != null
                ? _ftp.GetListing(directory).Select(f => new FTPFile(f.Name, f.Type == FtpObjectType.Directory)).ToArray()
                : Sftp.ListDirectory(directory).Where(f => f.Name != "." && f.Name != "..")
                      .Select(f => new FTPFile(f.Name, f.IsDirectory)).ToArray());
        }

        public FTPFile[] GetFileInfos()
        {
            return GetFileInfos(_ftp != null ? "" : ".");
        }

        public string[] GetFiles()
        {
            return GetFileInfos().Select(f => f.Name).ToArray();
        }

        public long GetSize(string fileName)
        {
            return Run(() =>
            {
                if (_ftp == null) return Sftp.GetAttributes(fileName).Size;
                SetDataType();
                var size = _ftp.GetFileSize(fileName, -1);
                if (size < 0) throw new FTPException("Could not get the size of " + fileName, 550);
                return size;
            });
        }

        public bool DirectoryExists(string directory)
        {
            return Run(() => _ftp != null
                ? _ftp.DirectoryExists(directory)
                : Sftp.Exists(directory) && Sftp.GetAttributes(directory).IsDirectory);
        }

        public bool Exists(string fileName)
        {
            return Run(() => _ftp != null ? _ftp.FileExists(fileName) : Sftp.Exists(fileName));
        }

        public bool RenameFile(string from, string to)
        {
            return Run(() => { if (_ftp != null) _ftp.Rename(from, to); else Sftp.RenameFile(from, to); return true; });
        }

        public byte[] DownloadByteArray(string fileName)
        {
            var stream = new MemoryStream();
            Transfer(stream, fileName, () => DownloadStreamCore(stream, fileName), false);
            return stream.ToArray();
        }

        public void DownloadStream(Stream stream, string fileName)
        {
            Transfer(stream, fileName, () => DownloadStreamCore(stream, fileName), CloseStreamsAfterTransfer);
        }

        public void DownloadFile(string localPath, string remoteFile)
        {
            try
            {
                using (var stream = File.Create(localPath))
                    Transfer(stream, remoteFile, () => DownloadStreamCore(stream, remoteFile), false);
            }
            catch (Exception)
            {
                if (DeleteOnFailure && File.Exists(localPath)) File.Delete(localPath);
                throw;
            }
        }

        public void UploadStream(Stream stream, string fileName, bool append)
        {
            Transfer(stream, fileName, () => UploadStreamCore(stream, fileName, append), CloseStreamsAfterTransfer);
        }

        public void UploadByteArray(byte[] bytes, string remoteFile)
        {
            var stream = new MemoryStream(bytes);
            Transfer(stream, remoteFile, () => UploadStreamCore(stream, remoteFile, false), false);
        }

        public FTPReply InvokeSiteCommand(string command, params string[] arguments)
        {
            if (_ftp == null) throw new FTPException("SITE commands are not available over " + Protocol, 502);
            return new FTPReply(Run(() => _ftp.Execute(string.Join(" ", new[] { "SITE", command }.Concat(arguments)))).Code);
        }

        public IAsyncResult BeginDownloadStream(Stream destStream, string remoteFile, AsyncCallback callback, object state)
        {
            var completion = new TaskCompletionSource<object>(state);
            Task.Run(() => DownloadStream(destStream, remoteFile)).ContinueWith(t =>
            {
                if (t.IsFaulted)
                    completion.TrySetException(t.Exception.InnerExceptions);
                else
                    completion.TrySetResult(null);
                callback?.Invoke(completion.Task);
            });
            return completion.Task;
        }

        public void EndDownloadStream(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        protected virtual bool ValidateServer(SSHPublicKey key, bool isValid)
        {
            return isValid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        private SftpClient Sftp
        {
            get
            {
                if (_sftp == null) throw new FTPException("Not connected", 0);
                return _sftp;
            }
        }

        private void ConnectFtp()
        {
            Close();
            var welcome = new System.Collections.Generic.List<string>();
            _ftp = new FtpClient(ServerAddress, UserName, Password, ServerPort);
            _ftp.Config.ConnectTimeout = Timeout;
            _ftp.Config.ReadTimeout = Timeout;
            _ftp.Config.DataConnectionConnectTimeout = Timeout;
            _ftp.Config.DataConnectionReadTimeout = Timeout;
            _ftp.Config.DataConnectionType = ConnectMode == FTPConnectMode.PASV ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
            if (Protocol == FileTransferProtocol.FTPSExplicit)
                _ftp.Config.EncryptionMode = FtpEncryptionMode.Explicit;
            else if (Protocol == FileTransferProtocol.FTPSImplicit)
                _ftp.Config.EncryptionMode = FtpEncryptionMode.Implicit;
            _ftp.ValidateCertificate += (client, e) => e.Accept = ValidateServer(null, e.PolicyErrors == SslPolicyErrors.None);
            _ftp.LegacyLogger = (level, line) =>
            {
                if (line.StartsWith("Response: 220", StringComparison.Ordinal))
                    welcome.Add(line.Substring("Response: 220 ".Length).Split(new[] { " [" }, StringSplitOptions.None)[0]);
            };
            _ftp.Connect();
            _welcomeMessage = welcome.ToArray();
        }

        private void ConnectSftp()
        {
            Close();
            _sftp = new SftpClient(ServerAddress, ServerPort, UserName, Password);
            _sftp.ConnectionInfo.Timeout = TimeSpan.FromMilliseconds(Timeout);
            _sftp.HostKeyReceived += (sender, e) => e.CanTrust = ValidateServer(new SSHPublicKey(e.HostKeyName, e.HostKey), false);
            _sftp.Connect();
            _welcomeMessage = new[] { _sftp.ConnectionInfo.ServerVersion };
        }

        private void SetDataType()
        {
            var type = TransferType == FTPTransferType.ASCII ? FtpDataType.ASCII : FtpDataType.Binary;
            _ftp.Config.DownloadDataType = type;
            _ftp.Config.UploadDataType = type;
        }

        private void DownloadStreamCore(Stream stream, string fileName)
        {
            if (_ftp == null)
            {
                Sftp.DownloadFile(fileName, stream, n => Notify((long)n, false));
                return;
            }
            SetDataType();
            // An ASCII download comes with CR LF line ends: it is read whole (a progress callback makes FluentFTP stop at the
            // binary SIZE) and handed on with this machine's line ends.
            var ascii = TransferType == FTPTransferType.ASCII ? new MemoryStream() : null;
            if (!_ftp.DownloadStream(ascii ?? stream, fileName, 0, ascii == null ? p => Notify(p.TransferredBytes, false) : (Action<FtpProgress>)null))
                throw new FTPException("Download of " + fileName + " failed", 550);
            if (ascii != null)
            {
                var latin1 = Encoding.GetEncoding(28591);
                var bytes = latin1.GetBytes(latin1.GetString(ascii.ToArray()).Replace("\r\n", Environment.NewLine));
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private void UploadStreamCore(Stream stream, string fileName, bool append)
        {
            if (_ftp == null)
            {
                if (!append)
                {
                    Sftp.UploadFile(stream, fileName, true, n => Notify((long)n, false));
                    return;
                }
                using (var remote = Sftp.Open(fileName, FileMode.Append, FileAccess.Write))
                    stream.CopyTo(remote);
                return;
            }
            SetDataType();
            var status = _ftp.UploadStream(stream, fileName, append ? FtpRemoteExists.AddToEnd : FtpRemoteExists.Overwrite, false,
                p => Notify(p.TransferredBytes, false));
            if (status == FtpStatus.Failed)
                throw new FTPException("Upload of " + fileName + " failed", 550);
        }

        private void Transfer(Stream stream, string fileName, Action transfer, bool closeStream)
        {
            _lastNotified = 0;
            var start = stream.CanSeek ? stream.Position : 0;
            try
            {
                Run(() => { transfer(); return true; });
                if (stream.CanSeek) Notify(stream.Position - start, true);
            }
            finally
            {
                if (closeStream) stream.Close();
            }
        }

        private void Notify(long byteCount, bool last)
        {
            if (byteCount <= 0 || byteCount == _lastNotified) return;
            if (!last && byteCount - _lastNotified < TransferNotifyInterval) return;
            _lastNotified = byteCount;
            BytesTransferred?.Invoke(this, new BytesTransferredEventArgs(byteCount));
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (FtpCommandException e)
            {
                throw new FTPException(e.Message, ReplyCode(e.CompletionCode), e);
            }
            catch (FtpException e) when (e.InnerException is FtpCommandException c)
            {
                throw new FTPException(c.Message, ReplyCode(c.CompletionCode), e);
            }
            catch (SftpPathNotFoundException e)
            {
                throw new FTPException(e.Message, 550, e);
            }
            catch (SftpPermissionDeniedException e)
            {
                throw new FTPException(e.Message, 550, e);
            }
            catch (SshAuthenticationException e)
            {
                throw new FTPException(e.Message, 530, e);
            }
            catch (SshOperationTimeoutException e)
            {
                throw new IOException("Connection timeout: " + e.Message, e);
            }
            catch (SshConnectionException e)
            {
                throw new SFTPException(e.Message);
            }
            catch (TimeoutException e)
            {
                throw new IOException("Connection timeout: " + e.Message, e);
            }
            catch (SocketException e)
            {
                throw new IOException(e.Message, e);
            }
        }

        private static int ReplyCode(string completionCode)
        {
            int code;
            return int.TryParse(completionCode, out code) ? code : 0;
        }
    }
}
