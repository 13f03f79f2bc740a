// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
namespace EnterpriseDT.Net.Ftp
{
    public class FTPReply
    {
        public FTPReply(string replyCode, string replyText)
        {
            ReplyCode = replyCode;
            ReplyText = replyText;
        }

        public string ReplyCode { get; }

        public string ReplyText { get; }
    }
}
