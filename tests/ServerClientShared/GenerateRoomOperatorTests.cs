/*
 * Tests GenerateRoomOperator's checks for creating, joining and cancelling a generate room. The
 * constructor sets the static OperatorBase.CoreSetting and TemplateManager, which are shared by
 * every test in the collection. It builds a level-1 player, a male level-10 daldedor whose last
 * generate was exactly 12 hours before Now, and an empty item inventory. CanCreate wraps
 * CanCreateGenerateRoom and keeps its out values in fields. This lets tests inspect whether an
 * item is used or a count is bought, and for how much. Each test changes one condition at a time
 * from this baseline.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Xunit;

namespace Dalnolio.Daldedor.Tests.ServerClientShared
{
    [Collection("OperatorBase")]
    public class GenerateRoomOperatorTests
    {
        private const string MaleItem = "male-item";
        private static readonly DateTime Now = new DateTime(2015, 6, 1, 10, 0, 0);
        private readonly GenerateRoomOperator _rooms = new GenerateRoomOperator();
        private readonly IPlayerEntity _player;
        private readonly PlayerOperator _playerOperator;
        private readonly IDaldedorEntity _daldedor;
        private readonly DaldedorOperator _daldedorOperator;
        private readonly IItemInventoryEntity _items = ClientEntity.Of<IItemInventoryEntity>(ItemInventoryEntity.CreateForNet());
        private bool _buy;
        private uint _money;
        private bool _useItem;

        public GenerateRoomOperatorTests()
        {
            // RestTimeInHours 12 and GenerateLevelLimited 10 match the daldedor's baseline, so
            // both limits are met exactly; the single template row sells a count for 20 real
            // money.
            OperatorBase.CoreSetting = new CoreSettingEntity { MaleGenerateItem = MaleItem, RestTimeInHours = 12, GenerateLevelLimited = 10 };
            OperatorBase.TemplateManager = new TestTemplateManager()
                .Add(new GenerateCountTemplate { Id = "1", LevelLimited = 1, ConsumeRealMoney = 20 });
            var player = PlayerEntity.CreatePlayerEntityForNet();
            player.Id = Guid.NewGuid();
            player.Level = 1;
            _player = ClientEntity.Of<IPlayerEntity>(player);
            _playerOperator = new PlayerOperator(_player);
            _daldedor = ClientEntity.Of<IDaldedorEntity>(new DaldedorEntity
            {
                Id = Guid.NewGuid(), Level = 10, IsMale = true, CanGenerateDaldedorCount = 1, GenerateDaldedorTime = Now.AddHours(-12)
            });
            _daldedorOperator = new DaldedorOperator(_daldedor);
        }

        private GameErrorCode CanCreate()
        {
            // Now is passed in, so every time check uses the same fixed moment.
            return _rooms.CanCreateGenerateRoom(_playerOperator, _daldedorOperator, _items, out _buy, out _money, out _useItem, Now);
        }

        [Fact]
        public void CreatingARoomChecksThePlayerThenTheDaldedor()
        {
            // Each condition is set wrong, its code asserted, then restored, so the next assert
            // reaches a later check; the order of asserts is the order the operator checks them,
            // ending with the missing item.
            _player.GenerateRoomId = 7;
            Assert.Equal(GameErrorCode.YouHaveEnterOrCreateGenerateRoom, CanCreate());
            _player.GenerateRoomId = 0;

            _player.FightDaldedors.Add(_daldedor.Id);
            Assert.Equal(GameErrorCode.DaldedorIsInFight, CanCreate());
            _player.FightDaldedors.Clear();

            _daldedor.Variant = true;
            Assert.Equal(GameErrorCode.VariantCannotGenerate, CanCreate());
            _daldedor.Variant = false;

            // 11 hours since the last generate is under the 12-hour rest, so the daldedor is
            // locked; exactly 12 hours passes.
            _daldedor.GenerateDaldedorTime = Now.AddHours(-11);
            Assert.Equal(GameErrorCode.DaldedorIsLocked, CanCreate());
            _daldedor.GenerateDaldedorTime = Now.AddHours(-12);

            // Level 9 is one below the limit of 10.
            _daldedor.Level = 9;
            Assert.Equal(GameErrorCode.NotReachTheGenerateLevel, CanCreate());
            _daldedor.Level = 10;

            Assert.Equal(GameErrorCode.ItemNotEnough, CanCreate());
            _items.AddItem(MaleItem, 1, ItemChangeReason.None);
            Assert.Equal(GameErrorCode.Ok, CanCreate());
            Assert.True(_useItem);
            Assert.False(_buy);
        }

        [Fact]
        public void AMissingGenerateCountIsBoughtWithRealMoney()
        {
            // GenerateDaldedorCount 1 equals CanGenerateDaldedorCount 1, so no count is left and
            // one must be bought at the template's 20.
            _daldedor.GenerateDaldedorCount = 1;
            _items.AddItem(MaleItem, 1, ItemChangeReason.None);
            _player.RealMoney = 5;
            // With 5 real money the purchase is refused; CanRealCreateGenerateRoom takes no
            // purchase arguments and reports the missing count instead.
            Assert.Equal(GameErrorCode.RealMoneyIsNotEnough, CanCreate());
            Assert.Equal(GameErrorCode.GenerateCountNotEnough,
                _rooms.CanRealCreateGenerateRoom(_playerOperator, _daldedorOperator, _items, out _useItem, Now));

            _player.RealMoney = 25;
            Assert.Equal(GameErrorCode.Ok, CanCreate());
            Assert.True(_buy);
            Assert.Equal(20u, _money);
            // ResumeResourceForGenerateRoom spends what CanCreate decided: 25 − 20 leaves 5, the
            // bought count raises CanGenerateDaldedorCount from 1 to 2, and the male item goes
            // from 1 to 0.
            _rooms.ResumeResourceForGenerateRoom(_playerOperator, _daldedorOperator, _items, _buy, _money, _useItem);
            Assert.Equal(5u, _player.RealMoney);
            Assert.Equal(2, _daldedor.CanGenerateDaldedorCount);
            Assert.Equal(0, _items.GetItemCount(MaleItem));

            // Only one purchase is on the table.
            _daldedor.GenerateDaldedorCount = 2;
            // The player now holds only 5 real money, yet this code is returned, so the check for
            // a count to buy comes before the money check.
            Assert.Equal(GameErrorCode.NoGenerateCountCanBuy, CanCreate());
        }

        [Fact]
        public void JoiningARoomNeedsTheOtherSexAFreePlaceAndNoOtherRoom()
        {
            _items.AddItem(MaleItem, 1, ItemChangeReason.None);
            var room = new TestGenerateRoom { CreatorId = Guid.NewGuid(), SexInRoom = true };
            // The lambda reruns the join check after each room change, storing its out values in
            // the same fields.
            Func<GameErrorCode> canAdd = () => _rooms.CanAddRequestDaldedor(room, _playerOperator, _daldedorOperator, _items, out _buy, out _money, out _useItem, Now);

            // The daldedor is male and SexInRoom is true, which gives TheSexIsSame; false lets a
            // male join.
            Assert.Equal(GameErrorCode.TheSexIsSame, canAdd());
            room.SexInRoom = false;
            room.FreePositions = 0;
            Assert.Equal(GameErrorCode.TheRoomIsFull, canAdd());
            room.FreePositions = 1;
            // A player who already has a GenerateRoomId passes only when he is the room's creator.
            _player.GenerateRoomId = 3;
            Assert.Equal(GameErrorCode.NotRoomCreator, canAdd());
            room.CreatorId = _player.Id;
            Assert.Equal(GameErrorCode.Ok, canAdd());
        }

        [Fact]
        public void CancellingTheRoomUnlocksAndRefundsMaleDaldedor()
        {
            var room = new TestGenerateRoom { CreatorId = _player.Id };
            // Marks the room as created: locks the daldedor and stores room id 9 on the player.
            _rooms.ChangeDaldedorAndPlayerWhenRealCreateSuccess(_player, _daldedor, 9);
            Assert.True(_daldedor.IsLock);
            Assert.Equal(9ul, _player.GenerateRoomId);

            Assert.False(_rooms.CanCancelRoom(Guid.NewGuid(), room));
            Assert.True(_rooms.CanCancelRoom(_player.Id, room));
            // CancelRoom clears the room id, unlocks the given daldedors, empties
            // DaldedorsInGenerateRoom and gives back the male item; the inventory started empty,
            // so the count becomes 1.
            _rooms.CancelRoom(_player, new[] { _daldedor }, _items);

            Assert.Equal(0ul, _player.GenerateRoomId);
            Assert.False(_daldedor.IsLock);
            Assert.Empty(_player.DaldedorsInGenerateRoom);
            Assert.Equal(1, _items.GetItemCount(MaleItem));
        }
    }
}
