// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp.Ssh
{
    public class SSHPublicKey
    {
        public SSHPublicKey(string keyName, byte[] key)
        {
            KeyName = keyName;
            Key = key;
        }

        public string KeyName { get; }

        public byte[] Key { get; }
    }
}
