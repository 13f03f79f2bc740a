/*
 * Runs one RPC command over a shared PicdRpcClient: the command fills a temporary request, the
 * request is sent, and responses are read until the command's parser stops asking for more. Every
 * response must echo the request's first field; FAIL and INVALID become specific
 * PicdCommandException messages and any other mismatch becomes UnknownError.
 */
using Taltezo.Rpc.Exceptions;
using Taltezo.SwlibWrapper.Network;
using System;

namespace Taltezo.Rpc.Network
{
    public class PicdRpcClientSession : IRpcClientSession
    {
        private readonly PicdRpcClient _rpcClient;

        public PicdRpcClientSession(PicdRpcClient rpcClient)
        {
            _rpcClient = rpcClient;
        }

        public void Execute(IRpcCommand rpcCommand)
        {
            if (!_rpcClient.IsConnected)
                throw new PicdCommandException("Not connected", PicdError.Communication, rpcCommand.ToString());

            IPicdMessage request = _rpcClient.GetTempCommandMessage();
            rpcCommand.AddRequestFields(request);

            // Field 0 is the command word; each response's field 0 is compared to it with ordinal
            // equality, e.g. sending X and receiving X gets parsed, while receiving FAIL throws.
            string sentCmd = request.GetField(0);
            if(_rpcClient.SendMsg(request, _rpcClient.TimeoutMs) != PicdError.Success)
                throw new PicdCommandException("Send error", rpcCommand.ToString());

            IPicdMessage response = _rpcClient.GetTempResponseMessage();
            
            ParseResult parseResult;
            // The same response object is reused for each read, and each ReceiveMsg gets the full
            // TimeoutMs, so a multi-part reply can take longer than one timeout in total.
            do 
            {
                if(_rpcClient.ReceiveMsg(response, _rpcClient.TimeoutMs) != PicdError.Success)
                    throw new PicdCommandException("Receive error", rpcCommand.ToString());
            
                string status = response.GetField(0);
                if(!string.Equals(sentCmd, status))
                {
                    switch(status)
                    {
                        case "FAIL":
                            throw new PicdCommandException(string.Format("Request failed: {0}: {1} != {2}", sentCmd, sentCmd, status), rpcCommand.ToString());
                            
                        case "INVALID":
                            throw new PicdCommandException(string.Format("Request invalid: {0}: {1} != {2}", sentCmd, sentCmd, status), rpcCommand.ToString());               
                    }

                    throw new PicdCommandException(string.Format("Unknown error, but request does not match response: '{0}' != '{1}'", sentCmd, status), PicdError.UnknownError, rpcCommand.ToString());
                }
                parseResult = rpcCommand.ParseResponse(response);
            }
            while(parseResult == ParseResult.KeepReading);
        }
        
        public void Dispose()
        {
            // Closes the client's shared native connection, so other sessions created from the
            // same client are disconnected too.
            _rpcClient.Disconnect();
        }
    }
}
