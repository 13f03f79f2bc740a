using System;
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.Exceptions
{
    public class PicdConnectionException : Exception
    {
        public PicdConnectionException(string message, PicdConnectionInfo connectionInfo)
            : base(message)
        {
        }
    }
}
