/*
 * Shows a replayed fight between two teams of up to seven fighters each, then ends it with an
 * award screen. On start it resets the slots, subscribes to two logic events and registers a
 * one-second server timer on the fight logic's GetFightWindowShowInfo. It then fills the slots
 * from the record the fight logic already holds. Each UpdateFightDaldedorState event applies one
 * fight step: health, numbers, skill effects and movement, with a target's health set 0.2 seconds
 * after the hit. An event with neither a step nor a record opens the award UI and hides the
 * window, and the skip button applies the health values held by the fight logic. OnDestroyInternal
 * unsubscribes, cancels the timer and releases the icon textures collected in three lists.
 */
namespace Assets.Scripts.UI.Fight
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Platform;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
    using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    /// <summary>
    /// Fight Window show the fight between my daldedor and enemy daldedor.
    /// </summary>
    internal class UIFightWindow : UIBase
    {
        /// <summary>
        /// These are sprite names put on _effectSprite. The first is used at the first fight step,
        /// and the other two when a step reports game over as won or lost.
        /// </summary>
        private const string _effectSpriteBegin = "begin";
        private const string _effectSpriteLose = "lose";
        private const string _effectSpriteWin = "win";

        private bool _needMainMenuMask;

        /// <summary>
        /// Fight window start fight record info action callBack Guid.
        /// </summary>
        private Guid _fightWindowGuid = Guid.Empty;

        /// <summary>
        /// My daldedor GameObject.
        /// </summary>
        private FightDaldedorItem[] _myDaldedor = new FightDaldedorItem[7];

        /// <summary>
        /// Enemy daldedor GameObject.
        /// </summary>
        private FightDaldedorItem[] _enemyDaldedor = new FightDaldedorItem[7];

        /// <summary>
        /// Special sprite effect.
        /// </summary>
        private UISprite _effectSprite;

        /// <summary>
        /// Pass fight button gameobject.
        /// </summary>
        private UIButton _passFightButton;

        /// <summary>
        /// PassFightButton Label gameobject.
        /// </summary>
        private UILabel _passFightButtonlabel;

        /// <summary>
        /// Daldedors icon need to destory when UIFightWindowDestory.
        /// </summary>
        private List<Texture2D> _cacheIcon = new List<Texture2D>();

        /// <summary>
        /// Store notcache icon in a list.
        /// </summary>
        private List<Texture2D> _notCacheIcon = new List<Texture2D>();

        /// <summary>
        /// Daldedors icon need to destory when UIFightWindowDestory.
        /// </summary>
        private List<Texture2D> _daldedorIcon = new List<Texture2D>();

        /// <summary>
        /// A auxiliary becon..
        /// </summary>
        private bool _fightIsBegin = true;

        /// <summary>
        /// Change wait for second.
        /// </summary>
        private float playerTweenWaitForSecond = 1f;

        /// <summary>
        /// Need show fight win or lose UI and attactor.
        /// </summary>
        private bool _fightIsWin;

        /// <summary>
        /// Current fight show white my daldedor list.
        /// </summary>
        private List<Dalnolio.Daldedor.ServerClientShared.Entities.Entity.FightDaldedorInfo> MyDaldedorCurrentList;

        /// <summary>
        /// Current fight show white enemy daldedor list.
        /// </summary>
        private List<Dalnolio.Daldedor.ServerClientShared.Entities.Entity.FightDaldedorInfo> EnemyDaldedorCurrentList;

        /// <summary>
        /// The first skip click clears this, so later clicks do nothing. InitPage sets it back to
        /// true each time the window starts.
        /// </summary>
        private bool _canPassFight;

        /// <summary>
        /// Gets a value indicating whether to show the main menu mask.
        /// </summary>
        public override bool NeedMainMenuMask
        {
            // The fight window never asks for the main menu mask.
            get { return false; }
        }

        /// <summary>
        /// Do something when enabling.
        /// </summary>
        protected override void OnEnableInternal()
        {
        }

        /// <summary>
        /// Init window start info.
        /// </summary>
        /// <param name="param">The param.</param>
        protected override void OnStartInternal(IUIParameter param)
        {
            // InitPage runs before the subscriptions, so the slots are hidden and the skip flag is
            // reset before any event can reach this window.
            InitPage();

            // Both handlers are removed only in OnDestroyInternal, because OnDisableInternal does
            // nothing. A disabled but not destroyed window therefore still receives these events.
            EventCenter.LogicEvents.UpdateFightWindowRecord += UpdateFightDaldedorState;
            EventCenter.LogicEvents.SetFightWindowPageInfo += SetFightPageInfo;

            // Assigning onClick replaces any handler set earlier instead of adding a second one.
            UIEventListener.Get(_passFightButton.gameObject).onClick = PassFightButton_Click;

            // Only one timer is registered per window instance. OnDestroyInternal passes its guid
            // to CancelEvent.
            if (_fightWindowGuid == Guid.Empty)
            {
                DateTime current = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
                // The event is registered at the current computed server time, with a TimeSpan of
                // 0 h, 0 min, 1 s.
                _fightWindowGuid = GameManager.Instance.ServerTimerLogic.RegisterServerTimerEvent(current, new TimeSpan(0, 0, 1), GameManager.Instance.FightLogic.GetFightWindowShowInfo);
            }

            // Draws the slots at once from the record the fight logic already holds, without
            // waiting for a SetFightWindowPageInfo event. SetFightPageInfo ignores a null record,
            // leaving the slots hidden as InitPage left them.
            this.SetFightPageInfo(new FightChangeEnemyEventArgs(GameManager.Instance.FightLogic.CurrentWindowShowRecord, string.Empty));
        }

        /// <summary>
        /// Do something when disabling.
        /// </summary>
        protected override void OnDisableInternal()
        {
            // do nothing.
        }

        /// <summary>
        /// Do something when destorying.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            // Unsubscribing first keeps later events from reaching slots that are being torn down.
            // The server timer is cancelled right after.
            EventCenter.LogicEvents.UpdateFightWindowRecord -= UpdateFightDaldedorState;
            EventCenter.LogicEvents.SetFightWindowPageInfo -= SetFightPageInfo;
            GameManager.Instance.ServerTimerLogic.CancelEvent(_fightWindowGuid);
            // Icons loaded through ColoadDaldedorIcon are released as cached resources. The next
            // two lists hold player avatars, and each is released according to the cache flag
            // UpLoadFileManager reported when it loaded.
            if (_daldedorIcon != null)
            {
                foreach (var icon in _daldedorIcon)
                {
                    ResourceManager.Instance.DestroyCachedResource(icon);
                }
            }

            // Null entries are skipped in this list and the next one.
            if (_cacheIcon != null)
            {
                for (int i = 0; i < _cacheIcon.Count; i++)
                {
                    if (_cacheIcon[i] == null)
                    {
                        continue;
                    }

                    ResourceManager.Instance.DestroyCachedResource(_cacheIcon[i]);
                }
            }

            if (_notCacheIcon != null)
            {
                for (int i = 0; i < _notCacheIcon.Count; i++)
                {
                    if (_notCacheIcon[i] == null)
                    {
                        continue;
                    }

                    ResourceManager.Instance.DestroyResource(_notCacheIcon[i]);
                }
            }
            
            // This runs last, after every destroy call, so assets whose references were just
            // dropped can be unloaded.
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        protected override void InitializeComponents()
        {
            // InitPage and every handler dereference the components found here. Each child path
            // must exist under this window, because FindChild returns null for a missing child and
            // the .gameObject access that follows then throws.
            this.InitGameObject();
        }

        /// <summary>
        /// Coroutine on load.
        /// </summary>
        /// <param name="paramter">The UI param.</param>
        /// <returns>The Enumerator.</returns>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            // Nothing is loaded here; the single yield only finishes the coroutine one frame
            // later.
            yield return null;
        }

        /// <summary>
        /// Initializes the game object.
        /// </summary>
        private void InitGameObject()
        {
            // Seven fixed slots per side; SetAllFightDaldedorInfo indexes them by list position, so
            // a team list longer than seven would run past the array.
            this._myDaldedor[0] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor0").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[1] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor1").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[2] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor2").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[3] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor3").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[4] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor4").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[5] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor5").gameObject.GetComponent<FightDaldedorItem>();
            this._myDaldedor[6] = this.gameObject.transform.FindChild("Daldedors/MyDaldedor/daldedor6").gameObject.GetComponent<FightDaldedorItem>();

            this._enemyDaldedor[0] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor0").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[1] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor1").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[2] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor2").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[3] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor3").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[4] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor4").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[5] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor5").gameObject.GetComponent<FightDaldedorItem>();
            this._enemyDaldedor[6] = this.gameObject.transform.FindChild("Daldedors/EnemyDaldedor/daldedor6").gameObject.GetComponent<FightDaldedorItem>();

            // EffectSprite must also carry a UIFightEffect component, which
            // UpdateFightDaldedorState fetches each time it plays a tween.
            this._effectSprite = this.gameObject.transform.FindChild("EffectSprite").gameObject.GetComponent<UISprite>();
            this._passFightButton = this.gameObject.transform.FindChild("PassFightButton").gameObject.GetComponent<UIButton>();
            this._passFightButtonlabel = this.gameObject.transform.FindChild("PassFightButton/Label").gameObject.GetComponent<UILabel>();
        }

        /// <summary>
        /// Init Fight Window Page base info.
        /// </summary>
        private void InitPage()
        {
            // Every slot starts hidden; SetAllFightDaldedorInfo shows only as many as the record
            // has fighters.
            foreach (var daldedor in this._myDaldedor)
            {
                daldedor.gameObject.SetActive(false);
            }

            foreach (var daldedor in this._enemyDaldedor)
            {
                daldedor.gameObject.SetActive(false);
            }

            // The effect sprite stays hidden until the first fight step plays the begin sprite.
            this._effectSprite.gameObject.SetActive(false);

            this._passFightButtonlabel.text = _("跳过");
            // The skip button is hidden until the begin effect has finished its wait.
            // ShowPassFightButton, passed as that effect's callback, then shows it.
            this._passFightButton.gameObject.SetActive(false);

            this._canPassFight = true;
        }

        /// <summary>
        /// Show pass fight button.
        /// </summary>
        private void ShowPassFightButton()
        {
            // Runs as the begin effect's callback, so the button appears about one second after
            // the first step, once the effect has hidden itself.
            this._passFightButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Updates the fight daldedor state.
        /// </summary>
        /// <param name="info">The info.</param>
        public void UpdateFightDaldedorState(FightShowInfoArgs info)
        {
            // An event carrying neither a step nor a record marks the end of the replay. The award
            // UI then opens using the win flag saved from the last record.
            if (info.FightShowInfo == null && info.RrcordInfo == null)
            {
                StartCoroutine(CoShowAwardUI(_fightIsWin));
                return;
            }
            
            // The win flag is taken from the record on every step, not from the step's IsWin, and
            // CoShowAwardUI reads it at the end.
            _fightIsWin = info.RrcordInfo.Win;

            // _fightIsBegin starts true and is cleared here, and InitPage does not reset it. So
            // the begin sprite plays only on the first step this instance receives.
            if (this._fightIsBegin)
            {
                this._effectSprite.spriteName = _effectSpriteBegin;
                this._effectSprite.gameObject.SetActive(true);
                this._effectSprite.gameObject.GetComponent<UIFightEffect>().PlayTween(1.0f, this.ShowPassFightButton);
                this._fightIsBegin = false;
            }

            // A game-over step only plays the win or lose sprite and returns before the slot
            // loops. No health from that step is applied to the slots.
            if (info.FightShowInfo.GameOver)
            {
                bool isWin = info.FightShowInfo.IsWin;
                if (isWin)
                {
                    this._effectSprite.spriteName = _effectSpriteWin;
                    this._effectSprite.gameObject.SetActive(true);
                    this._effectSprite.gameObject.GetComponent<UIFightEffect>().PlayTween(this.playerTweenWaitForSecond);
                    return;
                }
                else
                {                   
                    this._effectSprite.spriteName = _effectSpriteLose;
                    this._effectSprite.gameObject.SetActive(true);
                    this._effectSprite.gameObject.GetComponent<UIFightEffect>().PlayTween(this.playerTweenWaitForSecond);
                    return;
                }
            }

            // My team's slots are processed first, then the enemy's, with the same matching rules.
            // Slots cleared by SetAllFightDaldedorInfo have null info and are skipped.
            foreach (var myDaldedor in this._myDaldedor)
            {
                if (myDaldedor.DaldedorInfo == null)
                {
                    continue;
                }
                
                // For an EnemyAll step, each entry whose TargetId matches this slot sets its
                // health at once, calls RecoverHp and shows the number. The continue then skips
                // the actor and single-target checks for this slot.
                if (info.FightShowInfo.AllDaldedorInfos.Count != 0 && info.FightShowInfo.TargetType == DaldedorTargetTypes.EnemyAll)
                {
                    foreach (var daldedor in info.FightShowInfo.AllDaldedorInfos)
                    {
                        if (myDaldedor.DaldedorInfo.Id == daldedor.TargetId)
                        {
                            myDaldedor.SetHp(daldedor.TargetHp);
                            myDaldedor.RecoverHp();
                            myDaldedor.PlayerChangeHpNum(daldedor.ChangeValue, false);
                        }
                    }

                    continue;
                }
                    
                // A step aimed at SelfAll applies each entry through BeAttacked, which sets the health
                // and death 0.2 seconds later in CoWaitForSetHp, then falls through to the acting
                // fighter check.
                if (info.FightShowInfo.AllDaldedorInfos.Count != 0 && info.FightShowInfo.TargetType == DaldedorTargetTypes.SelfAll)
                {
                    foreach (var daldedor in info.FightShowInfo.AllDaldedorInfos)
                    {
                        if (myDaldedor.DaldedorInfo.Id == daldedor.TargetId)
                        {
                            myDaldedor.BeAttacked(info, myDaldedor, this.DaldedorBeAttacked);
                            myDaldedor.PlayerChangeHpNum(daldedor.ChangeValue, false);
                        }
                    }
                }
                
                // This is the acting fighter. A positive ChangeValue is shown and RecoverHp is
                // called before the skill effect; with ChangeValue 0 or less no number appears for
                // the actor. SelfHp is then applied, and SelfHp 0 also marks it dead before it
                // moves right.
                if (myDaldedor.DaldedorInfo.Id == info.FightShowInfo.SelfId)
                {
                    if (info.FightShowInfo.ChangeValue > 0)
                    {
                        myDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue, false);
                        myDaldedor.RecoverHp();
                    }

                    myDaldedor.ShowSkillEffect(info.FightShowInfo.SkillTempName);
                    myDaldedor.SetHp(info.FightShowInfo.SelfHp);
                    if (info.FightShowInfo.SelfHp == 0)
                    {
                        myDaldedor.SetDaldedorIsDead(true);
                    }

                    myDaldedor.MoveToRight();
                }
                else if (myDaldedor.DaldedorInfo.Id == info.FightShowInfo.TargetId && info.FightShowInfo.TargetType != DaldedorTargetTypes.SelfAll)
                {
                    // Targets of a SelfAll step are kept out of this branch because the entries
                    // loop above already handled them. Critical only decides whether true is
                    // passed to PlayerChangeHpNum.
                    if (info.FightShowInfo.Critical)
                    {
                        myDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue, true);
                    }
                    else
                    {
                        myDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue);
                    }

                    // Health is not set here; BeAttacked calls DaldedorBeAttacked, which sets it
                    // after the delay.
                    myDaldedor.BeAttacked(info, myDaldedor, this.DaldedorBeAttacked);
                }
            }

            // The enemy slots follow the same rules as my team's slots. The one difference is that
            // the acting enemy has its health set before its skill effect and moves left instead
            // of right.
            foreach (var enemyDaldedor in this._enemyDaldedor)
            {
                if (enemyDaldedor.DaldedorInfo == null)
                {
                    continue;
                }
                
                // An EnemyAll step sets each matching enemy's health immediately and skips the
                // remaining checks for that slot.
                if (info.FightShowInfo.AllDaldedorInfos.Count != 0 && info.FightShowInfo.TargetType == DaldedorTargetTypes.EnemyAll)
                {
                    foreach (var daldedor in info.FightShowInfo.AllDaldedorInfos)
                    {
                        if (enemyDaldedor.DaldedorInfo.Id == daldedor.TargetId)
                        {
                            enemyDaldedor.SetHp(daldedor.TargetHp);
                            enemyDaldedor.RecoverHp();
                            enemyDaldedor.PlayerChangeHpNum(daldedor.ChangeValue, false);
                        }
                    }

                    continue;
                }
                    
                // SelfAll entries go through BeAttacked, so the health is set after the delay in
                // CoWaitForSetHp.
                if (info.FightShowInfo.AllDaldedorInfos.Count != 0 && info.FightShowInfo.TargetType == DaldedorTargetTypes.SelfAll)
                {
                    foreach (var daldedor in info.FightShowInfo.AllDaldedorInfos)
                    {
                        if (enemyDaldedor.DaldedorInfo.Id == daldedor.TargetId)
                        {
                            enemyDaldedor.BeAttacked(info, enemyDaldedor, this.DaldedorBeAttacked);
                            enemyDaldedor.PlayerChangeHpNum(daldedor.ChangeValue, false);
                        }
                    }
                }

                // The acting enemy: its number and recovery show only for a positive ChangeValue,
                // and SelfHp 0 marks it dead.
                if (enemyDaldedor.DaldedorInfo.Id == info.FightShowInfo.SelfId)
                {
                    if (info.FightShowInfo.ChangeValue > 0)
                    {
                        enemyDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue, false);
                        enemyDaldedor.RecoverHp();
                    }

                    enemyDaldedor.SetHp(info.FightShowInfo.SelfHp);
                    if (info.FightShowInfo.SelfHp == 0)
                    {
                        enemyDaldedor.SetDaldedorIsDead(true);
                    }

                    enemyDaldedor.MoveToLeft();
                    enemyDaldedor.ShowSkillEffect(info.FightShowInfo.SkillTempName);
                }
                else if (enemyDaldedor.DaldedorInfo.Id == info.FightShowInfo.TargetId && info.FightShowInfo.TargetType != DaldedorTargetTypes.SelfAll)
                {
                    if (info.FightShowInfo.Critical)
                    {
                        enemyDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue, true);
                    }
                    else
                    {
                        enemyDaldedor.PlayerChangeHpNum(info.FightShowInfo.ChangeValue);
                    }

                    enemyDaldedor.BeAttacked(info, enemyDaldedor, this.DaldedorBeAttacked);
                }
            }
        }

        /// <summary>
        /// when daldedor be attacked, very special implenment.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="daldedorItem">The daldedor item.</param>
        private void DaldedorBeAttacked(FightShowInfoArgs info, FightDaldedorItem daldedorItem)
        {
            // The 0.2-second delay runs as a coroutine on this window, so this callback returns to
            // BeAttacked immediately.
            StartCoroutine(CoWaitForSetHp(info, daldedorItem));
        }

        /// <summary>
        /// Co the wait for set hp.
        /// </summary>
        /// <returns>The CoWaitForSetHp.</returns>
        /// <param name="info">FightShowInfoArgs.</param>
        /// <param name="daldedorItem">FightDaldedorItem.</param>
        private IEnumerator CoWaitForSetHp(FightShowInfoArgs info, FightDaldedorItem daldedorItem)
        {
            // The captured info is the step that caused the hit, so its values are applied even if
            // later steps arrive during the wait.
            yield return new WaitForSeconds(0.2f);

            // For a SelfAll step each fighter takes its own TargetHp from the entries, matched by id;
            // otherwise the single TargetHp of the step applies.
            if (info.FightShowInfo.AllDaldedorInfos.Count != 0 && info.FightShowInfo.TargetType == DaldedorTargetTypes.SelfAll)
            {
                // Only the entry with this slot's id changes it. A slot without a matching entry
                // is left unchanged.
                foreach (var daldedor in info.FightShowInfo.AllDaldedorInfos)
                {
                    if (daldedor.TargetId == daldedorItem.DaldedorInfo.Id)
                    {
                        daldedorItem.SetHp(daldedor.TargetHp);
                        if (daldedor.TargetHp == 0)
                        {
                            daldedorItem.SetDaldedorIsDead(true);
                        }
                    }
                }
            }
            else
            {
                // For example, a single-target hit with TargetHp 0 sets health to 0 and marks the
                // fighter dead, while TargetHp 15 only sets 15.
                daldedorItem.SetHp(info.FightShowInfo.TargetHp);
                if (info.FightShowInfo.TargetHp == 0)
                {
                    daldedorItem.SetDaldedorIsDead(true);
                }
            }
        }

        /// <summary>
        /// Sets the fight page info.
        /// </summary>
        /// <param name="info">The info.</param>
        private void SetFightPageInfo(FightChangeEnemyEventArgs info)
        {
            // A null record leaves every slot exactly as it was.
            if (info.RecordInfo == null)
            {
                return;
            }
            
            this.SetAllFightDaldedorInfo(info.RecordInfo);
        }

        /// <summary>
        /// Sets all fight daldedor info.
        /// </summary>
        /// <param name="info">The info.</param>
        private void SetAllFightDaldedorInfo(Dalnolio.Daldedor.ServerClientShared.Entities.Entity.Record info)
        {
            // A team of n fighters fills slots 0 to n-1, and the loops after each fill clear the
            // rest. For example, 4 fighters show slots 0 to 3 and clear slots 4 to 6.
            this.MyDaldedorCurrentList = info.PlayerFightDaldedorInfos;
            this.EnemyDaldedorCurrentList = info.EnemyFightDaldedorsInfos;

            int i;
            for (i = 0; i < this.MyDaldedorCurrentList.Count; i++)
            {
                this._myDaldedor[i].gameObject.SetActive(true);

                long currentHp;
                // SetDaldeDorInfo is called only when the fight logic holds a current health for
                // this id; if none is found the slot is shown but keeps whatever info it had
                // before.
                if (GameManager.Instance.FightLogic.GetWindowFightDaldedorCurrentHp().TryGetValue(this.MyDaldedorCurrentList[i].Id, out currentHp))
                {
                    this._myDaldedor[i].SetDaldeDorInfo(this.MyDaldedorCurrentList[i], currentHp);
                }

                // Player avatars go through UpLoadFileManager, which reports whether the texture
                // came from the cache; other fighters load as resources and go in _daldedorIcon.
                if (this.MyDaldedorCurrentList[i].IsPlayer)
                {
                    // SetIconTexture on the slot returns its UITexture. Keeping it in icon means
                    // the load callback writes to this slot, even though i has moved on by the
                    // time the callback runs.
                    var icon = this._myDaldedor[i].SetIconTexture();
                    UpLoadFileManager.Instance.LoadLocalTexture(this.MyDaldedorCurrentList[i].Id, this.MyDaldedorCurrentList[i].AvatarId, (tex, iscache) => { this.SetIconTexture(tex, icon, iscache); });
                }
                else
                {
                    // The slot's UITexture is fetched now and handed to the coroutine, which fills
                    // it when loading ends.
                    StartCoroutine(this.ColoadDaldedorIcon(this.MyDaldedorCurrentList[i].AvatarId, this._myDaldedor[i].SetIconTexture()));
                }
            }

            // i carries on from the team size. Count() here is the LINQ extension on the array, so
            // it returns 7.
            for (; i < this._myDaldedor.Count(); i++)
            {
                // The null info keeps cleared slots out of the update loops, which skip slots with
                // no DaldedorInfo.
                this._myDaldedor[i].SetDaldeDorInfo(null, 0);
                this._myDaldedor[i].gameObject.SetActive(false);
            }

            int j;
            // The enemy slots are filled with the same rules as my team's slots above, using j.
            for (j = 0; j < this.EnemyDaldedorCurrentList.Count; j++)
            {
                this._enemyDaldedor[j].gameObject.SetActive(true);
                long enemyCurrentHp;
                if (GameManager.Instance.FightLogic.GetWindowFightDaldedorCurrentHp().TryGetValue(this.EnemyDaldedorCurrentList[j].Id, out enemyCurrentHp))
                {
                    this._enemyDaldedor[j].SetDaldeDorInfo(this.EnemyDaldedorCurrentList[j], enemyCurrentHp);
                }

                // As for my team, player avatars load through UpLoadFileManager with the slot's
                // UITexture captured, and other fighters load through ColoadDaldedorIcon.
                if (this.EnemyDaldedorCurrentList[j].IsPlayer)
                {
                    var icon = this._enemyDaldedor[j].SetIconTexture();
                    UpLoadFileManager.Instance.LoadLocalTexture(this.EnemyDaldedorCurrentList[j].Id, this.EnemyDaldedorCurrentList[j].AvatarId, (tex, iscache) => { this.SetIconTexture(tex, icon, iscache); });
                }
                else
                {
                    StartCoroutine(this.ColoadDaldedorIcon(this.EnemyDaldedorCurrentList[j].AvatarId, this._enemyDaldedor[j].SetIconTexture()));
                }
            }

            // The enemy slots after the team size are cleared and hidden, so the update loops skip
            // them.
            for (; j < this._enemyDaldedor.Count(); j++)
            {
                this._enemyDaldedor[j].SetDaldeDorInfo(null, 0);
                this._enemyDaldedor[j].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the icon texture in list.
        /// </summary>
        /// <param name="tex">Texture2D.</param>
        /// <param name="icon">UITexture.</param>
        private void SetIconTexture(Texture2D tex, UITexture icon, bool iscache)
        {
            // The texture is sorted by its cache flag, so OnDestroyInternal releases it with
            // DestroyCachedResource or DestroyResource to match how it was loaded.
            icon.mainTexture = tex;
            if (iscache)
            {
                this._cacheIcon.Add(tex);
            }
            else
            {
                this._notCacheIcon.Add(tex);
            }
        }

        /// <summary>
        /// Coroutine the load icon.
        /// </summary>
        /// <param name="assetId">Asset Id.</param>
        /// <param name="icon">UITextrue.</param>
        /// <returns>Coroutine Enumerator.</returns>
        private IEnumerator ColoadDaldedorIcon(string assetId, UITexture icon)
        {
            // tex is set only inside the load callback. Waiting on the nested coroutine lets that
            // callback run before tex is read below.
            Texture2D tex = null;
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId, (string id, Texture2D o, string v, Dalnolio.Daldedor.ClientLibrary.Core.Resource.ResourceLoadResult result, string data) => { tex = o; }));
            icon.mainTexture = tex;
            // This texture is released with DestroyCachedResource in OnDestroyInternal.
            this._daldedorIcon.Add(tex);
        }

        /// <summary>
        /// Coroutine show award UI.
        /// </summary>
        /// <param name="iswin">If set to <c>true</c> iswin.</param>
        /// <returns>The result.</returns>
        private IEnumerator CoShowAwardUI(bool iswin)
        {
            // 等待人物左右移动结束
            yield return new WaitForSeconds(this.playerTweenWaitForSecond - 1.0f);

            // With playerTweenWaitForSecond at 1, the wait above is 1 - 1 = 0 seconds. A win
            // always shows UI_FirstBlood. A loss shows it only when AddExp or WinPoint is nonzero;
            // for example, a loss with both at 0 goes straight to hiding the window.
            if (iswin)
            {
                // Waiting on CoShowUI keeps HideUI from running until the award UI has been shown.
                yield return StartCoroutine(Manager.CoShowUI("UI_FirstBlood", Parent, GameLogic.FightLogic.FirstBloodUIParameterInFightWindow));
            }
            else
            {
                var award = GameLogic.FightLogic.FirstBloodUIParameterInFightWindow;
                if (award.AddExp != 0 || award.WinPoint != 0)
                {
                    yield return StartCoroutine(Manager.CoShowUI("UI_FirstBlood", Parent, award));
                }
            }

            // The window hides itself by its own Id after the award step.
            UIManager.Instance.HideUI(Id);
        }

        /// <summary>
        /// Pass the fight.
        /// </summary>
        /// <param name="go">PassFightButton.</param>
        public void PassFightButton_Click(GameObject go)
        {
            // The guard makes the skip act once per start of the window.
            if (!_canPassFight)
            {
                return;
            }

            _canPassFight = false;
            
            // The dictionary is fetched before PassFightRecord but read after it, so the slots
            // take whatever health values it holds once the pass is done.
            Dictionary<Guid, long> currentHp = GameManager.Instance.FightLogic.GetWindowFightDaldedorCurrentHp();

            GameManager.Instance.FightLogic.PassFightRecord();
            foreach (var myDaldedor in this._myDaldedor)
            {
                if (myDaldedor.DaldedorInfo == null)
                {
                    continue;
                }

                // A slot whose id has no entry keeps its displayed health. An entry of 0 also
                // marks the fighter dead.
                if (currentHp.ContainsKey(myDaldedor.DaldedorInfo.Id))
                {
                    myDaldedor.SetHp(currentHp[myDaldedor.DaldedorInfo.Id]);
                    if (currentHp[myDaldedor.DaldedorInfo.Id] == 0)
                    {
                        myDaldedor.SetDaldedorIsDead(true);
                    }
                }
            }

            // The enemy slots get the same health and death update as my team's slots above.
            foreach (var enemyDaldedor in this._enemyDaldedor)
            {
                if (enemyDaldedor.DaldedorInfo == null)
                {
                    continue;
                }

                if (currentHp.ContainsKey(enemyDaldedor.DaldedorInfo.Id))
                {
                    enemyDaldedor.SetHp(currentHp[enemyDaldedor.DaldedorInfo.Id]);
                    if (currentHp[enemyDaldedor.DaldedorInfo.Id] == 0)
                    {
                        enemyDaldedor.SetDaldedorIsDead(true);
                    }
                }
            }
        }
    }
}
