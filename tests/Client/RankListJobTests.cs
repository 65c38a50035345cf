/*
 * Drives the client against the test server through GameDriver. It logs in once to create a
 * player, then edits that player's server-side state so he leads every ranking, and logs in again.
 * It then opens the rank screen and checks the first row of each tab. Labels are read by scene
 * paths built from the constants below.
 */
using System.Linq;
using Assets.Scripts.UI.RankList;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The rank lists from the main menu: each tab loads its ranking from the server and shows
    /// its rows.
    /// </summary>
    [Collection("OperatorBase")]
    public class RankListJobTests
    {
        private const string Login = GameDriver.Root + "UI_Login/";
        private const string Menu = GameDriver.Root + "UI_MainMenu/";
        private const string List = GameDriver.Root + "UI_RankList/";
        /// <summary>
        /// Item0 is the top entry of the list, where a first-placed player appears.
        /// </summary>
        private const string Row = List + "WciePlayerList/Item0/";

        [Fact]
        public void EachRankingShowsTheRowsTheServerSent()
        {
            var game = GameDriver.Start();
            game.Click(Login + "FastLogin/btnEnterGame");
            // Dismisses the message box that follows fast login.
            game.Click(GameDriver.Root + "MessageBox/BtnCancel");

            // The player tops every ranking: first place in the arena, the most collected, the
            // strongest daldedor and the most red envelopes sent. He enters again to learn his place.
            var state = game.Server.State;
            var id = ClientApplication.Instance.CurrentPlayer.Id;
            PlayerEntity player;
            DaldedorEntity daldedor;
            // The state is shared with the running server, so it is edited under its lock;
            // Single() requires the new player to own exactly one daldedor.
            lock (state)
            {
                player = state.Players[id].Entity;
                daldedor = player.DaldedorInventoryEntity.Daldedors.Values.Single();
                player.ArenaRank = 1;
                player.PlayerFightPoint = 54321;
                player.GalleryDaldedorCount = 999;
                daldedor.DaldedorFightPoint = 98765;
                state.SentRedEnvelopeCounts[id] = 7;
            }
            // A second start and login fetch the edited values; the player and daldedor objects
            // read above still hold them for building the expected labels.
            game = GameDriver.Start(true);
            game.Click(Login + "FastLogin/btnEnterGame");
            game.Click(GameDriver.Root + "MessageBox/BtnCancel");

            game.Click(Menu + "ButtonRank");
            Assert.Equal("您的排名：1", game.Label(List + "LblMyRanking"));
            Assert.Equal("1", game.Label(Row + "LblRank"));
            Assert.Equal(player.Name, game.Label(Row + "LblName"));
            Assert.Equal("Lv." + player.Level, game.Label(Row + "LblLevel"));
            // The arena row shows TotalFightPoint, not the 54321 set as PlayerFightPoint, so the
            // expected text is built from the entity's total.
            Assert.Equal("战力" + player.TotalFightPoint, game.Label(Row + "LblValue"));
            // No photo uploaded: the avatar icon's blank art.
            var icon = UIRankList.Instance.WciePlayerList.GetChildItem(0).transform.GetComponentsInChildren<UIRankListEntry>().Single().Icon;
            Assert.Equal(player.AvatarIconId, icon.mainTexture.name);

            // The daldedor tab has no own-ranking label, and its row shows the daldedor's name and
            // level with the 98765 fight point set above.
            game.Click(List + "TglPetForce");
            Assert.Null(game.Label(List + "LblMyRanking"));
            Assert.Equal("Daldedor 1", game.Label(Row + "LblName"));
            Assert.Equal("Lv." + daldedor.Level, game.Label(Row + "LblLevel"));
            Assert.Equal("战力98765", game.Label(Row + "LblValue"));

            game.Click(List + "TglMapCollection");
            Assert.Equal(player.Name, game.Label(Row + "LblName"));
            Assert.Equal("收集999只", game.Label(Row + "LblValue"));

            game.Click(List + "TglRedEnvelope");
            Assert.Equal(player.Name, game.Label(Row + "LblName"));
            Assert.Equal("红包7个", game.Label(Row + "LblValue"));

            // Going back to the arena tab brings back the own-ranking label; the screen dump then
            // shows which toggles are on.
            game.Click(List + "TglArena");
            Assert.Equal("您的排名：1", game.Label(List + "LblMyRanking"));
            Assert.Equal("战力" + player.TotalFightPoint, game.Label(Row + "LblValue"));
            var screen = game.Screen();
            // The Select yields one flag per tab in the same order as the array, so only TglArena
            // may report toggle=on.
            Assert.Equal(new[] { true, false, false, false }, new[] { "TglArena", "TglPetForce", "TglMapCollection", "TglRedEnvelope" }
                .Select(x => screen.Contains(List + x + "  toggle=on")));
        }
    }
}
