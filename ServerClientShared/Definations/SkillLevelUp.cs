/*
 * Describes what one skill level-up costs and how likely it is to succeed: game money, a success
 * rate, and an item id with a count to consume.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class SkillLevelUp
    {
        private byte _level;
        private ulong _consumeGameMoney;
        /// <summary>
        /// A plain float with no range check; nothing here fixes its scale.
        /// </summary>
        private float _successRate;
        private string _itemId;
        /// <summary>
        /// Signed int, so a negative count is stored as given.
        /// </summary>
        private int _itemCount;

        public byte Level 
        {
            get { return _level; }
            set { _level = value; }
        }

        public ulong ConsumeGameMoney 
        {
            get { return _consumeGameMoney; }
            set { _consumeGameMoney = value; }
        }

        public float SuccessRate 
        {
            get { return _successRate; }
            set { _successRate = value; }
        }

        public string ItemId 
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public int ItemCount 
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }
    }
}
