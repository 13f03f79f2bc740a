// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;

namespace EnterpriseDT.Net.Ftp.Ssh
{
    public class SFTPException : Exception
    {
        public SFTPException(string message) : base(message)
        {
        }
    }
}
