using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Red envelope contract; the content type and trigger decide what it pays out and when it can
    /// be claimed.
    /// </summary>
    public interface IRedEnvelopeEntity : IEntity
    {
        /// <summary>
        /// 红包ID
        /// </summary>
        Guid EnvelopeId { get; set; }

        /// <summary>
        /// 红包携带的内容类型（金钱，体力...）
        /// </summary>
        RedEnvelopeContentTypes Content { get; set; }

        /// <summary>
        /// 红包领取的名额
        /// </summary>
        int SendCount { get; set; }

        /// <summary>
        /// 红包使用条件
        /// </summary>
        RedEnvelopeTriggers Trigger { get; set; }

        /// <summary>
        /// 发送红包玩家的昵称
        /// </summary>
        string PlayerName { get; set; }

        /// <summary>
        /// 红包figureid
        /// </summary>
        string TemplateId { get; set; }
    }
}
