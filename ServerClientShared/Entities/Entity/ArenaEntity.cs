/*
 * Holds a player's arena record: honor, rank, last fight time, and today's fight and bought-fight
 * counts, which are bytes and so each hold 0 to 255. The constructor is private, so instances come
 * only from CreateForNet. IsClientEntity has no setter and nothing here assigns it, so it stays
 * false.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ArenaEntity : IArenaEntity
    {
        private uint _honor;
        private bool _isClientEntity;
        private int _rank;
        private DateTime _lastFightTime;
        private byte _fightCountOfToday;
        private byte _buyFightCountOfToday;
        private ArenaEntity()
        {
        }

        public uint Honor { get => _honor; set => _honor = value; }
        public bool IsClientEntity { get => _isClientEntity; }
        public int Rank { get => _rank; set => _rank = value; }
        public DateTime LastFightTime { get => _lastFightTime; set => _lastFightTime = value; }
        public byte FightCountOfToday { get => _fightCountOfToday; set => _fightCountOfToday = value; }
        public byte BuyFightCountOfToday { get => _buyFightCountOfToday; set => _buyFightCountOfToday = value; }
        public static ArenaEntity CreateForNet()
        {
            return new ArenaEntity();
        }
    }
}
