/*
 * A mail message with title, content, type, sender and send time, read and attachment-claimed
 * flags, and several kinds of attachment: item counts keyed by template id, lists of Daldedor and
 * equipment template strings, real money, game money, experience, honor and war-point entries. The
 * public constructor gives every collection an empty instance so counting works at once.
 * AttachmentCount derives a number from these on its first read and caches it, and HasAttachment
 * is true when that number is positive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class MailEntity : IMailEntity<string>, IEntity
    {
        public MailEntity()
        {
            Items = new Dictionary<string, TemplateWithCount>();
            Daldedors = new List<string>();
            this.PlayerEquipmentTemplates = new List<string>();
            this.WarPoint = new List<WarPointAttachmentInfo>();
        }

        private ulong _id;
        public ulong Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _isClientEntity = false;
        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private Dictionary<string, TemplateWithCount> _items;
        public Dictionary<string, TemplateWithCount> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        private List<string> _daldedors;
        public List<string> Daldedors
        {
            get { return _daldedors; }
            set { _daldedors = value; }
        }

        private List<string> _playerEquipmentTemplates;
        public List<string> PlayerEquipmentTemplates
        {
            get { return _playerEquipmentTemplates; }
            set { _playerEquipmentTemplates = value; }
        }

        private uint _realMoney;
        public uint RealMoney
        {
            get { return _realMoney; }
            set { _realMoney = value; }
        }

        private ulong _gameMoney;
        public ulong GameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }

        private uint _exp;
        public uint Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private uint _honor;
        public uint Honor
        {
            get { return _honor; }
            set { _honor = value; }
        }

        private List<WarPointAttachmentInfo> _warPoint;
        public List<WarPointAttachmentInfo> WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }

        private string _mailType;
        /// <summary>
        /// Normal-普通类型邮件、Event-事件邮件
        /// </summary>
        public string MailType
        {
            get { return _mailType; }
            set { _mailType = value; }
        }

        private SenderType _senderType;
        public SenderType SenderType
        {
            get { return this._senderType; }
            set { this._senderType = value; }
        }

        private string _sender;
        public string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        private DateTime _sendTime;
        public DateTime SendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }

        private bool _hasRead;
        public bool HasRead
        {
            get { return _hasRead; }
            set { _hasRead = value; }
        }

        /// <summary>
        /// A stored flag separate from HasAttachment; setting it does not change AttachmentCount.
        /// </summary>
        private bool _hasGetAttachment;
        public bool HasGetAttachment
        {
            get { return _hasGetAttachment; }
            set { _hasGetAttachment = value; }
        }

        public bool HasAttachment
        {
            get
            {
                return (AttachmentCount > 0);
            }
        }

        /// <summary>
        /// -1 marks the count as not yet computed; a computed count is never negative, so the first
        /// computed value replaces it for good.
        /// </summary>
        private int _attachmentCount = -1;
        public int AttachmentCount
        {
            get
            {
                // Example: two Daldedors, one item key, no equipment, Exp 50, GameMoney 0,
                // RealMoney 10, Honor 0 and three WarPoint entries give 2+1+0+1+0+1+0+1 = 6. Each
                // item key and list entry counts once whatever its quantity, while each amount and
                // the whole WarPoint list add at most 1. The result is cached, so changes made
                // after the first read do not show in AttachmentCount or HasAttachment, and a
                // collection set to null makes that first read throw.
                if (_attachmentCount < 0)
                {
                    _attachmentCount =
                        ((this.Daldedors.Count + this.Items.Count + this.PlayerEquipmentTemplates.Count)
                        + (this.Exp > 0 ? 1 : 0)
                        + (this.GameMoney > 0 ? 1 : 0)
                        + (this.RealMoney > 0 ? 1 : 0)
                        + (this.Honor > 0 ? 1 : 0)
                        + (this.WarPoint.Count > 0 ? 1 : 0)
                        );
                }

                return _attachmentCount;
            }
        }




        
    }
}
