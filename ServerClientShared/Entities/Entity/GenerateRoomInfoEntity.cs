/*
 * Carries room settings as plain get/set properties with no behaviour: a ulong room id, a title, a
 * gender flag, a requested count and the BasePlayerEntity that creates the room.
 */
using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;

namespace  Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class GenerateRoomInfoEntity
    {
        private ulong _roomId;
        public ulong RoomId
        {
            get { return _roomId; }
            set { _roomId = value; }
        }

        private bool _isAutoInviter;
        

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private bool _isMale;
        public bool IsMale
        {
            get { return _isMale; }
            set { _isMale = value; }
        }

        /// <summary>
        /// RequestDaldedorCount is a byte, so it holds 0 to 255.
        /// </summary>
        private byte _requestDaldedorCount;
        public byte RequestDaldedorCount
        {
            get { return _requestDaldedorCount; }
            set { _requestDaldedorCount = value; }
        }

        /// <summary>
        /// A plain reference that stays null until a caller assigns it.
        /// </summary>
        private BasePlayerEntity _createBasePlayerEntity;
        public BasePlayerEntity CreateBasePlayerEntity
        {
            get { return _createBasePlayerEntity; }
            set { _createBasePlayerEntity = value; }
        }
    }
}
