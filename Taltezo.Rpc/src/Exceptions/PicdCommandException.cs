using System;
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.Exceptions
{
    public class PicdCommandException : Exception
    {
        public PicdCommandException(string message, string command)
            : base(message)
        {
        }

        public PicdCommandException(string message, PicdError error, string command)
            : base(message)
        {
        }
    }
}
