/*
 * Runs the game's main menu screen. It wires the entry buttons to the UIs they open, keeps the top
 * bar (money, level, VIP, experience, fight points) and the red hint dots in step with logic and
 * UI events, and shows a dimming mask while any opened UI asks for one. InitializeComponents looks
 * up child nodes and subscribes the handlers through BindEvent. After that, OnStartInternal calls
 * InitDate to fill the labels, compute the first hint states and start either the announcement and
 * offline-fight path or the multi-step welcome sequence. OnDestroyInternal undoes this through
 * UnBindEvent and releases the banner, avatar and announcement resources and the shop timer. Most
 * child UIs open through OpenSoloUIByName, which first closes the other open children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts.Events;
using Assets.Scripts.Platform;
using Assets.Scripts.UI.Tools;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ClientLibrary.Resource;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Extensions;
using Dalnolio.Daldedor.ServerClientShared.Helpers;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using EventSenders = Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// The inherited Count, GetChildByIndex and Remove are used here to walk and drop the menu's
    /// open child UIs. The inherited Manager shows and hides UIs by id and shows tip boxes.
    /// </summary>
    class UIMainMenu : FirstLevelUIBase
    {


        /// <summary>
        /// Used for the Normal style and for any mask style SetMaskBackgroundTexture does not list.
        /// </summary>
        public Texture2D BlackBGTexture;

        /// <summary>
        /// Used only for the CountryWar mask style, which is drawn at full alpha.
        /// </summary>
        public Texture2D BattleBGTexture;

        public UITexture MaskbgUITexture;
        /// <summary>
        /// ChangeAlpahMaskBackGround writes this and SetMaskBackgroundTexture reads it. It starts
        /// at Normal, so before any style event the mask is the dimmed black texture.
        /// </summary>
        private ShowUIChangeMaskBGArgs.BackGroundType _alphaBgState = ShowUIChangeMaskBGArgs.BackGroundType.Normal;

        public UITexture AvatorUITexture;

        /// <summary>
        /// OpenFightResult clears this only after it has actually opened the offline-fight summary.
        /// A new player, or a zero fight count, leaves it true, so a later call can still show the
        /// summary.
        /// </summary>
        private bool _isFirstOpenMainMenu = true;

        /// <summary>
        /// Both SetPlayerAvatarIcon overloads set this together with the texture. OnDestroyInternal
        /// reads it to pick the release call, so it must always match the texture currently on
        /// AvatorUITexture.
        /// </summary>
        private bool _isCachePlayerIconTex;

        public UILabel VipLevelUILabel;

        public UILabel GoldUILabel;

        public UILabel DiamondUILabel;

        public UILabel NameUILabel;

        public UILabel LevelUILabel;

        public UISprite TipMailUISprite;

        public UISprite TipBattlegroupsUISprite;

        public UISprite TipFriendUISprite;

        public UISprite TipFullPetUISprite;

        public UISprite TipNewPetUISprite;

        public UISprite TipTradeSpriteUISprite;

        public UISprite TipFusionUISprite;

        public UISprite TipBagUISprite;

        public UISprite TipActivityUISprite;

        public UISprite TipTeam;

        public ChatHintController TipChatUIGo;

        public UISprite TipShop;

        public UIPanel MaskBgUIPanel;

        /// <summary>
        /// Only UIShowed and UIHidden change this. The mask panel is switched on when the count
        /// rises above zero and off when it falls back to zero.
        /// </summary>
        private int _needMaskCount;

        /// <summary>
        /// These are found by fixed paths in InitializeComponents. InitDate hides the popup,
        /// OnCdkeyExchangeClicked shows it, and OnCdkeyCancel hides it again.
        /// </summary>
        private UIPanel _cdKeyPopup;
        private UIInput _iptCdkey;
        private UILabel _lblTitle, _lblCancel, _lblOk;

        /// <summary>
        /// Shows the name of the map template for the player's current stage. SetFightBtnLabel
        /// refreshes it at startup and on every ChangePlayerCurrentStage event.
        /// </summary>
        private UILabel _lbfightBtn;

        /// <summary>
        /// The banner texture rotated by CoLoadAndShowActivityBanners. Clicking it opens the
        /// activity UI, the same as ButtonActivity.
        /// </summary>
        private UITexture _activityBanner;

        /// <summary>
        /// Two slots filled by the banner load callbacks. OnDestroyInternal releases every non-null
        /// slot.
        /// </summary>
        private Texture2D[] _banners;

        //新的主界面入口图标

        public UIButton ButtonCountryWar;
        public UIButton ButtonSeaWar;
        public UIButton ButtonTower;
        public UIButton ButtonArena;
        public UIButton ButtonPark;
        public UIButton ButtonExchange;
        public UIButton ButtonSmelt;
        public UIButton ButtonGallery;
        public UIButton ButtonRank;
        public UIButton ButtonGift;
        public UIButton ButtonOpenTreasureBox;
        public GameObject ChkAudio;
        public UIButton ButtonChat;

        public UIButton ButtonActivity;

        /// <summary>
        /// Looked up on this same GameObject in InitDate. It can be missing, so each use here
        /// checks it for null first.
        /// </summary>
        private LuaActivity LuaActivity;

        public UIButton ButtonMail;
        public UIButton ButtonBattlegroups;
        public UIButton ButtonFriend;
        public UIButton ButtonShop;
        public UIButton ButtonMainPage;
        public UIButton ButtonTeam;
        public UIButton ButtonPet;
        public UIButton ButtonBag;
        public UIButton ButtonCircle;

        //自动战斗的个人详情table
        public UITable AtkTable;

        //自动战斗的伤害
        public UILabel LblFightPoint;

        public GameObject NewbeeFightTipGameObject;

        public UIPanel NewbeeFightUIPanel;

        public GameObject ExchangeFingerTip;

        //新手引导
        private GameObject welcome_root = null;

        private Transform welcome_step_1 = null;
        private Transform welcome_step_2 = null;
        /// <summary>
        /// The ball the player picked in welcome step 2: 0 for left, 1 for mid and 2 for right.
        /// CoShowSpriteBorthAnimaiton uses it to choose which position reveals the starter.
        /// </summary>
        private int welcome_step_2_select_idx = 0;

        private Transform welcome_step_3 = null;
        private Transform welcome_step_3_black_mask = null;
        private Transform welcome_step_3_white_mask = null;

        private Transform welcome_step_4 = null;
        private Transform welcome_step_5 = null;
        private Transform welcome_step_6 = null;
        private Transform welcome_step_7 = null;
        private Transform welcome_step_8 = null;

        /// <summary>
        /// InitWelcomeData fills these three ids from the player template: the starter and two
        /// consecutive alternates from its list.
        /// </summary>
        private string select_sprite_id = null;
        private string other_sprite_id_1 = null;
        private string other_sprite_id_2 = null;

        //游戏公告
        public GameObject AnnounceGameObject;

        public UILabel AnnounceTitleUILabel;

        public UITable AnnounceTable;

        public UILabel AnnounceLabel;

        /// <summary>
        /// Holds the announcement after literal backslash-n pairs have been turned into line
        /// breaks. ShowAnnounce then splits it into sized pieces.
        /// </summary>
        private string _announceText;

        /// <summary>
        /// The next banner slot to show. It wraps to 0 when it reaches the array length.
        /// </summary>
        private int _currentBannerIndex;

        /// <summary>
        /// Set in OnDestroyInternal. The banner loop tests it on each pass and stops on the first
        /// pass after it is set.
        /// </summary>
        private bool _destroyed;

        /// <summary>
        /// Every announcement label clone, in creation order. FreeAnnounceRes destroys them when
        /// the menu is destroyed.
        /// </summary>
        private List<GameObject> _cloneGameObjects = new List<GameObject>();

        /// <summary>
        /// The id of the daily shop-hint timer from BindEvent. OnDestroyInternal cancels it.
        /// </summary>
        private Guid _shopRefreshActionGuid;

        /// <summary>
        /// The ids of the two match timers from BindEvent. UnBindEvent cancels both.
        /// </summary>
        private Guid _magnificentMatchStartId;

        private Guid _magnificentMatchEndId;

        /// <summary>
        /// The id of the daily arena rank reward timer. UnBindEvent cancels it.
        /// </summary>
        private Guid _arenaRankAwardGuid;

        //查看更多玩法的小红点
        public UISprite SprMorePlayRedPoint;

        //充值界面中购买至尊宝箱可领取的红色小点
        public UISprite VipBoxRedTipUISprite;

        public GameObject BossAwardBtn;
        public GameObject BossBtnBg1;
        public GameObject BossBtnBg2;
        public UILabel BossBtnTip;
        /// <summary>
        /// FristWinBoss sets this together with the choice of boss button background: true while an
        /// award is claimable.
        /// </summary>
        private bool _canGetAward = false;

        public UIProgressBar ExpBar;

        //装备相关小红点
        private bool _playerEquipmentRelatedTeamHint = false;
        //精灵相关小红点
        private bool _daldedorInBattleRelatedTeamHint = false;
        //玩家技能相关小红点
        private bool _playerSkillRelatedTeamHint = false;
        //比当前身上装备更好的身体部位列表
        private HashSet<PlayerEquipmentPart> _betterEquipmentParts = new HashSet<PlayerEquipmentPart>();

        /// <summary>
        /// 这里是写死的小红点，策划提供的配置文件暂时无法做到
        /// </summary>
        private int _tutorialOne = 1;
        /// <summary>
        /// Each value is a single tutorial bit. It is tested with HasFlag on TutorialStatus or
        /// compared with a tutorial event's Step. Bit 1 is sent by OnClickTip1Btn, 2 gates the
        /// first-fight tip, 4 gates the trade tip and 8 gates the gacha tip.
        /// </summary>
        private int _tutorialTwo = 2;
        private int _tutorialFour = 4;
        private int _tutorialEight = 8;

        //第一章BOSS的宝箱没开时的提示图标
        public GameObject NewbeeGachaPark;

        private static Dictionary<string, int> sb;

        /// <summary>
        /// Returns true when it has shown the announcement panel. In that case the offline-fight
        /// summary waits until the close button runs OnClickBtnAnnounceClose. Both callers,
        /// InitDate and OnClickWelcomeStep8, open the summary themselves only on false.
        /// </summary>
        bool CheckGameAnnounce()
        {
            AnnounceTitleUILabel.text = _("游戏公告");
            _announceText = _("暂无公告");
            _announceText = GameLogic.PlayerLogic.AnnounceText;
            // The stored announcement holds literal backslash-n pairs; they are turned into real
            // line breaks before parsing.
            _announceText = _announceText.Replace("\\n", "\n");

            // An empty announcement hides the panel and returns false. Callers then go straight on
            // to the offline-fight result.
            if (!string.IsNullOrEmpty(_announceText))
            {
                AnnounceGameObject.SetActive(true);
                ShowAnnounce(_announceText);
                // Pushing the panel's depth keeps the announcement above the menu's other panels.
                FixPanelDepth(AnnounceGameObject.GetComponent<UIPanel>(), -1);

            }
            else
            {
                AnnounceGameObject.SetActive(false);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Each call adds a fresh set of clones under the table and records them in
        /// _cloneGameObjects. They all remain until FreeAnnounceRes runs on destroy.
        /// </summary>
        void ShowAnnounce(string text)
        {
            List<int> _sizes = new List<int>();
            List<string> _txts = new List<string>();
            // Announcement text alternates size tags and body text, as in
            // "<size>24</size>Hello<size>18</size>World". Splitting on both tags gives
            // ["24","Hello","18","World"], so even indexes hold font sizes and odd indexes hold
            // text. RemoveEmptyEntries drops the empty piece that comes before a leading tag. A
            // size that fails to parse becomes 0.
            string[] ts = text.Split(new string[] { "<size>", "</size>" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < ts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    int cnum;
                    int.TryParse(ts[i], out cnum);
                    _sizes.Add(cnum);
                }
                else
                {
                    _txts.Add(ts[i]);
                }
            }

            // Each text piece takes the size at the same index. The sizes list is never shorter
            // than the texts list, because every odd entry follows an even one.
            for (int i = 0; i < _txts.Count; i++)
            {
                // Clones are named s0, s1 and so on by text index. They are created under the
                // template label's parent, which InitializeComponents made the announcement table.
                CloneNewUILabel(AnnounceLabel.transform.parent, _sizes[i], _txts[i], "s" + i);
            }

            // The template label is only a source for the clones, so it is hidden once they are
            // built and the table lays out only the clones.
            AnnounceLabel.gameObject.SetActive(false);
            AnnounceTable.Reposition();

        }


        /// <summary>
        /// Copies the template announcement label and reads an optional three-character alignment
        /// tag at the start of the piece. It then applies the pivot, text and font size. Example:
        /// "&lt;M&gt;Notice" becomes "Notice" with a top-centred pivot. A piece of two characters
        /// or fewer, or one starting with any other three characters, keeps the top-left pivot and
        /// its text unchanged.
        /// </summary>
        void CloneNewUILabel(Transform parent, int size, string text, string labelName)
        {
            var go = (GameObject)Instantiate(AnnounceLabel.gameObject);
            go.transform.parent = parent;
            // Setting transform.parent keeps the world scale, so local scale is reset to one to
            // match the template's size under its parent.
            go.transform.localScale = Vector3.one;
            var pivot = UIWidget.Pivot.TopLeft;

            //L-M-R
            if (text.Length > 2)
            {
                // Length above 2 guarantees three characters here, so Substring cannot throw.
                var alignTag = text.Substring(0, 3);
                switch (alignTag)
                {
                    case "<L>":
                        // Replace removes every copy of the tag in the piece, not only the leading
                        // one.
                        text = text.Replace("<L>", String.Empty);
                        pivot = UIWidget.Pivot.TopLeft;
                        break;
                    case "<M>":
                        text = text.Replace("<M>", String.Empty);
                        pivot = UIWidget.Pivot.Top;
                        break;
                    case "<R>":
                        text = text.Replace("<R>", String.Empty);
                        pivot = UIWidget.Pivot.TopRight;
                        break;
                }
            }

            go.name = labelName;
            // Every clone is recorded so that FreeAnnounceRes can destroy it when the menu is
            // destroyed.
            _cloneGameObjects.Add(go);

            var lbl = go.GetComponent<UILabel>();
            lbl.pivot = pivot;
            lbl.text = text;
            // A size of 0, from a size tag that failed to parse, is assigned as it is.
            lbl.fontSize = size;

        }

        void FreeAnnounceRes()
        {
            var c = _cloneGameObjects.Count;

            // Clones are destroyed from the end backwards. Each slot is set to null, but the list
            // keeps its length.
            for (int i = c - 1; i >= 0; i--)
            {
                Destroy(_cloneGameObjects[i]);
                _cloneGameObjects[i] = null;
            }
        }

        /// <summary>
        /// Wired to the announcement's close button in InitializeComponents. Closing the panel
        /// continues to the offline-fight summary that CheckGameAnnounce held back.
        /// </summary>
        public void OnClickBtnAnnounceClose()
        {
            AnnounceGameObject.SetActive(false);
            OpenFightResult();
        }

        /// <summary>
        /// Bound to BtnRecharge. The diamond label and the NeedMoreRealMoney event open the same
        /// recharge UI.
        /// </summary>
        public void OnClickBtnRecharge()
        {
            StartCoroutine(Manager.CoShowUI("UI_RechargeVip", this));
        }

        /// <summary>
        /// Opens through OpenSoloUIByName, so any other open child UI is closed when force
        /// selection appears.
        /// </summary>
        void OpenSelectForce()
        {
            if (GameLogic.CountryWarLogic.IsOpenSelectForce)
            {
                OpenSoloUIByName("UI_CountryWarSelectForce");
            }
        }

        /// <summary>
        /// The offline-fight summary is shown at most once per menu instance. It is skipped for new
        /// players and when no offline fights were recorded. The force-selection check runs either
        /// way.
        /// </summary>
        void OpenFightResult()
        {
            // GetOffLineFightingData is read again below as the UI parameter. The count taken here
            // decides only whether the summary opens.
            var count = GameManager.Instance.FightLogic.GetOffLineFightingData().FightCount; 
            if (_isFirstOpenMainMenu
                && !GameManager.Instance.PlayerLogic.IsNewPlayer
                && count != 0)
            {
                StartCoroutine(
                    UIManager.Instance.CoShowUI("UI_OffLineFight", this,
                       GameManager.Instance.FightLogic.GetOffLineFightingData()));
                // The flag is cleared only on this branch, so the summary appears at most once per
                // menu instance.
                _isFirstOpenMainMenu = false;

            }
            OpenSelectForce();
        }

        /// <summary>
        /// Runs once from OnStartInternal, after BindEvent has already subscribed the handlers. It
        /// opens the gift and red-envelope popups, wires the entry buttons and fills the top bar
        /// from the current player. It computes each hint dot from the current state. It then
        /// starts the announcement path when the award process is finished, or the welcome sequence
        /// when it is not.
        /// </summary>
        void InitDate()
        {
            // The countdown gift details open when either the countdown gift template or the
            // second-day gift template exists.
            if (GameLogic.ActivityLogic.GetCountdownGiftTemplate() != null || GameLogic.ActivityLogic.GetSecondDayGiftTemplate() != null)
            {
                StartCoroutine(UIManager.Instance.CoShowUI("UI_CountdwonGiftDetails"));
            }
            StartCoroutine(UIManager.Instance.CoShowUI("UI_GrabRedEnvelope", null, null, true));

            //打开界面相关
            UIEventListener.Get(ButtonCountryWar.gameObject).onClick = ButtonCountryWar_Click;
            UIEventListener.Get(ButtonSeaWar.gameObject).onClick = ButtonSeaWar_Click;
            UIEventListener.Get(ButtonTower.gameObject).onClick = ButtonTower_Click;
            UIEventListener.Get(ButtonArena.gameObject).onClick = ButtonArena_Click;
            UIEventListener.Get(ButtonPark.gameObject).onClick = ButtonPark_Click;
            UIEventListener.Get(ButtonExchange.gameObject).onClick = ButtonExchange_Click;
            UIEventListener.Get(ButtonSmelt.gameObject).onClick = ButtonSmelt_Click;
            UIEventListener.Get(ButtonGallery.gameObject).onClick = ButtonGallery_Click;
            UIEventListener.Get(ButtonRank.gameObject).onClick = ButtonRank_Click;
            UIEventListener.Get(ButtonGift.gameObject).onClick = ButtonGift_Click;
            UIEventListener.Get(ButtonOpenTreasureBox.gameObject).onClick = ButtonOpenTreasureBox_Click;
            UIEventListener.Get(ChkAudio).onClick = ChkAudio_Click;
            UIEventListener.Get(ButtonChat.gameObject).onClick = ButtonChat_Click;
            UIEventListener.Get(ButtonActivity.gameObject).onClick = ButtonActivity_Click;
            LuaActivity = gameObject.transform.GetComponent<LuaActivity>();
            if (LuaActivity != null)
            {
                // InitAsstes runs here, and LoadFile for main.lua runs near the end of this
                // method, after the hint states are set.
                LuaActivity.InitAsstes();
            }
            UIEventListener.Get(ButtonMail.gameObject).onClick = ButtonMail_Click;
            UIEventListener.Get(ButtonBattlegroups.gameObject).onClick = ButtonBattlegroups_Click;
            UIEventListener.Get(ButtonFriend.gameObject).onClick = ButtonFriend_Click;
            UIEventListener.Get(ButtonShop.gameObject).onClick = ButtonShop_Click;
            UIEventListener.Get(ButtonMainPage.gameObject).onClick = ButtonMainPage_Click;
            UIEventListener.Get(ButtonTeam.gameObject).onClick = ButtonTeam_Click;
            UIEventListener.Get(ButtonPet.gameObject).onClick = ButtonPet_Click;
            UIEventListener.Get(ButtonBag.gameObject).onClick = ButtonBag_Click;
            UIEventListener.Get(ButtonCircle.gameObject).onClick = ButtonCircle_Click;


            // Subscribed here instead of in BindEvent, and removed at the end of UnBindEvent.
            UIEventHolder.Instance.CloseAllPanelAndOpenOne += CloseAllPanelAndOpenOne;
            UIEventListener.Get(AvatorUITexture.gameObject).onClick = ViewSelfDetail;
           
            // Sets the experience bar once. Later updates come through PlayerExpChanged.
            UpdateExpBar();

            // The mask starts hidden. UIShowed turns it on once a UI that needs it is shown.
            MaskBgUIPanel.gameObject.SetActive(false);
           

            VipLevelUILabel.text = ClientApplication.Instance.CurrentPlayer.VipLevel.ToString(CultureInfo.InvariantCulture);

            LevelUILabel.text = _("等级: ") + ClientApplication.Instance.CurrentPlayer.Level;

            NameUILabel.text = ClientApplication.Instance.CurrentPlayer.Name;

            GoldUILabel.text = ClientApplication.Instance.CurrentPlayer.GameMoney.ToString(CultureInfo.InvariantCulture);

            DiamondUILabel.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString(CultureInfo.InvariantCulture);

            TipFriendUISprite.enabled = false;

            TipFusionUISprite.gameObject.SetActive(false);

            TipBattlegroupsUISprite.gameObject.SetActive(false);

            Dictionary<Guid, Daldedor> daldedors = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors;
            // The depot counts as full when the daldedor count reaches the bag cell count.
            // Example: 50 cells holding 50 daldedors shows the full tip and skips the new-item
            // check.
            if (daldedors.Count >= ClientApplication.Instance.CurrentPlayer.DaldedorInventory.DaldedorBagCellCount)
            {
                GameManager.Instance.DepotLogic.ShowHideMainMenuDepotFullTip(true);
            }
            else
            {
                GameManager.Instance.DepotLogic.ShowHideMainMenuDepotFullTip(false);
                // The new-item tip is cleared first and raised again on the first daldedor marked
                // IsNew. The loop stops at that match.
                EventSenders.UIEventHolder.OnShowHideDepotNewItemTipInMainMenu(false);
                foreach (KeyValuePair<Guid, Daldedor> kv in daldedors )
                {
                    if (kv.Value.IsNew)
                    {
                        EventSenders.UIEventHolder.OnShowHideDepotNewItemTipInMainMenu(true);
                        break;
                    }
                }
            }

            // The chat hint starts hidden here. Nothing else in this menu changes it.
            UITools.Instance.HideGameObject(TipChatUIGo.gameObject);

            _cdKeyPopup.gameObject.SetActive(false);

            SetFightBtnLabel();

            // The friend dot shows at start when there are pending friend requests or the tree is
            // ripe. ShowFirendTip also applies the friend system's level gate.
            if (GameManager.Instance.FriendLogic.NewApplyFriendCount != 0 || GameManager.Instance.FriendLogic.TreeIsRipe)
            {
                ShowFirendTip();
            }


            // The banner coroutine runs for the menu's whole life and ends once _destroyed is set.
            StartCoroutine(CoLoadAndShowActivityBanners());

            UIEventListener.Get(GoldUILabel.gameObject).onClick = GoldUILabel_Click;
            UIEventListener.Get(DiamondUILabel.gameObject).onClick = DiamondUILabel_Click;

            // The equipment bag has room while the cell count exceeds the equipment count.
            // Example: 40 cells and 40 items means full, so the fusion and bag tips show. The same
            // two tips are later driven by ShowHideBackpackTip.
            if (ClientApplication.Instance.CurrentPlayer.PlayerEquipmentInventory.EquipmentBagCellCount > ClientApplication.Instance.CurrentPlayer.PlayerEquipmentInventory.Equipments.Count)
            {
                TipFusionUISprite.gameObject.SetActive(false);
                UITools.Instance.HideGameObject(TipBagUISprite.gameObject);
            }
            else
            {
                TipFusionUISprite.gameObject.SetActive(true);
                UITools.Instance.ShowGameObject(TipBagUISprite.gameObject);
            }

            // The mail dot starts hidden. NewStatusChange or a successful code redemption shows it
            // again.
            ShowHideMailTip(false);
            //显示/隐藏有更好装备可以替换的小红点
            if (ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.MainHand) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Neck) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Head) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Breast) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Waist) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Finger) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Shoes) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.SubHand) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Hand) ||
               ClientApplication.Instance.CurrentPlayer.HasStrongerEquipmentFor(PlayerEquipmentPart.Leg))
            {
                // The startup flag comes from checking these ten parts. It is not shown here,
                // because the two team-hint calls below end in ShowHideTeamHint, which combines
                // all three flags.
                _playerEquipmentRelatedTeamHint = true;
            }
            else
            {
                _playerEquipmentRelatedTeamHint = false;
            }
            //显示/隐藏比现在战斗中的伙伴更好的小红点
            DaldedorInBattleRelatedTeamHint();
            //显示/隐藏学习新技能或者突破cap等级之类的提示
            PlayerSkillRelatedTeamHint();

            // The shop dot starts hidden. Only the daily ShowShopHint timer shows it, and a shop
            // button click hides it.
            UITools.Instance.HideGameObject(TipShop.gameObject);
            // The announcement panel is hidden before the check, so it appears only when
            // CheckGameAnnounce finds text.
            AnnounceGameObject.SetActive(false);
            if (ClientApplication.Instance.CurrentPlayer.FinishAwardProcess)
            {
                var hasAnnounce = CheckGameAnnounce();
                if (!hasAnnounce)
                {
                    OpenFightResult();
                }
            }

            // WelcomeNewPlayer returns at once when the award process is finished, so at most one
            // of the welcome and announcement paths starts here.
            WelcomeNewPlayer();
            ShowNewbeeTip();
            ShowBattlegroupsTip();

            // Sets the boss award button from the awarded and cleared stage numbers. Stage changes
            // later call it again.
            FristWinBoss();
            EventSenders.LogicEventHolder.OnDaldedorInventroyChanged();

            UpdateGachaNewbeeTip();

            if (LuaActivity != null)
            {
                // The Lua script loads only after InitAsstes above and after the hint dots have
                // their startup states.
                LuaActivity.LoadFile("main.lua");
            }

            // UpdateVipBoxRedTip ignores its argument, so the empty string only satisfies the
            // event handler's signature.
            UpdateVipBoxRedTip(string.Empty);

            if (GameLogic.MagnificentMatchLogic.IsInBattle())
            {
                GameLogic.MagnificentMatchLogic.SetIsInTimeTrue();
            }

            // The tower tip is only ever raised here, once the player reaches the tower's level.
            // This method never lowers it.
            if (ClientApplication.Instance.CurrentPlayer.Level >= OperatorBase.CoreSetting.OpenDestinyTowerLevel)
            {
                EventSenders.UIEventHolder.OnShowHideTowerFightButtonRedTip(true);
            }
            ShowHideMorePlayRedPoint();

        }

        /// <summary>
        /// The gold label opens the buy-gold UI, and the diamond label opens the recharge UI.
        /// </summary>
        void GoldUILabel_Click(GameObject go)
        {
            StartCoroutine(Manager.CoShowUI("UI_BuyGameMoney", this));
        }

        void DiamondUILabel_Click(GameObject go)
        {
            StartCoroutine(Manager.CoShowUI("UI_RechargeVip", this));
        }

        /// <summary>
        /// Loads the two banners one after the other, each load coroutine finishing before the next
        /// starts. It then cycles them on _activityBanner. The callback's index argument picks the
        /// slot each loaded texture goes into.
        /// </summary>
        IEnumerator CoLoadAndShowActivityBanners()
        {
            // There are two fixed banner slots. A load that fails leaves its slot null, which
            // shows as an empty texture in the rotation.
            _banners = new Texture2D[2];

            yield return
                StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, int>(
                    "activitybanner_0112_01",
                    (id, res, version, result, index) => _banners[index] = res, false, index: 0));

            yield return
                StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, int>(
                    "activitybanner_0112_02", (id, res, version, result, index) => _banners[index] = res,
                    false, index: 1));

            // Each banner is shown for 5 seconds in turn, and the index wraps to 0 past the last
            // slot. The loop ends on the first pass after _destroyed is set.
            while (!_destroyed)
            {
                if (_currentBannerIndex >= _banners.Length)
                {
                    _currentBannerIndex = 0;
                }
                // With two slots the shown order is 0, 1, 0, 1 and so on, each for five seconds.
                _activityBanner.mainTexture = _banners[_currentBannerIndex];
                _currentBannerIndex++;

                yield return new WaitForSeconds(5);
            }
        }

        /// <summary>
        /// Bound to the global UIShowed event in BindEvent, so it sees UIs opened from anywhere.
        /// GrabRedEnvelopeOnShowUi is bound to the same event.
        /// </summary>
        void UIShowed(object ob, UIEventArgs args)
        {
            // Opening any other first-level UI hides this menu instead of stacking the mask under
            // it.
            if ((args.UI is FirstLevelUIBase) && !(args.UI is UIMainMenu))
            {


                // This menu hides itself by its own Id. The return also keeps the new first-level
                // UI out of the mask count.
                Manager.HideUI(Id);
                return;
            }

            // Arguments whose UI is not a UIBase are ignored by the count.
            var ui = args.UI as UIBase;
            // _needMaskCount counts open UIs that ask for the backdrop mask. The mask is shown
            // while the count is above zero.
            if (ui != null && ui.NeedMainMenuMask)
            {
                _needMaskCount++;
            }

            if (_needMaskCount > 0 && !MaskBgUIPanel.gameObject.activeSelf)
            {
                // The texture is set before the panel is activated, so the panel comes up already
                // in the current style.
                SetMaskBackgroundTexture();
                MaskBgUIPanel.gameObject.SetActive(true);
                FixPanelDepth(MaskBgUIPanel, -1);
            }
        }

        /// <summary>
        /// Mirrors UIShowed. Only UIs with NeedMainMenuMask change the count.
        /// </summary>
        void UIHidden(object ob, UIEventArgs args)
        {
            var ui = args.UI as UIBase;
            if (ui != null && ui.NeedMainMenuMask)
            {
                _needMaskCount--;
            }

            // The count is clamped at zero, so a hide event with no matching show cannot push it
            // negative.
            if (_needMaskCount < 1)
            {
                _needMaskCount = 0;
                SetMaskBackgroundTexture();
                MaskBgUIPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The mask style comes from the last ShowUIChangeMaskBackGround event. The battle style is
        /// fully opaque.
        /// </summary>
        void SetMaskBackgroundTexture()
        {
            // Reads the style stored by the latest ShowUIChangeMaskBackGround event.
            switch(_alphaBgState)
            {
                case ShowUIChangeMaskBGArgs.BackGroundType.Normal:
                    MaskbgUITexture.mainTexture = BlackBGTexture;
                    // 0.8235294 is 210/255, so the black backdrop is mostly opaque.
                    MaskbgUITexture.alpha = 0.8235294f;
                    break;
                case ShowUIChangeMaskBGArgs.BackGroundType.CountryWar:
                    MaskbgUITexture.mainTexture = BattleBGTexture;
                    MaskbgUITexture.alpha = 1f;
                    break;
                default:
                    MaskbgUITexture.mainTexture = BlackBGTexture;
                    MaskbgUITexture.alpha = 0.8235294f;
                    break;
            }
        }

        /// <summary>
        /// These four handlers are bound in BindEvent to the money, level and VIP change events.
        /// Each one rereads the current player instead of using event data.
        /// </summary>
        void UpdateGameMoney()
        {
            GoldUILabel.text = ClientApplication.Instance.CurrentPlayer.GameMoney.ToString();
        }

        void UpdateRealMoney()
        {
            DiamondUILabel.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();
        }

        void UpdateLevel()
        {
            LevelUILabel.text = _("等级: ") + ClientApplication.Instance.CurrentPlayer.Level;
        }

        void UpdateVipLevel()
        {
            VipLevelUILabel.text = ClientApplication.Instance.CurrentPlayer.VipLevel.ToString();
        }

        /// <summary>
        /// Each subscription here has a removal in UnBindEvent, some of them behind a condition.
        /// The timer ids kept in fields are what UnBindEvent and OnDestroyInternal cancel, so a new
        /// handler or timer added here needs its removal added there.
        /// </summary>
        void BindEvent()
        {
            EventCenter.UiEvents.UIShowed += UIShowed;
            EventCenter.UiEvents.UIHidden += UIHidden;
            EventCenter.LogicEvents.GameMoneyChanged += UpdateGameMoney;
            EventCenter.LogicEvents.RealMoneyChanged += UpdateRealMoney;
            EventCenter.LogicEvents.PlayerLevelChanged += UpdateLevel;
            EventCenter.LogicEvents.PlayerVipLevelChanged += UpdateVipLevel;
            // PlayerExpChanged drives the bar only. A level change does not call UpdateExpBar
            // here.
            EventCenter.LogicEvents.PlayerExpChanged+=UpdateExpBar;
            EventCenter.LogicEvents.ChangePlayerCurrentStage += SetFightBtnLabel;
            EventCenter.LogicEvents.NewStatusChange += NewStatusChanged;
            EventCenter.UiEvents.HideFriendTipInMainMenu += HideFriendTip;
            EventCenter.LogicEvents.PlayerTreeRipe += ShowFirendTip;
            EventCenter.UiEvents.ShowHideMailTipInMainMenu += ShowHideMailTip;
            EventCenter.UiEvents.ShowHideBackpackTipInMainMenu += ShowHideBackpackTip;
            EventCenter.UiEvents.ShowHindDepotFullTipInMainMenu += ShowHideDepotFullTip;
            EventCenter.UiEvents.ShowHindDepitNewItemTipInMainMenu += ShowHideDepotNewItemTip;

            EventCenter.UiEvents.ChangePlayerIcon += SetPlayerAvatarIcon;
            EventCenter.LogicEvents.PlayerFightPointChanged += UpdateFightPointLabel;
            EventCenter.UiEvents.ActivityDataResponse += ActivityDataResponse;

            EventCenter.LogicEvents.GotStrongerPlayerEquipment += PlayerEquipmentRelatedTeamHintTrue;
            EventCenter.LogicEvents.LostStrongerPlayerEquipment += PlayerEquipmentRelatedTeamHintFalse;

            EventCenter.LogicEvents.DaldedorInventroyChanged += DaldedorInBattleRelatedTeamHint;
            // PlayerLevelChanged carries several handlers from this menu: the level label, this
            // team hint, the skill hint and the gacha tip.
            EventCenter.LogicEvents.PlayerLevelChanged += DaldedorInBattleRelatedTeamHint;
            EventCenter.LogicEvents.FightDaldedorsChanged += DaldedorInBattleRelatedTeamHint;

            EventCenter.LogicEvents.PlayerLevelChanged += PlayerSkillRelatedTeamHint;
            EventCenter.LogicEvents.PlayerSkillRedTipChanged += PlayerSkillRelatedTeamHint;
            // This is a delegate on the skill logic, not an EventCenter event. UnBindEvent checks
            // it for null before removing.
            GameLogic.PlayerSkillLogic.LearnPlayerSkillAction += PlayerSkillRelatedTeamHint;

            // The shop hint timer is anchored at midnight of the current server date and repeats
            // every day.
            var cst = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            var date = new DateTime(cst.Year, cst.Month, cst.Day, 0, 0, 0);
            // Example: a server time of 15:30 anchors the timer at 00:00 of that same date, with a
            // period of one day.
            _shopRefreshActionGuid = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(date, new TimeSpan(1, 0, 0, 0), ShowShopHint);


            EventCenter.LogicEvents.ShowFightQueueInfo += ShowFightQueueInfoTips;

            EventCenter.UiEvents.UITutorilStep2Finished += HideNewbeeFightTip;

            EventCenter.UiEvents.ShowBattlegroupsTipInMainMenu +=ShowBattlegroupsTip;

            EventCenter.LogicEvents.DaldedorInventroyChanged += TradeSpriteTutorial;
            EventCenter.UiEvents.UITutorialStepFinished += TradeSpriteTutorialevent;

            EventCenter.LogicEvents.MaxStageChanged += FristWinBoss;
            EventCenter.LogicEvents.AwardStageChanged += FristWinBoss;

            EventCenter.UiEvents.UITutorialStepFinished += HideGachaNewbeeTip;

            EventCenter.LogicEvents.PlayerLevelChanged += UpdateGachaNewbeeTip;
            EventCenter.LogicEvents.ItemInventoryChanged += UpdateGachaNewbeeTip;

            EventCenter.LogicEvents.NeedMoreRealMoney += OnJumpToRechargeUI;

            EventCenter.LogicEvents.VipBoxBuyFinished += UpdateVipBoxRedTip;

            // The match timers below are anchored on the next start and end times computed from
            // this server time.
            var timeNow = GameLogic.ServerTimerLogic.GetCaculatedServerTime();

            //每天IsInTime重置
            _magnificentMatchStartId = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(GameLogic.MagnificentMatchLogic.GetNextMatchStartTime(timeNow).AddSeconds(0.5), new TimeSpan(2, 0, 0, 0), GameLogic.MagnificentMatchLogic.SetIsInTimeTrue);
            // The start timer fires half a second after the next match start, and this one fires
            // thirty minutes before the next match end. Both repeat every two days and call
            // SetIsInTimeTrue.
            _magnificentMatchEndId = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(GameLogic.MagnificentMatchLogic.GetNextMatchEndTime(timeNow).AddMinutes(-30), new TimeSpan(2, 0, 0, 0), GameLogic.MagnificentMatchLogic.SetIsInTimeTrue);
            GameLogic.MagnificentMatchLogic.CheckMorePlayRedPointActin += ShowHideMorePlayRedPoint;

            // The tower tip event carries a bool, which ShowHideMoreRedPoint drops before
            // recomputing the more-play dot.
            UIEventHolder.Instance.ShowHideDestinyTowerTip += ShowHideMoreRedPoint;

            // The level-changed subscription is only needed while the player is below the match
            // level limit. ShowHideMorePlayRedPoint removes it once the limit is reached.
            if (!GameLogic.MagnificentMatchLogic.IsReachMagnificentMatchLevelLimit())
            {
                LogicEventHolder.Instance.PlayerLevelChanged += ShowHideMorePlayRedPoint;
            }
            
            //领取排名奖励
            _arenaRankAwardGuid = GameManager.Instance.ServerTimerLogic.RegisterServerTimerEvent(GameManager.Instance.ArenaLogic.GetRewardsAtRank(), new TimeSpan(1, 0, 0, 0), RequestRankRewards);

            // The red-envelope check runs on status changes and on every UI show and hide, through
            // the adapter GrabRedEnvelopeOnShowUi.
            EventCenter.LogicEvents.NewStatusChange += GrabRedEnvelopeOnNewStatusChange;
            EventCenter.UiEvents.UIShowed += GrabRedEnvelopeOnShowUi;
            EventCenter.UiEvents.UIHidden += GrabRedEnvelopeOnShowUi;
            // Only stores the style. SetMaskBackgroundTexture applies it the next time the mask is
            // set.
            EventCenter.UiEvents.ShowUIChangeMaskBackGround += ChangeAlpahMaskBackGround;
        }

        /// <summary>
        /// The bool is ignored. The dot is recomputed from all of its sources.
        /// </summary>
        void ShowHideMoreRedPoint(bool isShow)
        {
            ShowHideMorePlayRedPoint();
        }

        private void ShowHideMorePlayRedPoint()
        {
            // The dot is hidden first and shown again only if one of the three sources still wants
            // it.
            UITools.Instance.HideGameObject(SprMorePlayRedPoint.gameObject);
            if (GameLogic.MagnificentMatchLogic.IsShowMatchRedPoint() || 
                GameLogic.DestinyTowerLogic.GetSweepTowerRedTipState() || GameLogic.DestinyTowerLogic.ShowFightButtonRedTip)
            {
                UITools.Instance.ShowGameObject(SprMorePlayRedPoint.gameObject);
            }

            // Once the level limit is reached, further level changes no longer need to refresh
            // this dot.
            if (GameLogic.MagnificentMatchLogic.IsReachMagnificentMatchLevelLimit())
            {
                LogicEventHolder.Instance.PlayerLevelChanged -= ShowHideMorePlayRedPoint;
            }
        }

        /// <summary>
        /// The id from VipBoxBuyFinished is not used. The dot is enabled exactly when
        /// IsMoreVipBoxsReady returns true.
        /// </summary>
        void UpdateVipBoxRedTip(string id)
        {
            var isMore = GameLogic.RechargeLogic.IsMoreVipBoxsReady();

            VipBoxRedTipUISprite.enabled = isMore;
        }

        /// <summary>
        /// Bound to BossAwardBtn in InitializeComponents. It opens the first-blood UI with the
        /// Outside entry type.
        /// </summary>
        public void OnClickBtnBoss()
        {
            FirstBloodUIParameter param = new FirstBloodUIParameter() { ShowEntryType = FirstBloodUIParameter.EntryType.Outside };
            StartCoroutine(Manager.CoShowUI("UI_FirstBlood", this, param));
        }

        /// <summary>
        /// FristWinBoss uses this to swap the two boss button backgrounds without calling SetActive
        /// when nothing changes.
        /// </summary>
        void SetBtnActive(GameObject go, bool active)
        {
            if (go.activeSelf != active)
                go.SetActive(active);
        }

        /// <summary>
        /// Runs at startup and on MaxStageChanged and AwardStageChanged. Example with a MaxStageNum
        /// setting of 30: awarded 5 and max 7 is claimable and shows background 2; awarded 7 and
        /// max 7 shows background 1 and the tip; awarded 31 hides the button. This method never
        /// activates BossAwardBtn.
        /// </summary>
        void FristWinBoss()
        {
            // Past the last stage there is no boss award left, so the button is hidden.
            if (ClientApplication.Instance.CurrentPlayer.AwardedStageNum > OperatorBase.CoreSetting.MaxStageNum)
            {
                BossAwardBtn.SetActive(false);
                return;
            }
            // A reward is claimable while the awarded stage is behind the highest cleared stage.
            if (ClientApplication.Instance.CurrentPlayer.AwardedStageNum < ClientApplication.Instance.CurrentPlayer.MaxStageNum)
            {
                _canGetAward = true;
                SetBtnActive(BossBtnBg2, true);
                SetBtnActive(BossBtnBg1, false);
            }
            else
            {
                _canGetAward = false;
                SetBtnActive(BossBtnBg2, false);
                SetBtnActive(BossBtnBg1, true);

                var bossName = FightOperations.GetMapTemplateBySerialNum(ClientApplication.Instance.CurrentPlayer.MaxStageNum).Id;
                BossBtnTip.text = "Boss";
            }
        }

        /// <summary>
        /// Called first in OnDestroyInternal. Besides the event removals, it cancels the two match
        /// timers and the arena timer. The shop timer is cancelled in OnDestroyInternal itself.
        /// </summary>
        void UnBindEvent()
        {
            EventCenter.UiEvents.UIShowed -= UIShowed;
            EventCenter.UiEvents.UIHidden -= UIHidden;
            EventCenter.LogicEvents.GameMoneyChanged -= UpdateGameMoney;
            EventCenter.LogicEvents.RealMoneyChanged -= UpdateRealMoney;
            EventCenter.LogicEvents.PlayerLevelChanged -= UpdateLevel;
            EventCenter.LogicEvents.PlayerVipLevelChanged -= UpdateVipLevel;
            EventCenter.LogicEvents.PlayerExpChanged -= UpdateExpBar;
            EventCenter.LogicEvents.ChangePlayerCurrentStage -= SetFightBtnLabel;
            EventCenter.LogicEvents.NewStatusChange -= NewStatusChanged;
            EventCenter.UiEvents.HideFriendTipInMainMenu -= HideFriendTip;
            EventCenter.LogicEvents.PlayerTreeRipe -= ShowFirendTip;
            EventCenter.UiEvents.ShowHideMailTipInMainMenu -= ShowHideMailTip;
            EventCenter.UiEvents.ShowHideBackpackTipInMainMenu -= ShowHideBackpackTip;
            EventCenter.UiEvents.ShowHindDepotFullTipInMainMenu -= ShowHideDepotFullTip;
            EventCenter.UiEvents.ShowHindDepitNewItemTipInMainMenu -= ShowHideDepotNewItemTip;
            EventCenter.UiEvents.ChangePlayerIcon -= SetPlayerAvatarIcon;
            EventCenter.LogicEvents.PlayerFightPointChanged -= UpdateFightPointLabel;
            EventCenter.UiEvents.ActivityDataResponse -= ActivityDataResponse;

            EventCenter.LogicEvents.GotStrongerPlayerEquipment -= PlayerEquipmentRelatedTeamHintTrue;
            EventCenter.LogicEvents.LostStrongerPlayerEquipment -= PlayerEquipmentRelatedTeamHintFalse;

            EventCenter.LogicEvents.DaldedorInventroyChanged -= DaldedorInBattleRelatedTeamHint;
            EventCenter.LogicEvents.PlayerLevelChanged -= DaldedorInBattleRelatedTeamHint;
            EventCenter.LogicEvents.FightDaldedorsChanged -= DaldedorInBattleRelatedTeamHint;

            EventCenter.LogicEvents.PlayerLevelChanged -= PlayerSkillRelatedTeamHint;
            EventCenter.LogicEvents.PlayerSkillRedTipChanged -= PlayerSkillRelatedTeamHint;
            // Removal from this delegate field is done only when it is non-null.
            if (GameLogic.PlayerSkillLogic.LearnPlayerSkillAction != null)
                GameLogic.PlayerSkillLogic.LearnPlayerSkillAction -= PlayerSkillRelatedTeamHint;

            EventCenter.LogicEvents.ShowFightQueueInfo -= ShowFightQueueInfoTips;

            EventCenter.UiEvents.UITutorilStep2Finished -= HideNewbeeFightTip;

            EventCenter.UiEvents.ShowBattlegroupsTipInMainMenu -= ShowBattlegroupsTip;

            EventCenter.LogicEvents.DaldedorInventroyChanged -= TradeSpriteTutorial;

            EventCenter.UiEvents.UITutorialStepFinished -= TradeSpriteTutorialevent;
            EventCenter.LogicEvents.MaxStageChanged -= FristWinBoss;
            EventCenter.LogicEvents.AwardStageChanged -= FristWinBoss;

            EventCenter.UiEvents.UITutorialStepFinished -= HideGachaNewbeeTip;

            EventCenter.LogicEvents.PlayerLevelChanged -= UpdateGachaNewbeeTip;
            EventCenter.LogicEvents.ItemInventoryChanged -= UpdateGachaNewbeeTip;

            EventCenter.LogicEvents.NeedMoreRealMoney -= OnJumpToRechargeUI;

            EventCenter.LogicEvents.VipBoxBuyFinished -= UpdateVipBoxRedTip;

            GameLogic.ServerTimerLogic.CancelEvent(_magnificentMatchStartId);
            GameLogic.ServerTimerLogic.CancelEvent(_magnificentMatchEndId);

            // The arena timer was registered in BindEvent at the time returned by
            // GetRewardsAtRank, with a one-day period.
            GameLogic.ServerTimerLogic.CancelEvent(_arenaRankAwardGuid);

            if (GameLogic.MagnificentMatchLogic.CheckMorePlayRedPointActin != null)
                GameLogic.MagnificentMatchLogic.CheckMorePlayRedPointActin -= ShowHideMorePlayRedPoint;

            UIEventHolder.Instance.ShowHideDestinyTowerTip -= ShowHideMoreRedPoint;
            // This mirrors the conditional subscription in BindEvent.
            if (!GameLogic.MagnificentMatchLogic.IsReachMagnificentMatchLevelLimit())
            {
                LogicEventHolder.Instance.PlayerLevelChanged -= ShowHideMorePlayRedPoint;
            }

            EventCenter.LogicEvents.NewStatusChange -= GrabRedEnvelopeOnNewStatusChange;
            EventCenter.UiEvents.UIShowed -= GrabRedEnvelopeOnShowUi;
            EventCenter.UiEvents.UIHidden -= GrabRedEnvelopeOnShowUi;
            EventCenter.UiEvents.ShowUIChangeMaskBackGround -= ChangeAlpahMaskBackGround;
            UIEventHolder.Instance.CloseAllPanelAndOpenOne -= CloseAllPanelAndOpenOne;
        }

        /// <summary>
        /// Example: level 10 with a cap of 600 and 150 experience gives a bar value of 0.25. Float
        /// division does not throw, so a cap of 0 gives infinity, or NaN when Exp is also 0.
        /// </summary>
        void UpdateExpBar()
        {
            var level = ClientApplication.Instance.CurrentPlayer.Level;
            // The bar shows the fraction of the current level's experience cap, e.g. 150 / 600
            // gives 0.25.
            var value = (float)ClientApplication.Instance.CurrentPlayer.Exp / (float)PlayerConfig.GetPlayerLevelUpTemplate(level).CurrentLevelMaxExp;
            ExpBar.value = value;
        }

        /// <summary>
        /// Starts the avatar photo load with a SetPlayerAvatarIcon overload as its callback and
        /// ends at once. The icon is set whenever that callback runs.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            UpLoadFileManager.Instance.LoadPhoto(ClientApplication.Instance.CurrentPlayer.Id, ClientApplication.Instance.CurrentPlayer.AvatarIconId, ClientApplication.Instance.CurrentPlayer.UploadAvatarTime, SetPlayerAvatarIcon);
            yield break;
        }

        protected override void InitializeComponents()
        {
            // The cd-key popup parts are looked up by fixed hierarchy paths; renaming a node in
            // the prefab breaks these lookups.
            _cdKeyPopup = transform.Find("CdKeyPopup").GetComponent<UIPanel>();
            _iptCdkey = transform.Find("CdKeyPopup/iptCDKey").GetComponent<UIInput>();
            _lblTitle = transform.Find("CdKeyPopup/Window/TitleBg/lblTitle").GetComponent<UILabel>();
            _lblCancel = transform.Find("CdKeyPopup/btnCancel/Label").GetComponent<UILabel>();
            _lblOk = transform.Find("CdKeyPopup/btnOK/Label").GetComponent<UILabel>();

            _iptCdkey.defaultText = _("请输入兑换码");
            _lblTitle.text = _("礼包兑换");
            _lblCancel.text = _("取消");
            _lblOk.text = _("确认");

            // The fight button's label, which SetFightBtnLabel fills with the current stage's map
            // name.
            _lbfightBtn = transform.Find("BottomArea/Bottom1/ButtonCircle/Label").GetComponent<UILabel>();
            _activityBanner = transform.Find("TopBg/AdvBg/Texture").GetComponent<UITexture>();

            // GetComponent does not add a listener the way UIEventListener.Get does, so the banner
            // texture node must already carry one. Using += keeps any handler already on it.
            _activityBanner.GetComponent<UIEventListener>().onClick += (o) => { ButtonActivity_Click(ButtonActivity.gameObject); };

            // The buttons wired in the editor, and the announcement's parts inside its panel.
            transform.Find("CdKeyPopup/btnOK").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCdkeyOk));
            transform.Find("CdKeyPopup/btnCancel").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCdkeyCancel));
            transform.Find("BtnRecharge").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnRecharge));
            BossAwardBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnBoss));
            AnnounceGameObject.transform.Find("BtnAnnounceClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnAnnounceClose));
            AnnounceTitleUILabel.transform.parent = AnnounceGameObject.transform;
            AnnounceTable.transform.parent = AnnounceGameObject.transform;
            // The template label goes under the table. The clones ShowAnnounce creates under the
            // label's parent therefore become children of the table that Reposition lays out.
            AnnounceLabel.transform.parent = AnnounceTable.transform;

            // Events are bound here, before OnStartInternal runs InitDate, so no update raised
            // during startup is missed.
            BindEvent();
        }

        /// <summary>
        /// InitDate runs first, then the music state is restored and the fight point label is
        /// filled.
        /// </summary>
        protected override void OnStartInternal(IUIParameter param)
        {
            InitDate();
            CheckMusicState();
            UpdateFightPointLabel();
        }

        protected override void OnEnableInternal()
        {

        }

        protected override void OnDisableInternal()
        {
        }

        /// <summary>
        /// Events are unbound first, so no handler runs against a half-torn-down menu.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            UnBindEvent();
            _destroyed = true;
            // The banner texture is detached before the loaded textures are destroyed.
            _activityBanner.mainTexture = null;
            foreach (var tex2D in _banners)
            {
                if (tex2D != null)
                    ResourceManager.Instance.DestroyResource(tex2D);
            }
            // The daily shop timer is the one timer not cancelled in UnBindEvent.
            GameLogic.ServerTimerLogic.CancelEvent(_shopRefreshActionGuid);

            // A cached avatar texture must be released through the cache, and an owned one
            // destroyed directly. _isCachePlayerIconTex records which case applies.
            var iconTex = AvatorUITexture.mainTexture;
            AvatorUITexture.mainTexture = null;
            if (iconTex != null)
            {
                if (_isCachePlayerIconTex)
                    ResourceManager.Instance.DestroyCachedResource(iconTex);
                else
                    ResourceManager.Instance.DestroyResource(iconTex);
            }
            // Destroys the announcement clones last, after the textures are released.
            FreeAnnounceRes();
        }

        void SetFightBtnLabel()
        {
            // The label always shows the map for CurrentStageNum, not the highest cleared stage.
            _lbfightBtn.text = FightOperations.GetMapTemplateBySerialNum(ClientApplication.Instance.CurrentPlayer.CurrentStageNum).Name;
        }

        /// <summary>
        /// Used for icon changes that state whether the texture came from the resource cache.
        /// </summary>
        void SetPlayerAvatarIcon(Texture2D tex, bool iscache)
        {
            AvatorUITexture.mainTexture = tex;
            _isCachePlayerIconTex = iscache;
        }

        /// <summary>
        /// An uploaded picture is treated as owned by this menu, so OnDestroyInternal destroys it
        /// directly.
        /// </summary>
        void SetPlayerAvatarIcon(UpLoadFileArgs tex)
        {
            AvatorUITexture.mainTexture = tex.Picture;
            _isCachePlayerIconTex = false;
        }

        /// <summary>
        /// Closes every child UI except one with the given name, then opens that UI only if it was
        /// not already open. The loop runs backwards because Remove shrinks the child list.
        /// </summary>
        void OpenSoloUIByName(string uiName, IUIParameter param = null)
        {
            var hasGOpen = false;
            for (int i = Count - 1; i > -1; i--)
            {
                var ui = GetChildByIndex(i);
                if (ui.gameObject.name == uiName)
                {
                    // The matching UI stays open and no new load starts. A click on an
                    // already-open UI's button therefore only closes the others. Example: children
                    // UI_Shop and UI_Backpack with UI_Backpack requested: UI_Shop is hidden and
                    // removed, and UI_Backpack is kept.
                    hasGOpen = true;
                    continue;
                }

                Manager.HideUI(ui.Id);
                Remove(ui);
            }
            if (!hasGOpen)
                StartCoroutine(UIManager.Instance.CoShowUI(uiName, this, param));
        }

        private IEnumerator CoShowGuildUI()
        {
            // Guild info is refreshed first because the refresh may change GuildId. A failed
            // refresh shows the error and opens nothing.
            if (ClientApplication.Instance.CurrentPlayer.GuildId != Guid.Empty)
            {
                var err = GameErrorCode.Ok;
                yield return StartCoroutine(GameLogic.GuildLogic.CoGetGuildInfo(e => err = e));
                if (err != GameErrorCode.Ok)
                {
                    // The error tip stays for three seconds.
                    Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(err), 3f);
                    yield break;
                }
            }

            // GuildId is checked again after the refresh: a player still in a guild sees the guild
            // UI, and everyone else sees the recommendations.
            if (ClientApplication.Instance.CurrentPlayer.GuildId != Guid.Empty)
            {
                yield return StartCoroutine(Manager.CoShowUI("UI_Guild", this));
                yield break;
            }

            yield return StartCoroutine(Manager.CoShowUI("UI_GuildRecommend", this, null));
        }

        private void ViewSelfDetail(GameObject go)
        {
            // These flags mark the details view as the player's own, online and not blacklisted.
            // It opens when the avatar texture is clicked.
            var param = new ViewPlayerDetailParameter
            {
                Player = ClientApplication.Instance.CurrentPlayer,
                IsInBlackList = false,
                IsOnline = true,
                IsSelf = true
            };

            StartCoroutine(UIManager.Instance.CoShowUI("UI_ViewPlayerDetails", this, param));
        }

        /// <summary>
        /// Bound to NeedMoreRealMoney, so a shortage reported by logic code opens the recharge UI.
        /// </summary>
        void OnJumpToRechargeUI()
        {
            StartCoroutine(UIManager.Instance.CoShowUI("UI_RechargeVip", this));
        }

        public void OnCdkeyExchangeClicked()
        {
            _cdKeyPopup.gameObject.SetActive(true);
            // Depth 1500 puts the popup above the menu's other panels.
            _cdKeyPopup.depth = 1500;
            // The input is cleared each time the popup opens, so an earlier code does not carry
            // over.
            _iptCdkey.value = string.Empty;
        }

        public void OnCdkeyOk()
        {
            // Codes are lowercased and trimmed before sending, so case and surrounding spaces do
            // not matter. Input that is blank after trimming is rejected locally.
            var cdkey = _iptCdkey.value.ToLower().Trim();
            if (string.IsNullOrEmpty(cdkey))
            {
                Manager.ShowTipBox(_("请先输入兑换码"), 2f);
                return;
            }

            // The outcome arrives in RedeemCallback.
            GameLogic.PlayerLogic.RedeemCode(cdkey, RedeemCallback);
        }

        /// <summary>
        /// The message is chosen in order. Success shows a fixed text and raises the mail dot.
        /// Otherwise a non-empty server message replaces the text for the error code.
        /// </summary>
        void RedeemCallback(GameErrorCode code, string errMessage)
        {
            var info = GameLogic.GetGameErrorCodeString(code);
            if (code == GameErrorCode.Ok)
            {
                info = _("兑换成功，请检查邮件领取");
                EventSenders.UIEventHolder.OnShowHideMailTipInMainMenu(true);
            }
            else if (!string.IsNullOrEmpty(errMessage))
            {
                info = errMessage;
            }
            Manager.ShowTipBox(info, 2f);
            // The popup closes whatever the outcome.
            OnCdkeyCancel();
        }

        public void OnCdkeyCancel()
        {
            _cdKeyPopup.gameObject.SetActive(false);
        }

        /// <summary>
        /// The mail dot follows NewIndividualMailCount directly, so a count of zero hides it.
        /// </summary>
        void NewStatusChanged(StatusChangeArgs args)
        {
            if (args.NewFriendRequestCount != 0 || GameManager.Instance.FriendLogic.TreeIsRipe)
            {
                ShowFirendTip();
            }
            else
            {
                // The friend dot stays only while there are pending requests or the tree is ripe.
                HideFriendTip(null, null);
            }
            ShowHideMailTip(args.NewIndividualMailCount != 0);
        }

        /// <summary>
        /// Only ever shows the dot. HideFriendTip and NewStatusChanged hide it.
        /// </summary>
        void ShowFirendTip()
        {
            // The friend dot is never shown below the friend system's unlock level.
            if (ClientApplication.Instance.CurrentPlayer.Level >= OperatorBase.CoreSetting.ActiveFriendSystemLevel)
            {
                TipFriendUISprite.enabled = true;
            }
        }

        /// <summary>
        /// Both arguments are ignored. NewStatusChanged calls it with nulls.
        /// </summary>
        void HideFriendTip(object sender, EventArgs e)
        {
            TipFriendUISprite.enabled = false;
        }

        /// <summary>
        /// A full depot raises the full-pet tip and the trade tip together.
        /// </summary>
        void ShowHideDepotFullTip(bool isShow)
        {
            TipFullPetUISprite.gameObject.SetActive(isShow);
            TipTradeSpriteUISprite.gameObject.SetActive(isShow);
        }

        void ShowHideDepotNewItemTip(bool isShow)
        {
            TipNewPetUISprite.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// The JSON is stored even when LuaActivity is missing or not inited; only the
        /// judgeActivityTip call is skipped.
        /// </summary>
        void ActivityDataResponse(string json)
        {
            GameManager.Instance.ActivityLogic.StrJson = json;

            if (LuaActivity != null && LuaActivity.IsInited())
            {
                LuaActivity.CallMethod("judgeActivityTip");
            }
        }

        #region 调用主界面上按钮的方法
        //打开入侵界面
        void ButtonCountryWar_Click(GameObject go)
        {
            // Country war is the only entry here that changes the mask style first. It opens
            // through CoShowUI directly, so other open children are not closed.
            EventSenders.UIEventHolder.OnShowUIChangeMaskBackGround(new ShowUIChangeMaskBGArgs(ShowUIChangeMaskBGArgs.BackGroundType.CountryWar));
            StartCoroutine(UIManager.Instance.CoShowUI("UI_CountryWar", this));
        }


        //打开海战界面
        void ButtonSeaWar_Click(GameObject go)
        {
            // The sea war unlock level is fixed at 3 here rather than read from settings.
            if (ClientApplication.Instance.CurrentPlayer.Level < 3)
            {
                UIManager.Instance.ShowTipBox(_("该功能3级开放"), 2);
                return;
            }
            OpenSoloUIByName("UI_SeaWar"); 
        }

        //打开爬塔界面
        void ButtonTower_Click(GameObject go)
        {
            // The tower button opens the more-play UI.
            OpenSoloUIByName("UI_MorePlay");
        }

        //打开竞技场
        void ButtonArena_Click(GameObject go)
        {
            // Each gated entry checks its logic accessor. When access is refused it shows a
            // two-second tip with the level setting formatted in, and opens nothing.
            if (!GameLogic.ArenaLogic.CanAccessArenaUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入竞技场"), OperatorBase.CoreSetting.ArenaOpenConditionLevel), 2f);
                return;
            }
            //直接跳转
            OpenSoloUIByName("UI_Arena");
        }

        //打开扭蛋界面
        void ButtonPark_Click(GameObject go)
        {
            if (!GameLogic.GachaLogic.CanAccessGachaUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入精灵乐园"), OperatorBase.CoreSetting.GachaLevelLimited), 2f);
                return;
            }
            OpenSoloUIByName("UI_ExtractCard");
        }

        //打开兑换界面
        void ButtonExchange_Click(GameObject go)
        {
            if (!GameLogic.DepotLogic.CanAccessTradeUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入奇迹兑换"), OperatorBase.CoreSetting.WonderTradeLevelLimited), 2f);
                return;
            }
            OpenSoloUIByName("UI_TradeSprite");
        }

        //打开熔炼界面
        void ButtonSmelt_Click(GameObject go)
        {
            //直接跳转
            PlayerEquipmentUIParameter param = new PlayerEquipmentUIParameter()
            {
                ShowPage = PlayerEquipmentUIPages.Melt,
                PreviousPage = PlayerEquipmentUIPages.Null
            };
            // The checked equipment list is cleared before the smelt page opens. The page opens
            // straight to Melt, with no previous page.
            GameLogic.PlayerEquipmentLogic.ClearCheckedEquipmentList();
            StartCoroutine(UIManager.Instance.CoShowUI("UI_PlayerEquipmentGroup", this, param));
        }

        //打开宝箱
        void ButtonOpenTreasureBox_Click(GameObject go) {
            // Opens through CoShowUI directly, leaving other children open.
            StartCoroutine(UIManager.Instance.CoShowUI("UI_OpenTreasureBox", this));
        }

        //打开图鉴界面
        void ButtonGallery_Click(GameObject go)
        {
            OpenSoloUIByName("UI_Gallery");
        }

        //打开排行榜
        void ButtonRank_Click(GameObject go)
        {
            OpenSoloUIByName("UI_RankList");
        }

        //打开礼包兑换
        void ButtonGift_Click(GameObject go)
        {
            // The gift button opens the local cd-key popup; no child UI is loaded.
            OnCdkeyExchangeClicked();
        }

        //打开聊天界面
        void ButtonChat_Click(GameObject go)
        {
            OpenSoloUIByName("UI_Chat");
        }

        //打开活动界面
        void ButtonActivity_Click(GameObject go)
        {
            // The activity dot is turned off as soon as the button is clicked.
            TipActivityUISprite.enabled = false;
            OpenSoloUIByName("UIActivity");
        }

        //打开邮件界面
        void ButtonMail_Click(GameObject go)
        {
            OpenSoloUIByName("UI_MailBox");
        }

        //打开战团界面
        void ButtonBattlegroups_Click(GameObject go)
        {
            if (!GameLogic.GuildLogic.CanAccessGuildUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入战团"), OperatorBase.CoreSetting.JoinGuildLevelLimited), 2f);
                return;
            }
            // Other open UIs are closed before the guild UI loads asynchronously.
            ButtonMainPage_Click(ButtonMainPage.gameObject);
            StartCoroutine(CoShowGuildUI());
        }

        //打开好友界面
        void ButtonFriend_Click(GameObject go)
        {
            if (!GameLogic.FriendLogic.CanAccessFriendUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入好友"), OperatorBase.CoreSetting.ActiveFriendSystemLevel), 2f);
                return;
            }
            OpenSoloUIByName("UI_Friend");
        }

        //打开商店界面
        void ButtonShop_Click(GameObject go)
        {
            // The shop dot is hidden on click even when the level gate then refuses entry.
            UITools.Instance.HideGameObject(TipShop.gameObject);
            if (!GameLogic.ShopLogic.CanAccessShopUI())
            {
                Manager.ShowTipBox(string.Format(_("需要达到{0}级才能进入商店"), OperatorBase.CoreSetting.OpenShopLevelLimited), 2f);
                return;
            }
            OpenSoloUIByName("UI_Shop");
        }

        //关闭所有子界面，回到主界面
        void ButtonMainPage_Click(GameObject go)
        {
            // Walks from the last child down to index 0, so Remove shrinking the list never skips
            // a child.
            for (int i = Count - 1; i > -1; i--)
            {
                var ui = GetChildByIndex(i);
                Manager.HideUI(ui.Id);
                Remove(ui);
            }
        }

        //打开队伍界面
        void ButtonTeam_Click(GameObject go)
        {
            // The team dot is hidden on click. ShowHideTeamHint can show it again on the next
            // source change.
            UITools.Instance.HideGameObject(TipTeam.gameObject);
            var param = new PlayerEquipTeamParameter();
            OpenSoloUIByName("UI_EquipTeam", param);
        }

        //打开精灵仓库
        void ButtonPet_Click(GameObject go)
        {
            // The depot opens with the default value of the entry enum.
            var param = new SpriteDepotParameter() { IntoDepot = default(SpriteDepotParameter.EnterIntoDepot) };
            OpenSoloUIByName("UI_Depot", param);
        }

        //打开背包
        void ButtonBag_Click(GameObject go)
        {
            OpenSoloUIByName("UI_Backpack");
        }

        //打开战斗界面
        void ButtonCircle_Click(GameObject go)
        {
            OpenSoloUIByName("UI_Fight");
        }

        //切换说话与否
        void ChkAudio_Click(GameObject go)
        {
            bool isOpenAudio = false;
            // The audio state is read from the current sprite name, so the icon itself is the
            // toggle's state.
            var spriteName = ChkAudio.GetComponent<UISprite>().spriteName;
            if (spriteName == "audio_on")
            {
                ChkAudio.GetComponent<UISprite>().spriteName = "audio_off";
                isOpenAudio = false;
            }
            else
            {
                ChkAudio.GetComponent<UISprite>().spriteName = "audio_on";
                isOpenAudio = true;

            }
            // The listener follows the toggle just clicked. The volume below follows the music
            // flag.
            AudioManager.Instance.SwitchAudioListener(isOpenAudio);
            AudioSource backgroundMusic = gameObject.GetComponent<AudioSource>();
            float volume = 1;
            // Music volume follows AudioManager's music flag, not the toggle just clicked.
            if (AudioManager.Instance.GetMusicIsOpen())
            {
                volume = 1;
            }
            else
            {
                volume = 0;
            }
            backgroundMusic.volume = volume;
            SetSoundVolume(volume);
        }

        /// <summary>
        /// Maps the music flag to the same sprite names ChkAudio_Click reads.
        /// </summary>
        void SetMusicIconState(bool open)
        {
            ChkAudio.GetComponent<UISprite>().spriteName = open ? "audio_on" : "audio_off";
        }

        /// <summary>
        /// Restores the icon, the sound volume and the music volume from the music flag when the
        /// menu starts.
        /// </summary>
        void CheckMusicState()
        {
            AudioSource backgroundMusic = gameObject.GetComponent<AudioSource>();

            float volume = 1f;
            if (AudioManager.Instance.GetMusicIsOpen())
            {
                volume = 1f;
                SetMusicIconState(true);
            }
            else
            {
                volume = 0f;
                SetMusicIconState(false);
            }
            SetSoundVolume(volume); 
            backgroundMusic.volume = volume;
            // The menu's AudioSource starts playing here even when muted, so unmuting later only
            // changes volume.
            backgroundMusic.Play();
        }

        /// <summary>
        /// Sets NGUI's global sound volume, which NGUI uses for its UI sounds.
        /// </summary>
        void SetSoundVolume(float value)
        {
            NGUITools.soundVolume = value;
        }

        void PlayerEquipmentRelatedTeamHintTrue(PlayerEquipmentPart part)
        {
            // Every part with a better item is tracked. The hint turns off only after all parts
            // are cleared.
            _betterEquipmentParts.Add(part);
            _playerEquipmentRelatedTeamHint = true;
            ShowHideTeamHint();
        }

        /// <summary>
        /// Removing a part that is not in the set changes nothing. Example: with Head and Leg
        /// tracked, losing Head keeps the hint; losing Leg then clears it.
        /// </summary>
        void PlayerEquipmentRelatedTeamHintFalse(PlayerEquipmentPart part)
        {
            _betterEquipmentParts.Remove(part);
            if (_betterEquipmentParts.Count == 0)
            {
                _playerEquipmentRelatedTeamHint = false;
                ShowHideTeamHint();
            }
        }

        void DaldedorInBattleRelatedTeamHint()
        {
            var fightDaldedorCount = ClientApplication.Instance.CurrentPlayer.FightDaldedors.Count;
            var unlockSlotCount = 0;
            // There are six team slots, indexed 0 to 5. The hint shows when there is a free
            // unlocked slot and a spare daldedor to fill it. Example: 4 unlocked slots, 3 fighting
            // and 10 owned shows the hint; 3 unlocked slots with 3 fighting hides it.
            for (byte i = 0; i < 6; i++)
            {
                if (GameLogic.PlayerLogic.IsTeamSlotUnLocked(i))
                    unlockSlotCount++;
            }
            // The free-slot count compares unlocked slots with fighting daldedors. The spare count
            // compares all owned daldedors with the fighting ones.
            if (unlockSlotCount - fightDaldedorCount > 0 && ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count - fightDaldedorCount > 0)
            {
                _daldedorInBattleRelatedTeamHint = true;
            }
            else
            {
                _daldedorInBattleRelatedTeamHint = false;
            }
            ShowHideTeamHint();
        }

        void PlayerSkillRelatedTeamHint()
        {
            // The flag is reset before scanning, so a stale true cannot persist.
            _playerSkillRelatedTeamHint = false;
            var pst = GameLogic.PlayerSkillLogic.GetCurrentPlayerTemplate();
            // A missing or empty limit table leaves the flag false.
            if (pst.LevelLimitOfSkill != null && pst.LevelLimitOfSkill.Count > 0)
            {
                foreach (KeyValuePair<string, byte> o in pst.LevelLimitOfSkill)
                {
                    // A skill counts only when it can be learned and the player logic allows the
                    // learn tip. The first such skill ends the scan.
                    if ((GameLogic.PlayerSkillLogic.CanLearnPlayerSkill(o.Key) == GameErrorCode.Ok) && GameLogic.PlayerLogic.CanShowSkillLearnTip())
                    {
                        _playerSkillRelatedTeamHint = true;
                        break;
                    }
                }
            }
            ShowHideTeamHint();
        }

        /// <summary>
        /// The team dot combines three independent sources; any one of them shows it.
        /// </summary>
        void ShowHideTeamHint()
        {
            if (_playerEquipmentRelatedTeamHint || _daldedorInBattleRelatedTeamHint || _playerSkillRelatedTeamHint)
            {
                UITools.Instance.ShowGameObject(TipTeam.gameObject);
            }
            else
            {
                UITools.Instance.HideGameObject(TipTeam.gameObject);
            }
        }

        void ShowShopHint()
        {
            // Below the shop unlock level the daily timer fires without effect.
            if (ClientApplication.Instance.CurrentPlayer.Level < OperatorBase.CoreSetting.OpenShopLevelLimited)
                return;

            // Only shows the dot. The shop button hides it.
            UITools.Instance.ShowGameObject(TipShop.gameObject);
        }

        /// <summary>
        /// Raises or lowers the fusion and bag tips together, the same pair InitDate sets from the
        /// equipment bag's fill.
        /// </summary>
        void ShowHideBackpackTip(bool isShow)
        {
            TipFusionUISprite.gameObject.SetActive(isShow);
            if (isShow)
            {
                UITools.Instance.ShowGameObject(TipBagUISprite.gameObject);
            }
            else
            {
                UITools.Instance.HideGameObject(TipBagUISprite.gameObject);
            }
        }

        void ShowBattlegroupsTip()
        {
            // The guild dot needs both the level and guild membership; otherwise it is forced off.
            if (ClientApplication.Instance.CurrentPlayer.Level < OperatorBase.CoreSetting.GuildChatLevelLimited
               || ClientApplication.Instance.CurrentPlayer.GuildId == Guid.Empty)
            {
                TipBattlegroupsUISprite.gameObject.SetActive(false);
                return;
            }
            GameErrorCode error;
            // The error code set by the check is not used here. Only the true or false result
            // picks the dot state.
            if (GameManager.Instance.GuildLogic.CheckCheckInConditions(out error))
            {
                TipBattlegroupsUISprite.gameObject.SetActive(true);
            }
            else
            {
                TipBattlegroupsUISprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Uses the sprite's enabled flag rather than activating its GameObject.
        /// </summary>
        void ShowHideMailTip(bool isShow)
        {
            TipMailUISprite.enabled = isShow;
        }

        //关闭所有打开过的界面，然后打开一个新界面
        void CloseAllPanelAndOpenOne(ClosePanelEventArgs args)
        {
            // Every open child is closed first, then the requested asset opens with the parameter
            // from the event.
            ButtonMainPage_Click(ButtonMainPage.gameObject);
            StartCoroutine(UIManager.Instance.CoShowUI(args.AssetId, this, args.Param));
        }

        #endregion

        /// <summary>
        /// The table is repositioned after the text changes.
        /// </summary>
        void UpdateFightPointLabel()
        {
            LblFightPoint.text = ClientApplication.Instance.CurrentPlayer.TotalFightPoint.ToString();
            AtkTable.Reposition();
        }

        /// <summary>
        /// Example: a count of 3 shows the queue tip with 3 as the place, for two seconds.
        /// </summary>
        void ShowFightQueueInfoTips(int count)
        {
            Manager.ShowTipBox(string.Format(_("已加入战斗播放队列 第{0}位"), count), 2f);
        }

        /// <summary>
        /// Unity sends this message when the app is paused or resumed. Only the pause side does
        /// anything here.
        /// </summary>
        public void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                // Pausing the app cancels the player's record timer and clears its id.
                GameManager.Instance.ServerTimerLogic.CancelEvent(ClientApplication.Instance.CurrentPlayer.RecordTimerGuid);
                ClientApplication.Instance.CurrentPlayer.RecordTimerGuid = Guid.Empty;
            }
        }

        void UpdateGachaNewbeeTip()
        {
            // The tip is hidden first and shown again only when all three conditions hold.
            NewbeeGachaPark.SetActive(false);
            var curLevel = ClientApplication.Instance.CurrentPlayer.Level;
            // Tutorial progress is a set of flags with values 1, 2, 4 and 8; flag 8 marks the
            // gacha step done.
            var finished = ClientApplication.Instance.CurrentPlayer.TutorialStatus.HasFlag(_tutorialEight);
            var count = ClientApplication.Instance.CurrentPlayer.ItemInventory.GetItemCount(OperatorBase.CoreSetting.NormalGachaItemTemplateId);
            // The gacha tip shows only while that tutorial is unfinished, the level allows gacha
            // and a normal gacha item is in stock.
            if (!finished && curLevel >= OperatorBase.CoreSetting.GachaLevelLimited && count > 0)
            {
                NewbeeGachaPark.SetActive(true);
            }
        }

        /// <summary>
        /// Only the step-8 completion event hides the gacha tip.
        /// </summary>
        private void HideGachaNewbeeTip(object ob, UITutorialEventArgs args)
        {
            if (args.Step == _tutorialEight)
            {

                NewbeeGachaPark.SetActive(false);
            }
        }

        void ShowNewbeeTip()
        {
            NewbeeFightTipGameObject.SetActive(false);
            // Flag 2 marks the first-fight tutorial as done.
            var finished = ClientApplication.Instance.CurrentPlayer.TutorialStatus.HasFlag(_tutorialTwo);
            if (!finished)
            {
                NewbeeFightTipGameObject.SetActive(true);
                FixPanelDepth(NewbeeFightUIPanel, -1);
            }
        }

        /// <summary>
        /// Sends tutorial bit 1 as finished, with an empty callback.
        /// </summary>
        public void OnClickTip1Btn()
        {
            StartCoroutine(GameManager.Instance.PlayerLogic.CoTutorialFinished(_tutorialOne, SetTutorilCallBack));
        }

        /// <summary>
        /// Nothing on this menu changes when the tutorial-one request completes.
        /// </summary>
        void SetTutorilCallBack()
        {
        }

        /// <summary>
        /// Bound to UITutorilStep2Finished, so finishing that step removes the first-fight tip.
        /// </summary>
        void HideNewbeeFightTip(object ob, EventArgs args)
        {
            NewbeeFightTipGameObject.SetActive(false);
        }

        void WelcomeNewPlayer()
        {
            // The welcome sequence runs only until the award process is finished.
            if (ClientApplication.Instance.CurrentPlayer.FinishAwardProcess)
                return;

            //初始化welcome的数据
            InitWelcomeData();

            //找出welcome的root
            if (welcome_root == null)
            {
                // The step nodes are looked up once and cached. Without the root, the sequence is
                // skipped.
                var _welcome_root = gameObject.transform.Find("WelcomeNewPlayer");
                if (_welcome_root != null)
                {
                    welcome_root = _welcome_root.gameObject;
                    welcome_step_1 = _welcome_root.Find("tutorial_step_1");
                    welcome_step_2 = _welcome_root.Find("tutorial_step_2");
                    welcome_step_3 = _welcome_root.Find("tutorial_step_3");
                    welcome_step_4 = _welcome_root.Find("tutorial_step_4");
                    welcome_step_5 = _welcome_root.Find("tutorial_step_5");
                    welcome_step_6 = _welcome_root.Find("tutorial_step_6");
                    welcome_step_7 = _welcome_root.Find("tutorial_step_7");
                    welcome_step_8 = _welcome_root.Find("tutorial_step_8");

                    welcome_step_3_black_mask = welcome_step_3.Find("black_mask");
                    welcome_step_3_white_mask = welcome_step_3.Find("white_mask");
                }
                else
                {
                    Debug.LogError("tutorial_root can't find !");
                    return;
                }
            }

            //设置第一个
            var step1_txt = welcome_root.transform.Find("tutorial_step_1/txt");
            // The step labels here are checked for null before use. The Find results they come
            // from are not checked.
            UILabel step1_label = step1_txt.GetComponent<UILabel>();
            if (step1_label != null)
            {
                step1_label.text = _("[000000]欢迎来到皮卡丘2015的世界，我是尼奥.布拉丝博士。简单来说，我们制造了这个精灵的世界，但是目前出了一点……额小问题，也就是世界被邪恶势力侵占啦，虽然听起来很俗套，但是你还是被选为了……额……[-]\n[00cc00]第883758名世界救世主。[-]\n[000000]之前大多救世主都抱怨打怪升级什么的最累了，放弃了拯救世界。所以我研制了这个东西，口袋智能模拟器XL-23型，简单解释就是……[-]\n[cc0000]完全自动打怪！自动升级系统！[-]\n[000000]你睡觉时在打怪，吃饭在打怪，上厕所在打怪……很酷吧！[-]");
            }

            var step1_button = welcome_root.transform.Find("tutorial_step_1/button");
            // Only step 1's button is wired here. Each later step's button is wired by the handler
            // of the step before it.
            UIEventListener.Get(step1_button.gameObject).onClick = OnClickWelcomeStep1;
            UILabel button_labe = welcome_root.transform.Find("tutorial_step_1/button/Label").GetComponent<UILabel>();
            if (button_labe != null)
            {
                button_labe.text = _("我这么懒也有机会当救世主了?!");
            }

            // The whole welcome tree is shown last, after step 1's text and button are set.
            welcome_root.SetActive(true);
        }

        void InitWelcomeData()
        {
            // The player's template supplies the starter id and the list the two alternates come
            // from.
            var data_player = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(ClientApplication.Instance.CurrentPlayer.TemplateId);
            select_sprite_id = data_player.InitDaldedorId;

            var random_other_ball_ids = data_player.InitAlternativeDaldedorIds;

            // Random.Range with int arguments excludes its maximum, so the index runs from 0 to
            // count-3 and index+1 stays in range. Example: 5 ids give index 0..2, and the last
            // pair is ids 2 and 3.
            int random_length = random_other_ball_ids.Count - 2;
            int random_index = UnityEngine.Random.Range(0, random_length);

            other_sprite_id_1 = random_other_ball_ids[random_index];
            other_sprite_id_2 = random_other_ball_ids[random_index + 1];


        }

        public void OnClickWelcomeStep1(GameObject go)
        {
            // Each step's button clears its own handler, so a double tap cannot advance the
            // sequence twice.
            UIEventListener.Get(go).onClick = null;

            // Each transition sets PanelClose on the current step's PanelFade, activates the next
            // step and sets PanelOpen on it.
            welcome_step_1.GetComponent<PanelFade>().PanelClose = true;

            welcome_step_2.gameObject.SetActive(true);
            welcome_step_2.GetComponent<PanelFade>().PanelOpen = true;

            //选择三个精灵球
            Transform tr = null;
            // All three balls share one handler, which tells them apart by the clicked object's
            // name.
            tr = welcome_step_2.Find("balls/left_ball");
            UIEventListener.Get(tr.gameObject).onClick = OnClickWelcomeSelectBall;
            tr = welcome_step_2.Find("balls/mid_ball");
            UIEventListener.Get(tr.gameObject).onClick = OnClickWelcomeSelectBall;
            tr = welcome_step_2.Find("balls/right_ball");
            UIEventListener.Get(tr.gameObject).onClick = OnClickWelcomeSelectBall;

            //设置文字
            var welcome_txt = welcome_step_2.Find("txt");
            UILabel txt_label = welcome_txt.GetComponent<UILabel>();
            if (txt_label != null)
            {
                txt_label.text = _("[000000]想要拯救世界必须要有精灵的帮助[-]\n[000000]你来选一枚精灵球，看看里面藏着哪个可爱的小家伙[-]");
            }
        }

        public void OnClickWelcomeSelectBall(GameObject go)
        {
            // The selected index follows the clicked ball's position: left 0, mid 1, right 2.
            if (go.name.Equals("left_ball"))
            {
                welcome_step_2_select_idx = 0;

            }
            if (go.name.Equals("mid_ball"))
            {
                welcome_step_2_select_idx = 1;
            }
            if (go.name.Equals("right_ball"))
            {
                welcome_step_2_select_idx = 2;
            }

            Transform ball = go.transform.Find("ball");
            // The balls are locked and the reveal starts only when the clicked node has a "ball"
            // child.
            if (ball != null)
            {
                Animator anim = ball.GetComponent<Animator>();
                // The ball animation plays, all three handlers are cleared, and the reveal
                // coroutine starts.
                anim.Play("tutorial_ball_ani");

                Transform tr = null;
                tr = welcome_step_2.Find("balls/left_ball");
                UIEventListener.Get(tr.gameObject).onClick = null;
                tr = welcome_step_2.Find("balls/mid_ball");
                UIEventListener.Get(tr.gameObject).onClick = null;
                tr = welcome_step_2.Find("balls/right_ball");
                UIEventListener.Get(tr.gameObject).onClick = null;

                StartCoroutine(CoShowSpriteBorthAnimaiton());
            }


        }

        IEnumerator CoShowSpriteBorthAnimaiton()
        {
            // The one-second wait lets the ball animation play before the reveal.
            yield return new WaitForSeconds(1f);

            welcome_step_2.gameObject.SetActive(false);

            // Both masks turn on with step 3 and turn off again 0.1 and then 0.4 seconds later.
            // The starter then reveals, followed by the alternates one second later and the button
            // one more second after that.
            welcome_step_3_white_mask.gameObject.SetActive(true);
            welcome_step_3_black_mask.gameObject.SetActive(true);

            welcome_step_3.gameObject.SetActive(true);
            Transform tr_txt = welcome_step_3.Find("txt");
            UILabel label_txt = tr_txt.GetComponent<UILabel>();
            if (label_txt != null)
            {
                label_txt.text = _("[000000]运气不错，看来你很有救世主的范儿[-]");
            }

            //之后就是动画

            yield return new WaitForSeconds(0.1f);
            welcome_step_3_white_mask.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.3f);
            welcome_step_3_black_mask.gameObject.SetActive(false);

            Transform tr_item = null;
            Transform tr_ball = null;
            Transform tr_sprite = null;

            Transform tr_other_sprite_1 = null;
            Transform tr_other_ball_1 = null;
            Transform tr_other_sprite_2 = null;
            Transform tr_other_ball_2 = null;

            // The three positions are walked left to right, matching the indexes 0 to 2 stored by
            // the ball click.
            var names = new string[] { "balls/left_item", "balls/mid_item", "balls/right_item" };
            for (int i = 0; i < names.Length; ++i)
            {
                tr_item = welcome_step_3.Find(names[i]);

                tr_ball = tr_item.Find("ball");
                tr_sprite = tr_item.Find("Item");

                // The chosen position always reveals the player's starter. The other two positions
                // get the alternates in left-to-right order.
                if (welcome_step_2_select_idx == i)
                {
                    //这时，显示精灵
                    tr_ball.gameObject.SetActive(false);
                    tr_sprite.gameObject.SetActive(true);

                    Welcome_SetSpriteDetail(tr_sprite, select_sprite_id, true);

                    //然后播放动画
                    Animator ani = tr_sprite.GetComponent<Animator>();
                    ani.Play("tutorial_sprite_ani");
                }
                else
                {
                    tr_ball.gameObject.SetActive(true);
                    tr_sprite.gameObject.SetActive(false);

                    // The first position not selected gets alternate 1 and the second gets
                    // alternate 2. Example: selecting mid puts alternate 1 on the left and
                    // alternate 2 on the right.
                    if (tr_other_sprite_1 == null)
                    {
                        tr_other_ball_1 = tr_ball;
                        tr_other_sprite_1 = tr_sprite;
                    }
                    else
                    {
                        tr_other_ball_2 = tr_ball;
                        tr_other_sprite_2 = tr_sprite;
                    }
                }
            }

            // The alternates are revealed one second after the starter.
            yield return new WaitForSeconds(1f);

            // The two alternates are revealed together after the wait.
            tr_other_ball_1.gameObject.SetActive(false);
            tr_other_sprite_1.gameObject.SetActive(true);
            Welcome_SetSpriteDetail(tr_other_sprite_1, other_sprite_id_1);

            tr_other_ball_2.gameObject.SetActive(false);
            tr_other_sprite_2.gameObject.SetActive(true);
            Welcome_SetSpriteDetail(tr_other_sprite_2, other_sprite_id_2);


            yield return new WaitForSeconds(1f);

            Transform tr_button = welcome_step_3.Find("button");
            tr_button.gameObject.SetActive(true);
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep3;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("好运向来眷顾着我");
            }
        }

        public void Welcome_SetSpriteDetail(Transform tr, string id, bool showLight = false)
        {
            GameObject Border_Light = tr.FindChild("Border_Light").gameObject;
            // Only the starter keeps the border light. The other two are also scaled to 0.9.
            if (!showLight)
            {
                Border_Light.SetActive(false);
            }
            UITexture Texture = tr.FindChild("Texture").GetComponent<UITexture>();
            UITexture Light = tr.FindChild("Light").GetComponent<UITexture>();
            UISprite Light2 = tr.FindChild("Light2").GetComponent<UISprite>();

            UITexture Attrib = tr.FindChild("Attrib").GetComponent<UITexture>();
            UILabel AttribLabel = tr.FindChild("Attrib/Label").GetComponent<UILabel>();

            GameObject StarBg = tr.FindChild("StarBg").gameObject;

            UILabel Level = tr.FindChild("Level").GetComponent<UILabel>();
            UILabel Name = tr.FindChild("Name").GetComponent<UILabel>();

            List<UISprite> stars = StarBg.transform.GetComponentsInChildren<UISprite>().ToList();

            var template = TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(id);

            //图标显示
            StartCoroutine(CoLoadDaldedorIcon(Texture, template.PictureLittle));

            // The attribute picks the tint, name and colour of the attribute badge, and the rarity
            // picks the stars and border colour.
            var attr = template.Attribute;
            CommonUtility.SetSpriteListEnable(stars, template.Rarity);
            CommonUtility.SetBorderColor(HSBShader, Light, Light2, template.Rarity);
            CommonUtility.SetTextureHSB(Attrib, HSBShader, CommonUtility.GetHSB(attr));
            AttribLabel.text = CommonUtility.GetDaldedorAttribName(attr);
            AttribLabel.color = CommonUtility.GetColorByDaldedorAttributes(attr);
            // Welcome cards always show level 5.
            Level.text = "Lv." + 5;
            Name.text = template.Name + template.EvolvePostfix;

            if (!showLight)
            {
                tr.localScale = new UnityEngine.Vector3(0.9f, 0.9f, 0.9f);
            }

        }


        /// <summary>
        /// Assigns the loaded texture when the load coroutine finishes. It stays null when the
        /// callback set nothing.
        /// </summary>
        IEnumerator CoLoadDaldedorIcon(UITexture texture, string assetId)
        {
            Texture2D tex = null;

            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId, (id, o, v, result, data) => tex = o, true));

            texture.mainTexture = tex;
        }

        /// <summary>
        /// Step 3 is switched off directly rather than through its PanelFade, before step 4 fades
        /// in.
        /// </summary>
        public void OnClickWelcomeStep3(GameObject go)
        {

            UIEventListener.Get(go).onClick = null;
            welcome_step_3.gameObject.SetActive(false);
            welcome_step_4.gameObject.SetActive(true);
            welcome_step_4.GetComponent<PanelFade>().PanelOpen = true;

            Transform tr_txt = welcome_step_4.Find("txt");
            UILabel label_txt = tr_txt.GetComponent<UILabel>();
            if (label_txt != null)
            {
                label_txt.text = _("[000000]出发前你还有什么愿望？[-]");
            }

            Transform tr_button = welcome_step_4.Find("button");
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep4;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("我要钱");
            }
        }

        public void OnClickWelcomeStep4(GameObject go)
        {

            UIEventListener.Get(go).onClick = null;

            // The coin drop shows inside step 4, and CoWaitCoinsDrop moves on after it.
            Transform tr = welcome_step_4.Find("coins");
            tr.gameObject.SetActive(true);
            StartCoroutine(CoWaitCoinsDrop());
        }

        IEnumerator CoWaitCoinsDrop()
        {
            yield return new WaitForSeconds(1.5f);

            // The 1.5-second wait lets the coin drop finish before the next step.
            welcome_step_4.GetComponent<PanelFade>().PanelClose = true;
            welcome_step_5.gameObject.SetActive(true);
            welcome_step_5.GetComponent<PanelFade>().PanelOpen = true;

            Transform tr_txt = welcome_step_5.Find("txt");
            UILabel label_txt = tr_txt.GetComponent<UILabel>();
            if (label_txt != null)
            {
                label_txt.text = _("[000000]获得10万金币[-]");
            }

            Transform tr_button = welcome_step_5.Find("button");
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep5;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("看来我要成土豪了");
            }
        }

        /// <summary>
        /// Steps 5, 6 and 7 follow the same pattern: clear the clicked handler, close the current
        /// panel, open the next, then set its text and button.
        /// </summary>
        public void OnClickWelcomeStep5(GameObject go)
        {
            UIEventListener.Get(go).onClick = null;

            welcome_step_5.GetComponent<PanelFade>().PanelClose = true;
            welcome_step_6.gameObject.SetActive(true);
            welcome_step_6.GetComponent<PanelFade>().PanelOpen = true;

            Transform tr_txt = welcome_step_6.Find("txt");
            UILabel label_txt = tr_txt.GetComponent<UILabel>();
            if (label_txt != null)
            {
                label_txt.text = _("[000000]还有什么需要的？[-]");
            }

            Transform tr_button = welcome_step_6.Find("button");
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep6;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("我还要极品装备");
            }
        }

        public void OnClickWelcomeStep6(GameObject go)
        {
            UIEventListener.Get(go).onClick = null;

            welcome_step_6.GetComponent<PanelFade>().PanelClose = true;
            welcome_step_7.gameObject.SetActive(true);
            welcome_step_7.GetComponent<PanelFade>().PanelOpen = true;

            Transform tr_button = welcome_step_7.Find("button");
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep7;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("那我收下喽");
            }
        }

        public void OnClickWelcomeStep7(GameObject go)
        {
            UIEventListener.Get(go).onClick = null;

            welcome_step_7.GetComponent<PanelFade>().PanelClose = true;
            welcome_step_8.gameObject.SetActive(true);
            welcome_step_8.GetComponent<PanelFade>().PanelOpen = true;

            Transform tr_txt = welcome_step_8.Find("txt");
            UILabel label_txt = tr_txt.GetComponent<UILabel>();
            if (label_txt != null)
            {
                label_txt.text = _("[000000]之后每天我都还会为你准备一些好东西的！那么拯救世界这种小事就交给你咯![-]");
            }

            Transform tr_button = welcome_step_8.Find("button");
            UIEventListener.Get(tr_button.gameObject).onClick = OnClickWelcomeStep8;
            UILabel _buttonStr = tr_button.Find("Label").GetComponent<UILabel>();
            if (_buttonStr != null)
            {
                _buttonStr.text = _("Ok~马上出发！");
            }
        }

        public void OnClickWelcomeStep8(GameObject go)
        {
            // Finishing the welcome runs the same announcement-then-result path InitDate uses for
            // returning players.
            StartCoroutine(GameManager.Instance.PlayerLogic.CoWelcomeFinished(WelcomeFinishCallBack));

            var hasAnnounce = CheckGameAnnounce();
            if (!hasAnnounce)
            {
                OpenFightResult();
            }

        }

        /// <summary>
        /// The welcome root is hidden only when the finish request calls back.
        /// </summary>
        void WelcomeFinishCallBack()
        {
            welcome_root.SetActive(false);
        }

        void TradeSpriteTutorial()
        {
            // The trade finger tip needs at least 4 daldedor, the trade unlock level, tutorial 4
            // unfinished and AutoFilter returning true.
            if (ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors.Count >= 4 && ClientApplication.Instance.CurrentPlayer.Level >= OperatorBase.CoreSetting.WonderTradeLevelLimited && !ClientApplication.Instance.CurrentPlayer.TutorialStatus.HasFlag(_tutorialFour) && GameManager.Instance.DepotLogic.AutoFilter())
            {
                ExchangeFingerTip.SetActive(true);
            }
            else
            {
                ExchangeFingerTip.SetActive(false);
            }
        }

        void TradeSpriteTutorialevent(object sender, UITutorialEventArgs e)
        {
            // Only completion of tutorial step 4 re-evaluates the trade tip.
            if (e.Step != (uint)_tutorialFour)
            {
                return;
            }
            TradeSpriteTutorial();
        }

        void GrabRedEnvelopeOnShowUi(object sender, UIEventArgs e)
        {
            // Any UI show or hide re-checks red envelopes with empty status arguments.
            GrabRedEnvelopeOnNewStatusChange(new StatusChangeArgs(false, false, 0, 0));
        }

        /// <summary>
        /// A non-empty envelope list schedules the delayed display. Otherwise the envelope UI is
        /// reset with a null position.
        /// </summary>
        void GrabRedEnvelopeOnNewStatusChange(StatusChangeArgs statusChangeArgs)
        {
            if (GameManager.Instance.RedEnvelopeLogic.RedEnvelopeList != null && GameManager.Instance.RedEnvelopeLogic.RedEnvelopeList.Count > 0)
            {
                // The half-second delay lets the UI stack settle before the envelope position is
                // picked.
                StartCoroutine(CoDelayShowRedEnvelopePanel());
                return;
            }

            GameLogic.RedEnvelopeLogic.OnResetRedEnvelopeUi(null);
        }

        RedEnvolopeLocalPosition GetCanShowRedEnvelopePanelDictRedEnvolopeLocalPosition()
        {
            for (int i = 0; i < Count; i++)
            {
                // The position comes from the first open child, in list order, that has an entry
                // in the dictionary. The result is null when no child matches.
                if (GameManager.Instance.RedEnvelopeLogic.CanShowRedEnvelopePanelDict.ContainsKey(GetChildByIndex(i).gameObject.name))
                {
                    return GameManager.Instance.RedEnvelopeLogic.CanShowRedEnvelopePanelDict[GetChildByIndex(i).gameObject.name];
                }
            }
            
            return null;
        }

        IEnumerator CoDelayShowRedEnvelopePanel()
        {
            yield return new WaitForSeconds(0.5f);
            // With no child UI open, the main menu's own entry is used; that key must exist in the
            // dictionary.
            GameLogic.RedEnvelopeLogic.OnResetRedEnvelopeUi(Count > 0 ? GetCanShowRedEnvelopePanelDictRedEnvolopeLocalPosition() : GameManager.Instance.RedEnvelopeLogic.CanShowRedEnvelopePanelDict["UI_MainMenu"]);
        }

        /// <summary>
        /// Run by the daily arena timer from BindEvent.
        /// </summary>
        void RequestRankRewards()
        {
            StartCoroutine(GameManager.Instance.ArenaLogic.CoRequestRankRewards());
        }

        void ChangeAlpahMaskBackGround(ShowUIChangeMaskBGArgs showUiChangeMaskBgArgs)
        {
            // The new style applies the next time the mask texture is set.
            _alphaBgState = showUiChangeMaskBgArgs.AlphaBgType;

        }
    }
}
