/*
 * Holds one chat message (sender, receiver id, send time, channel and text) and formats all five
 * as one comma-separated line. Most members are auto-properties; only Sender has an explicit
 * backing field.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class MessageEntity : IMessageEntity<BasePlayerEntity>
    {
        private BasePlayerEntity _sender;

        public BasePlayerEntity Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        private bool _isClientEntity;

        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }

        #region IMessageEntity<BasePlayerEntity> Members

        public Guid ReceiverId { get; set; }
        public DateTime SendTime { get; set; }

        public ChatChannel Channel { get; set; }

        public string Message { get; set; }

        #endregion

        /// <summary>
        /// Reads Sender.Id with no null check, so a message whose Sender was never set throws here
        /// instead of printing.
        /// </summary>
        public override string ToString()
        {
            return string.Format("SenderId:{0},ReceiverId:{1},SendTime:{2},ChatChannel:{3},Message:{4}",
                                 Sender.Id, ReceiverId, SendTime, Channel, Message);
        }
    }
}
