/*
 * Registers a new account through the login screen, then edits that account's role in the
 * in-process server state under its lock, and starts the game again with the same PlayerPrefs so
 * the next entry loads those edits. The long test then clicks through the team, depot and skill
 * screens, checking label texts, red-tip markers read from the host's screen printout, and the
 * server entity after each step. The theories check the client logic rules behind those screens on
 * a player from ClientGame.NewPlayer, using helpers that build server entities and convert them
 * with FromServer. The collection attribute keeps these tests on the single game the process owns.
 */
using System;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Xunit;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The team screen from the main menu: the team and its slots, the player's equipment and
    /// skills, through the screens it opens to pick a daldedor or a piece and to learn a skill, and
    /// the rules it rests on.
    /// </summary>
    [Collection("OperatorBase")]
    public class EquipTeamJobTests
    {
        /// <summary>
        /// Path prefixes under GameDriver.Root: Click, Type and Label take full object paths, so
        /// each path in the tests is one of these prefixes plus an object's relative name.
        /// </summary>
        private const string Login = GameDriver.Root + "UI_Login/";
        private const string Popup = Login + "LoginRegister/LoginWindow/Container/";
        private const string Fields = Popup + "LoginRegisterWindow/";
        private const string Team = GameDriver.Root + "UI_EquipTeam/";
        private const string Cells = Team + "TeamPanel/uwci/";
        private const string Equips = Team + "PlayerPanel/Middle/";
        private const string Buttons = Team + "DaldedorPanel/DaldedorBtnTable/";
        private const string Depot = GameDriver.Root + "UI_Depot/Grid/";
        private const string Pieces = GameDriver.Root + "UI_PlayerEquipmentGroup/Grid/";
        private const string Skills = GameDriver.Root + "UI_PlayerSkill/Grid/";

        /// <summary>
        /// The GameManager singleton, used by the theories to reach the logic objects they check.
        /// </summary>
        private static GameManager Game
        {
            get { return GameManager.Instance; }
        }

        [Fact]
        public void ATeamIsFilledAndDressedFromTheTeamScreen()
        {
            // Start without keepPrefs gives a loaded login screen with fresh PlayerPrefs, so no
            // saved account is offered.
            var game = GameDriver.Start();
            // The server keeps accounts across tests in the process, so each run registers under a
            // new name.
            var name = GameDriver.NewUserName();
            game.Click(Login + "FastLogin/FirstLogin/btnFirstLoginRegister");
            game.Click(GameDriver.Root + "MessageBox/BtnConfirm");
            game.Type(Fields + "UserNameInputZone/txtUserName", name);
            game.Type(Fields + "PasswordInputZone/txtPassword", "secret1");
            game.Type(Fields + "PasswordVerifyZone/txtPassword2", "secret1");
            game.Click(Popup + "RegisterWindowButtons/btnRegister");
            game.Click(Login + "FastLogin/btnEnterGame");
            // The role as later play leaves it: level 10 (two team slots), two more daldedors and
            // two pieces with stats in the bag; the game reads it at the next entry.
            var entity = game.Server.State.Accounts.Single(x => x.UserName == name).Players.Single().Entity;
            DaldedorEntity second, third;
            PlayerEquipmentEntity head, hand;
            lock (game.Server.State)
            {
                entity.Level = 10;
                second = NewDaldedor("daldedor002");
                third = NewDaldedor("daldedor003");
                // Head piece: fight point 50, hp 30; hand piece: fight point 5, hp 10. The checks
                // below rely on these numbers, e.g. hp 10 after the hand piece and 10 + 30 = 40
                // after the head piece.
                head = NewEquipment("equip001", 50, 30);
                hand = NewEquipment("equip002", 5, 10);
                foreach (var daldedor in new[] { second, third })
                    entity.DaldedorInventoryEntity.AddDaldedor(daldedor.Id, daldedor);
                foreach (var equipment in new[] { head, hand })
                    entity.PlayerEquipmentInventory.AddEquipment(equipment.Id, equipment, PlayerEquipmentChangeReason.FightLoot);
            }
            // The role's only starting team daldedor, kept to check its lock flag at the end.
            var first = entity.FightDaldedors.Single();
            // Restarting with keepPrefs leaves the saved account, so the fast-login button enters
            // as this user and the edited role is read.
            game = GameDriver.Start(true);
            game.Click(Login + "FastLogin/btnEnterGame");
            game.Click(GameDriver.Root + "UI_MainMenu/ButtonTeam");

            // Level 10 marks slot 1 as open but not slot 2 (as in the slot theory below), and both
            // empty parts with a piece in the bag carry a red tip.
            Assert.Equal("Lv.1", game.Label(Cells + "Item0/LblLevel"));
            Assert.Equal("LV 10", game.Label(Team + "TeamPanel/PlayerLevelUILabel"));
            Assert.True(Marked(game, Cells + "Item1/NormalTip"));
            Assert.False(Marked(game, Cells + "Item2/NormalTip"));
            Assert.True(Marked(game, Equips + "Item2/RedTip"));
            Assert.True(Marked(game, Equips + "Item9/RedTip"));
            Assert.True(Marked(game, Team + "PlayerInfoPanel/BtnSkillGameObject/BtnSkillRedTip"));

            // A piece picked for its empty part is put on; one for a part worn is refused.
            game.Click(Equips + "Item9");
            // The picker opened from Item9 lists the hand piece (hp 10), so Item9 is the hand
            // part.
            Assert.Equal("生命+10", game.Label(Pieces + "Item0/LblAttribute"));
            game.Click(Pieces + "Item0");
            Assert.Equal("+0", game.Label(Equips + "Item9/LblLevel"));
            Assert.True(Shows(game, "AttributeTipBox", "生命+10"));
            Assert.False(Marked(game, Equips + "Item9/RedTip"));
            // The stats and the menu's fight point follow at once (10 hp make 2 points).
            Assert.StartsWith("生命: 10\n", game.Label(Team + "PlayerInfoPanel/TeamInfo1UILabel"));
            Assert.Equal("2", game.Label(GameDriver.Root + "UI_MainMenu/LblFightPoint"));
            // The server entity holds the hand piece, so the put-on reached the server and did not
            // change only the screen.
            Assert.Equal(hand.Id, entity.PlayerEquipments[PlayerEquipmentPart.Hand].Id);

            // Auto-dress puts the head piece on the still empty head part, which raises hp from 10
            // to 40.
            game.Click(Team + "PlayerInfoPanel/BtnAutoDressGameObject");
            Assert.True(Shows(game, "TipBox", "一键换装成功!"));
            Assert.Equal("+0", game.Label(Equips + "Item2/LblLevel"));
            Assert.StartsWith("生命: 40\n", game.Label(Team + "PlayerInfoPanel/TeamInfo1UILabel"));
            Assert.False(Marked(game, Equips + "Item2/RedTip"));
            Assert.Equal(head.Id, entity.PlayerEquipments[PlayerEquipmentPart.Head].Id);

            game.Click(Equips + "Item2");
            game.Click(Pieces + "Item0");
            // With the head part filled, the pick is refused and the tip shows the error code's
            // name as it stands; the server keeps the same head piece.
            Assert.True(Shows(game, "TipBox", "HasEquipmentInThisPart"));
            Assert.Equal(head.Id, entity.PlayerEquipments[PlayerEquipmentPart.Head].Id);

            // A daldedor in place of the first, still the one shown after a tap on the open slot
            // is put off, then one into the open slot.
            game.Click(Cells + "Item0");
            Assert.Equal("Daldedor 1", game.Label(Team + "DaldedorInfoPanel/DaldedorInfo/LblName"));
            Assert.Equal("替换", game.Label(Buttons + "BtnReplace/DaldedorBtnReplaceUILabel"));
            // Tapping the open slot opens the depot; closing it must leave slot 0's daldedor as
            // the one shown, so Replace still acts on it.
            game.Click(Cells + "Item1");
            game.Click(GameDriver.Root + "UI_Depot/BtnClose");
            game.Click(Buttons + "BtnReplace");
            game.Click(Depot + "Item2/Texture");
            Assert.True(Shows(game, "TipBox", "成功替换上阵"));
            Assert.Equal("Daldedor 3", game.Label(Team + "DaldedorInfoPanel/DaldedorInfo/LblName"));
            // Replacing takes the first daldedor out of the team rather than adding a second.
            Assert.Equal(new[] { third.Id }, entity.FightDaldedors);

            game.Click(Cells + "Item1");
            Assert.Equal("Daldedor 2", game.Label(Depot + "Item1/Name"));
            game.Click(Depot + "Item1/Texture");
            Assert.Equal("Lv.1", game.Label(Cells + "Item1/LblLevel"));
            Assert.False(Marked(game, Cells + "Item1/NormalTip"));
            // The team list follows slot order: the replacement in slot 0, the new one in slot 1.
            Assert.Equal(new[] { third.Id, second.Id }, entity.FightDaldedors);

            game.Click(Team + "TeamPanel/PlayerIconUITexture");
            game.Click(Team + "PlayerInfoPanel/BtnSkillGameObject");
            // Opening the skill screen clears its red tip on the team screen.
            Assert.False(Marked(game, Team + "PlayerInfoPanel/BtnSkillGameObject/BtnSkillRedTip"));
            // The player's own skill, learned and raised a level.
            Assert.Equal("学习", game.Label(Skills + "Item0/BtnLearn/Label"));
            // The first click learns the skill at level 1, the second raises it to level 2; both
            // are paid in gold.
            game.Click(Skills + "Item0/BtnLearn");
            game.Click(Skills + "Item0/BtnLearn");
            Assert.Equal("Lv.2", game.Label(Skills + "Item0/LblLevel"));
            Assert.Equal("800", game.Label(GameDriver.Root + "UI_MainMenu/GoldUILabel"));
            // The server records the player skill at level 2 under its template id.
            Assert.Equal(2, entity.PlayerSkills["skill005"]);
            game.Click(GameDriver.Root + "UI_PlayerSkill/BtnClose");

            // A daldedor browsed in the depot is locked and unlocked for the trade.
            game.Click(Team + "BtnClose");
            game.Click(GameDriver.Root + "UI_MainMenu/ButtonPet");
            game.Click(Depot + "Item0/Texture");
            // Reached from the main menu's pet button, the same button reads as lock instead of
            // replace and acts on the first daldedor.
            Assert.Equal("锁定", game.Label(Buttons + "BtnReplace/DaldedorBtnReplaceUILabel"));
            game.Click(Buttons + "BtnReplace");
            Assert.True(entity.DaldedorInventoryEntity.Daldedors[first].ForbiddenWonder);
            Assert.Equal("解锁", game.Label(Buttons + "BtnReplace/DaldedorBtnReplaceUILabel"));
            // A second click toggles ForbiddenWonder back off on the server entity.
            game.Click(Buttons + "BtnReplace");
            Assert.False(entity.DaldedorInventoryEntity.Daldedors[first].ForbiddenWonder);
        }

        /// <summary>
        /// Both checks must agree for each row. Slot 0 is closed at level 4 and open at 5, so its
        /// limit is exactly 5. Slot 1 is open by level 10, slot 2 still closed at 10, and slot 5
        /// open by 30.
        /// </summary>
        [Theory]
        [InlineData(4, 0, false)]
        [InlineData(5, 0, true)]
        [InlineData(10, 1, true)]
        [InlineData(10, 2, false)]
        [InlineData(30, 5, true)]
        public void TeamSlotsOpenAtTheLevelTheScreenChecks(byte level, byte slot, bool open)
        {
            ClientGame.NewPlayer(level);

            Assert.Equal(open, Game.PlayerLogic.IsTeamSlotUnLocked(slot));
            Assert.Equal(open, Game.DepotLogic.TeamSlotLimitedLevel(slot) <= level);
        }

        /// <summary>
        /// Rows: an empty head part with equip001 in the bag counts as better; equip002 (the hand
        /// piece) does not, since it is for another part. Against a worn piece of 20, a piece of 20
        /// is not better and 21 is: the comparison is strict.
        /// </summary>
        [Theory]
        [InlineData(null, "equip001", 1u, true)]
        [InlineData(null, "equip002", 1u, false)]
        [InlineData(20u, "equip001", 20u, false)]
        [InlineData(20u, "equip001", 21u, true)]
        public void ABetterPieceIsOneForAnEmptyPartOrStrongerThanTheOneWorn(uint? worn, string inBag, uint fightPoint, bool better)
        {
            var player = ClientGame.NewPlayer(10);
            // The worn piece is a head equip001 put on through AddPlayerEquipment; its fight point
            // change output goes unused.
            if (worn.HasValue)
            {
                int detaFightPoint;
                Game.PlayerEquipmentLogic.AddPlayerEquipment(player.PlayerEquipmentInventory,
                    AddEquipment(player, "equip001", worn.Value), PlayerEquipmentPart.Head, out detaFightPoint);
            }
            AddEquipment(player, inBag, fightPoint);

            Assert.Equal(better, Game.PlayerLogic.ExistBetterEquip(PlayerEquipmentPart.Head));
        }

        /// <summary>
        /// Rows: slot 2 of daldedor001 holds no skill; level 10 is the top; at level 1 the next
        /// level needs 200 money and one item002 (199 fails, 200 with no item fails on items); at
        /// level 0, 150 money is still short.
        /// </summary>
        [Theory]
        [InlineData(2, 1, 1000ul, 1, GameErrorCode.ThisSlotNotContainSkill)]
        [InlineData(0, 10, 1000ul, 1, GameErrorCode.SkillHasReachMax)]
        [InlineData(0, 1, 199ul, 1, GameErrorCode.GameMoneyIsNotEnough)]
        [InlineData(0, 0, 150ul, 1, GameErrorCode.GameMoneyIsNotEnough)]
        [InlineData(0, 1, 200ul, 0, GameErrorCode.ItemNotEnough)]
        [InlineData(0, 1, 200ul, 1, GameErrorCode.Ok)]
        public void ADaldedorSkillLevelsUpBelowItsTopForTheMoneyAndItemsOfTheNextLevel(byte slot, byte skillLevel, ulong money, int items, GameErrorCode expected)
        {
            var player = ClientGame.NewPlayer(10);
            player.GameMoney = money;
            if (items > 0) player.ItemInventory.AddItem("item002", items);
            var daldedor = AddDaldedor(player, "daldedor001", 1);
            // NewDaldedor gives six skill levels, so any slot from 0 to 5 can be set even where
            // the template has no skill.
            daldedor.SkillLevels[slot] = skillLevel;

            Assert.Equal(expected, Game.DaldedorLogic.CanLevelUpSkill(daldedor, slot));
        }

        /// <summary>
        /// Rows: daldedor002 at level 10 is already at its current top; daldedor001 must reach the
        /// evolve level of 10 set below; it needs two consumed daldedors, 500 money and one
        /// item002, checked in that order as each row fixes only the one before.
        /// </summary>
        [Theory]
        [InlineData("daldedor002", 10, 2, 1000ul, 1, GameErrorCode.DaldedorLevelGetCurrentMax)]
        [InlineData("daldedor001", 9, 2, 1000ul, 1, GameErrorCode.NotRearchEvolveLimitedLevel)]
        [InlineData("daldedor001", 10, 1, 1000ul, 1, GameErrorCode.EvovleCountNotEnough)]
        [InlineData("daldedor001", 10, 2, 499ul, 1, GameErrorCode.GameMoneyIsNotEnough)]
        [InlineData("daldedor001", 10, 2, 500ul, 0, GameErrorCode.ItemNotEnough)]
        [InlineData("daldedor001", 10, 2, 500ul, 1, GameErrorCode.Ok)]
        public void ADaldedorEvolvesAtItsLevelWithTheDaldedorsMoneyAndItemsItsFormAsks(string templateId, byte level, int consumed, ulong money, int items, GameErrorCode expected)
        {
            // The core setting passed here sets the evolve level to 10; player level 20 keeps the
            // player's own level out of the way.
            var player = ClientGame.NewPlayer(20, new CoreSettingEntity { DaldedorEvolveLevelLimited = 10 });
            player.GameMoney = money;
            if (items > 0) player.ItemInventory.AddItem("item002", items);
            var daldedor = AddDaldedor(player, templateId, level);
            // The daldedors to consume are fresh level-1 daldedor002s in the same inventory.
            var consume = Enumerable.Range(0, consumed).Select(x => AddDaldedor(player, "daldedor002", 1)).ToList();

            Assert.Equal(expected, Game.DaldedorLogic.CanEvolve(daldedor, consume));
        }

        /// <summary>
        /// Builds a server daldedor, converts it to the client type, sets its level after
        /// conversion and adds it to the player's depot under its id.
        /// </summary>
        private static ClientDaldedor AddDaldedor(Player player, string templateId, byte level)
        {
            var daldedor = ClientDaldedor.FromServer(NewDaldedor(templateId));
            daldedor.Level = level;
            player.DaldedorInventory.AddDaldedor(daldedor.Id, daldedor);
            return daldedor;
        }

        /// <summary>
        /// Builds a client piece from a server one with hp 1, since only the fight point matters to
        /// the comparison, and puts it in the bag as fight loot.
        /// </summary>
        private static PlayerEquipment AddEquipment(Player player, string templateId, uint fightPoint)
        {
            var equipment = PlayerEquipment.FromServer(NewEquipment(templateId, fightPoint, 1));
            player.PlayerEquipmentInventory.AddEquipment(equipment.Id, equipment, PlayerEquipmentChangeReason.FightLoot);
            return equipment;
        }

        /// <summary>
        /// True when the screen printout has the box's label line with exactly this text, e.g.
        /// Shows(game, "TipBox", "x") looks for ".../TipBox/Label  \"x\"\n"; the closing quote and
        /// newline stop a longer label from matching.
        /// </summary>
        private static bool Shows(GameDriver game, string box, string text)
        {
            return game.Screen().Contains(GameDriver.Root + box + "/Label  \"" + text + "\"\n");
        }

        /// <summary>
        /// A marker counts as shown when the printout lists its path with a sprite named after the
        /// path's last segment, e.g. ".../Item9/RedTip  sprite=RedTip\n"; without that line it
        /// returns false.
        /// </summary>
        private static bool Marked(GameDriver game, string path)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            return game.Screen().Contains(path + "  sprite=" + name + "\n");
        }

        /// <summary>
        /// A level-1 server daldedor with a new id and six skill slots each at level 1.
        /// </summary>
        private static DaldedorEntity NewDaldedor(string templateId)
        {
            var daldedor = DaldedorEntity.CreateForNet();
            daldedor.Id = Guid.NewGuid();
            daldedor.TemplateId = templateId;
            daldedor.Level = 1;
            daldedor.SkillLevels = Enumerable.Repeat((byte)1, 6).ToList();
            return daldedor;
        }

        /// <summary>
        /// A server piece with a new id, the given base fight point and one fixed hp attribute of
        /// the given value.
        /// </summary>
        private static PlayerEquipmentEntity NewEquipment(string templateId, uint fightPoint, ushort hp)
        {
            var equipment = PlayerEquipmentEntity.CreateForNet();
            equipment.Id = Guid.NewGuid();
            equipment.TemplateId = templateId;
            equipment.BaseFightPoint = fightPoint;
            equipment.AddFixedAttribute(FightAttributeTypes.Hp, hp, 0);
            return equipment;
        }
    }
}
