using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Equality over players is declared via IEquatable, so code that compares or looks up players
    /// relies on it.
    /// </summary>
    public interface IBasePlayerEntity : IEquatable<IBasePlayerEntity>, IEntity
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 是男的么？
        /// </summary>
        bool IsMale { get; set; }

        /// <summary>
        /// 模板ID
        /// </summary>
        String TemplateId { get; set; }
        /// <summary>
        /// 名字
        /// </summary>
        String Name { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        byte Level { get; set; }

        /// <summary>
        /// 现有经验
        /// </summary>
        uint Exp { get; set; }

        /// <summary>
        /// Vip等级
        /// </summary>
        byte VipLevel { get; set; }

        /// <summary>
        /// 玩家头像ID
        /// </summary>
        String AvatarIconId { get; set; }

        /// <summary>
        /// 上传头像时间
        /// </summary>
        DateTime UploadAvatarTime { get; set; }

        /// <summary>
        /// 玩家称号
        /// </summary>
        String Title { get; set; }

        /// <summary>
        /// 战斗力
        /// </summary>
        UInt32 FightPoint { get; set; }

        /// <summary>
        /// 精灵数量
        /// </summary>
        UInt32 DaldedorCount { get; set; }

        /// <summary>
        /// 图鉴精灵数量
        /// </summary>
        UInt32 GalleryDaldedorCount { set; get; }

        /// <summary>
        /// 排名
        /// </summary>
        Int32 ArenaRank { get; set; }

        /// <summary>
        /// 最后一次活跃时间
        /// </summary>
        DateTime LastActiveTime { get; set; }

        /// <summary>
        ///	是否在线
        /// </summary>
        /// <returns></returns>
        Boolean IsOnline(DateTime serverTime);

        /// <summary>
        /// 有的话，就是 Count + 1，这个Count数是从好友列表的的得到的。
        /// </summary>
        int FriendCount { get; set; }

        /// <summary>
        /// 个人战斗力（7个队员）
        /// </summary>
        UInt32 PlayerFightPoint { get; set; }

        /// <summary>
        /// 总战斗力（总的）
        /// </summary>
        UInt32 TotalFightPoint { get; }

        /// <summary>
        /// 总战斗力最大值
        /// </summary>
        UInt32 MaxTotalFightPoint {get;set;}

        /// <summary>
        /// The guild appears as both a Guid and a ulong id, and both must point to the same guild.
        /// </summary>
        Guid GuildId { get; set; }

        String GuildName { get; set; }

        ulong GuildUlongId { get; set; }

        /// <summary>
        /// GuildContribution and the history total are separate values, so the total can stay
        /// higher than the current contribution.
        /// </summary>
        ulong GuildContribution { get; set; }

        /// <summary>
        /// 总成员贡献值
        /// </summary>
        ulong TotalGuildContributionOfHistory { get; set; }

        /// <summary>
        /// 成员Id
        /// </summary>
        uint Num { get; set; }
    }
}
