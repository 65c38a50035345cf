using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Mail contract shared by servers and clients; T is the pet type carried as an attachment, so
    /// each side can plug in its own pet entity.
    /// </summary>
    public interface IMailEntity<T> : IEntity
    {
        /// <summary>
        /// 邮件全局ID
        /// </summary>
        ulong Id { get; set; }

        /// <summary>
        /// 邮件标题
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// 邮件内容
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// 附带的道具和数量 TemplateId, Count
        /// </summary>
        Dictionary<string, TemplateWithCount> Items { get; set; }

        /// <summary>
        /// 附带的宠物
        /// </summary>
        List<T> Daldedors { get; set; }

        /// <summary>
        /// 附带的装备
        /// </summary>
        List<string> PlayerEquipmentTemplates { get; set; }

        /// <summary>
        /// 附带的钻石数
        /// </summary>
        uint RealMoney { get; set; }

        /// <summary>
        /// 附带的金钱数
        /// </summary>
        ulong GameMoney { get; set; }

        /// <summary>
        /// 附带的经验
        /// </summary>
        uint Exp { get; set; } 

        /// <summary>
        /// 附带的荣誉
        /// </summary>
        uint Honor { get; set; }

        /// <summary>
        /// 附带的战功
        /// </summary>
        List<WarPointAttachmentInfo> WarPoint { get; set; }

        /// <summary>
        /// 邮件类型
        /// 邮件类型有（MailType.cs）：系统邮件、活动邮件和个人邮件
        /// </summary>
        string MailType { get; set; }

        /// <summary>
        /// 发件人类型：游戏 / 玩家
        /// </summary>
        SenderType SenderType { get; set; }

        /// <summary>
        /// 发件人
        /// </summary>
        string Sender { get; set; }

        /// <summary>
        /// 邮件发送时间
        /// </summary>
        DateTime SendTime { get; set; }

        /// <summary>
        /// 邮件是否已读
        /// </summary>
        bool HasRead { get; set; }

        /// <summary>
        /// 邮件是否已领取附件
        /// 玩家看到附件状态（运营平台特殊需求）
        /// </summary>
        bool HasGetAttachment { get; set; }


        /// <summary>
        /// 邮件是否有附件
        /// </summary>
        bool HasAttachment { get; }

        /// <summary>
        /// 邮件附件数量
        /// </summary>
        int AttachmentCount { get; }
    }
}
