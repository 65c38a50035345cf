using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Chat message contract; TSender is left open so each side can carry whatever sender detail it
    /// needs.
    /// </summary>
    public interface IMessageEntity<TSender> : IEntity
    {
        /// <summary>
        /// 信息发送者
        /// </summary>
        TSender Sender { get; set; }

        /// <summary>
        /// 信息接收者
        /// </summary>
        Guid ReceiverId { get; set; }

        /// <summary>
        /// 信息发送时间
        /// </summary>
        DateTime SendTime { get; set; }

        /// <summary>
        /// 聊天频道
        /// </summary>
        ChatChannel Channel { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        string Message { get; set; }
    }
}
