using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 活动类型
    /// </summary>
    [DoNotRenameMember]
    public enum ActivityType : byte
    {
        /// <summary>
        /// 竞技场排名
        /// </summary>
        ArenaRank = 1,

        /// <summary>
        /// 消耗补贴
        /// </summary>
        ConsumptionSubsidies = 2,

        /// <summary>
        /// 连续充值礼包
        /// </summary>
        ContinuousChargeGift = 3,

        /// <summary>
        /// 战力排名
        /// </summary>
        FightPoint = 4,

        /// <summary>
        /// 首次充值领取
        /// </summary>
        FirstChargeGift = 5,

        /// <summary>
        /// 累计充值领取
        /// </summary>
        TotalChargeGift = 6,

        /// <summary>
        /// 累计消费
        /// </summary>
        TotalConsumption = 7,

        /// <summary>
        /// 登陆领取大礼
        /// </summary>
        LoginGift = 8,

        /// <summary>
        /// 升级领取大礼
        /// </summary>
        LevelUpGift = 9,

        /// <summary>
        /// 充值倒计时领取
        /// </summary>
        CountdownGift = 10,

        /// <summary>
        /// 登陆宝可梦礼包
        /// </summary>
        LoginDaldedorGift = 11,

        /// <summary>
        /// 喂宝可梦活动
        /// </summary>
        FeedDaldedor = 12,
    }

    /// <summary>
    /// Bit flags that can be combined; for example First|Third is 5, which backs up teams one and
    /// three.
    /// </summary>
    [Flags]
    public enum BackUpQueueKeys : byte
    {
        /// <summary>
        /// 都不备份
        /// </summary>
        None = 0,

        /// <summary>
        /// 备份第一队
        /// </summary>
        First = 1,

        /// <summary>
        /// 备份第二队
        /// </summary>
        Second = 2,

        /// <summary>
        /// 备份第三队
        /// </summary>
        Third = 4,

        /// <summary>
        /// 备份第四队
        /// </summary>
        Fourth = 8
    }

    /// <summary>
    /// The values are implicit, 0 and 1, so reordering the members swaps their meaning.
    /// </summary>
    [DoNotRenameMember]
    public enum ChangeTitleOfGuildMember: byte
    {
        /// <summary>
        /// 成员到副行长
        /// </summary>
        ViceToMebemer,

        /// <summary>
        /// 副行长到成员
        /// </summary>
        MebmerToVice
    }

    /// <summary>
    /// Bit flags; All is 0x1F, the OR of all five channels. A new channel needs All updated to
    /// match.
    /// </summary>
    [Flags]
    [DoNotRenameMember]
    public enum ChatChannel : byte
    {
        /// <summary>
        /// 同伴频道
        /// </summary>
        Peer = 0x01,

        /// <summary>
        /// 公会频道
        /// </summary>
        Guild = 0x02,

        /// <summary>
        /// 系统频道
        /// </summary>
        Server = 0x04,

        /// <summary>
        /// 世界频道
        /// </summary>
        World = 0x08,

        /// <summary>
        /// 系统通告
        /// </summary>
        Annoucement = 0x10,

        /// <summary>
        /// 所有
        /// </summary>
        All = 0x1F,
    }

    /// <summary>
    /// Stored as int, not byte like the other enums, so its wire size differs.
    /// </summary>
    [DoNotRenameMember]
    public enum DragType : int
    {
        /// <summary>
        /// 宝可梦平均等级
        /// </summary>
        AvgDaldedor = 0,

        /// <summary>
        /// 总的宝可梦战力
        /// </summary>
        TotalFightPoint = 1,

        /// <summary>
        /// 玩家等级
        /// </summary>
        Level = 2,
    }
}
