/*
 * Shows the first-clear reward screen for a stage in one of two modes, chosen by the entry type in
 * FirstBloodUIParameter. When opened after a battle, it lists the exp, money, items, emblems and
 * win points carried in the parameter, and its main button just closes the screen. When opened
 * from outside, it reads the current player's stage progress and lists the first-clear rewards
 * from the matching StageTemplate; its button then either claims them through FightLogic or sends
 * the player to the fight screen. CoOnLoad stores the entry type and picks the win or lose banner,
 * InitializeComponents sets the title from that type, and OnStartInternal builds one prefab entry
 * per reward under the grid. Clicking an entry fills the shared details panel from the values that
 * entry stored, and every created entry is kept in a list and destroyed with the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Assets.Scripts.UI.GameLogic;
using Assets.Scripts.UI.Tools;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.UIFirstBlood
{
    internal class UIFirstBlood : UIBase
    {
        #region Variables

        public UIButton BtnExit;
        public UISprite SprTitleBgWin;
        public UISprite SprTitleBgLose;
        public UISprite SprTitle;
        public UILabel LblStageAward;
        public UIGrid GrdEntry;
        public UIScrollView ScrollView;
        public UIButton BtnGetJump;
        public UIFirstBloodDetails FirstBloodDetailsUi;
        public GameObject FirstBloodAwardPrefab;
        
        /// <summary>
        /// Set in CoOnLoad and read by InitializeComponents and BtnGetJump_Click to choose between
        /// the after-battle mode and the outside mode; until CoOnLoad stores it, it holds the
        /// enum's default value.
        /// </summary>
        FirstBloodUIParameter.EntryType _entryType;

        /// <summary>
        /// Every entry made by InstantiatePrefab is added here so OnDestroyInternal can destroy it;
        /// the list is created in InitializeComponents, so InstantiatePrefab needs that method to
        /// have run first.
        /// </summary>
        private List<GameObject> _awardItemGameObjectsList;

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }
        #endregion

        #region MonoBehavior and life cycle

        /// <summary>
        /// A parameter of another type ends the coroutine at once, leaving _entryType and both
        /// banners untouched.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            FirstBloodUIParameter p = paramter as FirstBloodUIParameter;
            if (p == null) yield break;

            _entryType = p.ShowEntryType;

            // Both banners are hidden first, so exactly one is visible afterwards: the lose banner
            // when IsLose is set, the win banner otherwise.
            UITools.Instance.HideGameObject(SprTitleBgWin.gameObject, SprTitleBgLose.gameObject);
            UITools.Instance.ShowGameObject(p.IsLose ? SprTitleBgLose.gameObject : SprTitleBgWin.gameObject);
        }

        /// <summary>
        /// Title and button label depend on _entryType, so this relies on CoOnLoad having stored
        /// it. After a battle the button reads 确定; from outside with a reward pending (CanGetAward)
        /// it reads 领取; from outside with nothing to claim it gets another title and reads 战斗.
        /// These three cases match the three paths in BtnGetJump_Click.
        /// </summary>
        protected override void InitializeComponents()
        {
            _awardItemGameObjectsList = new List<GameObject>();
            UIEventListener.Get(BtnExit.gameObject).onClick = BtnExit_Click;
            UIEventListener.Get(BtnGetJump.gameObject).onClick = BtnGetJump_Click;

            if (_entryType != FirstBloodUIParameter.EntryType.Outside)
            {
                SprTitle.spriteName = "challenge_success";
                BtnGetJump.transform.FindChild("Label").GetComponent<UILabel>().text = _("确定");
            }
            else if (CanGetAward())
            {
                SprTitle.spriteName = "challenge_success";
                BtnGetJump.transform.FindChild("Label").GetComponent<UILabel>().text = _("领取");
            }
            else
            {
                SprTitle.spriteName = "first_blood_award";
                BtnGetJump.transform.FindChild("Label").GetComponent<UILabel>().text = _("战斗");
            }
            // MakePixelPerfect sizes the sprite to its native pixel size, and width and height are
            // then doubled, so a 100×40 sprite ends up 200×80.
            SprTitle.MakePixelPerfect();
            SprTitle.width *= 2;
            SprTitle.height *= 2;

            // The details panel starts hidden and appears only when an entry is clicked.
            UITools.Instance.HideGameObject(FirstBloodDetailsUi.gameObject);
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            FirstBloodUIParameter p = param as FirstBloodUIParameter;
            if (p == null) return;
            // After a battle the rewards come from the parameter itself. Each kind gets an entry
            // only when its amount is above zero, in the fixed order exp, game money, real money,
            // items, emblems, win points.
            if (p.ShowEntryType != FirstBloodUIParameter.EntryType.Outside)
            {
                LblStageAward.text = p.IsLose ? _("战斗失败，提升后再来挑战吧！") : _("战斗胜利，获得以下奖励");
                if (p.AddExp > 0)
                {
                    // InstantiatePrefab reads only the argument that matches the award type, so
                    // the other amounts passed here have no effect on this entry.
                    InstantiatePrefab(AwardType.Exp, null, null, 0, p.AddExp, p.RealMoney,
                        p.GameMoney, 0, 0);
                }
                if (p.GameMoney > 0)
                {
                    InstantiatePrefab(AwardType.GameMoney, null, null, 0, p.AddExp, p.RealMoney,
                           p.GameMoney, 0, 0);
                }
                if (p.RealMoney > 0)
                {
                    InstantiatePrefab(AwardType.RealMoney, null, null, 0, p.AddExp, p.RealMoney,
                        p.GameMoney, 0, 0);
                }
                if (p.Items.Count > 0)
                {
                    // One entry per item id; the dictionary value is the count shown on that
                    // entry.
                    foreach (KeyValuePair<string, int> pair in p.Items)
                    {
                        DaldedorItemTemplate itemTemp =
                            TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(pair.Key);
                        InstantiatePrefab(AwardType.Item, null, itemTemp, pair.Value, 0, 0, 0, 0, 0);
                    }
                }
                if (p.Emblems > 0)
                {
                    InstantiatePrefab(AwardType.Emblems, null, null, 0, p.AddExp, p.RealMoney,
                        p.GameMoney, p.Emblems, 0);
                }
                if (p.WinPoint > 0)
                {
                    InstantiatePrefab(AwardType.WinPoint, null, null, 0, p.AddExp, p.RealMoney,
                         p.GameMoney, p.Emblems, p.WinPoint);
                }
            }
            else
            {
				// From outside, the shown stage depends on progress. With an award pending, the
				// template for AwardedStageNum is shown as the claimable reward; otherwise the
				// template for MaxStageNum is shown as the reward still to be won.
				StageTemplate template;
				
				if (CanGetAward())
				{
					template = GetStageTemplateByStageNum(ClientApplication.Instance.CurrentPlayer.AwardedStageNum);
					LblStageAward.text = string.Format(_("恭喜通过{0}，获得以下奖励"), template.Name);
				}
				else
				{
					template = GetStageTemplateByStageNum(ClientApplication.Instance.CurrentPlayer.MaxStageNum);
					LblStageAward.text = string.Format(_("通过{0}，可获得以下奖励"), template.Name);
				}
		
                if (template.FristAwardGameMoney > 0)
                {
                    // Each amount goes into the argument slot InstantiatePrefab reads for that
                    // type: gameMoney for GameMoney, realMoney for RealMoney.
                    InstantiatePrefab(AwardType.GameMoney, null, null, 0, 0, 0, template.FristAwardGameMoney, 0, 0);
                }
                if (template.FristAwardRealMoney > 0)
                {
                    InstantiatePrefab(AwardType.RealMoney, null, null, 0, 0, template.FristAwardRealMoney, 0, 0, 0);
                }
                // The daldedor entry is skipped for an empty or missing field.
                if (!string.IsNullOrEmpty(template.FristAwardDaldedor))
                {
                    // The whole field is used as one template id for this lookup.
                    DaldedorTemplate temp = TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(template.FristAwardDaldedor);
                    InstantiatePrefab(AwardType.Daldedor, temp, null, 0, 0, 0, 0, 0, 0);
                }
            }
            // Runs after every entry is added. Reposition lays out the grid's children,
            // ResetPosition returns the scroll view to its start, and the grid's local y is then
            // set to 0 while its x is kept.
            GrdEntry.Reposition();
            ScrollView.ResetPosition();
            GrdEntry.gameObject.transform.localPosition = new Vector3(GrdEntry.gameObject.transform.localPosition.x,
                0);
        }

        /// <summary>
        /// Creates one reward entry under GrdEntry and fills it by award type, reading only the
        /// arguments that type needs. For example, AwardType.Item uses itemTemp and itemCount, and
        /// AwardType.Daldedor uses daldedorTemp. Each entry gets the same click handler and is
        /// recorded in _awardItemGameObjectsList.
        /// </summary>
        private void InstantiatePrefab(AwardType awardtype, DaldedorTemplate daldedorTemp, DaldedorItemTemplate itemTemp,
            int itemCount = 0, uint addExp = 0, uint realMoney = 0, ulong gameMoney = 0, uint emblems = 0, uint winPoint = 0)
        {
            GameObject entryObject = Instantiate(FirstBloodAwardPrefab) as GameObject;
            // A failed cast creates no entry and records nothing.
            if (entryObject == null) return;
            entryObject.transform.parent = GrdEntry.gameObject.transform;
            // Setting the parent keeps the world transform, which can change the local scale, so
            // it is reset to 1 to keep the prefab's size under the grid.
            entryObject.transform.localScale = Vector3.one;
            UIEventListener.Get(entryObject).onClick = ViewAwardDetails_OnClick;
            UIFirstBloodEntry firstBloodEntry = entryObject.GetComponent<UIFirstBloodEntry>();
            // An award type not listed in this switch leaves the entry unfilled, but the entry is
            // still placed in the grid and recorded.
            switch (awardtype)
            {
                case AwardType.Daldedor:
                    firstBloodEntry.SetDaldedorInfo(daldedorTemp, AwardType.Daldedor);
                    break;

                case AwardType.Item:
                    firstBloodEntry.SetItemInfo(itemTemp, itemCount, AwardType.Item);
                    break;

                case AwardType.Exp:
                    firstBloodEntry.SetExpInfo(addExp, AwardType.Exp);
                    break;

                case AwardType.GameMoney:
                    firstBloodEntry.SetMoney(gameMoney, AwardType.GameMoney);
                    break;

                case AwardType.RealMoney:
                    firstBloodEntry.SetMoney(realMoney, AwardType.RealMoney);
                    break;

                case AwardType.Emblems:
                    firstBloodEntry.SetEmblemsInfo(emblems, AwardType.Emblems);
                    break;

                case AwardType.WinPoint:
                    firstBloodEntry.SetWinPointInfo(winPoint, AwardType.WinPoint);
                    break;
            }

            _awardItemGameObjectsList.Add(entryObject);
        }

        /// <summary>
        /// The clicked object may be a child of the entry, so the entry component is searched from
        /// it upward. The values shown are the ones that entry's Set method stored.
        /// </summary>
        private void ViewAwardDetails_OnClick(GameObject go)
        {
            UITools.Instance.ShowGameObject(FirstBloodDetailsUi.gameObject);
            UIFirstBloodEntry firstBloodEntry = NGUITools.FindInParents<UIFirstBloodEntry>(go);
            FirstBloodDetailsUi.UpdateData(firstBloodEntry.TexIcon.mainTexture, firstBloodEntry.Rarity, firstBloodEntry.Num,
                firstBloodEntry.EntryName, firstBloodEntry.Description);
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnDisableInternal()
        {
        }

        /// <summary>
        /// Each entry is deactivated before Destroy because Unity destroys objects only at the end
        /// of the frame. The list is then cleared, so a second call finds nothing to destroy.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            if (_awardItemGameObjectsList != null)
            {
                if (_awardItemGameObjectsList.Count > 0)
                {
                    for (int i = 0; i < _awardItemGameObjectsList.Count; i++)
                    {
                        _awardItemGameObjectsList[i].SetActive(false);
                        Destroy(_awardItemGameObjectsList[i]);
                    }
                }
                _awardItemGameObjectsList.Clear();
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// After a battle the button closes the screen. From outside with an award pending, it
        /// claims the AwardedStageNum stage unless the daldedor storage check fails. Otherwise it
        /// closes all panels and opens the fight screen at MaxStageNum.
        /// </summary>
        private void BtnGetJump_Click(GameObject go)
        {
            // After a battle or award the button only closes the screen.
            if (_entryType != FirstBloodUIParameter.EntryType.Outside)
            {
                UIManager.Instance.HideUI(Id);
                return;
            }
            if (CanGetAward())
            {
                StageTemplate template = GetStageTemplateByStageNum(ClientApplication.Instance.CurrentPlayer.AwardedStageNum);
                // Counts the comma-separated daldedor names in the first-clear reward; "a,,b"
                // counts 2 because empty parts are dropped.
                int daldedorNum = string.IsNullOrEmpty(template.FristAwardDaldedor) ? 0 : template.FristAwardDaldedor.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
                bool daldedorInventoryFull = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.IsFull(daldedorNum);
                // The full-storage check applies only when the reward includes daldedor; otherwise
                // the claim goes ahead.
                if (!string.IsNullOrEmpty(template.FristAwardDaldedor) && daldedorInventoryFull)
                {
                    Manager.ShowTipBox(_("精灵仓库已满，无法领取！"), 2.0f);
                }
                else
                {
                    // The claim runs as a coroutine, and BossAwardCallBack receives its result.
                    StartCoroutine(FightLogic.CoGetFristFightWithBossAward(BossAwardCallBack));
                }
            }
            else
            {
                // ItemDropUIParameter carries MaxStageNum, the highest reached stage, to the fight
                // screen.
                UIEventHolder.OnCloseAllPanelAndOpenOne(new ClosePanelEventArgs("UI_Fight", new ItemDropUIParameter()
                {
                    StageNum = ClientApplication.Instance.CurrentPlayer.MaxStageNum
                }));
            }
        }

        /// <summary>
        /// On an error code the message for that code is shown and the screen stays open. On
        /// success one line is built per non-zero amount and per daldedor name, the trailing
        /// newline is trimmed, and the screen closes. For example, realMoney 10, gameMoney 0 and
        /// one name give two lines.
        /// </summary>
        private void BossAwardCallBack(GameErrorCode gameErrorCode, ulong realMoney, ulong gameMoney,
            List<string> daldedorNames)
        {
            if (gameErrorCode != GameErrorCode.Ok)
            {
                string tips = GameManager.Instance.GetGameErrorCodeString(gameErrorCode);
                Manager.ShowTipBox(tips, 2.0f);
                return;
            }

            string tipString = string.Empty;
            if (realMoney > 0)
            {
                tipString += (string.Format(_("恭喜获得{0}钻石\n"), realMoney));
            }
            if (gameMoney > 0)
            {
                tipString += (string.Format(_("恭喜获得{0}金币\n"), gameMoney));
            }
            foreach (string daldedorName in daldedorNames)
            {
                tipString += (string.Format(_("恭喜获得{0}，已放入精灵仓库\n"), daldedorName));
            }
            tipString = tipString.TrimEnd('\n');
            Manager.ShowTipBox(tipString, 2.0f);
           BtnExit_Click(BtnExit.gameObject);
        }
        #endregion
        #region Methods

        /// <summary>
        /// True while a reached stage's first-clear reward is unclaimed: AwardedStageNum 3 with
        /// MaxStageNum 5 gives true, and equal numbers give false.
        /// </summary>
        private bool CanGetAward()
        {
            return ClientApplication.Instance.CurrentPlayer.AwardedStageNum < ClientApplication.Instance.CurrentPlayer.MaxStageNum;
        }

        /// <summary>
        /// Maps a stage number to its map template through FightOperations, then looks up the
        /// StageTemplate cached under that map template's Id.
        /// </summary>
        private StageTemplate GetStageTemplateByStageNum(byte stageNum)
        {
            string storyStageTemplatedId = FightOperations.GetMapTemplateBySerialNum(stageNum).Id;
            return TemplateManager.Instance.FindTemplateFromCache<StageTemplate>(storyStageTemplatedId);
        }

        private void BtnExit_Click(GameObject go)
        {
            UIManager.Instance.HideUI(Id);
        }

        /// <summary>
        /// Closes the screen the same way the exit button does.
        /// </summary>
        private void OnClick()
        {
            BtnExit_Click(BtnExit.gameObject);
        }

        #endregion
    }
}
