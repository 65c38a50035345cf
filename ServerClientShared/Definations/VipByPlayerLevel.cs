/*
 * Maps a player level to a VIP level, both bytes from 0 to 255, which only code in this assembly
 * can set.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class VipByPlayerLevel
    {
        private byte _playerLevel;
        private byte _vipLevel;

        public byte PlayerLevel 
        {
            get { return _playerLevel; }
            internal set { _playerLevel = value; }
        }

        public byte VipLevel 
        {
            get { return _vipLevel; }
            internal set { _vipLevel = value; }
        }
    }
}
