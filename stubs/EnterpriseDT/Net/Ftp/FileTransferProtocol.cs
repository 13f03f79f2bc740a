// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp
{
    public enum FileTransferProtocol
    {
        FTP,
        FTPSExplicit,
        FTPSImplicit,
        SFTP,
        SCP
    }
}
