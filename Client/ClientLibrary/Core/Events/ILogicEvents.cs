/*
 * Declares the game-logic notifications a client can subscribe to. They cover player experience,
 * level, money, VIP, equipment, daldedors, friends, mail, fights, recharge and account results.
 * Most events are parameterless Action signals that only say something changed, so a handler reads
 * the new state elsewhere. The rest pass their payload directly as Action type arguments, such as
 * a Guid, an equipment part or a custom args object.
 */
using System;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface ILogicEvents {
        event Action PlayerExpChanged;

        event Action PlayerLevelChanged;

        event Action PlayerSkillRedTipChanged;

        event Action ItemInventoryChanged;

        event Action PlayerVipLevelChanged;

        event Action<string> RechargeFinished;

        event Action<string> VipBoxBuyFinished;

        event Action NeedMoreRealMoney;

        event Action GameMoneyChanged;

        event Action RealMoneyChanged;

        event Action PlayerAttributeChanged;

        event Action<PlayerEquipmentPart> PlayerEquipmentChanged;

        event Action GameInitializing;

        event Action PlayerHonorChanged;

        event Action DaldedorSkillChanged;

        /// <summary>
        /// Inside this namespace the bare name EventArgs binds to the sibling EventArgs namespace,
        /// not System.EventArgs. Writing the framework type here would need System.EventArgs
        /// spelled out.
        /// </summary>
        event Action<EventArgs.GuidEventArgs> DaldedorLevelChanged;

        event Action<EventArgs.GuidEventArgs> DaldedorFightPointChanged;

        event Action<FightShowInfoArgs> PlayerFightRecord;

        event Action<FightShowInfoArgs> UpdateFightWindowRecord;

        event Action<FightChangeEnemyEventArgs> ChangePlayerFightEnemy;

        event Action<FightChangeEnemyEventArgs> SetFightWindowPageInfo;

        event Action<FightChangeEnemyEventArgs> SetNextPlayerFightInfo;

        event Action<int> ShowFightQueueInfo;

        event Action ShowChangeMapTip;

        event Action ChangePlayerCurrentStage;

        event Action ApplyFriendChanged;

        event Action FriendListChanged;

        event Action MailStateChanged;

        event Action<StatusChangeArgs> NewStatusChange;

        event Action PlayerTreeRipe;

        event Action<EventArgs.GuidEventArgs> DaldedorEffortChanged;

        /// <summary>
        /// The payload is itself a delegate, so a handler receives an Action it may invoke. It does
        /// not receive error data.
        /// </summary>
        event Action<Action> ServerResultError;

        event Action<PayParams> RechargeRequested;

        event Action<string> RechargeSucceed;

        event Action MyGuildNotExistAnymore;

        event Action<int> EnterServer;

        event Action<Guid, string> AccountBinded;

        event Action<Guid, string, bool> AccountLogined;

        event Action<int, string, int> RealMoneyConsumed;

        event Action<string, int> RealMoneyItemConsumed;

        event Action<string> BossDefeated;

        /// <summary>
        /// Generic collection types here and on CombineRole are fully qualified because the file
        /// has no using for System.Collections.Generic.
        /// </summary>
        event Action<string, System.Collections.Generic.Dictionary<string, object>> TalkingDataEvent;

        event Action<PlayerEquipment, bool> PlayerEquipmentInventroyChanged;

        /// <summary>
        /// Like its Lost counterpart below, this passes only the PlayerEquipmentPart and not the
        /// equipment instance.
        /// </summary>
        event Action<PlayerEquipmentPart> GotStrongerPlayerEquipment;

        event Action<PlayerEquipmentPart> LostStrongerPlayerEquipment;

        // 角色战斗力发生了变化
        event Action PlayerFightPointChanged;

        // 角色装备战斗力发生了变化
        event Action<PlayerEquipment> PlayerEquipmentBattlePointChanged;

        event Action DaldedorInventroyChanged;

        event Action FightDaldedorsChanged;

        event Action MaxStageChanged;

        event Action AwardStageChanged;

        event Action<bool> GotSdkChargeResult;

        event Action<System.Collections.Generic.List<PlayerSimpleInfo>> CombineRole;

        event Action<EventArgs.RobAttackIslandArgs> RobAttackIsland;
    }
}
