// Stand-in for the game server: what earlier requests stored, kept in memory for the life of the process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// The world of one server process. Each area's handler file adds its own part (partial).
    /// Handlers run one at a time under a lock on this object.
    /// </summary>
    public partial class ServerState
    {
        public ServerState(TemplateData templates)
        {
            Templates = templates;
            Accounts = new List<Account>();
            Players = new Dictionary<Guid, PlayerState>();
            ServerStatus = new Dictionary<int, int>();
        }

        public TemplateData Templates { get; private set; }

        public List<Account> Accounts { get; private set; }

        public Dictionary<Guid, PlayerState> Players { get; private set; }

        /// <summary>
        /// ServerTagTypes value per ServerId of the ServerList data, as the status list reports it;
        /// a server not set here is reported 0 (open).
        /// </summary>
        public Dictionary<int, int> ServerStatus { get; private set; }

        public Account FindAccountByName(string userName)
        {
            return Accounts.FirstOrDefault(x => x.HasUserNameBound && x.UserName == userName);
        }

        internal string GetStatusList()
        {
            var text = new StringBuilder();
            foreach (var row in Templates.Rows("ServerList"))
            {
                var serverId = (int)TemplateData.Number(row, "serverid");
                int status;
                ServerStatus.TryGetValue(serverId, out status);
                text.AppendFormat("{0}|{1}\n", serverId, status);
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// An account made by register or guest login. A guest has no bound user name and logs in
    /// again by its device id.
    /// </summary>
    public class Account
    {
        public Account()
        {
            Players = new List<PlayerState>();
        }

        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DeviceId { get; set; }
        public bool HasUserNameBound { get; set; }
        public DateTime RegisterTime { get; set; }

        /// <summary>
        /// An account may hold several roles (a merged server's), listed on the role-merge screen.
        /// </summary>
        public List<PlayerState> Players { get; private set; }

        public UserEntity ToUserEntity()
        {
            var entity = UserEntity.CreateUserEntityForNet();
            entity.Id = Id;
            entity.UserName = UserName;
            entity.NickName = UserName;
            entity.RegisterTime = RegisterTime;
            entity.IsActivated = true;
            entity.HasUserNameBound = HasUserNameBound;
            return entity;
        }
    }

    /// <summary>
    /// One role: the shared player entity the client is sent, plus what each area keeps beside it.
    /// </summary>
    public partial class PlayerState
    {
        public PlayerState(PlayerEntity entity)
        {
            Entity = entity;
        }

        public PlayerEntity Entity { get; private set; }
    }

    /// <summary>
    /// The user and player of one TCP connection, set by login and by selecting or creating a player.
    /// </summary>
    public class Session
    {
        public Session(ServerState state)
        {
            State = state;
        }

        public ServerState State { get; private set; }

        public Account User { get; set; }

        public PlayerState Player { get; set; }
    }
}
