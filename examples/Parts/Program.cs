// An example, not the game's code: it does the part of the screen the first commit does not hold,
// the guild screen (UI_Guild), and no more. It starts the game server stand-in in this process,
// starts the game as the host does and enters as a guest, then sets up the guild parts as their
// screen would, printing what each part shows (labels, tips, message boxes).
using System;
using System.IO;
using System.Linq;
using System.Text;
using Assets.Scripts.UI.Guild;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.Server;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using UnityEngine;
using Host = UnityHost.Host;

namespace Dalnolio.Daldedor.Examples.Parts
{
    public static class Program
    {
        private const string Root = Host.UIRootPath + "/";

        private static Host _host;

        /// <summary>
        /// dotnet run --project examples/Parts: needs 127.0.0.1:20001 and 20002 free (the server
        /// stand-in runs in this process).
        /// </summary>
        public static int Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "Parts-" + Guid.NewGuid().ToString("N") + ".json");
            var server = new GameServer(GameServer.DefaultPort);
            server.Start();
            _host = new Host(false);
            _host.Start();
            _host.RunUntil(() => _host.Label(Root + "UI_Login/lblVersion") != null);
            _host.Settle();
            // A guest, who does not register when asked.
            Click("UI_Login/FastLogin/btnEnterGame");
            Click("MessageBox/BtnCancel");
            Console.WriteLine("Entered the game as " + ClientApplication.Instance.CurrentPlayer.Name);

