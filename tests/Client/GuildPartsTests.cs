/*
 * Builds the UI_Guild prefab from Resources under the UI root and adds the shop, donate popup and
 * join popup components by hand, initializing and resetting each before clicking through it with
 * GameDriver. The guild itself is written into the in-process server state under its lock, where
 * the president is later swapped to test refusals. Checks read labels and tips on screen and
 * compare the client's MyGuild with the server's guild entity. The theory builds a lone MemberRow
 * for each set of flags, checks which children are active and what its two callbacks report, and
 * destroys it afterwards.
 */
using System;
using Assets.Scripts.UI.Guild;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using UnityEngine;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The guild parts whose screen (UI_Guild) is not in the code, set up as that screen would, the
    /// way examples/Parts drives them.
    /// </summary>
    [Collection("OperatorBase")]
    public class GuildPartsTests
    {
        private const string Screen = GameDriver.Root + "UI_Guild/";
        private const string Shop = Screen + "GuildShop/Main/";
        private const string Join = Screen + "JoinPrerequsitePopup/";
        private const string Box = GameDriver.Root + "MessageBox/";
        private const string Tip = GameDriver.Root + "TipBox/Label";

        [Fact]
        public void APresidentBuysInTheGuildShopAndSetsTheJoinCondition()
        {
            var game = GameDriver.Start();
            game.Click(GameDriver.Root + "UI_Login/FastLogin/btnEnterGame");
            // The enter-game step leaves a message box open; cancelling it frees the main menu for
            // the clicks below.
            game.Click(Box + "BtnCancel");
            // The stand-in founds no guild: one is stored with the player as president.
            var guild = GuildEntity.CreateForNet();
            PlayerEntity player;
            lock (game.Server.State)
            {
                // The server entity of the player the client is playing, looked up by the client's
                // current player id.
                player = game.Server.State.Players[ClientApplication.Instance.CurrentPlayer.Id].Entity;
                guild.Id = Guid.NewGuid();
                guild.Name = "Dawn";
                guild.PresidentId = player.Id;
                game.Server.State.Guilds.Add(guild.Id, guild);
                player.GuildId = guild.Id;
                player.GuildContribution = 400;
            }
            // Selecting the player again makes the client load the edited entity; Settle lets
            // those answers come in before the menu is used.
            GameManager.Instance.PlayerLogic.SelectPlayer(player.Id, null);
            game.Host.Settle();
            // The guild button makes the client fetch the guild, which MyGuild then holds.
            game.Click(GameDriver.Root + "UI_MainMenu/ButtonBattlegroups");
            Assert.Equal("Dawn", GameManager.Instance.GuildLogic.MyGuild.Name);

            // Named and parented under the UI root so the full paths in the constants above find
            // its objects.
            var screen = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI_Guild"));
            screen.name = "UI_Guild";
            screen.transform.parent = GameObject.Find(UnityHost.Host.UIRootPath).transform;
            var shop = screen.transform.Find("GuildShop").gameObject.AddComponent<GuildShop>();
            for (var i = 0; i < 3; i++)
                shop.transform.Find("Main/Grid/Item" + i).gameObject.AddComponent<GuildShopItem>();
            shop.InitializeComponents(screen.transform.Find("DonatePopup").gameObject.AddComponent<GuildDonatePopup>());
            shop.ResetForm();
            // After ResetForm the shop shows the 400 contribution and two goods rows; Item2 is no
            // longer found.
            Assert.Equal("400", game.Label(Shop + "lblDonationPoint"));
            Assert.Equal("X2", game.Label(Shop + "Grid/Item1/btnEntry/lblNum"));
            Assert.False(game.Exists(Shop + "Grid/Item2"));

            var inventory = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count;
            // Item1 gives two daldedors for 300 contribution: 400 - 300 leaves 100, and the depot
            // grows by 2.
            game.Click(Shop + "Grid/Item1/btnBuy");
            Assert.Equal("你确认花费300点贡献兑换 Daldedor 2 2只吗？", game.Label(Box + "Content"));
            game.Click(Box + "BtnConfirm");
            Assert.Equal("100", game.Label(Shop + "lblDonationPoint"));
            Assert.Equal(inventory + 2, ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count);
            // A second buy with 100 left is refused and the server's contribution stays at 100.
            game.Click(Shop + "Grid/Item1/btnBuy");
            game.Click(Box + "BtnConfirm");
            Assert.Equal("GuildContributionNotEnough", game.Label(Tip));
            game.Wait(2);
            Assert.Equal(100ul, player.GuildContribution);

            var join = screen.transform.Find("JoinPrerequsitePopup").gameObject.AddComponent<JoinPrerequsitePopup>();
            join.InitializeComponents();
            join.ResetForm();
            // "1.5" is not taken as a fight point value and the popup reports it with a tip.
            game.Type(Join + "Input", "1.5");
            game.Click(Join + "btnOK");
            Assert.Equal("请输入有效的战斗力数值", game.Label(Tip));
            game.Wait(2);
            // Only the president may set it; a refusal leaves the popup and the guild as they were.
            lock (game.Server.State) guild.PresidentId = Guid.NewGuid();
            game.Type(Join + "Input", "5000");
            game.Click(Join + "btnOK");
            Assert.Equal("PlayerNotHasRight", game.Label(Tip));
            game.Wait(2);
            // The refused change leaves the client's limit at 0.
            Assert.Equal(0u, GameManager.Instance.GuildLogic.MyGuild.JoinInFightPointLimit);
            lock (game.Server.State) guild.PresidentId = player.Id;
            // The input still holds 5000; with the player president again the change goes through,
            // the hint goes away and both client and server hold 5000.
            game.Click(Join + "btnOK");
            Assert.False(game.Exists(Join + "lblHint"));
            Assert.Equal(5000u, GameManager.Instance.GuildLogic.MyGuild.JoinInFightPointLimit);
            Assert.Equal(5000u, guild.JoinInFightPointLimit);

            // A player whose guild is gone loses it at the next fetch.
            lock (game.Server.State) game.Server.State.Guilds.Remove(guild.Id);
            game.Click(GameDriver.Root + "UI_MainMenu/ButtonBattlegroups");
            Assert.Null(GameManager.Instance.GuildLogic.MyGuild);
            // The player's guild id is cleared to Guid.Empty along with MyGuild.
            Assert.Equal(Guid.Empty, ClientApplication.Instance.CurrentPlayer.GuildId);
        }

        /// <summary>
        /// In these rows the toggle is hidden only in position change mode without kick rights; the
        /// PositionChange group follows the mode, and its buttons follow canPromote and canRevoke.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, false, true, false)]
        [InlineData(false, false, false, false, false, true)]
        [InlineData(true, true, true, false, true, true)]
        [InlineData(true, true, false, true, false, true)]
        public void AMemberRowOffersOnlyTheActionsItsScreenAllows(bool positionChangeMode, bool canKick, bool canPromote, bool canRevoke,
            bool singleSelection, bool toggleShown)
        {
            ClientGame.NewPlayer(20);
            var row = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MemberRow"))).AddComponent<GuildMemberListItem>();
            try
            {
                row.InitializeComponents(null);
                var member = BasePlayerEntity.CreateForNet();
                member.Id = Guid.NewGuid();
                string reported = null;
                // Each callback writes whether the id matched plus its flag, e.g. "True False", so
                // a call is seen along with its values.
                row.PositionChangeClicked = (id, promote) => reported = (id == member.Id) + " " + promote;
                row.SelectionChanged = (id, selected) => reported = (id == member.Id) + " " + selected;
                row.SetData(BasePlayer.FromServer(member), GuildOperations.Positions.Member, false, true, positionChangeMode,
                    canKick, canPromote, canRevoke, singleSelection);
                // SetData reports through neither callback.
                Assert.Null(reported);

                Assert.Equal(toggleShown, row.transform.Find("Toggle").gameObject.activeInHierarchy);
                Assert.Equal(positionChangeMode, row.transform.Find("PositionChange").gameObject.activeInHierarchy);
                Assert.Equal(canPromote, row.transform.Find("PositionChange/btnPromote").gameObject.activeInHierarchy);
                Assert.Equal(canRevoke, row.transform.Find("PositionChange/btnRevoke").gameObject.activeInHierarchy);
                // Revoke reports "True False" (this member, no promote) only in position change
                // mode; otherwise nothing is reported.
                row.OnRevokeClicked();
                Assert.Equal(positionChangeMode ? "True False" : null, reported);

                // A click on a row that can be kicked selects it; any other opens the player's
                // details (a screen not in the code) and reports nothing.
                reported = null;
                // SendMessage calls the row's OnClick method as a click on it would.
                row.gameObject.SendMessage("OnClick");
                Assert.Equal(canKick ? "True True" : null, reported);

                // A row reused for another member takes that member's selection without reporting
                // it (the toggle now holds canKick).
                reported = null;
                // The new member has a default id and selection set to !canKick, and SetData must
                // still report nothing.
                row.SetData(BasePlayer.FromServer(BasePlayerEntity.CreateForNet()), GuildOperations.Positions.Member, !canKick, true,
                    positionChangeMode, canKick, canPromote, canRevoke, singleSelection);
                Assert.Null(reported);
            }
            finally
            {
                // Destroys the row even when an assertion fails, so it does not stay in the scene
                // for the next test.
                UnityEngine.Object.Destroy(row.gameObject);
            }
        }
    }
}
