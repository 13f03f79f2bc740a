// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;

namespace EnterpriseDT.Net.Ftp
{
    public class BytesTransferredEventArgs : EventArgs
    {
        public BytesTransferredEventArgs(long byteCount)
        {
            ByteCount = byteCount;
        }

        public long ByteCount { get; }
    }
}
