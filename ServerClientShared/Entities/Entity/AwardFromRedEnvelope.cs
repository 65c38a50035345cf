/*
 * Collects what one red envelope award grants: real money, game money and items. The constructor
 * zeroes both amounts and creates an empty item map, so a new award grants nothing until it is
 * filled.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class AwardFromRedEnvelope
    {
        private uint _realMoneyAddition;
        private ulong _gameMoneyAddition;
        private AddItems _itemsAddition;
        public AwardFromRedEnvelope()
        {
            this.RealMoneyAddition = 0;
            this.GameMoneyAddition = 0;
            this.ItemsAddition = new AddItems();
        }
        public uint RealMoneyAddition { get => _realMoneyAddition; set => _realMoneyAddition = value; }
        public ulong GameMoneyAddition { get => _gameMoneyAddition; set => _gameMoneyAddition = value; }
        public AddItems ItemsAddition { get => _itemsAddition; set => _itemsAddition = value; }
    }
}
