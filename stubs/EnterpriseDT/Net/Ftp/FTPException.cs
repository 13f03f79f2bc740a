// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;

namespace EnterpriseDT.Net.Ftp
{
    public class FTPException : Exception
    {
        public FTPException(string message, int replyCode, Exception innerException = null) : base(message, innerException)
        {
            ReplyCode = replyCode;
        }

        public int ReplyCode { get; }
    }
}
