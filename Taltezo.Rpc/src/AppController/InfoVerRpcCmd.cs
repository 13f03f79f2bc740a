/*
 * Asks the remote side for its version by sending the fields INFO and VER, then copies the reply's
 * fourth field into VersionString when the first two fields echo the request.
 */
using System.Collections.Generic;
using Taltezo.Rpc.Network;
using Taltezo.SwlibWrapper.Network;

namespace Taltezo.Rpc.AppController
{
    public class InfoVerRpcCmd : IRpcCommand
    {
        public string VersionString { get; set; }

        #region Implementation of IRpcCommand

        public void AddRequestFields(IPicdMessage request)
        {
            request.AddField("INFO");
            request.AddField("VER");
        }

        public ParseResult ParseResponse(IPicdMessage response)
        {
            var fields = new List<string>(4);
            for (int i = 0; i < response.NumFields; i++)
            {
                fields.Add(response.GetField(i));
            }

            // A reply with fewer than four fields or another prefix leaves VersionString
            // unchanged, yet the result is still Done rather than KeepReading.
            if (response.NumFields >= 4 &&
                fields[0] == "INFO" &&
                fields[1] == "VER")
            {
                VersionString = fields[3];
            }
            return Network.ParseResult.Done;
        }

        public override string ToString()
        {
            return "INFO VER";
        }

        #endregion
    }
}
