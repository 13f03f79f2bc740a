/*
 * Extends the base RPC client with message-level sending and receiving, each bounded by a
 * millisecond timeout and reporting a PicdError.
 */
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.Network
{
    public interface IPicdRpcClient : IRpcClient
    {
        PicdError SendMsg(IPicdMessage message, int timeoutMs);

        IPicdMessage GetTempCommandMessage();

        IPicdMessage GetTempResponseMessage();

        PicdError ReceiveMsg(IPicdMessage response, int timeoutMs);
    }
}
