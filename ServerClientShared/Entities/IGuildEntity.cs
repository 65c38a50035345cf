using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// The guild has both a Guid and a ulong id; IBasePlayerEntity keeps both to refer to its
    /// guild.
    /// </summary>
    public interface IGuildEntity : IEntity
    {
        Guid PresidentId { get; set; }

        /// <summary>
        /// Id
        /// </summary>
        Guid Id { get; set; }

        ulong GuildULongId { get; set; }

        ForceType ForceType { get; set; }

        /// <summary>
        /// 公会等级
        /// </summary>
        byte Level { get; set; }

        /// <summary>
        /// 公会名字
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// 成员数
        /// </summary>
        ushort MemberCount { get; set; }

        /// <summary>
        /// 总贡献值
        /// </summary>
        ulong TotalContribution { get; set; }

        /// <summary>
        /// 最低战斗力（不含）
        /// </summary>
        uint JoinInFightPointLimit { get; set; }

        /// <summary>
        /// 称号
        /// </summary>
        string Title { get; set; }
    }
}
