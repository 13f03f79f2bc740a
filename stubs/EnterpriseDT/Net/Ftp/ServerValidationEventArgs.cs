// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;
using EnterpriseDT.Net.Ftp.Ssh;

namespace EnterpriseDT.Net.Ftp
{
    public class ServerValidationEventArgs : EventArgs
    {
        public ServerValidationEventArgs(SSHPublicKey key, bool isValid)
        {
            SSHPublicKey = key;
            IsValid = isValid;
        }

        public bool IsValid { get; set; }

        public SSHPublicKey SSHPublicKey { get; }
    }
}
