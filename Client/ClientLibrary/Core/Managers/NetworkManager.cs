namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;

    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Networking;
    using Dalnolio.Daldedor.ClientLibrary.Templates;
    using Dalnolio.Daldedor.ServerClientShared.Net;

    /// <summary>
    /// The connection to the chosen game server and the networking objects that talk over it.
    /// Requests go one at a time over one TCP connection, which is the session: the server keeps
    /// the logged-in user and player for as long as it stays open.
    /// </summary>
    public class NetworkManager : SingletonMonoBehaviourBase<NetworkManager>
    {
        private readonly object _connectionLock = new object();
        private readonly SemaphoreSlim _sendGate = new SemaphoreSlim(1, 1);
        private TcpClient _connection;

        private NetworkManager()
        {
        }

        protected override void OnAwake()
        {
            User = new UserNetworking();
            SeaWar = new SeawarNetworking();
            CountryWar = new CountryWarNetworking();
            Fight = new FightNetworking();
            Player = new PlayerNetworking();
            PlayerSkill = new PlayerSkillNetworking();
            ClientApplication = new ClientApplicationNetworking();
            Daldedor = new DaldedorNetworking();
            Backpack = new BackpackNetworking();
            Activity = new ActivityNetworking();
            Arena = new ArenaNetworking();
            Guild = new GuildNetworking();
            PlayerEquipment = new PlayerEquipmentNetworking();
            RankList = new RankListNetworking();
            Recharge = new RechargeNetworking();
            RequestTimeout = TimeSpan.FromSeconds(15);
        }

        public UserNetworking User { get; private set; }

        public SeawarNetworking SeaWar { get; private set; }

        public CountryWarNetworking CountryWar { get; private set; }

        public FightNetworking Fight { get; private set; }

        public PlayerNetworking Player { get; private set; }

        public PlayerSkillNetworking PlayerSkill { get; private set; }

        public ClientApplicationNetworking ClientApplication { get; private set; }

        public DaldedorNetworking Daldedor { get; private set; }

        public BackpackNetworking Backpack { get; private set; }

        public ActivityNetworking Activity { get; private set; }

        public ArenaNetworking Arena { get; private set; }

        public GuildNetworking Guild { get; private set; }

        public PlayerEquipmentNetworking PlayerEquipment { get; private set; }

        public RankListNetworking RankList { get; private set; }

        public RechargeNetworking Recharge { get; private set; }

        /// <summary>
        /// The server requests go to; set by ChangeServer.
        /// </summary>
        public ServerListTemplate CurrentServerTemplate { get; private set; }

        public int GameServerId
        {
            get { return CurrentServerTemplate == null ? 0 : CurrentServerTemplate.ServerId; }
        }

        /// <summary>
        /// The server whose greeting set the core settings in use; 0 before any greeting.
        /// </summary>
        public int CoreSettingProviderServerId { get; internal set; }

        public bool IsCurrentServerAllowConnect { get; internal set; }

        public bool IsCurrentServerAllowNewUserConnect { get; internal set; }

        /// <summary>
        /// While set, each networking class answers its own requests (GetFakeResponseBodyForTest)
        /// and nothing is sent.
        /// </summary>
        public bool IsTestMode { get; set; }

        /// <summary>
        /// How long (real time) a request waits for its reply.
        /// </summary>
        public TimeSpan RequestTimeout { get; set; }

        /// <summary>
        /// Later requests go to server; the session (the connection, with its login) ends only
        /// when server is at another address.
        /// </summary>
        public void ChangeServer(ServerListTemplate server)
        {
            if (CurrentServerTemplate != null && server != null && CurrentServerTemplate.ServerUri != server.ServerUri)
                ClearSession();
            CurrentServerTemplate = server;
        }

        /// <summary>
        /// Closes the connection; the next request opens a new one, as a new session.
        /// </summary>
        public void ClearSession()
        {
            lock (_connectionLock)
            {
                if (_connection != null)
                    _connection.Close();
                _connection = null;
            }
        }

        /// <summary>
        /// Sends request to the current server (ServerUri tcp://host:port) and reads its reply,
        /// off the main thread. A failure closes the connection and faults the task.
        /// </summary>
        internal Task<Packet> SendAsync(Packet request)
        {
            var server = CurrentServerTemplate;
            var bytes = request.ToBytes();
            return Task.Run(async () =>
            {
                await _sendGate.WaitAsync();
                try
                {
                    var stream = await GetConnectionStreamAsync(new Uri(server.ServerUri));
                    await stream.WriteAsync(bytes, 0, bytes.Length);
                    var header = new byte[Packet.HeaderLength];
                    await ReadFullyAsync(stream, header, 0, header.Length);
                    var size = Packet.ReadPacketSize(header, 0);
                    var buffer = new byte[Math.Max(size, Packet.HeaderLength)];
                    Buffer.BlockCopy(header, 0, buffer, 0, header.Length);
                    await ReadFullyAsync(stream, buffer, header.Length, buffer.Length - header.Length);
                    return Packet.Unpack(buffer, 0, buffer.Length, false);
                }
                catch
                {
                    ClearSession();
                    throw;
                }
                finally
                {
                    _sendGate.Release();
                }
            });
        }

        private async Task<NetworkStream> GetConnectionStreamAsync(Uri serverUri)
        {
            TcpClient connection;
            lock (_connectionLock)
                connection = _connection;
            if (connection == null)
            {
                connection = new TcpClient();
                try
                {
                    await connection.ConnectAsync(serverUri.Host, serverUri.Port);
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }
                lock (_connectionLock)
                    _connection = connection;
            }
            return connection.GetStream();
        }

        private static async Task ReadFullyAsync(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                var read = await stream.ReadAsync(buffer, offset, count);
                if (read == 0)
                    throw new IOException("The server closed the connection.");
                offset += read;
                count -= read;
            }
        }

        void OnDestroy()
        {
            ClearSession();
        }
    }
}
