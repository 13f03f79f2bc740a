/*
 * Defines a disposable session that runs one RPC command per Execute call.
 */
using System;

namespace Taltezo.Rpc.Network
{
    public interface IRpcClientSession : IDisposable
    {
        void Execute(IRpcCommand rpcCommand);
    }
}
