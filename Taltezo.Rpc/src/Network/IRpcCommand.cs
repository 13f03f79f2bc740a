/*
 * A command writes its request fields, then parses each reply, reporting through ParseResult
 * whether it is Done or should KeepReading.
 */
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.Network
{
    public interface IRpcCommand
    {
        void AddRequestFields(IPicdMessage request);

        ParseResult ParseResponse(IPicdMessage response);
    }

    public enum ParseResult
    {
        Done,
        KeepReading,
    }
}
