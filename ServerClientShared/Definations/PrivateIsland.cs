/*
 * Holds one private island record as plain serializable state: map number, owner name and id,
 * whether it is an NPC, invasion and award times, invasion type and level. Every property reads
 * and writes its own backing field with no checks, so any value, including a null id or name, is
 * stored as given.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class PrivateIsland
    {
        byte _mapNumber;
        bool _isNpc;
        string _privateIslandId;
        string _playerName;
        Guid _playerId;
        /// <summary>
        /// Neither DateTime field is initialized here, so both read as DateTime.MinValue until a
        /// caller sets them.
        /// </summary>
        DateTime _invadedTime;
        DateTime _awardTime;
        byte _invadedType;
        byte _level;

        public byte MapNumber
        {
            get { return _mapNumber; }
            set { _mapNumber = value; }
        }

        public bool IsNpc
        {
            get { return _isNpc; }
            set { _isNpc = value; }
        }

        public string PrivateIslandId
        {
            get { return _privateIslandId; }
            set { _privateIslandId = value; }
        }


        public string PlayerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        public DateTime InvadedTime
        {
            get { return _invadedTime; }
            set { _invadedTime = value; }
        }

        public DateTime AwardTime
        {
            get { return _awardTime; }
            set { _awardTime = value; }
        }

        public byte InvadedType
        {
            get { return _invadedType; }
            set { _invadedType = value; }
        }

        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
        

}
