// Stand-in for the game server: answers the client's packets over TCP on 127.0.0.1 from state kept in
// memory, and starts the stand-in for the server-status file server beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dalnolio.Daldedor.ServerClientShared.Net;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// Each request is one packet and gets one packet back with the same command code, the same
    /// identifier and the response body registered for that command. A connection carries any
    /// number of request/answer pairs in turn and keeps its own <see cref="Session"/>.
    /// </summary>
    public class GameServer
    {
        /// <summary>
        /// The port the ServerList data's servers name (tcp://127.0.0.1:20001).
        /// </summary>
        public const int DefaultPort = 20001;

        private readonly object _connectionsLock = new object();
        private readonly List<TcpClient> _connections = new List<TcpClient>();
        private readonly CommandTable _commands;
        private TcpListener _listener;
        private StatusServer _statusServer;
        private Thread _acceptThread;

        public GameServer(int port)
            : this(port, Path.Combine(AppContext.BaseDirectory, "Data", "Templates"))
        {
        }

        /// <summary>
        /// templateDirectory holds the template XML the client reads (Client/Data/Templates); the
        /// server list, players, stages and war zones come from there.
        /// </summary>
        public GameServer(int port, string templateDirectory)
        {
            Port = port;
            State = new ServerState(new TemplateData(templateDirectory));
            _commands = new CommandTable();
        }

        public int Port { get; private set; }

        /// <summary>
        /// The status list the client downloads, as Config's ServerStatusUri names it.
        /// </summary>
        public string StatusUri
        {
            get { return string.Format("http://127.0.0.1:{0}/status/", Port + 1); }
        }

        /// <summary>
        /// Everything earlier requests stored: accounts, players and the war and island state.
        /// </summary>
        public ServerState State { get; private set; }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            _statusServer = new StatusServer(Port + 1, State);
            _statusServer.Start();
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" };
            _acceptThread.Start();
        }

        public void Stop()
        {
            if (_listener == null) return;
            _listener.Stop();
            _listener = null;
            _statusServer.Stop();
            lock (_connectionsLock)
            {
                foreach (var connection in _connections) connection.Close();
                _connections.Clear();
            }
        }

        private void AcceptLoop()
        {
            var listener = _listener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                lock (_connectionsLock) _connections.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "GameServer connection" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            var session = new Session(State);
            try
            {
                var stream = client.GetStream();
                var header = new byte[Packet.HeaderLength];
                while (ReadFully(stream, header, 0, header.Length))
                {
                    var size = Packet.ReadPacketSize(header, 0);
                    if (size < Packet.HeaderLength) break;
                    var buffer = new byte[size];
                    Buffer.BlockCopy(header, 0, buffer, 0, header.Length);
                    if (!ReadFully(stream, buffer, header.Length, size - header.Length)) break;

                    var answer = Answer(session, Packet.Unpack(buffer, 0, size, true)).ToBytes();
                    stream.Write(answer, 0, answer.Length);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (_connectionsLock) _connections.Remove(client);
                client.Close();
            }
        }

        private Packet Answer(Session session, Packet request)
        {
            var command = request.Header.Command;
            PacketBodyBase body;
            lock (State)
            {
                body = _commands.Handle(session, command, request.Body);
            }
            var answer = new Packet(command);
            answer.Header.Identifier = request.Header.Identifier;
            answer.Header.ClientType = request.Header.ClientType;
            answer.Header.StatusCode = ProtocolStatusCodes.Ok;
            answer.SetBody(body);
            return answer;
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                var read = stream.Read(buffer, offset, count);
                if (read == 0) return false;
                offset += read;
                count -= read;
            }
            return true;
        }
    }
}
