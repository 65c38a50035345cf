/*
 * Holds experience and level together with the amounts added to each, as four independent get/set
 * fields with no logic linking them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ExpAndLevel
    {
        private uint _exp;
        public uint Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private uint _addExp;
        public uint AddExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }

        private byte _level;
        /// <summary>
        /// Level is a byte, so it holds 0 to 255, while AddLevel is a uint.
        /// </summary>
        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        private uint _addLevel;
        public uint AddLevel
        {
            get { return _addLevel; }
            set { _addLevel = value; }
        }
    }
}
