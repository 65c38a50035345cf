namespace Assets.Scripts.UI.Fight
{
    using System;
    using System.Collections;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
    using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
    using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// The stage fights: the online fights of the current stage played line by line, the stage
    /// changed, its boss fought, swept or quick-fought, and the sell-equipment setting.
    /// </summary>
    internal class UIFight : UIBase
    {
        public UILabel LblStage;
        public UIButton BtnPrevStage;
        public UIButton BtnNextStage;
        public UILabel LblFightRecord;
        public UIButton BtnBoss;
        public UIButton BtnSweep;
        public UILabel LblSweep;
        public UIButton BtnQuickFight;
        public UIToggle TglSellEquipment;
        public UIButton BtnClose;

        /// <summary>
        /// The timer asking the fight logic for the next line of the online fights.
        /// </summary>
        private Guid _fightLineGuid = Guid.Empty;

        /// <summary>
        /// The boss fight the fight logic queued last.
        /// </summary>
        private FightResultInfo _bossFight;

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        private static Player CurrentPlayer
        {
            get { return ClientApplication.Instance.CurrentPlayer; }
        }

        /// <summary>
        /// Gets the online fight record, which the lines then play.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield return StartCoroutine(GameLogic.FightLogic.CoGetFightRecordRequest((hasRecord, err) => ShowRefusal(err)));
        }

        protected override void InitializeComponents()
        {
            UIEventListener.Get(BtnPrevStage.gameObject).onClick = go => ChangeStage((byte)(CurrentPlayer.CurrentStageNum - 1));
            UIEventListener.Get(BtnNextStage.gameObject).onClick = go => ChangeStage((byte)(CurrentPlayer.CurrentStageNum + 1));
            UIEventListener.Get(BtnBoss.gameObject).onClick = BtnBoss_Click;
            UIEventListener.Get(BtnSweep.gameObject).onClick = BtnSweep_Click;
            UIEventListener.Get(BtnQuickFight.gameObject).onClick = BtnQuickFight_Click;
            UIEventListener.Get(BtnClose.gameObject).onClick = go => Manager.HideUI(Id);
            TglSellEquipment.value = CurrentPlayer.OnlineFightSellEquipmentSettings != 0;
            TglSellEquipment.onChange.Add(new EventDelegate(SetSellEquipment));
        }

        /// <summary>
        /// Opened on a stage (the first-clear reward's 战斗), it changes to that stage first.
        /// </summary>
        protected override void OnStartInternal(IUIParameter param)
        {
            EventCenter.LogicEvents.PlayerFightRecord += ShowFightLine;
            EventCenter.LogicEvents.ChangePlayerFightEnemy += NewFight;
            EventCenter.LogicEvents.ChangePlayerCurrentStage += ShowStage;
            EventCenter.LogicEvents.ShowFightQueueInfo += KeepBossFight;
            _fightLineGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(GameLogic.ServerTimerLogic.GetCaculatedServerTime(), new TimeSpan(0, 0, 1), GameLogic.FightLogic.GetFightShowInfo);
            ShowStage();

            var stage = param as ItemDropUIParameter;
            if (stage != null && stage.StageNum != CurrentPlayer.CurrentStageNum)
            {
                ChangeStage(stage.StageNum);
            }
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnDisableInternal()
        {
        }

        protected override void OnDestroyInternal()
        {
            EventCenter.LogicEvents.PlayerFightRecord -= ShowFightLine;
            EventCenter.LogicEvents.ChangePlayerFightEnemy -= NewFight;
            EventCenter.LogicEvents.ChangePlayerCurrentStage -= ShowStage;
            EventCenter.LogicEvents.ShowFightQueueInfo -= KeepBossFight;
            GameLogic.ServerTimerLogic.CancelEvent(_fightLineGuid);
        }

        /// <summary>
        /// The stage's name, and what a sweep of it costs and how many more can be bought (or why
        /// it can't be swept).
        /// </summary>
        private void ShowStage()
        {
            var stageNum = CurrentPlayer.CurrentStageNum;
            LblStage.text = FightOperations.GetMapTemplateBySerialNum(stageNum).Name;
            uint price;
            int left;
            var err = GameLogic.FightLogic.CheckCanSweepStageBoss(stageNum, out price, out left);
            LblSweep.text = err == GameErrorCode.Ok ? string.Format(_("扫荡花费{0}钻石，可购买{1}次"), price, left) : GameLogic.GetGameErrorCodeString(err);
        }

        private void NewFight(FightChangeEnemyEventArgs args)
        {
            LblFightRecord.text = string.Empty;
        }

        /// <summary>
        /// A null line is the wait between two fights.
        /// </summary>
        private void ShowFightLine(FightShowInfoArgs args)
        {
            if (args.FightShowInfo != null && !string.IsNullOrEmpty(args.FightShowInfo.Message))
            {
                LblFightRecord.text = (LblFightRecord.text + "\n" + args.FightShowInfo.Message.Trim()).Trim();
            }
        }

        private void ChangeStage(byte stageNum)
        {
            GameLogic.FightLogic.ChangeStage(stageNum, ShowRefusal);
        }

        private void BtnBoss_Click(GameObject go)
        {
            var stageNum = CurrentPlayer.CurrentStageNum;
            var err = GameLogic.FightLogic.CheckCanFightWithStageBoss(stageNum);
            if (err != GameErrorCode.Ok)
            {
                ShowRefusal(err);
                return;
            }

            GameLogic.FightLogic.FightWithStageBoss(stageNum, false, BossFought);
        }

        /// <summary>
        /// The fight logic tells the boss fight's place in the online fights' queue as soon as it
        /// has queued it; it is kept before a line can take it from there.
        /// </summary>
        private void KeepBossFight(int count)
        {
            _bossFight = CurrentPlayer.FightResultInfos[count - 1];
        }

        /// <summary>
        /// A boss fought plays in the fight window, which opens the reward screen at its end.
        /// </summary>
        private void BossFought(GameErrorCode err)
        {
            if (err != GameErrorCode.Ok)
            {
                ShowRefusal(err);
                return;
            }

            var award = _bossFight.FightAward;
            GameLogic.FightLogic.FightIslandRecord(_bossFight.FightRecord, award.AddItems, award.PlayerAddExp.AddExp, 0,
                award.PlayerIncreaseGameMoney.AddGameMoney, isLose: !_bossFight.FightRecord.Win);
            StartCoroutine(Manager.CoShowUI("UI_FightWindow", this));
        }

        private void BtnSweep_Click(GameObject go)
        {
            var stageNum = CurrentPlayer.CurrentStageNum;
            uint price;
            int left;
            var err = GameLogic.FightLogic.CheckCanSweepStageBoss(stageNum, out price, out left);
            if (err != GameErrorCode.Ok)
            {
                ShowRefusal(err);
                return;
            }

            GameLogic.FightLogic.SweepStageBoss(stageNum, price > 0, (award, gameMoney, result) =>
            {
                if (result != GameErrorCode.Ok)
                {
                    ShowRefusal(result);
                    return;
                }

                Manager.ShowTipBox(string.Format(_("扫荡成功，获得{0}金币，{1}经验"), award.PlayerIncreaseGameMoney.AddGameMoney, award.PlayerAddExp.AddExp), 2);
                ShowStage();
            });
        }

        /// <summary>
        /// A quick fight that costs diamonds is confirmed first.
        /// </summary>
        private void BtnQuickFight_Click(GameObject go)
        {
            var err = GameLogic.FightLogic.CheckCanQuickFightInStage();
            if (err != GameErrorCode.Ok)
            {
                ShowRefusal(err);
                return;
            }

            var price = GameLogic.FightLogic.QuickFightRealMoney();
            if (price == 0)
            {
                GameLogic.FightLogic.QuickFightInStage(QuickFought);
                return;
            }

            Manager.ShowMessageBox(_("快速战斗"), string.Format(_("确认花费{0}钻石进行快速战斗吗？"), price), _("确认"), _("取消"),
                confirmAction: () => GameLogic.FightLogic.QuickFightInStage(QuickFought));
        }

        private void QuickFought(MutipleFightRecord record, PlayerChangesAfterFight award, GameErrorCode err)
        {
            if (err != GameErrorCode.Ok)
            {
                ShowRefusal(err);
                return;
            }

            Manager.ShowTipBox(string.Format(_("快速战斗{0}胜{1}负，获得{2}金币，{3}经验"), record.WinCount, record.LossCount,
                award.PlayerIncreaseGameMoney.AddGameMoney, award.PlayerAddExp.AddExp), 2);
        }

        /// <summary>
        /// Sends the toggle's value; a refusal sets the toggle back, which sends nothing.
        /// </summary>
        private void SetSellEquipment()
        {
            var value = (byte)(TglSellEquipment.value ? 1 : 0);
            if (value == CurrentPlayer.OnlineFightSellEquipmentSettings)
            {
                return;
            }

            StartCoroutine(GameLogic.FightLogic.CoSetOnlineFightSellEquipment(value, err =>
            {
                ShowRefusal(err);
                TglSellEquipment.value = CurrentPlayer.OnlineFightSellEquipmentSettings != 0;
            }));
        }

        private void ShowRefusal(GameErrorCode err)
        {
            if (err != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(err), 2);
            }
        }
    }
}