            Guild(server.State);
            server.Stop();
            return 0;
        }

        private static void Guild(ServerState state)
        {
            Console.WriteLine();
            Console.WriteLine("== The guild parts (their screen, UI_Guild, is not in the code) ==");
            // The stand-in founds no guild (the client sends no such request): one is put into its
            // stored state with the player as president and 400 contribution, as a founding and
            // donations would leave them, and the game selects its player again (its own request)
            // to have them.
            PlayerEntity player;
            lock (state)
            {
                player = state.Players[ClientApplication.Instance.CurrentPlayer.Id].Entity;
                var stored = GuildEntity.CreateForNet();
                stored.Id = Guid.NewGuid();
                stored.GuildULongId = 1;
                stored.Name = "Dawn";
                stored.Level = 1;
                stored.MemberCount = 3;
                stored.PresidentId = player.Id;
                state.Guilds.Add(stored.Id, stored);
                player.GuildId = stored.Id;
                player.GuildContribution = 400;
            }
            GameManager.Instance.PlayerLogic.SelectPlayer(player.Id, null);
            _host.Settle();

            // The main menu's guild button fetches the guild, then would open UI_Guild.
            Click("UI_MainMenu/ButtonBattlegroups");
            var guild = GameManager.Instance.GuildLogic.MyGuild;
            Console.WriteLine("Guild: {0}, president {1}, contribution {2}", guild.Name,
                ClientApplication.Instance.CurrentPlayer.Name, ClientApplication.Instance.CurrentPlayer.GuildContribution);

            // The screen's object, as UIManager puts a loaded prefab under UIRoot.
            var screen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI_Guild"));
            screen.name = "UI_Guild";
            screen.transform.parent = GameObject.Find(Host.UIRootPath).transform;

            Console.WriteLine("-- GuildShop");
            var popup = screen.transform.Find("DonatePopup").gameObject.AddComponent<GuildDonatePopup>();
            popup.gameObject.SetActive(false);
            var shop = screen.transform.Find("GuildShop").gameObject.AddComponent<GuildShop>();
            // The prefab's three shop slots (the editor's work).
            for (var i = 0; i < 3; i++)
                shop.transform.Find("Main/Grid/Item" + i).gameObject.AddComponent<GuildShopItem>();
            shop.InitializeComponents(popup);
            shop.DonationChanged += () => Console.WriteLine("  (the shop tells its screen: contribution changed)");
            shop.ResetForm();
            Show("UI_Guild/GuildShop");
            Click("UI_Guild/GuildShop/Main/Grid/Item1/btnBuy");
            Show("MessageBox");
            Click("MessageBox/BtnConfirm");
            Show("UI_Guild/GuildShop/Main/lblDonationPoint", "TipBox");
            Console.WriteLine("  daldedors now: " + ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count);
            Click("UI_Guild/GuildShop/Main/Grid/Item1/btnBuy");
            Click("MessageBox/BtnConfirm");
            Show("UI_Guild/GuildShop/Main/lblDonationPoint", "TipBox");
            Click("UI_Guild/GuildShop/Main/btnDonate");
            Show("UI_Guild/DonatePopup");

            Console.WriteLine("-- JoinPrerequsitePopup");
            var join = screen.transform.Find("JoinPrerequsitePopup").gameObject.AddComponent<JoinPrerequsitePopup>();
            join.InitializeComponents();
            join.JoinPrerequsiteChanged += () => Console.WriteLine("  (the popup tells its screen: join condition changed)");
            join.ResetForm();
            Show("UI_Guild/JoinPrerequsitePopup");
            Type("UI_Guild/JoinPrerequsitePopup/Input", "lots");
            Click("UI_Guild/JoinPrerequsitePopup/btnOK");
            Show("TipBox");
            Type("UI_Guild/JoinPrerequsitePopup/Input", "5000");
            Click("UI_Guild/JoinPrerequsitePopup/btnOK");
            Console.WriteLine("  popup closed: {0}; the guild's condition: {1}", !join.gameObject.activeSelf, guild.JoinInFightPointLimit);
            join.gameObject.SetActive(true);
            Show("UI_Guild/JoinPrerequsitePopup/lblHint");

            Console.WriteLine("-- GuildMemberListItem");
            MemberRows(screen, guild);
        }

        /// <summary>
        /// The member list as the screen would have it from the server's member-list reply
        /// (ViewGuildMembersResponse: president, vice presidents, members); the client has no call
        /// for it, so the two other members are made here. The actions a row allows are the
        /// screen's rule: the president may kick and promote a member, kick and revoke a vice
        /// president, and do nothing to himself.
        /// </summary>
        private static void MemberRows(GameObject screen, Guild guild)
        {
            var members = new[]
            {
                BasePlayerEntity.FromIBasePlayerEntity(ClientApplication.Instance.CurrentPlayer),
                Member("Lark", 12, 900), Member("Wren", 8, 250)
            };
            var vicePresidentId = members[1].Id;
            var viewerIsPresident = guild.PresidentId == ClientApplication.Instance.CurrentPlayer.Id;
            for (var i = 0; i < members.Length; i++)
            {
                var member = members[i];
                var position = member.Id == guild.PresidentId ? GuildOperations.Positions.Leader
                    : member.Id == vicePresidentId ? GuildOperations.Positions.AssistLeader : GuildOperations.Positions.Member;
                var row = screen.transform.Find("Members/Grid/Member" + i).gameObject.AddComponent<GuildMemberListItem>();
                row.InitializeComponents(null);
                // No request for a promotion, a demotion or a kick is in the client code: the row
                // reports them to its screen, which is where this ends.
                row.PositionChangeClicked = (id, promote) => Console.WriteLine("  (the row tells its screen: {0} {1})", promote ? "promote" : "revoke", member.Name);
                row.SelectionChanged = (id, selected) => Console.WriteLine("  (the row tells its screen: {0} {1} for kicking)", selected ? "selected" : "unselected", member.Name);
                row.SetData(BasePlayer.FromServer(member), position, false, true, true,
                    viewerIsPresident && position != GuildOperations.Positions.Leader,
                    viewerIsPresident && position == GuildOperations.Positions.Member,
                    viewerIsPresident && position == GuildOperations.Positions.AssistLeader, false);
            }
            Show("UI_Guild/Members");
            Click("UI_Guild/Members/Grid/Member2/PositionChange/btnPromote");
            Click("UI_Guild/Members/Grid/Member1/PositionChange/btnRevoke");
            Click("UI_Guild/Members/Grid/Member2");
            Show("UI_Guild/Members/Grid/Member2/Toggle");
        }

        private static BasePlayerEntity Member(string name, byte level, ulong contribution)
        {
            var member = BasePlayerEntity.CreateForNet();
            member.Id = Guid.NewGuid();
            member.Name = name;
            member.Level = level;
            member.PlayerFightPoint = 100u * level;
            member.GuildContribution = contribution;
            return member;
        }

        private static void Click(string path)
        {
            var error = _host.Click(Root + path);
            if (error != null) Console.WriteLine(error);
        }

        private static void Type(string path, string text)
        {
            var error = _host.Type(Root + path, text);
            if (error != null) Console.WriteLine(error);
        }

        /// <summary>
        /// The host's screen lines under the given paths (relative to UIRoot); a tip shown is then
        /// waited out.
        /// </summary>
        private static void Show(params string[] paths)
        {
            var lines = _host.Screen().Split('\n').Select(x => x.StartsWith(Root, StringComparison.Ordinal) ? x.Substring(Root.Length) : x);
            foreach (var line in lines.Where(x => paths.Any(p => x.StartsWith(p + "/", StringComparison.Ordinal) || x.StartsWith(p + " ", StringComparison.Ordinal))))
                Console.WriteLine("  " + line);
            _host.RunUntil(() => GameObject.Find(Root + "TipBox") == null);
        }
    }
}
