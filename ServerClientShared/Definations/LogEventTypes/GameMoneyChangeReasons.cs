/*
 * Int-backed reasons attached to a game money change, numbered by position from BuyItem 0 to
 * CorrectWarAwards 44, so a member inserted above others shifts every later value.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes
{
    public enum GameMoneyChangeReasons : int
    {
        BuyItem,
        SellItem, 
        UseItems,
        InitializePlayer,
        RarityUpEquipment,
        SellEquipment,
        LevelUpEquipment,
        RefreshEffort,
        Evolve,
        SkillLevelUp,
        NormalGacha,
        ArenaWin,
        ArenaFailure,
        FightWithGuild,
        BuyGameMoney,
        FightWithMinion,
        FightWithBoss,
        MailAttachment,
        CdKeyGift,
        LevelUpPlayerSkill,
        LevelUpPlayerEquipment,
        RefreshPlayerEquipment,
        LearnPlayerSkill,
        InheritRelic,
        DrillPlayerEquipment,       //装备打孔
        SellPlayerEquipment,
        LevelUpJewel, // 生石升级 花费游戏币
        DisassembleJewel,// 拆卸生石
        LevelUpRelic,   
        OnlineFightSellEquipment,
        FirstQuickFight,
        FristFightWithBossAward,
        FristFightOnStage1,
        FristFightOnStage2,
        FristFightOnStage3,
        /// <summary>
        /// None is 35, not 0, so the default value of this type is BuyItem rather than None.
        /// </summary>
        None,

        /// <summary>
        /// GameMasterCommand continues at 36, because blank lines do not affect numbering.
        /// </summary>
        GameMasterCommand, // 管理员命令
        GatherBerry,   // 采摘果实
        RedEnvelope,  //抢红包和发红包消费
        IslandTreasure, //宝藏岛产出 宝藏岛奖励
        PrivateIsland,  // 玩家私人岛屿奖励
        IslandMaster, // 高手岛上石头获取get2 
        BuyAttackWarEnemyCount,//战争购买攻打次数
        UnlockIslandMap,//解锁金银岛地图
        CorrectWarAwards,//修正战争奖励
    }
}
