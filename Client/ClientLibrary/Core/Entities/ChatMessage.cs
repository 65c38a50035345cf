/*
 * Wraps a shared message entity as a client chat message. Channel, text, receiver id and send time
 * read and write straight through to that entity, while the sender is kept apart as a client
 * player object. FromServer builds one from a received message and converts its sender.
 * CreateForLocalSent builds one for a message the current player is sending. The constructor is
 * private, so these two factories are the only way to create an instance, and both set the wrapped
 * entity before any property can be read.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// 聊天
    /// </summary>
    public class ChatMessage : IMessageEntity<IBasePlayerEntity>
    {
        /// <summary>
        /// Every property except Sender and IsClientEntity goes through this entity, so reading one
        /// before a factory has set it would throw.
        /// </summary>
        Entity.MessageEntity _sharedMessageEntity;

        /// <summary>
        /// Held apart from the shared entity's own Sender, so the client keeps a converted player
        /// object here.
        /// </summary>
        private IBasePlayerEntity _sender;

        private ChatMessage()
        {
        }

        public static ChatMessage FromServer(Entity.MessageEntity serverEntity)
        {
            var message = new ChatMessage
            {
                _sharedMessageEntity = serverEntity,
                Sender = BasePlayer.FromServer(serverEntity.Sender),
            };
            return message;
        }

        public static ChatMessage CreateForLocalSent(ChatChannel channel, string msg, Guid receiverId)
        {
            var message = new ChatMessage
            {
                _sharedMessageEntity = new Entity.MessageEntity
                {
                    Channel = channel,
                    Message = msg,
                    ReceiverId = receiverId,
                    Sender = null,
                    SendTime = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime(),
                },
                Sender = ClientApplication.Instance.CurrentPlayer
            };
            return message;
        }

        public bool IsClientEntity
        {
            get { return true; }
        }
        public IBasePlayerEntity Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        public Guid ReceiverId
        {
            get { return _sharedMessageEntity.ReceiverId; }
            set { _sharedMessageEntity.ReceiverId = value; }
        }
        public DateTime SendTime
        {
            get { return _sharedMessageEntity.SendTime; }
            set { _sharedMessageEntity.SendTime = value; }
        }
        public ChatChannel Channel
        {
            get { return _sharedMessageEntity.Channel; }
            set { _sharedMessageEntity.Channel = value; }
        }
        public string Message
        {
            get { return _sharedMessageEntity.Message; }
            set { _sharedMessageEntity.Message = value; }
        }
    }
}
