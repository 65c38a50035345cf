/*
 * Presents a mail to the client by forwarding almost every property to a shared mail entity
 * attached in FromServer. Two flags, HasRead and HasGetAttachment, raise the mail state change
 * event when a write really changes them; every other setter writes silently. WarPoint is the one
 * value kept on the wrapper itself, while HasAttachment and AttachmentCount are read-only views of
 * the entity.
 */
using System;
using System.Collections.Generic;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Mail : IMailEntity<string>
    {
        private Entity.MailEntity _mailEntity;

        /// <summary>
        /// Private, so FromServer is the only way to build a Mail; it keeps the given entity
        /// without a null check, and a null argument makes the forwarded members throw.
        /// </summary>
        private Mail() { }

        public static Mail FromServer(Entity.MailEntity serverEntity)
        {
            return new Mail
            {
                _mailEntity = serverEntity,
            };
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public ulong Id
        {
            get { return _mailEntity.Id; }
            set { _mailEntity.Id = value; }
        }

        public string Title
        {
            get { return _mailEntity.Title; }
            set { _mailEntity.Title = value; }
        }

        public string Content
        {
            get { return _mailEntity.Content; }
            set { _mailEntity.Content = value; }
        }

        /// <summary>
        /// Honor is a uint, so it cannot go below zero.
        /// </summary>
        public uint Honor
        {
            get { return _mailEntity.Honor; }
            set { _mailEntity.Honor = value; }
        }

        /// <summary>
        /// Held on the wrapper, not the mail entity, so it starts null and is not filled by
        /// FromServer.
        /// </summary>
        private List<WarPointAttachmentInfo> _warPoint;
        public List<WarPointAttachmentInfo> WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }

        public string MailType
        {
            get { return _mailEntity.MailType; }
            set { _mailEntity.MailType = value; }
        }

        public SenderType SenderType
        {
            get { return _mailEntity.SenderType; }
            set { _mailEntity.SenderType = value; }
        }

        public DateTime SendTime
        {
            get { return _mailEntity.SendTime; }
            set { _mailEntity.SendTime = value; }
        }

        /// <summary>
        /// Sender is a plain string, separate from SenderType; nothing here links the two, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string Sender
        {
            get { return _mailEntity.Sender; }
            set { _mailEntity.Sender = value; }
        }

        public bool HasRead
        {
            get
            {
                return _mailEntity.HasRead;
            }
            set
            {
                // The value is re-read after assignment so the event reflects what the entity
                // actually stored; setting the same value raises no event.
                bool oldHasread = _mailEntity.HasRead;
                _mailEntity.HasRead = value;
                bool newHasread = _mailEntity.HasRead;
                //if read,notic listener
                if (newHasread != oldHasread)
                {
                    // Raised with no arguments, so listeners learn only that some mail state
                    // changed and must read the flags themselves.
                    LogicEventHolder.OnMailStateChanged();
                }
            }
        }

        public bool HasGetAttachment
        {
            get
            {
                return _mailEntity.HasGetAttachment;
            }
            set
            {
                // Same rule as HasRead: the state event fires only when the stored flag really
                // changes.
                bool oldHasreceived = _mailEntity.HasGetAttachment;
                _mailEntity.HasGetAttachment = value;
                bool newHasreceived = _mailEntity.HasGetAttachment;
                //if received,notic listener
                if (newHasreceived != oldHasreceived)
                {
                    // Shares the event with HasRead, so listeners cannot tell from the event alone
                    // which of the two flags changed.
                    LogicEventHolder.OnMailStateChanged();
                }
            }
        }

        /// <summary>
        /// Read-only here; it comes from the shared entity and is not updated by setting
        /// HasGetAttachment.
        /// </summary>
        public bool HasAttachment
        {
            get { return _mailEntity.HasAttachment; }
        }

        /// <summary>
        /// Returns the entity's own dictionary; editing its entries raises no mail state event.
        /// </summary>
        public Dictionary<string, TemplateWithCount> Items
        {
            get { return _mailEntity.Items; }
            set { _mailEntity.Items = value; }
        }

        /// <summary>
        /// Like Items, this list is the entity's own; changes to it raise no event.
        /// </summary>
        public List<string> Daldedors
        {
            get { return _mailEntity.Daldedors; }
            set { _mailEntity.Daldedors = value; }
        }

        public List<string> PlayerEquipmentTemplates
        {
            get { return _mailEntity.PlayerEquipmentTemplates; }
            set { _mailEntity.PlayerEquipmentTemplates = value; }
        }

        /// <summary>
        /// RealMoney is a uint while GameMoney is a ulong, so the two amounts have different
        /// ranges.
        /// </summary>
        public uint RealMoney
        {
            get { return _mailEntity.RealMoney; }
            set { _mailEntity.RealMoney = value; }
        }

        public ulong GameMoney
        {
            get { return _mailEntity.GameMoney; }
            set { _mailEntity.GameMoney = value; }
        }

        public uint Exp
        {
            get { return _mailEntity.Exp; }
            set { _mailEntity.Exp = value; }
        }

        /// <summary>
        /// Has no setter, like HasAttachment, so it can only change through the entity itself.
        /// </summary>
        public int AttachmentCount
        {
            get { return _mailEntity.AttachmentCount; }
        }

    }
}
