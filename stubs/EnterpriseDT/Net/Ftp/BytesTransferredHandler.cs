// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp
{
    public delegate void BytesTransferredHandler(object sender, BytesTransferredEventArgs e);
}
