/*
 * Asks the remote application to restart by sending APPCONTROL RESTART; any reply counts as
 * finished and its fields are never inspected.
 */
using Taltezo.Rpc.Network;
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.AppController
{
    public class RestartApplicationRpcCmd : IRpcCommand
    {
        #region Implementation of IRpcCommand

        public void AddRequestFields(IPicdMessage request)
        {
            request.AddField("APPCONTROL");
            request.AddField("RESTART");
        }

        public ParseResult ParseResponse(IPicdMessage response)
        {
            return Network.ParseResult.Done;
        }

        public override string ToString()
        {
            return "APPCONTROL RESTART";
        }

        #endregion
    }
}
