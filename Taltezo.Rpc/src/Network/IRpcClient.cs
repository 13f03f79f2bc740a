/*
 * Defines a factory for PICD clients and the disposable base client contract: server address,
 * timeout, sessions and disconnection.
 */
using System;

namespace Taltezo.Rpc.Network
{
    public interface IPicdRpcClientFactory
    {
        IPicdRpcClient Create();
    }

    public interface IRpcClient : IDisposable
    {
        String ServerUrl { get; set; }

        int TimeoutMs { get; set; }

        IRpcClientSession CreateRpcSession();

        void Disconnect();
    }
}
