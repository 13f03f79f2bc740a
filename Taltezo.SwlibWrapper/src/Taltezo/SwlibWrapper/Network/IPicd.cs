using System;

namespace Taltezo.SwlibWrapper.Network
{
    public interface IPicd : IDisposable
    {
        bool InitClient(PicdConnectionInfo info);

        void Close();

        Picd.ConnectionState ConnState { get; }

        PicdError SendMsg(IPicdMessage message, int timeoutMs);

        PicdError ReceiveMsg(IPicdMessage response, int timeoutMs);

        IPicdMessage GetTempCommandMessage();

        IPicdMessage GetTempResponseMessage();
    }
}
