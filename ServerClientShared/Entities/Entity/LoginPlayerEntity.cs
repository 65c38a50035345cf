/*
 * A player's summary: id, name, template id, level, VIP level and total fight point. Because the
 * constructor is private, instances come from CreateLoginPlayerEntity, which copies its six
 * arguments into the properties. ToString formats all six into one line.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class LoginPlayerEntity
    {
        private LoginPlayerEntity()
        {
        }

        private Guid _playerId;
        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        
        private string _playerName;
        public string PlayerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private string _templateId;
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        private byte _level;
        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        private byte _vipLevel;
        public byte VipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private uint _totalFightPoint;
        public uint TotalFightPoint
        {
            get { return _totalFightPoint; }
            set { _totalFightPoint = value; }
        }



        public override string ToString()
        {
            // Example: a level 5 player with VIP 0 and 1200 points gives "PlayerId:<guid>,
            // Name:<name>, TemplateId:<id>,Level:5,VipLevel:0,TotalFightPoint:1200"; a null name
            // or template id formats as empty text.
            return string.Format("PlayerId:{0}, Name:{1}, TemplateId:{2},Level:{3},VipLevel:{4},TotalFightPoint:{5}",
                PlayerId, PlayerName, TemplateId, Level, VipLevel, TotalFightPoint);
        }



        /// <summary>
        /// Arguments are stored as given with no validation; the assignment order has no effect
        /// because each setter is a plain field write.
        /// </summary>
        public static LoginPlayerEntity CreateLoginPlayerEntity(Guid playerId, string name, string templateId,
         byte level, byte vipLevel, uint totalFightPoint)
        {
            LoginPlayerEntity entity = new LoginPlayerEntity();
            entity.PlayerId = playerId;
            entity.PlayerName = name;
            entity.TemplateId = templateId;
            entity.VipLevel = vipLevel;
            entity.TotalFightPoint = totalFightPoint;
            entity.Level = level;

            return entity;
        }
    }
}
