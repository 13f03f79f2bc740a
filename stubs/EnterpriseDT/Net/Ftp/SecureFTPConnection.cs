// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;
using System.ComponentModel;
using EnterpriseDT.Net.Ftp.Ssh;

namespace EnterpriseDT.Net.Ftp
{
    /// <summary>
    /// None accepts any key; otherwise a non-null key must be in KnownHosts; ValidatingServer
    /// handlers may override.
    /// </summary>
    [DesignerCategory("Code")]
    public class SecureFTPConnection : ExFTPConnection
    {
        public SecureFTPServerValidationType ServerValidation { get; set; } = SecureFTPServerValidationType.Automatic;

        public KnownHostsManager KnownHosts { get; } = new KnownHostsManager();

        public event EventHandler<ServerValidationEventArgs> ValidatingServer;

        protected override bool ValidateServer(SSHPublicKey key, bool isValid)
        {
            if (ServerValidation == SecureFTPServerValidationType.None)
                isValid = true;
            else if (key != null)
                isValid = KnownHosts.Contains(ServerAddress, key);
            var args = new ServerValidationEventArgs(key, isValid);
            ValidatingServer?.Invoke(this, args);
            return args.IsValid;
        }
    }
}
