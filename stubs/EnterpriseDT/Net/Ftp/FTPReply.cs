// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp
{
    public class FTPReply
    {
        public FTPReply(string replyCode)
        {
            ReplyCode = replyCode;
        }

        public string ReplyCode { get; }
    }
}
