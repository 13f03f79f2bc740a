// Picd: the client transport to the unit's application controller, over TCP.
// Address: PicdConnectionInfo.Url, written "tcp://host:port" (for example "tcp://127.0.0.1:30999").
// Framing: one message is one line of UTF-8 text ending in "\n", its text fields separated by one
// TAB ("\t"); a field holds no TAB and no newline, and a message with no fields is an empty line.
// The peer answers each request line with one or more lines of the same kind; ReceiveMsg reads one
// line per call.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Taltezo.SwlibWrapper.Network
{
    public class Picd : IPicd
    {
        public enum ConnectionState
        {
            Disconnected,
            Connected
        }

        private const char FieldSeparator = '\t';

        private readonly PicdMessage _commandMessage = new PicdMessage();
        private readonly PicdMessage _responseMessage = new PicdMessage();
        private TcpClient _client;
        private StreamReader _reader;
        private StreamWriter _writer;

        public ConnectionState ConnState { get; private set; }

        /// <summary>
        /// Closes any earlier connection, then connects to the url of info within its timeout.
        /// Any failure to connect gives false.
        /// </summary>
        public bool InitClient(PicdConnectionInfo info)
        {
            Close();
            var client = new TcpClient();
            try
            {
                var uri = new Uri(info.Url);
                if (!client.ConnectAsync(uri.Host, uri.Port).Wait(info.TimeoutMs))
                {
                    client.Close();
                    return false;
                }
            }
            catch (Exception)
            {
                client.Close();
                return false;
            }

            var encoding = new UTF8Encoding(false);
            _client = client;
            _reader = new StreamReader(client.GetStream(), encoding);
            _writer = new StreamWriter(client.GetStream(), encoding) { NewLine = "\n" };
            ConnState = ConnectionState.Connected;
            return true;
        }

        public void Close()
        {
            _reader?.Dispose();
            _writer?.Dispose();
            _client?.Close();
            _reader = null;
            _writer = null;
            _client = null;
            ConnState = ConnectionState.Disconnected;
        }

        public PicdError SendMsg(IPicdMessage message, int timeoutMs)
        {
            if (ConnState != ConnectionState.Connected)
            {
                return PicdError.Communication;
            }

            var fields = new string[message.NumFields];
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i] = message.GetField(i);
            }

            try
            {
                _client.SendTimeout = timeoutMs;
                _writer.WriteLine(string.Join(FieldSeparator.ToString(), fields));
                _writer.Flush();
                return PicdError.Success;
            }
            catch (IOException)
            {
                Close();
                return PicdError.Communication;
            }
        }

        /// <summary>
        /// Reads the next message into response, replacing its fields when it is a PicdMessage.
        /// A timeout or a connection closed by the peer closes the Picd.
        /// </summary>
        public PicdError ReceiveMsg(IPicdMessage response, int timeoutMs)
        {
            if (ConnState != ConnectionState.Connected)
            {
                return PicdError.Communication;
            }

            string line;
            try
            {
                _client.ReceiveTimeout = timeoutMs;
                line = _reader.ReadLine();
            }
            catch (IOException)
            {
                Close();
                return PicdError.Communication;
            }

            if (line == null)
            {
                Close();
                return PicdError.Communication;
            }

            (response as PicdMessage)?.Clear();
            if (line.Length > 0)
            {
                foreach (var field in line.Split(FieldSeparator))
                {
                    response.AddField(field);
                }
            }

            return PicdError.Success;
        }

        public IPicdMessage GetTempCommandMessage()
        {
            _commandMessage.Clear();
            return _commandMessage;
        }

        public IPicdMessage GetTempResponseMessage()
        {
            _responseMessage.Clear();
            return _responseMessage;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
