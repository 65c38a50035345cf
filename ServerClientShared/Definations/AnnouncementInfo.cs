/*
 * Carries one message from a sender to a receiver, with the sender's name, sex and VIP level, the
 * send time, the sender and message types, the text and a list of linked ids.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class AnnouncementInfo
    {
        public AnnouncementInfo()
        {
            // Starts the linked id list empty rather than null, so ids can be added at once; the
            // public setter can still replace it, even with null.
            LinkedThingIds = new List<Guid>();
        }

        public Guid SenderId { get; set; }

        public string SenderName { get; set; } // 消息来源名称

        public bool IsSenderMale { get; set; } // 消息来源性别

        public byte SenderVipLevel { get; set; } // 发送者VIP等级

        public Guid ReceiverId { get; set; }

        public DateTime SendTime { get; set; } // 发送时间

        public SenderType SenderType { get; set; }

        public MessageType MessageType { get; set; }

        public string Message { get; set; } // 消息内容

        public List<Guid> LinkedThingIds { get; set; }

        public override string ToString()
        {
            // The text form shows ids, time, types and message only; sender name, sex, VIP level
            // and linked ids are left out.
            return string.Format(
                "SenderId:{0},ReceiverId:{1},SendTime:{2},SenderType:{3},MessageType:{4},Message:{5}", SenderId,
                ReceiverId, SendTime, SenderType, MessageType, Message);
        }
    }
}
