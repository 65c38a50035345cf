using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 关卡模板
    /// </summary>
    [TemplateMappingOptions("Stage")]
    public class StageTemplate : ITemplate
    {
        #region properties

        /// <summary>
        /// 关卡ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 关卡等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        /// 关卡名称
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// 关卡编号
        /// </summary>
        public byte SerialNum { get; internal set; }

        /// <summary>
        /// 小怪的id和出现概率
        /// </summary>
        public MinionInfo Minion { get; internal set; }

        /// <summary>
        /// 宝物的id和出现概率
        /// </summary>
        public List<TreasureDropInfo> TreasureDrop { get; internal set; }

        /// <summary>
        /// 普通关卡的基准战斗力
        /// </summary>
        public int FightPoint { get; internal set; }

        /// <summary>
        /// boss关卡的基准战斗力
        /// </summary>
        public int BossFightPoint { get; internal set; }

        /// <summary>
        /// 玩家进入关卡必须达到的等级
        /// </summary>
        public int PlayerLevelLimit { get; internal set; }

        /// <summary>
        /// 在线战斗延迟
        /// </summary>
        public int OnlineFightDelay { get; internal set; }

        /// <summary>
        /// boss的详细信息
        /// </summary>
        public BossInfo BossInfo { get; internal set; }

        /// <summary>
        /// Boss列表
        /// </summary>
        public List<BossId> BossList { get; internal set; }

        /// <summary>
        /// 关卡中掉落装备的最低品质
        /// </summary>
        public byte LootEquipmentLevelLowerLimit { get; internal set; }

        /// <summary>
        /// 关卡中掉落装备的最高品质
        /// </summary>
        public byte LootEquipmentLevelUpperLimit { get; internal set; }
        /// <summary>
        /// 关卡中掉落装备的最高稀有度
        /// </summary>
        public byte LootEquipmentMaxRarity { get; internal set; }

        /// <summary>
        /// 副本名称字体颜色
        /// </summary>
        public byte DescriptionColor { get; internal set; }

        /// <summary>
        /// 掉落描述
        /// </summary>
        public string LootDescription { get; internal set; }

        /// <summary>
        /// 背景
        /// </summary>
        public string Background { get; internal set; }

        /// <summary>
        /// 关卡挑战间隔时间
        /// </summary>
        public int ChallengeInterval { get; internal set; }

        /// <summary>
        /// 第一次通关奖励游戏币
        /// </summary>
        public ulong FristAwardGameMoney { get; internal set; }

        /// <summary>
        /// 第一次通关奖励元宝
        /// </summary>
        public uint FristAwardRealMoney { get; internal set; }

        /// <summary>
        /// 第一次通过奖励精灵
        /// </summary>
        public string FristAwardDaldedor { get; internal set; }

        #endregion
    }
}
