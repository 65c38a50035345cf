/*
 * Drives the sea-war map screen. CoOnLoad first waits for the sea-war data. OnStartInternal then
 * places small islands, big islands, the treasure, the master island and the clouds over locked
 * areas under one map node, converting template map coordinates into NGUI local space. Tapping an
 * island stores its object name in _currIslandSn and opens one pop-up panel chosen by island type
 * and ownership; the panel's buttons read that same field, start a GameLogic.SeaWarLogic
 * coroutine, and afterwards refresh marks or open fight and award windows. Handlers bound at the
 * end of InitializeComponents, plus a 30-second server-timer tick, keep islands, treasure, master
 * island, action points, diamonds and the registered countdown labels current until
 * OnDestroyInternal unbinds them. A battle-report list with a two-step revenge flow and a
 * four-page tutorial complete the screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.SeaWar
{
    public class UISeaWar : UIBase
    {
        #region private variables

        /// <summary>
        /// Root transform cached once in InitializeComponents. Every FindChild path in this class
        /// is relative to it, so renaming a node in the prefab hierarchy breaks the matching lookup
        /// with a NullReferenceException on the following .gameObject or GetComponent call.
        /// </summary>
        private Transform _cacheTransform;

        /// <summary>
        /// Container for every island object, the treasure object and the master object. Islands
        /// are found again by FindChild using their Sn as the child name, and OnMovetoIslandBtn
        /// shifts this node's local position to scroll the map to a chosen island.
        /// </summary>
        private GameObject _islandNode;
        /// <summary>
        /// Parent of the cloud objects. Its path lies under IslandMap/Islands, so clouds move
        /// together with the island container when the map is shifted.
        /// </summary>
        private GameObject _cloudNode;
        /// <summary>
        /// The prefab fields hold template objects kept under IslandPrefabs. They are never shown
        /// directly; Instantiate clones them, and each clone is reparented and given its position,
        /// rotation, scale and layer by the code that creates it.
        /// </summary>
        private GameObject _prefabSmallIsland;
        private GameObject _prefabBigIsland;
        private GameObject _prefabCloud;
        private GameObject _prefabTreasure;
        /// <summary>
        /// Template for one row in the battle-report grid. OpenGrandUI clones it once per report
        /// and names each clone after the report Guid.
        /// </summary>
        private GameObject _grandItem;
        /// <summary>
        /// Mark templates added as a child named "mark" above each island. The big-island mark sits
        /// 100 units up, the small-island mark 35 units up.
        /// </summary>
        private GameObject _prefabBigIslandMark;
        private GameObject _prefabSmallIslandMark;

        /// <summary>
        /// Decimal Sn text of the last tapped island, copied from the object name in
        /// OnClickAnyIsland. It is null until the first tap, and the panel, close and action
        /// handlers all parse it with int.Parse or byte.Parse, so they depend on that tap having
        /// happened first.
        /// </summary>
        private string _currIslandSn;
        /// <summary>
        /// Report Guid chosen in the battle-report list. It is set from the report item's name,
        /// passed on as HistoryID when revenge starts, and reset to Guid.Empty whenever the report
        /// list or a revenge panel closes.
        /// </summary>
        private Guid _selected_report_id = Guid.Empty;
        /// <summary>
        /// Enemy island Guid picked in revenge step 2. Guid.Empty means nothing is selected, and
        /// OnClickRevenge refuses to start until it is set.
        /// </summary>
        private Guid _selected_revenge_island_id = Guid.Empty;
        /// <summary>
        /// Id returned by RegisterServerTimerEvent in BindEvent. UnBindEvent passes it to
        /// CancelEvent so the 30-second tick stops calling into this screen once it is destroyed.
        /// </summary>
        private Guid _ui_tick_event_id = Guid.Empty;

        private TBPinchToScale _tbpinch;
        private TBDragToMove _tbDrag;

        /// <summary>
        /// The single treasure object on the map, or null. CreateTreasure destroys the previous one
        /// before making a new one, and OnClickGetAwardFromTreasure destroys it on tap.
        /// </summary>
        private GameObject _go_treasure;
        /// <summary>
        /// The master island object, or null. InitMasterUI replaces it when it rebuilds, but leaves
        /// it in place when the master is absent or outside its display window.
        /// </summary>
        private GameObject _go_master;

        // global ui
        private UILabel _label_diamond;

        /// <summary>
        /// Action-point display: _label_power shows the current count over the cap, and the recover
        /// object with its label is visible only while points are below the cap.
        /// </summary>
        private UILabel _label_power;
        /// <summary>
        /// RefreshTimeUI checks whether this object is active before updating the recovery
        /// countdown. Hiding it therefore stops that update even though _time_for_power_recover
        /// keeps its last value.
        /// </summary>
        private GameObject _go_power_recover;
        private UILabel _label_power_recover;
        /// <summary>
        /// Shows how many big islands the player holds compared with the level-based limit. It is
        /// rewritten by RefreshBigIslandCount at setup and on every big-island refresh event.
        /// </summary>
        private UILabel _label_total_bigisland;

        /// <summary>
        /// Title and amount of the pending gold from private islands. OnStartInternal computes the
        /// amount, and CoCollectPrivateIsland sets it to "0" after a successful collection.
        /// </summary>
        private UILabel _label_island_shouyi_title;
        private UILabel _label_island_shouyi_num;

        /// <summary>
        /// Label inside the current treasure object. CreateTreasure reassigns it whenever a
        /// treasure object is created, and RefreshTimeUI writes the digging countdown into it.
        /// </summary>
        private UILabel _label_treasure_info;

        private GameObject _go_grand_tip;

        /// <summary>
        /// Countdown end times read by RefreshTimeUI. DateTime.MaxValue means no countdown is
        /// registered. The treasure and big-island values are set together with the two label
        /// fields below and reset together with them.
        /// </summary>
        private DateTime _time_for_power_recover = DateTime.MaxValue;
        private DateTime _tiem_for_treasure_end = DateTime.MaxValue;
        private DateTime _time_for_bigisland_end = DateTime.MaxValue;

        /// <summary>
        /// Labels that receive countdown text on each tick. A null value turns the matching
        /// countdown off, so closing a panel or leaving the digging state sets them back to null.
        /// </summary>
        private UILabel _label_for_treasure_end;
        private UILabel _label_for_bigisland_end;

        //私有小岛UI
        private GameObject _root_smallIsland_own;
        /// <summary>
        /// Labels of the small-island panel shown when the player's private island is not counted
        /// as invaded. Only the output line changes when the panel opens; the title and info text
        /// are set once in InitializeComponents.
        /// </summary>
        private UILabel _label_smallIsland_own_title;
        private UILabel _label_smallIsland_own_chanliang;
        private UILabel _label_smallIsland_own_info;

        //私有小岛UI Normal
        private GameObject _root_smallIsland_normal;
        /// <summary>
        /// Labels of the small-island panel shown while an invader counts as holding the island. It
        /// is the only small-island panel with an attack button.
        /// </summary>
        private UILabel _label_smallIsland_normal_title;
        private UILabel _label_smallIsland_normal_chanliang;
        private UILabel _label_smallIsland_normal_info;

        //普通大岛UI_Own
        private GameObject _root_diamondIsland_own;
        /// <summary>
        /// Panel for a jewel island the player owns: title with rarity, remaining occupation time,
        /// pending jewels, the defending team's total fight points, and three defender slots.
        /// </summary>
        private UILabel _label_diamondIsland_own_title;
        private UILabel _label_diamondIsland_own_time;
        private UILabel _label_diamondIsland_own_chanchu;
        private UILabel _label_diamondIsland_own_shouyi;
        private UILabel _label_diamondIsland_own_team;
        /// <summary>
        /// The three defender slot transforms, bg4/sprite1 to sprite3. The panel code hides all
        /// three and then fills them in DaldedorIds order.
        /// </summary>
        private Transform[] _go_diamondIsland_own_sprites;

        //普通大岛UI_Npc
        private GameObject _root_diamondIsland_npc;
        /// <summary>
        /// Panel for a jewel island still held by the NPC side. It shows rarity and the defending
        /// level taken from the island template, and has no countdown.
        /// </summary>
        private UILabel _label_diamondIsland_npc_title;
        private UILabel _label_diamondIsland_npc_chanchu;
        private UILabel _label_diamondIsland_npc_lv;

        //普通大岛UI_Enemy
        private GameObject _root_diamondIsland_enemy;
        /// <summary>
        /// Panel for a jewel island owned by another player. It shows that player's name, the
        /// remaining time, the plunder estimate and the defenders, and has both plunder and occupy
        /// buttons.
        /// </summary>
        private UILabel _label_diamondIsland_enemy_title;
        private UILabel _label_diamondIsland_enemy_time;
        private UILabel _label_diamondIsland_enemy_chanchu;
        private UILabel _label_diamondIsland_enemy_shouyi;
        private UILabel _label_diamondIsland_enemy_team;
        private Transform[] _go_diamondIsland_enemy_sprites;

        //精灵岛UI_Own
        private GameObject _root_spriteIsland_own;
        /// <summary>
        /// Panel for a sprite island the player owns. The reward line lists the two item rewards
        /// from the island template instead of a jewel count.
        /// </summary>
        private UILabel _label_spriteIsland_own_title;
        private UILabel _label_spriteIsland_own_time;
        /// <summary>
        /// The sprite-island panel's single action button. OpenSpriteIslandUI_Own rebinds it to
        /// give up or to collect depending on whether the occupation has ended, so it is kept as a
        /// field.
        /// </summary>
        private GameObject _go_spriteIsland_own_button;
        private UILabel _label_spriteIsland_own_shouyi;
        private UILabel _label_spriteIsland_own_team;
        private Transform[] _go_spriteIsland_own_sprites;

        //精灵岛UI_Npc
        private GameObject _root_spriteIsland_npc;
        /// <summary>
        /// Panel for a sprite island held by the NPC side. It combines the reward text and item
        /// list in one label and shows the template's defending level.
        /// </summary>
        private UILabel _label_spriteIsland_npc_title;
        private UILabel _label_spriteIsland_npc_chanchu;
        private UILabel _label_spriteIsland_npc_lv;

        //精灵岛UI_Enemy
        private GameObject _root_spriteIsland_enemy;
        /// <summary>
        /// Panel for a sprite island owned by another player. It offers only the occupy button, and
        /// the field named _label_spriteIsland_enemy_chanchu is bound to the label_shouyi child.
        /// </summary>
        private UILabel _label_spriteIsland_enemy_title;
        private UILabel _label_spriteIsland_enemy_time;
        private UILabel _label_spriteIsland_enemy_chanchu;
        private Transform[] _go_spriteIsland_enemy_sprites;
        private UILabel _label_spriteIsland_enemy_team;

        //守卫岛
        private GameObject _root_ownerIsland_normal;
        /// <summary>
        /// Labels of the master island panel: disappearance countdown, rank and name, experience,
        /// gold, diamond and the list of chance-based item rewards.
        /// </summary>
        private UILabel _label_ownerIsland_normal_time;
        private UILabel _label_ownerIsland_normal_sn;
        private UILabel _label_ownerIsland_normal_exp;
        private UILabel _label_ownerIsland_normal_gold;
        private UILabel _label_ownerIsland_normal_diamond;
        private UILabel _label_ownerIsland_normal_shouyi;

        //grand
        private GameObject _root_grand;
        /// <summary>
        /// The grid node that parents the battle-report rows. Rows are found by their Guid name,
        /// and the UIGrid component on the same node lays them out when repositionNow is set.
        /// </summary>
        private Transform _goGrid_grand;
        private UIGrid _uiGrid_grand;

        //revenge
        private GameObject _root_revenge_step1;
        /// <summary>
        /// Revenge step 1 shows the plundered jewel count for the chosen report. Step 2 lists the
        /// enemy player's islands on six fixed buttons and names the enemy in its title.
        /// </summary>
        private UILabel _label_revenge_step1_info;

        private GameObject _root_revenge_step2;
        /// <summary>
        /// The six island buttons of revenge step 2, collected in order from btn_island_1 to
        /// btn_island_6. OpenRevengeStep2UI renames the filled ones to island Guids.
        /// </summary>
        private List<GameObject> _root_revenget_step2_btns;
        private UILabel _label_revenge_step2_name;

        //引导
        private GameObject _root_tutorial;
        /// <summary>
        /// The four tutorial pages. Exactly one is active while the tutorial root is shown, and
        /// each page's button moves to the next page; the last one finishes the tutorial.
        /// </summary>
        private GameObject _root_tutorial_step1;
        private GameObject _root_tutorial_step2;
        private GameObject _root_tutorial_step3;
        private GameObject _root_tutorial_step4;

        //小云朵相关
        private Dictionary<byte, List<GameObject>> _dict_clouds;

        #endregion private variables

        /// <summary>
        /// Setup happens in InitializeComponents rather than here, because it needs the component's
        /// transform and scene children.
        /// </summary>
        public UISeaWar()
        {
        }

        public override bool NeedMainMenuMask
        {
            get { return true; }
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnDisableInternal()
        {
        }

        /// <summary>
        /// Pairs with BindEvent at the end of InitializeComponents. Every subscription and the
        /// timer registered there are removed here, so no handler runs against this screen's
        /// destroyed objects.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            UnBindEvent();
        }

        /// <summary>
        /// Resolves every node and label by its fixed path, writes fixed label text, wires each
        /// button's click handler, and hides each pop-up panel. The panels are shown later only
        /// through OnClickAnyIsland, OpenGrandUI, the revenge handlers or OpenTutorialUI.
        /// </summary>
        protected override void InitializeComponents()
        {
            _cacheTransform = transform;

            _tbpinch = _cacheTransform.GetComponent<TBPinchToScale>();
            _tbDrag = _cacheTransform.GetComponent<TBDragToMove>();
            // The list must exist before the revenge section below adds the six step-2 buttons to
            // it.
            _root_revenget_step2_btns = new List<GameObject>();

            // An existing Rigidbody on the root is removed when the screen is set up.
            Rigidbody _rg = _cacheTransform.GetComponent<Rigidbody>();
            if (_rg != null)
            {
                Destroy(_rg);
            }

            #region 基本参数，岛屿
            // The cloud table is rebuilt from scratch each time the screen initialises.
            if (_dict_clouds != null)
            {
                _dict_clouds.Clear();
            }
            _dict_clouds = new Dictionary<byte, List<GameObject>>();

            // Map containers and prefab templates are resolved first, because OnStartInternal
            // clones the templates into these containers.
            _islandNode = _cacheTransform.FindChild("IslandMap/Islands").gameObject;
            _prefabSmallIsland = _cacheTransform.FindChild("IslandPrefabs/prefab_small_island").gameObject;
            _prefabBigIsland = _cacheTransform.FindChild("IslandPrefabs/prefab_big_island").gameObject;
            _cloudNode = _cacheTransform.FindChild("IslandMap/Islands/Clouds").gameObject;
            _prefabCloud = _cacheTransform.FindChild("IslandPrefabs/prefab_cloud").gameObject;
            _prefabTreasure = _cacheTransform.FindChild("IslandPrefabs/prefab_treasure").gameObject;
            _grandItem = _cacheTransform.FindChild("IslandPrefabs/grand_item").gameObject;
            _prefabBigIslandMark = _cacheTransform.FindChild("IslandPrefabs/prefab_bigisland_mark").gameObject;
            _prefabSmallIslandMark = _cacheTransform.FindChild("IslandPrefabs/prefab_smallisland_mark").gameObject;
            #endregion

            #region 通用区
            _label_diamond = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_diamond/num").GetComponent<UILabel>();
            // Seeds the diamond count from the player's RealMoney. OnRealMoneyChanged and the
            // award paths rewrite it later with the same expression.
            _label_diamond.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();

            _label_power = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_power/num").GetComponent<UILabel>();
            _go_power_recover = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_power/info").gameObject;
            _label_power_recover = _go_power_recover.GetComponent<UILabel>();

            // RefreshPowerInfo writes to _label_power, _go_power_recover and _label_power_recover,
            // so it must run only after those three are assigned just above.
            RefreshPowerInfo();

            _label_total_bigisland = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_diamond/info").gameObject.GetComponent<UILabel>();

            // Like RefreshPowerInfo above, this must follow the assignment of the label it writes.
            RefreshBigIslandCount();

            _label_island_shouyi_title = _cacheTransform.FindChild("IslandUI/GlobalUI/earnings/shouyi").GetComponent<UILabel>();
            _label_island_shouyi_title.text = _("海岛收益:");
            _label_island_shouyi_num = _cacheTransform.FindChild("IslandUI/GlobalUI/earnings/num").GetComponent<UILabel>();

            _go_grand_tip = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_grand/tip").gameObject;

            // Scratch label reused for the many labels that only receive fixed text and need no
            // field of their own.
            UILabel _label = null;

            #region 刷新
            GameObject _go = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_refresh").gameObject;
            // Assigning onClick replaces any handler already on the listener that
            // UIEventListener.Get attaches or returns, so each button has exactly one handler set
            // by this method.
            UIEventListener.Get(_go).onClick = OnClickRefreshBtn;
            #endregion

            #region 领取
            _go = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_receive").gameObject;
            UIEventListener.Get(_go).onClick = OnClickReceiveBtn;
            #endregion

            #region 战报
            _go = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_grand").gameObject;
            UIEventListener.Get(_go).onClick = OpenGrandUI;
            #endregion

            #region 买行动力
            _go = _cacheTransform.FindChild("IslandUI/GlobalUI/btn_power").gameObject;
            UIEventListener.Get(_go).onClick = OnClickBuyPowerBtn;
            #endregion
            #endregion

            #region 已占领私有岛屿UI
            _root_smallIsland_own = _cacheTransform.FindChild("IslandUI/pb_smallIsland_own").gameObject;
            _label_smallIsland_own_title = _cacheTransform.FindChild("IslandUI/pb_smallIsland_own/label_title").GetComponent<UILabel>();
            _label_smallIsland_own_title.text = _("已占领的普通岛屿");
            _label_smallIsland_own_chanliang = _cacheTransform.FindChild("IslandUI/pb_smallIsland_own/label_chanliang").GetComponent<UILabel>();
            _label_smallIsland_own_info = _cacheTransform.FindChild("IslandUI/pb_smallIsland_own/label_info").GetComponent<UILabel>();
            _label_smallIsland_own_info.text = _("自动累加到海岛收益中，需要手动领取才能获得。");

            _go = _cacheTransform.FindChild("IslandUI/pb_smallIsland_own/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            // Each panel section ends by hiding its root. Any panel left active in the prefab
            // would otherwise appear on the map before an island is tapped.
            _root_smallIsland_own.SetActive(false);
            #endregion

            #region 私有岛屿UI
            _root_smallIsland_normal = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal").gameObject;
            _label_smallIsland_normal_title = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/label_title").GetComponent<UILabel>();
            _label_smallIsland_normal_title.text = _("普通岛屿");
            _label_smallIsland_normal_chanliang = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/label_chanliang").GetComponent<UILabel>();
            _label_smallIsland_normal_info = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/label_info").GetComponent<UILabel>();
            _label_smallIsland_normal_info.text = _("占领入侵者后可占领此岛屿。");

            _go = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/btn_fight").gameObject;
            // The fight button routes to AttackAnyIsland, which uses _currIslandSn and the island
            // type to decide what kind of attack to start. For a private island it sends the
            // attack request straight away.
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_smallIsland_normal/btn_fight/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("占领");

            _root_smallIsland_normal.SetActive(false);
            #endregion

            #region 已占领的普通大岛（钻石岛）
            _root_diamondIsland_own = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own").gameObject;
            _label_diamondIsland_own_title = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/label_ower").GetComponent<UILabel>();
            _label_diamondIsland_own_time = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/bg3/label_time").GetComponent<UILabel>();
            _label_diamondIsland_own_chanchu = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/bg3/label_chanchu").GetComponent<UILabel>();
            _label_diamondIsland_own_chanchu.text = _("产出资源：\n1级宝石 越高品质的岛屿产出效率越高");
            _label_diamondIsland_own_shouyi = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/bg3/label_shouyi").GetComponent<UILabel>();
            _label_diamondIsland_own_team = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/label_team").GetComponent<UILabel>();

            // Exactly three defender slots exist per panel. The open methods index this array by
            // DaldedorIds position, so the array size caps the number of defenders that can be
            // shown.
            _go_diamondIsland_own_sprites = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                string _path = "IslandUI/pb_diamondIsland_own/bg4/sprite" + (i + 1);
                _go_diamondIsland_own_sprites[i] = _cacheTransform.FindChild(_path);
            }

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/btn_giveup").gameObject;
            // Give up and collect rewards each read _currIslandSn and close this panel before
            // sending their request.
            UIEventListener.Get(_go).onClick = GiveupAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/btn_giveup/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("放弃岛屿");

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/btn_getreward").gameObject;
            UIEventListener.Get(_go).onClick = GetRewardFromAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_own/btn_getreward/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("领取收益");

            _root_diamondIsland_own.SetActive(false);
            #endregion

            #region 未被占领的（NPC占领）普通大岛（钻石岛）
            _root_diamondIsland_npc = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc").gameObject;
            _label_diamondIsland_npc_title = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/label_title").GetComponent<UILabel>();
            _label_diamondIsland_npc_chanchu = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/label_chanliang").GetComponent<UILabel>();
            _label_diamondIsland_npc_chanchu.text = _("产出资源：\n1级宝石 越高品质的岛屿产出效率越高");
            _label_diamondIsland_npc_lv = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/label_info").GetComponent<UILabel>();

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/btn_fight").gameObject;
            // The NPC jewel panel also uses AttackAnyIsland. For jewel and sprite islands that
            // method checks action points and opens the battle-preparation screen instead of
            // sending a request.
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_npc/btn_fight/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("占领");

            _root_diamondIsland_npc.SetActive(false);
            #endregion

            #region 已占领的普通大岛（钻石岛）
            _root_diamondIsland_enemy = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy").gameObject;
            _label_diamondIsland_enemy_title = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/label_ower").GetComponent<UILabel>();
            _label_diamondIsland_enemy_time = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/bg3/label_time").GetComponent<UILabel>();
            _label_diamondIsland_enemy_chanchu = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/bg3/label_chanchu").GetComponent<UILabel>();
            _label_diamondIsland_enemy_chanchu.text = _("产出资源：\n1级宝石 越高品质的岛屿产出效率越高");
            _label_diamondIsland_enemy_shouyi = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/label_yuji").GetComponent<UILabel>();
            _label_diamondIsland_enemy_team = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/label_team").GetComponent<UILabel>();

            _go_diamondIsland_enemy_sprites = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                string _path = "IslandUI/pb_diamondIsland_enemy/bg4/sprite" + (i + 1);
                _go_diamondIsland_enemy_sprites[i] = _cacheTransform.FindChild(_path);
            }

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/label_xiaohao").gameObject.GetComponent<UILabel>();
            _label.text = _("占领或掠夺成功将消耗1点行动力");

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/btn_plunder").gameObject;
            // Only the enemy jewel panel has a plunder button. PlunderAnyIsland opens the same
            // preparation screen as occupying, but with Rob set to true.
            UIEventListener.Get(_go).onClick = PlunderAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/btn_plunder/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("掠夺");

            _go = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/btn_occupation").gameObject;
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_diamondIsland_enemy/btn_occupation/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("占领");

            _root_diamondIsland_enemy.SetActive(false);
            #endregion

            #region 已占领的重要岛（精灵岛）
            _root_spriteIsland_own = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own").gameObject;
            _label_spriteIsland_own_title = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/label_ower").GetComponent<UILabel>();
            _label_spriteIsland_own_time = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/bg3/label_time").GetComponent<UILabel>();
            UILabel _spriteIsland_own_ChanChu = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/bg3/label_chanchu").GetComponent<UILabel>();
            _spriteIsland_own_ChanChu.text = _("岛屿产出\n占领时间结束后，占领者可获得以下全部奖励。");
            _label_spriteIsland_own_shouyi = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/bg3/label_shouyi").GetComponent<UILabel>();
            _label_spriteIsland_own_team = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/label_team").GetComponent<UILabel>();

            _go_spriteIsland_own_sprites = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                string _path = "IslandUI/pb_spriteIsland_own/bg4/sprite" + (i + 1);
                _go_spriteIsland_own_sprites[i] = _cacheTransform.FindChild(_path);
            }

            _go = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            // The button reference is stored because its handler and label change at every panel
            // opening, depending on the island's end time.
            _go_spriteIsland_own_button = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/btn_giveup").gameObject;
            UIEventListener.Get(_go_spriteIsland_own_button).onClick = GiveupAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_own/btn_giveup/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("放弃岛屿");

            _root_spriteIsland_own.SetActive(false);
            #endregion

            #region 未被占领的（NPC占领）重要岛（精灵岛）
            _root_spriteIsland_npc = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc").gameObject;
            _label_spriteIsland_npc_title = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/label_title").GetComponent<UILabel>();
            _label_spriteIsland_npc_chanchu = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/label_chanliang").GetComponent<UILabel>();
            _label_spriteIsland_npc_lv = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/label_info").GetComponent<UILabel>();

            _go = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/btn_fight").gameObject;
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_npc/btn_fight/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("占领");

            _root_spriteIsland_npc.SetActive(false);
            #endregion

            #region 已占领的重要岛（精灵岛）
            _root_spriteIsland_enemy = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy").gameObject;
            _label_spriteIsland_enemy_title = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/label_ower").GetComponent<UILabel>();
            _label_spriteIsland_enemy_time = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/bg3/label_time").GetComponent<UILabel>();
            _label = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/bg3/label_chanchu").GetComponent<UILabel>();
            _label.text = _("岛屿产出\n占领时间结束后，占领者可获得以下全部奖励。");
            // The enemy sprite panel's item reward list is written into this label by
            // OpenSpriteIslandUI_Enemy.
            _label_spriteIsland_enemy_chanchu = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/bg3/label_shouyi").GetComponent<UILabel>();
            _label_spriteIsland_enemy_team = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/label_team").GetComponent<UILabel>();

            _go_spriteIsland_enemy_sprites = new Transform[3];
            for (int i = 0; i < 3; i++)
            {
                string _path = "IslandUI/pb_spriteIsland_enemy/bg4/sprite" + (i + 1);
                _go_spriteIsland_enemy_sprites[i] = _cacheTransform.FindChild(_path);
            }

            _label = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/label_xiaohao").gameObject.GetComponent<UILabel>();
            _label.text = _("占领或掠夺成功将消耗1点行动力");

            _go = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/btn_occupation").gameObject;
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_spriteIsland_enemy/btn_occupation/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("占领");

            _root_spriteIsland_enemy.SetActive(false);
            #endregion

            #region 最终要塞
            _root_ownerIsland_normal = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal").gameObject;
            // Master panel heading and description are fixed text; only the labels stored in
            // fields change when the panel opens.
            UILabel _label2 = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_title").GetComponent<UILabel>();
            _label2.text = _("道馆馆主在此出现！");

            _label_ownerIsland_normal_time = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_time").GetComponent<UILabel>();

            UILabel _label3 = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_info").GetComponent<UILabel>();
            _label3.text = _("道馆馆主是最强大的对手！战胜他们能获得超乎想象的收益！当然，我指的是能坚持到最后的人！");

            _label_ownerIsland_normal_sn = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_sn_owner").GetComponent<UILabel>();
            _label_ownerIsland_normal_exp = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_exp").GetComponent<UILabel>();
            _label_ownerIsland_normal_gold = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_gold").GetComponent<UILabel>();
            _label_ownerIsland_normal_diamond = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_diamond").GetComponent<UILabel>();
            _label_ownerIsland_normal_shouyi = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/bg3/label_teshushouyi").GetComponent<UILabel>();

            _go = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = OnCloseIslandUI;

            _go = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/btn_occupation").gameObject;
            // The master panel's button also goes through AttackAnyIsland, which starts the master
            // fight request for islands of type Master.
            UIEventListener.Get(_go).onClick = AttackAnyIsland;

            _label = _cacheTransform.FindChild("IslandUI/pb_ownerIsland_normal/btn_occupation/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("挑战");

            _root_ownerIsland_normal.SetActive(false);

            #endregion 最终要塞

            #region 战报
            _root_grand = _cacheTransform.FindChild("IslandUI/pb_grand").gameObject;
            UILabel _label4 = _cacheTransform.FindChild("IslandUI/pb_grand/title").GetComponent<UILabel>();
            _label4.text = _("战 报");
            _goGrid_grand = _cacheTransform.FindChild("IslandUI/pb_grand/grand_content/items");
            // The grid component lives on the same items node as _goGrid_grand. One keeps the
            // parent for new rows, the other handles layout.
            _uiGrid_grand = _cacheTransform.FindChild("IslandUI/pb_grand/grand_content/items").GetComponent<UIGrid>();
            _go = _cacheTransform.FindChild("IslandUI/pb_grand/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = CloseGrandUI;

            _root_grand.SetActive(false);
            #endregion

            #region revenge
            _root_revenge_step1 = _cacheTransform.FindChild("IslandUI/pb_revenge_step1").gameObject;
            _label_revenge_step1_info = _cacheTransform.FindChild("IslandUI/pb_revenge_step1/bg3/info").gameObject.GetComponent<UILabel>();

            _go = _cacheTransform.FindChild("IslandUI/pb_revenge_step1/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = CloseRevengeStep1UI;

            _go = _cacheTransform.FindChild("IslandUI/pb_revenge_step1/btn_revenge").gameObject;
            UIEventListener.Get(_go).onClick = OnClickRevengeInStep1;

            _label = _cacheTransform.FindChild("IslandUI/pb_revenge_step1/btn_revenge/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("复仇");
            _root_revenge_step1.SetActive(false);

            _root_revenge_step2 = _cacheTransform.FindChild("IslandUI/pb_revenge_step2").gameObject;
            // Exactly six revenge buttons are collected, so revenge step 2 can list at most six
            // enemy islands.
            for (int i = 0; i < 6; i++)
            {
                string path = string.Format("IslandUI/pb_revenge_step2/bg3/btn_island_{0}", i + 1);
                GameObject btn = _cacheTransform.FindChild(path).gameObject;
                _root_revenget_step2_btns.Add(btn);
            }
            _label_revenge_step2_name = _cacheTransform.FindChild("IslandUI/pb_revenge_step2/title").gameObject.GetComponent<UILabel>();

            _go = _cacheTransform.FindChild("IslandUI/pb_revenge_step2/btn_close").gameObject;
            UIEventListener.Get(_go).onClick = CloseRevengeStep2UI;

            _go = _cacheTransform.FindChild("IslandUI/pb_revenge_step2/btn_revenge").gameObject;
            UIEventListener.Get(_go).onClick = OnClickRevenge;

            _label = _cacheTransform.FindChild("IslandUI/pb_revenge_step2/btn_revenge/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("复仇");
            _root_revenge_step2.SetActive(false);
            #endregion

            #region 引导
            _root_tutorial = _cacheTransform.FindChild("IslandUI/pb_tutorial").gameObject;

            _root_tutorial_step1 = _cacheTransform.FindChild("IslandUI/pb_tutorial/step1").gameObject;
            _go = _cacheTransform.FindChild("IslandUI/pb_tutorial/step1/Button").gameObject;
            // Pages are chained 1 to 2 to 3 to 4, and the last button calls FinishTutorial, which
            // records the flag on the server before closing.
            UIEventListener.Get(_go).onClick = GotoTutorialStep2;
            _label = _cacheTransform.FindChild("IslandUI/pb_tutorial/step1/Button/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("下一页");

            _root_tutorial_step2 = _cacheTransform.FindChild("IslandUI/pb_tutorial/step2").gameObject;
            _go = _cacheTransform.FindChild("IslandUI/pb_tutorial/step2/Button").gameObject;
            UIEventListener.Get(_go).onClick = GotoTutorialStep3;
            _label = _cacheTransform.FindChild("IslandUI/pb_tutorial/step2/Button/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("下一页");

            _root_tutorial_step3 = _cacheTransform.FindChild("IslandUI/pb_tutorial/step3").gameObject;
            _go = _cacheTransform.FindChild("IslandUI/pb_tutorial/step3/Button").gameObject;
            UIEventListener.Get(_go).onClick = GotoTutorialStep4;
            _label = _cacheTransform.FindChild("IslandUI/pb_tutorial/step3/Button/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("下一页");

            _root_tutorial_step4 = _cacheTransform.FindChild("IslandUI/pb_tutorial/step4").gameObject;
            _go = _cacheTransform.FindChild("IslandUI/pb_tutorial/step4/Button").gameObject;
            UIEventListener.Get(_go).onClick = FinishTutorial;
            _label = _cacheTransform.FindChild("IslandUI/pb_tutorial/step4/Button/Label").gameObject.GetComponent<UILabel>();
            _label.text = _("我知道了");

            _root_tutorial.SetActive(false);
            #endregion 引导

            // Events and the tick are bound last, after every label they update has been found.
            BindEvent();
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            // The screen's data is loaded before OnStartInternal builds the map. On failure the
            // load is cancelled.
            yield return StartCoroutine(CoGetSeawarData());
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // The displayed total is the stored unrewarded gold plus what each private island has
            // accrued up to the current server time. It is a uint, so the sum wraps on overflow.
            UInt32 _totalMoney = GameLogic.SeaWarLogic.UnrewardGameMoney;
            // One server time is used for every private island, so all the accrued amounts in the
            // total are measured at the same moment.
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            Dictionary<byte, PrivateIsland> _privateIslands = GameLogic.SeaWarLogic.PrivateIslands;
            foreach (KeyValuePair<byte, PrivateIsland> _pair in _privateIslands)
            {
                byte _sn = _pair.Key;
                // Each private island entry gets a scene object named after its Sn, which later
                // handlers parse back into the Sn.
                CreateSmallIsland(_sn);
                _totalMoney += IslandUtility.GetGameMoneyFromPrivateIsland(_pair.Value, _now);
            }

            // The label shows the sum built above. For example, 100 stored plus two islands that
            // have accrued 30 and 20 shows 150.
            _label_island_shouyi_num.text = _totalMoney.ToString();

            Dictionary<byte, GlobalIslandEntity> _bigIslands = GameLogic.SeaWarLogic.BigIslands;
            foreach (KeyValuePair<byte, GlobalIslandEntity> _pair in _bigIslands)
            {
                byte _sn = _pair.Key;
                // Big islands come from the BigIslands collection. CreateBigIsland skips any Sn
                // that has no data template.
                CreateBigIsland(_sn);
            }

            // The treasure and master island come after the islands. Both may be skipped,
            // depending on their map numbers and show times.
            InitTreasureUI();
            InitMasterUI();

            #region 小岛区块
            // Each cloud template carries an area number and map coordinates. Clouds are created
            // only for locked areas and grouped by area in _dict_clouds.
            List<IslandCloudTemplate> _clouds = GameLogic.SeaWarLogic.IslandClouds;
            for (int i = 0; i < _clouds.Count; i++)
            {
                // Only clouds for areas beyond the unlocked one are created, so unlocked areas
                // have no cloud objects at all.
                if (_clouds[i].area > GameLogic.SeaWarLogic.UnlockId)
                {
                    string _sn = _clouds[i].Id;
                    byte _area = (byte)_clouds[i].area;

                    GameObject _go = Instantiate(_prefabCloud) as GameObject;
                    if (_go != null && _cloudNode != null)
                    {
                        _go.name = _sn;
                        Transform _tc = _go.transform;
                        _tc.parent = _cloudNode.transform;
                        // Map templates store X and Y from a top-left origin with Y growing
                        // downward, while NGUI local space is centred with Y growing upward, so X
                        // is shifted left by 1350 and Y is flipped around 1440. For example,
                        // template (1350, 1440) lands at (0, 0), and template (1500, 1000) lands
                        // at (150, 440). Islands, clouds, the treasure and the master island all
                        // use this same conversion.
                        _tc.localPosition = new Vector3(_clouds[i].X - 1350, 1440 - _clouds[i].Y, 0);
                        _tc.localRotation = Quaternion.identity;
                        _tc.localScale = Vector3.one;
                        _go.layer = _cloudNode.layer;

                        UIButton _button = _go.GetComponent<UIButton>();
                        // New clouds start unclickable. The pass over _dict_clouds below enables
                        // only the area that can currently be bought.
                        _button.enabled = false;
                    }

                    // Clouds are collected per area so an unlock can destroy or enable a whole
                    // area at once.
                    if (_dict_clouds.ContainsKey(_area))
                    {
                        _dict_clouds[_area].Add(_go);
                    }
                    else
                    {
                        List<GameObject> _cloud_list = new List<GameObject>();
                        _cloud_list.Add(_go);
                        _dict_clouds.Add(_area, _cloud_list);
                    }
                }
            }

            foreach (KeyValuePair<byte, List<GameObject>> _pair in _dict_clouds)
            {
                // Clouds cover every area above UnlockId. The first locked area (UnlockId + 1) can
                // be bought with gold once the player level reaches the area's level. The area
                // after it only shows the level it needs. Areas further out stay plain and cannot
                // be clicked. The byte cast wraps at 255.
                byte _currAreaIdx = (byte)(GameLogic.SeaWarLogic.UnlockId + 1);
                byte _nextAreaIdx = (byte)(_currAreaIdx + 1);

                byte _key = _pair.Key;
                // The area template supplies the unlock level and gold price. For example, with
                // UnlockId 2, area 3 is the current purchase and area 4 the next one.
                IslandAreaTemplate _template = GameLogic.SeaWarLogic.GetIslandAreaTemplateBySn(_key);
                byte _lv = _template.Level;
                uint _money = _template.GameMoney;

                if (_key == _currAreaIdx)
                {
                    // The purchasable area becomes clickable only when the player's level meets
                    // its template level. Below that, its first cloud shows the level needed and
                    // every cloud stays disabled.
                    if (ClientApplication.Instance.CurrentPlayer.Level >= _lv)
                    {
                        for (int i = 0; i < _pair.Value.Count; i++)
                        {
                            GameObject _curr_cloud = _pair.Value[i];
                            UIButton _uibutton = _curr_cloud.GetComponent<UIButton>();
                            _uibutton.enabled = true;
                            // Every cloud of the purchasable area starts the same unlock request.
                            // OnClickAnyCloud passes no area, because the unlock call takes no
                            // argument.
                            UIEventListener.Get(_curr_cloud).onClick = OnClickAnyCloud;
                        }

                        // Only the first cloud of an area carries the price or level label. This
                        // assumes every key in _dict_clouds has at least one cloud, which holds
                        // because a list is created only when a cloud is added.
                        GameObject _go = _pair.Value[0];
                        GameObject _go_label = _go.transform.FindChild("label").gameObject;
                        UILabel _label = _go_label.GetComponent<UILabel>();
                        _label.text = string.Format(_("[FFFFFF]{0}金币解锁[-]"), _money);
                        _go_label.SetActive(true);
                    }
                    else
                    {
                        GameObject _go = _pair.Value[0];
                        GameObject _go_label = _go.transform.FindChild("label").gameObject;
                        UILabel _label = _go_label.GetComponent<UILabel>();
                        _label.text = string.Format(_("[29a6da]需要{0}级解锁![-]"), _lv);
                        _go_label.SetActive(true);
                    }
                }
                else if (_key == _nextAreaIdx)
                {
                    // The area after the purchasable one shows its level requirement only while
                    // the player is still below it. Once the level is reached, it shows no label
                    // until it becomes the purchasable area.
                    if (ClientApplication.Instance.CurrentPlayer.Level < _lv)
                    {
                        GameObject _go = _pair.Value[0];
                        GameObject _go_label = _go.transform.FindChild("label").gameObject;
                        UILabel _label = _go_label.GetComponent<UILabel>();
                        _label.text = string.Format(_("[29a6da]需要{0}级解锁![-]"), _lv);
                        _go_label.SetActive(true);
                    }
                }
            }
            #endregion 小岛区块

            // The tutorial opens on every visit until the SeaWar tutorial flag is set.
            if (ClientApplication.Instance.CurrentPlayer.TutorialStatus.HasFlag(TutorialFlag.TF_SeaWar) == false)
            {
                // The tutorial also disables drag and pinch, so the map cannot move until the
                // tutorial closes.
                OpenTutorialUI();
            }
        }

        #region 地图上的所有物件
        /// <summary>
        /// Builds one big-island object from its data template. It positions the object, sizes its
        /// collider to its icon, binds the tap handler, then creates or restyles its mark.
        /// OnStartInternal calls it per BigIslands entry, and OnIslandRefresh calls it when an
        /// island exists in data but not in the scene.
        /// </summary>
        private void CreateBigIsland(byte sn)
        {
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(sn);
            // Sns with no data template are skipped quietly, so no island object is created for
            // them.
            if (_template_data == null)
            {
                return;
            }

            GameObject _go = Instantiate(_prefabBigIsland) as GameObject;
            if (_go != null && _islandNode != null)
            {
                // The GameObject name is the island Sn as text. Click handlers,
                // RefreshAnyIslandMark and OnIslandRefresh find islands and parse ids from this
                // name, so it must stay a plain number.
                _go.name = string.Empty + _template_data.Sn;
                Transform _go_tr = _go.transform;
                _go_tr.parent = _islandNode.transform;
                // Uses the same template-to-NGUI conversion as clouds: template (1350, 1440) maps
                // to (0, 0).
                _go_tr.localPosition = new Vector3(_template_data.X - 1350, 1440 - _template_data.Y, 0);
                // Assigning Transform.parent keeps the world transform, so local rotation and
                // scale are reset afterwards to match the container.
                _go_tr.localRotation = Quaternion.identity;
                _go_tr.localScale = Vector3.one;
                // NGUI cameras draw and raycast by layer, so the clone takes its container's layer
                // to be drawn and tapped with the rest of the map.
                _go.layer = _islandNode.layer;

                // set icon
                Transform _iconTransform = _go_tr.FindChild("icon");
                if (_iconTransform != null)
                {
                    UISprite _sprite = _iconTransform.GetComponent<UISprite>();
                    _sprite.spriteName = _template_data.ResId;
                    // MakePixelPerfect sizes the sprite to its atlas image. The collider is then
                    // matched to that size, so the tap area follows each island's picture.
                    _sprite.MakePixelPerfect();

                    // set collider
                    BoxCollider _boxCollider = _go_tr.GetComponent<BoxCollider>();
                    _boxCollider.size = new Vector3(_sprite.width, _sprite.height, 0);
                }
                UIEventListener.Get(_go).onClick = OnClickAnyIsland;
            }

            // Called even when instantiation failed. RefreshBigIslandMark returns at once for a
            // null island.
            RefreshBigIslandMark(_go);
        }

        /// <summary>
        /// Creates or restyles the badge above a big island. Master islands get a plain master
        /// background. Other islands show a head, level and name that depend on whether the owner
        /// is the NPC side, the current player or another player.
        /// </summary>
        private void RefreshBigIslandMark(GameObject island)
        {
            if (island == null)
            {
                return;
            }

            GameObject _go_mark = null;

            Transform _tr_mark = island.transform.FindChild("mark");
            if (_tr_mark != null)
            {
                _go_mark = _tr_mark.gameObject;
            }

            if (_go_mark == null)
            {
                // The mark is created once and reused. Later refreshes find it through the child
                // name "mark" and only restyle it.
                _go_mark = Instantiate(_prefabBigIslandMark) as GameObject;
                _go_mark.name = "mark";
                Transform _tc = _go_mark.transform;
                _tc.parent = island.transform;
                _tc.localPosition = new Vector3(0, 100, 0);
                _tc.localRotation = Quaternion.identity;
                _tc.localScale = Vector3.one;
                _go_mark.layer = island.layer;
            }

            // The mark prefab must contain bg, sprite_head, sprite_lv, label_lv and label_name
            // children. A missing one throws on .gameObject.
            GameObject _go_bg = _go_mark.transform.FindChild("bg").gameObject;
            UISprite _sprite_bg = _go_bg.GetComponent<UISprite>();

            GameObject _go_sprite_head = _go_mark.transform.FindChild("sprite_head").gameObject;
            UISprite _sprite_head = _go_sprite_head.GetComponent<UISprite>();

            GameObject _go_sprite_lv = _go_mark.transform.FindChild("sprite_lv").gameObject;
            UISprite _sprite_lv = _go_sprite_lv.GetComponent<UISprite>();

            GameObject _go_label_lv = _go_mark.transform.FindChild("label_lv").gameObject;
            UILabel _label_lv = _go_label_lv.GetComponent<UILabel>();

            GameObject _go_label_name = _go_mark.transform.FindChild("label_name").gameObject;
            UILabel _label_name = _go_label_name.GetComponent<UILabel>();

            // The island's name is parsed back to its Sn to find the template. This works because
            // every island object is named with its Sn in decimal.
            IslandDataTemplate _islandDataTemplate = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(int.Parse(island.name));

            // Master islands are not in BigIslands, so this branch must come before the ownership
            // lookup below.
            if (_islandDataTemplate.Type == IslandTypes.Master)
            {
                _sprite_bg.spriteName = "bigisland_mark_master";
                _go_sprite_head.SetActive(false);
                _go_sprite_lv.SetActive(false);
                _go_label_lv.SetActive(false);
                _go_label_name.SetActive(false);
            }
            else
            {
                // byte.Parse accepts only 0 to 255, so big-island Sns beyond that range would
                // throw here.
                byte _bigIslandSn = byte.Parse(island.name);
                GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(_bigIslandSn);
                // An empty PlayerId means the island is held by the NPC side, which uses the
                // template level and a fixed name. Otherwise the island belongs either to the
                // current player or to another player whose level and name come from the entity.
                if (_globalIsland.PlayerId == Guid.Empty)
                {
                    _sprite_bg.spriteName = "bigisland_mark_bg_enemy";
                    _sprite_head.spriteName = "bigisland_mark_npc";
                    _sprite_lv.spriteName = "bigisland_mark_lv_enemy";
                    _label_name.text = _("闪光团");
                    _go_label_name.SetActive(true);
                    // NPC-held islands show the level from the island template, because the entity
                    // has no player.
                    GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(_bigIslandSn);
                    _label_lv.text = _globalIslandTemplate.Level.ToString();
                }
                else if (_globalIsland.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                {
                    _sprite_bg.spriteName = "bigisland_mark_bg_own";
                    _sprite_head.spriteName = "bigisland_mark_own";
                    _sprite_lv.spriteName = "bigisland_mark_lv_own";
                    // For the player's own islands, the level shown is the player's current level
                    // rather than a value stored on the island.
                    _label_lv.text = ClientApplication.Instance.CurrentPlayer.Level.ToString();
                    _go_label_name.SetActive(false);
                }
                else
                {
                    _sprite_bg.spriteName = "bigisland_mark_bg_enemy";
                    _sprite_head.spriteName = "bigisland_mark_enemy";
                    _sprite_lv.spriteName = "bigisland_mark_lv_enemy";
                    // Other players' islands show the level and name stored on the island entity.
                    _label_lv.text = _globalIsland.PlayerLevel.ToString();
                    _label_name.text = _globalIsland.PlayerName;
                    _go_label_name.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Builds a small (private) island object with the same steps as CreateBigIsland, but with
        /// the small prefab and the small mark. OnStartInternal calls it per PrivateIslands entry,
        /// and OnIslandRefresh calls it for a missing object.
        /// </summary>
        private void CreateSmallIsland(byte sn)
        {
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(sn);
            GameObject _go = Instantiate(_prefabSmallIsland) as GameObject;
            if (_go != null && _islandNode != null)
            {
                _go.name = string.Empty + _template_data.Sn;
                Transform _go_tr = _go.transform;
                _go_tr.parent = _islandNode.transform;
                _go_tr.localPosition = new Vector3(_template_data.X - 1350, 1440 - _template_data.Y, 0);
                _go_tr.localRotation = Quaternion.identity;
                _go_tr.localScale = Vector3.one;
                _go.layer = _islandNode.layer;

                // set icon
                Transform _iconTransform = _go_tr.FindChild("icon");
                if (_iconTransform != null)
                {
                    UISprite _sprite = _iconTransform.GetComponent<UISprite>();
                    _sprite.spriteName = _template_data.ResId;
                    _sprite.MakePixelPerfect();

                    // set collider
                    BoxCollider _boxCollider = _go_tr.GetComponent<BoxCollider>();
                    _boxCollider.size = new Vector3(_sprite.width, _sprite.height, 0);
                }
                UIEventListener.Get(_go).onClick = OnClickAnyIsland;
            }

            // The mark is refreshed right after creation, so a new island shows its invasion state
            // at once.
            RefreshSmallIslandMark(_go);
        }

        /// <summary>
        /// Creates or restyles the small badge above a private island. An invaded island shows the
        /// invader's name and level; otherwise the badge shows the own icon with the level and name
        /// hidden.
        /// </summary>
        private void RefreshSmallIslandMark(GameObject island)
        {
            if (island == null)
            {
                return;
            }

            GameObject _go_mark = null;

            Transform _tr_mark = island.transform.FindChild("mark");
            if (_tr_mark != null)
            {
                _go_mark = _tr_mark.gameObject;
            }

            if (_go_mark == null)
            {
                _go_mark = Instantiate(_prefabSmallIslandMark) as GameObject;
                _go_mark.name = "mark";
                Transform _tc = _go_mark.transform;
                _tc.parent = island.transform;
                _tc.localPosition = new Vector3(0, 35, 0);
                _tc.localRotation = Quaternion.identity;
                _tc.localScale = Vector3.one;
                _go_mark.layer = island.layer;
            }

            // The mark prefab must contain icon, lv and label_name children.
            GameObject _go_lv = _go_mark.transform.FindChild("icon").gameObject;
            UISprite _lv_icon = _go_lv.GetComponent<UISprite>();
            GameObject _go_bg_lv = _go_mark.transform.FindChild("lv").gameObject;
            GameObject _go_bg_name = _go_mark.transform.FindChild("label_name").gameObject;

            // Small islands use the same name-to-Sn rule as big islands. The Sn is parsed back
            // from the object name.
            byte _bigIslandSn = byte.Parse(island.name);
            PrivateIsland _privateIsland = GameLogic.SeaWarLogic.GetSmallIslandBySn(_bigIslandSn);
            DateTime _inflated_time = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            // An invaded private island counts as taken by the invader when InvadedType is
            // non-zero and the invasion time is no more than 5 seconds after the current server
            // time. The 5-second lead switches the mark slightly early. For example, with now at
            // 12:00:00 and InvadedTime at 12:00:04, the enemy mark already shows. OnClickAnyIsland
            // and OnCloseIslandUI use the same test, so all three must stay in step.
            if (_privateIsland.InvadedType != 0 && _inflated_time.AddSeconds(5) > _privateIsland.InvadedTime)
            {
                _lv_icon.spriteName = "smallisland_mark_enemy";
                // MakePixelPerfect runs after each sprite change, so the badge takes the size of
                // the new image.
                _lv_icon.MakePixelPerfect();
                UILabel _label_name = _go_bg_name.GetComponent<UILabel>();
                _label_name.text = _privateIsland.PlayerName;
                UILabel _label_lv = _go_bg_lv.GetComponent<UILabel>();
                _label_lv.text = _privateIsland.Level.ToString();
                _go_bg_lv.SetActive(true);
                _go_bg_name.SetActive(true);
            }
            else
            {
                // When the invasion is absent or has not yet reached its time window, the island
                // reads as the player's own and the extra labels are hidden.
                _lv_icon.spriteName = "smallisland_mark_own";
                _lv_icon.MakePixelPerfect();
                _go_bg_lv.SetActive(false);
                _go_bg_name.SetActive(false);
            }
        }

        /// <summary>
        /// Refreshes the mark of the island in _currIslandSn after an action on it. Private islands
        /// use the small mark, and jewel, sprite and master islands use the big mark. Other types,
        /// or an island with no scene object, change nothing.
        /// </summary>
        private void RefreshCurrIslandMark()
        {
            // _currIslandSn must name an island that has a data template, or the switch below
            // reads from a null template.
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(int.Parse(_currIslandSn));
            switch (_template_data.Type)
            {
                case IslandTypes.PrivateIsland:
                    {
                        GameObject _go = null;
                        // The lookup uses the stored name text directly, which matches the object
                        // name because both come from the same object.
                        Transform _tr = _islandNode.transform.FindChild(_currIslandSn);
                        if (_tr != null)
                        {
                            _go = _tr.gameObject;
                        }

                        if (_go != null)
                        {
                            RefreshSmallIslandMark(_go);
                        }
                    }
                    break;

                case IslandTypes.Master:
                case IslandTypes.Jewel:
                case IslandTypes.Daldedor:
                    {
                        GameObject _go = null;
                        Transform _tr = _islandNode.transform.FindChild(_currIslandSn);
                        if (_tr != null)
                        {
                            _go = _tr.gameObject;
                        }

                        if (_go != null)
                        {
                            RefreshBigIslandMark(_go);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Same dispatch as RefreshCurrIslandMark, but for a given Sn. OnIslandRefresh uses it to
        /// restyle islands that the server changed.
        /// </summary>
        private void RefreshAnyIslandMark(byte sn)
        {
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(sn);
            switch (_template_data.Type)
            {
                case IslandTypes.PrivateIsland:
                    {
                        GameObject _go = null;
                        // sn.ToString() produces the same plain decimal text used when the object
                        // was named, so the child is found.
                        Transform _tr = _islandNode.transform.FindChild(sn.ToString());
                        if (_tr != null)
                        {
                            _go = _tr.gameObject;
                        }

                        if (_go != null)
                        {
                            RefreshSmallIslandMark(_go);
                        }
                    }
                    break;

                case IslandTypes.Master:
                case IslandTypes.Jewel:
                case IslandTypes.Daldedor:
                    {
                        GameObject _go = null;
                        Transform _tr = _islandNode.transform.FindChild(sn.ToString());
                        if (_tr != null)
                        {
                            _go = _tr.gameObject;
                        }

                        if (_go != null)
                        {
                            RefreshBigIslandMark(_go);
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Redraws the action-point count and the recovery line. It runs at setup, after a
        /// successful purchase and on each PowerRefresh event, and it stores the recovery end time
        /// that the 30-second tick counts down from.
        /// </summary>
        private void RefreshPowerInfo()
        {
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            // The cap of 5 action points is written here and in the comparison below. Change both
            // together.
            _label_power.text = string.Format(_("{0} / {1}"), GameLogic.SeaWarLogic.ActionPoint, 5);

            if (GameLogic.SeaWarLogic.ActionPoint < 5)
            {
                _go_power_recover.SetActive(true);
                // The next action point returns 2 hours after ActionRecoveryTime. TimeSpan.Hours
                // and Minutes are components, not totals, so days are dropped. For example, a 1:30
                // gap shows as "1小时30分钟", and a negative gap shows negative numbers here, unlike
                // the clamped tick in RefreshTimeUI.
                DateTime _recover_action_time = GameLogic.SeaWarLogic.ActionRecoveryTime.AddHours(2);
                _time_for_power_recover = _recover_action_time;
                TimeSpan _span = _recover_action_time - _now;
                // Shown only while below the cap, and the same end time is kept for the tick.
                _label_power_recover.text = string.Format(_("{0}小时{1}分钟后恢复一点"), _span.Hours, _span.Minutes);
            }
            else
            {
                // At the cap the object is hidden. RefreshTimeUI tests that object's active state,
                // so the stale _time_for_power_recover is then ignored.
                _go_power_recover.SetActive(false);
            }
        }

        /// <summary>
        /// Counts the big islands whose PlayerId is the current player and shows that count against
        /// the level-based limit. For example, 2 owned with a limit of 3 shows "2 / 3".
        /// </summary>
        private void RefreshBigIslandCount()
        {
            int _own_count = 0;
            foreach (KeyValuePair<byte, GlobalIslandEntity> _pair in GameLogic.SeaWarLogic.BigIslands)
            {
                if (_pair.Value.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                {
                    _own_count++;
                }
            }

            // The number of big islands a player may hold depends on the player's level.
            int _total_count = IslandUtility.CanOccupyCount(ClientApplication.Instance.CurrentPlayer.Level);
            _label_total_bigisland.text = string.Format(_("已占大岛个数：{0} / {1}"), _own_count, _total_count);
        }
        #endregion 地图上的所有物件

        /// <summary>
        /// Decides which treasure state to show from the map number, show time and digging time,
        /// and passes it to CreateTreasure. It runs at start and on each TreasureRefresh event.
        /// </summary>
        private void InitTreasureUI()
        {
            #region treasure
            // A treasure map number of 0 means there is no treasure. A show time still in the
            // future also keeps it hidden, and this method then leaves any existing treasure
            // object untouched.
            if (GameLogic.SeaWarLogic.TreasureMapNumber != 0)
            {
                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                if (GameLogic.SeaWarLogic.TreasureShowTime <= _now)
                {
                    // DefaultMaxTime marks a map that has not been dug yet. Any other value is the
                    // time digging started.
                    if (GameLogic.SeaWarLogic.TreasureDiggingTime != OperatorBase.CoreSetting.DefaultMaxTime)
                    {
                        // The treasure template, found by TreasureId, supplies the digging
                        // duration used below.
                        IslandTreasureTemplate _template = TemplateManager.Instance.FindTemplateFromCache<IslandTreasureTemplate>(GameLogic.SeaWarLogic.TreasureId);
                        DateTime _calc_diggingTime = GameLogic.SeaWarLogic.TreasureDiggingTime;
                        // Digging ends DiggingTimeInSecond after the start. For example, a start
                        // at 10:00 with 5400 seconds finishes at 11:30. At or past that moment the
                        // reward can be collected (state 2); before it, a countdown shows (state 1).
                        _calc_diggingTime = _calc_diggingTime.AddSeconds(_template.DiggingTimeInSecond);
                        if (_calc_diggingTime <= _now)
                        {
                            // 藏宝图到期了，可以领取奖励
                            CreateTreasure(2, _calc_diggingTime);
                        }
                        else
                        {
                            // 藏宝图已挖掘，显示需要多长时间可以领取奖励
                            CreateTreasure(1, _calc_diggingTime);
                        }
                    }
                    else
                    {
                        // 这张图可以挖
                        CreateTreasure(0, _now);
                    }
                }
            }
            #endregion treasure
        }

        /// <summary>
        /// State 0 means the map can be dug, 1 means digging is in progress until _endTime, and 2
        /// means the reward can be collected. Any previous treasure object is destroyed first, so
        /// at most one exists. Only state 1 registers the label with the 30-second tick.
        /// </summary>
        private void CreateTreasure(int state, DateTime _endTime)
        {
            // The treasure appears at the map position of the island template whose Sn is
            // TreasureMapNumber, using the same coordinate conversion as the islands.
            int _map_sn = GameLogic.SeaWarLogic.TreasureMapNumber;
            IslandDataTemplate _template = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(_map_sn);

            if (_go_treasure != null)
            {
                Destroy(_go_treasure);
                _go_treasure = null;
            }

            _go_treasure = Instantiate(_prefabTreasure) as GameObject;
            // The object is named after TreasureId, not a numeric Sn, so island lookups by Sn do
            // not match it.
            _go_treasure.name = GameLogic.SeaWarLogic.TreasureId;
            Transform _go_tr = _go_treasure.transform;
            _go_tr.parent = _islandNode.transform;
            _go_tr.localPosition = new Vector3(_template.X - 1350, 1440 - _template.Y, 0);
            _go_tr.localRotation = Quaternion.identity;
            _go_tr.localScale = Vector3.one;
            _go_treasure.layer = _islandNode.layer;

            // The prefab's "label" child carries the state text written below and, in state 1, the
            // countdown.
            Transform _tr_label = _go_tr.FindChild("label");
            if (_tr_label != null)
            {
                _label_treasure_info = _tr_label.GetComponent<UILabel>();
            }

            if (state == 0)
            {
                // 可以挖
                UIEventListener.Get(_go_treasure).onClick = OnClickDigTreasure;
                _label_treasure_info.text = _("可挖掘");
                // In states 0 and 2 the treasure countdown is unregistered by resetting both
                // fields, so the tick leaves the label text alone.
                _tiem_for_treasure_end = DateTime.MaxValue;
                _label_for_treasure_end = null;
            }
            else if (state == 1)
            {
                // 已挖掘，等待到期
                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                // For example, an end at 11:30 with now at 10:45 gives 0 hours and 45 minutes,
                // shown as a countdown. With now at 11:29:30 both parts are 0, so the shorter text
                // shows.
                TimeSpan _span = _endTime - _now;
                // The "less than a minute" text shows whenever both components are zero or
                // negative, which also covers an end time already passed.
                if (_span.Hours <= 0 && _span.Minutes <= 0)
                {
                    _label_treasure_info.text = _("小于1分钟");
                }
                else
                {
                    _label_treasure_info.text = string.Format(_("{0}小时{1}分钟"), _span.Hours, _span.Minutes);
                }
                _tiem_for_treasure_end = _endTime;
                // Registering the label with the end time lets RefreshTimeUI update the countdown
                // every 30 seconds without rebuilding the treasure.
                _label_for_treasure_end = _label_treasure_info;
            }
            else if (state == 2)
            {
                // 收集
                UIEventListener.Get(_go_treasure).onClick = OnClickGetAwardFromTreasure;
                _label_treasure_info.text = _("可领取");
                _tiem_for_treasure_end = DateTime.MaxValue;
                _label_for_treasure_end = null;
            }
        }

        /// <summary>
        /// Only starts the request. This method does not rebuild the treasure object; it changes
        /// only through InitTreasureUI.
        /// </summary>
        public void OnClickDigTreasure(GameObject go)
        {
            StartCoroutine(CoDigTreasure());
        }

        private IEnumerator CoDigTreasure()
        {
            // The logic coroutine runs wrapped in Coroutine<GameErrorCode>. Yielding on
            // ActualCoroutine waits for it to finish, and then ReturnValue holds its result code.
            // Every Co* method below follows this pattern.
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoDigTreasure());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    break;

                default:
                    // Any code other than Ok shows its error text as a tip for 2 seconds. Ok does
                    // nothing more here.
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        public void OnClickGetAwardFromTreasure(GameObject go)
        {
            // The clicked treasure object is destroyed before the request, so the reward cannot be
            // claimed twice by tapping again.
            Destroy(go);
            StartCoroutine(CoGetAwardFromTreasure());
        }

        /// <summary>
        /// Claims the treasure reward. On success with an award, it opens the award window and
        /// refreshes the diamond count; otherwise it shows the error tip.
        /// </summary>
        private IEnumerator CoGetAwardFromTreasure()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoGetAwardFromTreasure());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    // The award window and diamond label update only when the server reports an
                    // award.
                    if (GameLogic.SeaWarLogic.SeaWarAwards.HasAward)
                    {
                        StartCoroutine(CoShowAwardWindow());
                        _label_diamond.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Shows the master island while the current server time is inside its 2-day window. A
        /// MasterMapNumber of 0, or a time outside the window, leaves any existing _go_master
        /// untouched. It runs at start and on each MasterRefresh event.
        /// </summary>
        private void InitMasterUI()
        {
            #region master
            if (GameLogic.SeaWarLogic.MasterMapNumber != 0)
            {
                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _master_end = GameLogic.SeaWarLogic.MasterShowTime;
                // The master island stays on the map for 2 days from MasterShowTime, in the
                // half-open range [show, show + 2 days). For example, a show time of day 1 at
                // 08:00 hides it from day 3 at 08:00.
                _master_end = _master_end.AddDays(2);

                if (GameLogic.SeaWarLogic.MasterShowTime <= _now && _now < _master_end)
                {
                    int _map_sn = GameLogic.SeaWarLogic.MasterMapNumber;
                    // The master's map position and icon come from the island data template with
                    // Sn MasterMapNumber.
                    IslandDataTemplate _template = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(_map_sn);

                    // Rebuilding always replaces the earlier master object, so repeated
                    // MasterRefresh events never leave a duplicate.
                    if (_go_master != null)
                    {
                        Destroy(_go_master);
                        _go_master = null;
                    }

                    // The master island reuses the big-island prefab and is named after its map
                    // number, like other islands, so OnClickAnyIsland and the mark refresh can
                    // parse the name back. It is not stored in BigIslands, so RefreshBigIslandMark
                    // branches on the template type before looking up ownership.
                    _go_master = Instantiate(_prefabBigIsland) as GameObject;
                    _go_master.name = string.Empty + GameLogic.SeaWarLogic.MasterMapNumber.ToString();
                    Transform _go_tr = _go_master.transform;
                    _go_tr.parent = _islandNode.transform;
                    _go_tr.localPosition = new Vector3(_template.X - 1350, 1440 - _template.Y, 0);
                    _go_tr.localRotation = Quaternion.identity;
                    _go_tr.localScale = Vector3.one;
                    _go_master.layer = _islandNode.layer;

                    // set icon
                    Transform _iconTransform = _go_tr.FindChild("icon");
                    if (_iconTransform != null)
                    {
                        UISprite _sprite = _iconTransform.GetComponent<UISprite>();
                        _sprite.spriteName = _template.ResId;
                        _sprite.MakePixelPerfect();

                        // set collider
                        BoxCollider _boxCollider = _go_tr.GetComponent<BoxCollider>();
                        _boxCollider.size = new Vector3(_sprite.width, _sprite.height, 0);
                    }

                    // The mark is refreshed before the click handler is bound. For a master island
                    // it only sets the master background and hides the other mark parts.
                    RefreshBigIslandMark(_go_master);

                    UIEventListener.Get(_go_master).onClick = OnClickAnyIsland;
                }
            }
            #endregion master
        }

        /// <summary>
        /// Loads all sea-war data before the screen starts. A failure shows the error and cancels
        /// the load, so OnStartInternal's map building is not reached through this path.
        /// </summary>
        private IEnumerator CoGetSeawarData()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoGetSeawarData());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    break;

                default:
                    Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    CancelLoad();
                    break;
            }
        }

        /// <summary>
        /// Routes the occupy or challenge button by island type. Private islands send the attack
        /// request at once, master islands start the master fight, and jewel and sprite islands
        /// check action points before opening the battle-preparation screen. Other types do nothing
        /// except close the panel.
        /// </summary>
        public void AttackAnyIsland(GameObject go)
        {
            IslandDataTemplate template = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(int.Parse(_currIslandSn));
            switch (template.Type)
            {
                case IslandTypes.PrivateIsland:
                    StartCoroutine(CoAttackSmallIsland(byte.Parse(_currIslandSn)));
                    break;

                case IslandTypes.Master:
                    StartCoroutine(CoFightWithMaster());
                    break;

                case IslandTypes.Jewel:
                case IslandTypes.Daldedor:
                    {
                        #region 战斗

                        DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                        // IslandUtility.UseAction judges the action points at _now. Ok opens the
                        // preparation screen, IslandActionNotEnough shows a tip, and any other
                        // code does nothing visible.
                        GameErrorCode _flag = IslandUtility.UseAction(GameLogic.SeaWarLogic, _now);
                        if (_flag == GameErrorCode.Ok)
                        {
                            // Rob false means occupation. MapId carries the byte Sn, and the
                            // revenge fields stay empty because this is not a revenge fight.
                            RobAttackIslandUIParameter param = new RobAttackIslandUIParameter()
                            {
                                MapId = byte.Parse(_currIslandSn),
                                Rob = false,
                                Revenge = false,
                                HistoryID = Guid.Empty,
                                IslandID = Guid.Empty
                            };

                            StartCoroutine(UIManager.Instance.CoShowUI("UI_IslandDaldedor", this, param));
                        }
                        else if (_flag == GameErrorCode.IslandActionNotEnough)
                        {
                            UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(_flag), 2.0f);
                        }

                        #endregion 战斗
                    }
                    break;

                default:
                    break;
            }

            // The panel is closed after the coroutine is started, while _currIslandSn still names
            // this island, so close finds the right panel.
            OnCloseIslandUI(null);
        }

        /// <summary>
        /// Attacks a private island by Sn. On success it waits for the fight window, and then
        /// refreshes the tapped island's mark through CoShowFightWindow.
        /// </summary>
        private IEnumerator CoAttackSmallIsland(byte sn)
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoAttackSmallIsland(sn));
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    StartCoroutine(CoShowFightWindow());
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// The master fight request takes no island argument, and success shows the fight window
        /// the same way as a small-island attack.
        /// </summary>
        private IEnumerator CoFightWithMaster()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoFightWithMaster());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    StartCoroutine(CoShowFightWindow());
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Plundering follows the same action-point check as occupying a jewel island and opens the
        /// same preparation screen, but with Rob set to true. It is reachable only from the enemy
        /// jewel panel.
        /// </summary>
        public void PlunderAnyIsland(GameObject go)
        {
            #region 掠夺
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            GameErrorCode _flag = IslandUtility.UseAction(GameLogic.SeaWarLogic, _now);
            if (_flag == GameErrorCode.Ok)
            {
                RobAttackIslandUIParameter param = new RobAttackIslandUIParameter()
                {
                    MapId = byte.Parse(_currIslandSn),
                    Rob = true,
                    Revenge = false,
                    HistoryID = Guid.Empty,
                    IslandID = Guid.Empty
                };

                StartCoroutine(UIManager.Instance.CoShowUI("UI_IslandDaldedor", this, param));
            }
            else if (_flag == GameErrorCode.IslandActionNotEnough)
            {
                UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(_flag), 2.0f);
            }
            #endregion 掠夺

            OnCloseIslandUI(null);
        }

        public void GiveupAnyIsland(GameObject go)
        {
            // The panel is closed before the give-up request, while ownership is still the current
            // player's, so close selects the "own" panel that is actually open.
            OnCloseIslandUI(null);

            // _currIslandSn is read after the close, which is safe because closing does not change
            // it.
            StartCoroutine(CoGiveupAnyIsland(byte.Parse(_currIslandSn)));
        }

        /// <summary>
        /// Gives up the island by Sn. On success the mark is redrawn, and any award returned with
        /// the give-up is shown, with the diamond count refreshed.
        /// </summary>
        private IEnumerator CoGiveupAnyIsland(byte sn)
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoGiveUpIsland(sn));
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    {
                        // The mark is refreshed from the updated data, since giving up changes the
                        // owner shown on the island.
                        RefreshCurrIslandMark();

                        if (GameLogic.SeaWarLogic.SeaWarAwards.HasAward)
                        {
                            // 游戏币
                            StartCoroutine(CoShowAwardWindow());
                            _label_diamond.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();
                        }
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        public void GetRewardFromAnyIsland(GameObject go)
        {
            // This closes first for the same reason as in GiveupAnyIsland: close must run before
            // the server changes the island's state.
            OnCloseIslandUI(null);

            // The Sn is parsed from the field at tap time and passed to the coroutine, so it does
            // not depend on later taps.
            StartCoroutine(CoGetRewardFromAnyIsland(byte.Parse(_currIslandSn)));
        }

        /// <summary>
        /// Collects rewards from one big island by Sn. An Ok result without an award shows a
        /// "nothing to collect" tip instead of the award window.
        /// </summary>
        private IEnumerator CoGetRewardFromAnyIsland(byte sn)
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoCollectionIsland(sn));
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    {
                        if (GameLogic.SeaWarLogic.SeaWarAwards.HasAward)
                        {
                            // 游戏币
                            StartCoroutine(CoShowAwardWindow());
                            _label_diamond.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();
                        }
                        else
                        {
                            UIManager.Instance.ShowTipBox(_("没有收益可领取"), 2.0f);
                        }
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Collects the pending gold of all private islands in one request; no Sn is passed. It is
        /// bound to the global receive button through OnClickReceiveBtn.
        /// </summary>
        private IEnumerator CoCollectPrivateIsland()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoCollectPrivateIsland());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    {
                        if (GameLogic.SeaWarLogic.SeaWarAwards.HasAward)
                        {
                            StartCoroutine(CoShowAwardWindow());
                            // After a successful collection the pending total is shown as 0
                            // locally, without a recomputation.
                            _label_island_shouyi_num.text = "0";
                        }
                        else
                        {
                            UIManager.Instance.ShowTipBox(_("没有收益可领取"), 2.0f);
                        }
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        private IEnumerator CoRefreshBigIsland()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoRefreshBigIsland());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    {
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Buys one action point. Success redraws the count and recovery line, while the
        /// affordability and limit checks happened earlier in OnClickBuyPowerBtn.
        /// </summary>
        private IEnumerator CoBuyAction()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoBuyIslandAction());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    RefreshPowerInfo();
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Requests the enemy's island list for the report in _selected_report_id. Success fills
        /// SeaWarLogic.RevengeInfo, which OpenRevengeStep2UI reads right after.
        /// </summary>
        private IEnumerator CoGetRevengeInfo()
        {
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoGetRevengeIslandInfo(_selected_report_id));
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    OpenRevengeStep2UI();
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// 解锁地区
        /// </summary>
        /// <returns></returns>
        private IEnumerator CoUnlockArea()
        {
            // No area is passed; the unlock request takes no argument, and the labels below are
            // recomputed from the new UnlockId.
            Coroutine<GameErrorCode> co = StartCoroutine<GameErrorCode>(GameLogic.SeaWarLogic.CoUnlockArea());
            yield return co.ActualCoroutine;

            switch (co.ReturnValue)
            {
                case GameErrorCode.Ok:
                    {
                        // After a successful unlock, UnlockId has already advanced, so
                        // _currAreaIdx is the area just opened. The area after it becomes the
                        // purchasable one, and the area after that shows only a level requirement.
                        // The byte casts wrap, so an UnlockId of 255 gives 0 for the next area.
                        byte _currAreaIdx = GameLogic.SeaWarLogic.UnlockId;
                        byte _nextAreaIdx = (byte)(GameLogic.SeaWarLogic.UnlockId + 1);
                        byte _nextNextAreaIdx = (byte)(_nextAreaIdx + 1);

                        foreach (KeyValuePair<byte, List<GameObject>> _pair in _dict_clouds)
                        {
                            byte _key = _pair.Key;
                            IslandAreaTemplate _template = GameLogic.SeaWarLogic.GetIslandAreaTemplateBySn(_key);
                            byte _lv = _template.Level;
                            uint _money = _template.GameMoney;

                            // Areas at or below the one just unlocked lose all their clouds. For
                            // example, after UnlockId becomes 3, area 3's clouds are destroyed,
                            // area 4 becomes purchasable if the level allows, and area 5 may show
                            // its level requirement.
                            if (_key <= _currAreaIdx)
                            {
                                List<GameObject> _clouds = _pair.Value;
                                for (int i = 0; i < _clouds.Count; i++)
                                {
                                    // Destroy takes effect only at the end of the frame. Renaming
                                    // and deactivating the cloud first stops a lookup by name or a
                                    // click from reaching it during that frame.
                                    _clouds[i].name = "error" + _key;
                                    _clouds[i].SetActive(false);
                                    Destroy(_clouds[i]);
                                }
                                _clouds.Clear();
                                _clouds = null;
                            }
                            else if (_key == _nextAreaIdx)
                            {
                                // This repeats the purchasable-area rule from OnStartInternal:
                                // clickable with a gold price when the level is enough, otherwise
                                // a level label on the first cloud.
                                if (ClientApplication.Instance.CurrentPlayer.Level >= _lv)
                                {
                                    for (int i = 0; i < _pair.Value.Count; i++)
                                    {
                                        GameObject _curr_cloud = _pair.Value[i];
                                        UIButton _uibutton = _curr_cloud.GetComponent<UIButton>();
                                        _uibutton.enabled = true;
                                        UIEventListener.Get(_curr_cloud).onClick = OnClickAnyCloud;
                                    }

                                    GameObject _go = _pair.Value[0];
                                    GameObject _go_label = _go.transform.FindChild("label").gameObject;
                                    UILabel _label = _go_label.GetComponent<UILabel>();
                                    _label.text = string.Format(_("[FFFFFF]{0}金币解锁[-]"), _money);
                                    _go_label.SetActive(true);
                                }
                                else
                                {
                                    GameObject _go = _pair.Value[0];
                                    GameObject _go_label = _go.transform.FindChild("label").gameObject;
                                    UILabel _label = _go_label.GetComponent<UILabel>();
                                    _label.text = string.Format(_("[29a6da]需要{0}级解锁![-]"), _lv);
                                    _go_label.SetActive(true);
                                }
                            }
                            else if (_key == _nextNextAreaIdx)
                            {
                                // As at start, the area two steps beyond shows a level label only
                                // while the player is below its level.
                                if (ClientApplication.Instance.CurrentPlayer.Level < _lv)
                                {
                                    GameObject _go = _pair.Value[0];
                                    GameObject _go_label = _go.transform.FindChild("label").gameObject;
                                    UILabel _label = _go_label.GetComponent<UILabel>();
                                    _label.text = string.Format(_("[29a6da]需要{0}级解锁![-]"), _lv);
                                    _go_label.SetActive(true);
                                }
                            }
                        }
                        // Removal happens after the loop because changing a Dictionary while a
                        // foreach walks it throws an exception. Only the just-unlocked key is
                        // removed, while the lists for lower keys are only emptied.
                        _dict_clouds.Remove(_currAreaIdx);
                    }
                    break;

                default:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2.0f);
                    yield break;
            }
        }

        /// <summary>
        /// Shows the fight window and waits until that UI coroutine finishes, then redraws the
        /// island named in _currIslandSn.
        /// </summary>
        private IEnumerator CoShowFightWindow()
        {
            yield return StartCoroutine(Manager.CoShowUI("UI_FightWindow", this));
            // This runs after the fight window coroutine finishes, so the island mark reflects the
            // fight result.
            RefreshCurrIslandMark();
        }

        /// <summary>
        /// Copies the current SeaWarAwards values into the award window parameter, with the sea-war
        /// entry type and IsLose false, and waits for the window.
        /// </summary>
        private IEnumerator CoShowAwardWindow()
        {
            FirstBloodUIParameter awardWindow = new FirstBloodUIParameter
            {
                ShowEntryType = FirstBloodUIParameter.EntryType.SeaWarAward,
                GameMoney = GameLogic.SeaWarLogic.SeaWarAwards.GameMoney,
                Items = GameLogic.SeaWarLogic.SeaWarAwards.Items,
                AddExp = GameLogic.SeaWarLogic.SeaWarAwards.AddExp,
                RealMoney = GameLogic.SeaWarLogic.SeaWarAwards.RealMoney,
                IsLose = false
            };

            yield return StartCoroutine(Manager.CoShowUI("UI_FirstBlood", this, awardWindow));
        }

        /// <summary>
        /// Entry point for every island tap. It stores the tapped object's name in _currIslandSn
        /// before anything else, because each panel method and later action handler parses the Sn
        /// from that field.
        /// </summary>
        public void OnClickAnyIsland(GameObject go)
        {
            _currIslandSn = go.name;
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(int.Parse(_currIslandSn));
            switch (_template_data.Type)
            {
                // Jewel islands open one of the three jewel panels, chosen by ownership with the
                // same three-way test that RefreshBigIslandMark uses for the mark.
                case IslandTypes.Jewel:
                    {
                        GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                        if (_globalIsland.PlayerId == Guid.Empty)
                        {
                            OpenDiamondIslandUI_Npc(true);
                        }
                        else if (_globalIsland.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                        {
                            OpenDiamondIslandUI_Own(true);
                        }
                        else
                        {
                            OpenDiamondIslandUI_Enemy(true);
                        }
                    }
                    break;

                // Sprite islands use the Daldedor type and pick among their own three panels with
                // the same ownership test.
                case IslandTypes.Daldedor:
                    {
                        GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                        if (_globalIsland.PlayerId == Guid.Empty)
                        {
                            OpenSpriteIslandUI_Npc(true);
                        }
                        else if (_globalIsland.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                        {
                            OpenSpriteIslandUI_Own(true);
                        }
                        else
                        {
                            OpenSpriteIslandUI_Enemy(true);
                        }
                    }
                    break;

                case IslandTypes.Master:
                    // Master islands have a single panel; OpenOwnerIslandUI may return without
                    // showing it if the master template is missing or invalid.
                    OpenOwnerIslandUI(true);
                    break;

                case IslandTypes.PrivateIsland:
                    {
                        PrivateIsland _islandEntity = GameLogic.SeaWarLogic.GetSmallIslandBySn(byte.Parse(_currIslandSn));
                        DateTime _inflated_time = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                        // This test must match the one in OnCloseIslandUI exactly. The close
                        // handler recomputes it to decide which of the two small-island panels to
                        // hide, so if the rules differ, close would hide the wrong panel.
                        if (_islandEntity.InvadedType != 0 && _inflated_time.AddSeconds(5) > _islandEntity.InvadedTime)
                        {
                            // An invaded private island opens the attack panel, and otherwise the
                            // player's own panel opens; the test matches the one in
                            // RefreshSmallIslandMark.
                            OpenSmallIslandUI_Normal();
                        }
                        else
                        {
                            OpenSmallIslandUI_Own();
                        }
                    }
                    break;

                default:
                    break;
            }
            // Map dragging and pinching are disabled while a panel is open. OnCloseIslandUI turns
            // them back on.
            SetFingerGesturesEnable(false);
        }

        public void OnCloseIslandUI(GameObject go)
        {
            // Close works out which panel is open by re-evaluating the same ownership and invasion
            // rules that OnClickAnyIsland used, rather than remembering the panel. It depends on
            // _currIslandSn still naming the clicked island. Every action handler therefore calls
            // it while that field is unchanged.
            IslandDataTemplate _template_data = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(int.Parse(_currIslandSn));
            switch (_template_data.Type)
            {
                case IslandTypes.Jewel:
                    {
                        GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                        if (_globalIsland.PlayerId == Guid.Empty)
                        {
                            OpenDiamondIslandUI_Npc(false);
                        }
                        else if (_globalIsland.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                        {
                            OpenDiamondIslandUI_Own(false);
                        }
                        else
                        {
                            OpenDiamondIslandUI_Enemy(false);
                        }
                    }
                    break;

                case IslandTypes.Daldedor:
                    {
                        GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                        if (_globalIsland.PlayerId == Guid.Empty)
                        {
                            OpenSpriteIslandUI_Npc(false);
                        }
                        else if (_globalIsland.PlayerId == ClientApplication.Instance.CurrentPlayer.Id)
                        {
                            OpenSpriteIslandUI_Own(false);
                        }
                        else
                        {
                            OpenSpriteIslandUI_Enemy(false);
                        }
                    }
                    break;

                case IslandTypes.Master:
                    OpenOwnerIslandUI(false);
                    break;

                case IslandTypes.PrivateIsland:
                    {
                        PrivateIsland _islandEntity = GameLogic.SeaWarLogic.GetSmallIslandBySn(byte.Parse(_currIslandSn));
                        DateTime _inflated_time = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                        if (_islandEntity.InvadedType != 0 && _inflated_time.AddSeconds(5) > _islandEntity.InvadedTime)
                        {
                            OpenSmallIslandUI_Normal(false);
                        }
                        else
                        {
                            OpenSmallIslandUI_Own(false);
                        }
                    }
                    break;

                default:
                    break;
            }
            // Gestures are re-enabled even when no panel matched, for example with an unknown
            // island type.
            SetFingerGesturesEnable(true);
        }

        /// <summary>
        /// 点击云朵解锁下一区域
        /// </summary>
        public void OnClickAnyCloud(GameObject go)
        {
            // Every clickable cloud of the purchasable area starts the same unlock; the clicked
            // cloud is not used.
            StartCoroutine(CoUnlockArea());
        }

        #region grand

        /// <summary>
        /// 点击战报
        /// </summary>
        public void OpenGrandUI(GameObject go)
        {
            // Records whether any row was added in this call, so the grid is laid out only when
            // its contents changed.
            bool _new_added = false;

            // Report items are named after their Guid. Reports that already have an item are
            // skipped, so reopening adds only new reports, and the grid is repositioned only when
            // something was added.
            foreach (KeyValuePair<Guid, BattleReport> _pair in GameLogic.SeaWarLogic.BattleReport)
            {
                Guid report_id = _pair.Key;
                Transform _find = _goGrid_grand.FindChild(report_id.ToString());
                if (_find == null)
                {
                    _new_added = true;

                    // New rows are cloned from the template, parented to the grid and reset to
                    // local zero; UIGrid positions them when repositionNow is set below.
                    GameObject _go = Instantiate(_grandItem) as GameObject;
                    Transform _tr = _go.transform;
                    _tr.parent = _goGrid_grand;
                    _tr.localPosition = Vector3.zero;
                    _tr.localRotation = Quaternion.identity;
                    _tr.localScale = Vector3.one;
                    _go.layer = _goGrid_grand.gameObject.layer;
                    // Naming the row after the report Guid serves both the duplicate check above
                    // and the Guid read back by OpenRevengeStep1UI and OnMovetoIslandBtn.
                    _go.name = report_id.ToString();

                    // The row prefab must contain bg, icon, label_title and label_info children.
                    // The variable names are crossed: _icon is the bg sprite and _bg is the icon
                    // sprite.
                    UISprite _icon = _go.transform.FindChild("bg").GetComponent<UISprite>();
                    UISprite _bg = _go.transform.FindChild("icon").GetComponent<UISprite>();
                    UILabel _label_title = _go.transform.FindChild("label_title").GetComponent<UILabel>();
                    UILabel _label_info = _go.transform.FindChild("label_info").GetComponent<UILabel>();

                    // The age is measured from each report's ActionTime at the current server
                    // time. For example, a report 2 hours 15 minutes old reads 2 and 15, and one
                    // 26 hours old reads 2 and 0.
                    DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                    DateTime recordTime = _pair.Value.IslandHistory.ActionTime;
                    // The elapsed time shows only the hours and minutes components, so a report
                    // older than a day drops the days.
                    TimeSpan _span = _now - recordTime;

                    if (_pair.Value.BigIslandReport == true)
                    {
                        // Only plundered big islands can be revenged. Conquered big islands jump
                        // the map to that island instead, and small-island reports get no click
                        // handler.
                        if (_pair.Value.IslandHistory.Action == GlobalHistoryAction.Robbed)
                        {
                            _icon.spriteName = "seawar_lveduo_bg";
                            _bg.spriteName = "seawar_island_lveduo";
                            _label_title.text = _("岛屿遭到掠夺");
                            _label_info.text = string.Format(_("{0}时{1}分前 掠夺者:{2}"), _span.Hours, _span.Minutes, _pair.Value.IslandHistory.Name);
                            UIEventListener.Get(_go).onClick = OpenRevengeStep1UI;
                        }
                        else
                        {
                            _icon.spriteName = "seawar_qinzhan_bg";
                            _bg.spriteName = "seawar_island_qinzhan";
                            _label_title.text = _("岛屿被攻占");
                            _label_info.text = string.Format(_("{0}时{1}分前 攻占者:{2}"), _span.Hours, _span.Minutes, _pair.Value.IslandHistory.Name);
                            UIEventListener.Get(_go).onClick = OnMovetoIslandBtn;
                        }
                    }
                    else
                    {
                        _icon.spriteName = "seawar_small_ruqin_bg";
                        _bg.spriteName = "seawar_small_island_ruqin";
                        _label_title.text = _("岛屿被攻占");
                        if (!string.IsNullOrEmpty(_pair.Value.IslandHistory.Name))
                        {
                            _label_info.text = string.Format(_("{0}时{1}分前 攻占者:{2}"), _span.Hours, _span.Minutes, _pair.Value.IslandHistory.Name);
                        }
                        else
                        {
                            // Small-island reports with no attacker name are credited to the NPC
                            // side.
                            _label_info.text = string.Format(_("{0}时{1}分前 攻占者:闪光团"), _span.Hours, _span.Minutes);
                        }
                    }
                }
            }

            if (_new_added)
            {
                _uiGrid_grand.repositionNow = true;
            }

            // The list opens whether or not anything new was added; rows built in earlier calls
            // stay in the grid.
            _root_grand.SetActive(true);
        }

        /// <summary>
        /// 关闭战报
        /// </summary>
        public void CloseGrandUI(GameObject go)
        {
            // Closing the report list also closes both revenge panels and clears the selection, so
            // a later revenge starts with nothing selected.
            _selected_report_id = Guid.Empty;
            // Both revenge selections are cleared together, because they only make sense as a pair
            // inside one revenge flow.
            _selected_revenge_island_id = Guid.Empty;

            _root_revenge_step2.SetActive(false);
            _root_revenge_step1.SetActive(false);
            _root_grand.SetActive(false);
        }
        #endregion grand

        #region 引导
        public void OpenTutorialUI()
        {
            // Gestures are disabled first, so the map cannot move under the tutorial overlay.
            // CloseTutorialUI turns them back on.
            SetFingerGesturesEnable(false);
            _root_tutorial.SetActive(true);
            _root_tutorial_step1.SetActive(true);
            _root_tutorial_step2.SetActive(false);
            _root_tutorial_step3.SetActive(false);
            _root_tutorial_step4.SetActive(false);
        }

        /// <summary>
        /// Each step method activates only its own page and hides the other three, so exactly one
        /// page is visible.
        /// </summary>
        private void GotoTutorialStep2(GameObject go)
        {
            _root_tutorial_step1.SetActive(false);
            _root_tutorial_step2.SetActive(true);
            _root_tutorial_step3.SetActive(false);
            _root_tutorial_step4.SetActive(false);
        }

        private void GotoTutorialStep3(GameObject go)
        {
            _root_tutorial_step1.SetActive(false);
            _root_tutorial_step2.SetActive(false);
            _root_tutorial_step3.SetActive(true);
            _root_tutorial_step4.SetActive(false);
        }

        private void GotoTutorialStep4(GameObject go)
        {
            _root_tutorial_step1.SetActive(false);
            _root_tutorial_step2.SetActive(false);
            _root_tutorial_step3.SetActive(false);
            _root_tutorial_step4.SetActive(true);
        }

        private void FinishTutorial(GameObject go)
        {
            // The tutorial closes only when the completion callback runs, so the overlay stays up
            // until the flag is recorded.
            StartCoroutine(GameLogic.PlayerLogic.CoTutorialFinished(TutorialFlag.TF_SeaWar, CloseTutorialUI));
        }

        /// <summary>
        /// Hides the tutorial root and every page and restores gestures. It runs only as the
        /// completion callback passed in FinishTutorial.
        /// </summary>
        private void CloseTutorialUI()
        {
            SetFingerGesturesEnable(true);
            _root_tutorial.SetActive(false);
            _root_tutorial_step1.SetActive(false);
            _root_tutorial_step2.SetActive(false);
            _root_tutorial_step3.SetActive(false);
            _root_tutorial_step4.SetActive(false);
        }
        #endregion 引导

        #region revenge
        private void OpenRevengeStep1UI(GameObject go)
        {
            // The report Guid is read from the item's name, which OpenGrandUI set.
            _selected_report_id = new Guid(go.name);

            _root_revenge_step1.SetActive(true);

            // The report must still be in BattleReport under the Guid read from the row name; the
            // lookup uses the indexer directly.
            BattleReport report = GameLogic.SeaWarLogic.BattleReport[_selected_report_id];
            // IslandHistory.Count provides the plundered jewel count shown; for example, 3 shows
            // x3, and 0 shows the "none" text.
            if (report.IslandHistory.Count > 0)
            {
                _label_revenge_step1_info.text = string.Format(_("被掠夺:\n1级宝石x{0}"), report.IslandHistory.Count);
            }
            else
            {
                _label_revenge_step1_info.text = _("被掠夺:\n无");
            }
        }

        public void CloseRevengeStep1UI(GameObject go)
        {
            _selected_report_id = Guid.Empty;
            _selected_revenge_island_id = Guid.Empty;

            _root_revenge_step1.SetActive(false);
        }

        /// <summary>
        /// Step 1's button only requests the enemy's island list. Step 2 opens from the coroutine
        /// after a successful reply.
        /// </summary>
        public void OnClickRevengeInStep1(GameObject go)
        {
            StartCoroutine(CoGetRevengeInfo());
        }

        /// <summary>
        /// Fills revenge step 2 from SeaWarLogic.RevengeInfo: the enemy's name in the title, then
        /// one button per enemy island in list order.
        /// </summary>
        private void OpenRevengeStep2UI()
        {
            _root_revenge_step2.SetActive(true);
            GetRevengeIslandInfoResponse _revenge = GameLogic.SeaWarLogic.RevengeInfo;

            _label_revenge_step2_name.text = string.Format(_("{0}的海岛"), _revenge.EnemyPlayerName);
            List<GlobalIslandEntity> _enemyIsland = _revenge.GlobalIslandEntities;
            for (int i = 0; i < _root_revenget_step2_btns.Count; i++)
            {
                // Every button is reset first so that entries left from an earlier revenge target
                // do not stay clickable or selected.
                UIEventListener.Get(_root_revenget_step2_btns[i]).onClick = null;
                // Disabling the UIButton together with clearing onClick makes empty slots visibly
                // inactive as well as unresponsive.
                UIButton _button = _root_revenget_step2_btns[i].GetComponent<UIButton>();
                _button.enabled = false;

                UISprite _background = _root_revenget_step2_btns[i].transform.FindChild("Background").gameObject.GetComponent<UISprite>();
                _background.spriteName = "seawar_revenge_island_0";

                UILabel _label = _root_revenget_step2_btns[i].transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                _label.text = string.Format(_("{0} 号空"), i + 1);

                GameObject _choose = _root_revenget_step2_btns[i].transform.FindChild("choose").gameObject;
                _choose.SetActive(false);
            }

            // The first buttons are filled with the enemy's islands in list order, and the rest
            // stay as the disabled "empty" entries set above. The list must not be longer than the
            // six buttons.
            for (int i = 0; i < _enemyIsland.Count; i++)
            {
                // The button is renamed to the island's Guid. OnSelectAnyRevengeIsland reads the
                // selection from this name, and it finds the previous choice through the path
                // bg3/{guid}/choose.
                _root_revenget_step2_btns[i].name = _enemyIsland[i].Id.ToString();
                UIButton _button = _root_revenget_step2_btns[i].GetComponent<UIButton>();
                _button.enabled = true;
                // Only filled buttons get the selection handler, so a tap on an empty slot does
                // nothing.
                UIEventListener.Get(_root_revenget_step2_btns[i]).onClick = OnSelectAnyRevengeIsland;

                UISprite _background = _root_revenget_step2_btns[i].transform.FindChild("Background").gameObject.GetComponent<UISprite>();
                _background.spriteName = "seawar_revenge_island_3";

                UILabel _label = _root_revenget_step2_btns[i].transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                _label.text = string.Format(_("{0} 号宝石岛"), i + 1);
            }
        }

        /// <summary>
        /// Closing step 2 also closes step 1 and clears both selections, so the next revenge starts
        /// from a report again.
        /// </summary>
        public void CloseRevengeStep2UI(GameObject go)
        {
            _selected_report_id = Guid.Empty;
            _selected_revenge_island_id = Guid.Empty;

            _root_revenge_step1.SetActive(false);
            _root_revenge_step2.SetActive(false);
        }

        /// <summary>
        /// Moves the highlight from the previously selected island to the tapped one, and stores
        /// the tapped button's Guid name as the selection.
        /// </summary>
        public void OnSelectAnyRevengeIsland(GameObject go)
        {
            // The previous choice is cleared by finding its "choose" child through the Guid-named
            // button.
            if (_selected_revenge_island_id != Guid.Empty)
            {
                string _path = string.Format("bg3/{0}/choose", _selected_revenge_island_id.ToString());
                // The old highlight is found through the path bg3/{guid}/choose, which works
                // because filled buttons were renamed to their island Guid.
                GameObject _old_choose = _root_revenge_step2.transform.FindChild(_path).gameObject;
                _old_choose.SetActive(false);
            }

            // The Guid constructor parses the button name, which holds an island Guid only for
            // filled buttons. Empty ones have no handler and never reach this line.
            _selected_revenge_island_id = new Guid(go.name);

            GameObject _new_choose = go.transform.FindChild("choose").gameObject;
            _new_choose.SetActive(true);
        }

        public void OnClickRevenge(GameObject go)
        {
            // Revenge needs at least one enemy island and a selected one. MapId is 0 because the
            // target is identified by IslandID and HistoryID instead.
            if (GameLogic.SeaWarLogic.RevengeInfo.GlobalIslandEntities.Count <= 0)
            {
                UIManager.Instance.ShowTipBox(_("对方未占领任何岛屿"), 2f);
                return;
            }

            if (_selected_revenge_island_id == Guid.Empty)
            {
                UIManager.Instance.ShowTipBox(_("请先选择一座岛屿"), 2f);
                return;
            }

            #region 战斗
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            GameErrorCode _flag = IslandUtility.UseAction(GameLogic.SeaWarLogic, _now);
            if (_flag == GameErrorCode.Ok)
            {
                RobAttackIslandUIParameter param = new RobAttackIslandUIParameter()
                {
                    MapId = 0,
                    Rob = false,
                    Revenge = true,
                    HistoryID = _selected_report_id,
                    IslandID = _selected_revenge_island_id
                };

                StartCoroutine(UIManager.Instance.CoShowUI("UI_IslandDaldedor", this, param));
                // The parameter has already captured both Guids, so CloseGrandUI can clear the
                // selection fields and close the report and revenge panels without affecting the
                // fight.
                CloseGrandUI(null);
            }
            else if (_flag == GameErrorCode.IslandActionNotEnough)
            {
                UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(_flag), 2.0f);
            }
            #endregion 战斗
        }

        /// <summary>
        /// Scrolls the map to the big island named in a conquered-island report, then closes the
        /// report list. If the island is gone, it shows a tip instead of moving the map.
        /// </summary>
        public void OnMovetoIslandBtn(GameObject go)
        {
            _selected_report_id = new Guid(go.name);

            BattleReport _report = GameLogic.SeaWarLogic.BattleReport[_selected_report_id];
            Guid _island_id = _report.IslandHistory.GlobalIslandId;
            // The island Guid from the report is mapped back to its Sn text, which is also the
            // island object's name.
            string _islandSn = GameLogic.SeaWarLogic.GetBigIslandSnByGuid(_island_id);

            // An empty Sn means the reported island is no longer in BigIslands, so the map is not
            // moved.
            if (string.IsNullOrEmpty(_islandSn))
            {
                UIManager.Instance.ShowTipBox(_("该岛已不存在。"), 2.0f);
            }
            else
            {
                // Transform.Find with the Sn name finds the island under the container; the
                // island's local position then gives the scroll offset.
                GameObject _island_go = _islandNode.transform.Find(_islandSn).gameObject;

                float _x = _island_go.transform.localPosition.x;
                float _y = _island_go.transform.localPosition.y;

                // The map is centred on the island by moving the island container to the negative
                // of the island's local position. For example, an island at (150, 440) moves the
                // container to (-150, -440).
                _islandNode.transform.localPosition = new Vector3(-_x, -_y, 0);
            }

            CloseGrandUI(null);
        }

        #endregion revenge

        public void OnClickRefreshBtn(GameObject go)
        {
            // The free refresh is available once per server day. It is free when the last free
            // refresh came before today's midnight in server time, and otherwise it costs 50
            // diamonds.
            DateTime _free_refresh_time = GameLogic.ServerTimerLogic.GetCaculatedServerTime().Date;
            // For example, a last free refresh yesterday at 23:00 is earlier than today's 00:00,
            // so the refresh is free. One made today at 09:00 is not, so the paid prompt applies.
            if (GameLogic.SeaWarLogic.FreeRefreshTime < _free_refresh_time)
            {
                // Both prompts run the same refresh, and the server decides whether the refresh is
                // charged.
                UIManager.Instance.ShowMessageBox(_("刷新岛屿"), _("是否将所有未占领大岛进行刷新\n本日首次免费"), _("确认"), _("取消"), false, false, false, DoRefreshBigIsland);
            }
            else if (ClientApplication.Instance.CurrentPlayer.RealMoney >= 50)
            {
                UIManager.Instance.ShowMessageBox(_("刷新岛屿"), _("是否花费50钻石，将所有未占领大岛进行刷新"), _("确认"), _("取消"), false, false, false, DoRefreshBigIsland);
            }
            else
            {
                UIManager.Instance.ShowTipBox(_("需要花费50钻石，你的钻石不够，请先充值。"), 2f);
            }
        }

        /// <summary>
        /// Confirm callback for both refresh prompts; it starts the big-island refresh request.
        /// </summary>
        private void DoRefreshBigIsland()
        {
            StartCoroutine(CoRefreshBigIsland());
        }

        public void OnClickBuyPowerBtn(GameObject go)
        {
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            // The VIP template for the player's current VIP level is passed to CanBuyAction, which
            // decides whether another purchase is allowed.
            VipTemplate _vipTemplate = GameLogic.FightLogic.GetVipTemplateByLevel(ClientApplication.Instance.CurrentPlayer.VipLevel);
            // The VIP template decides how many purchases are allowed. The 50-diamond check below
            // is a separate client-side check made before confirming.
            GameErrorCode _flag = IslandUtility.CanBuyAction(GameLogic.SeaWarLogic, _vipTemplate, _now);
            // Full action points and an exhausted VIP purchase count show a tip. Ok moves on to
            // the diamond check, and any other code is ignored.
            switch (_flag)
            {
                case GameErrorCode.IslandActionIsFull:
                case GameErrorCode.VipIslandActionCountNotEnough:
                    UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(_flag), 2.0f);
                    break;

                case GameErrorCode.Ok:
                    if (ClientApplication.Instance.CurrentPlayer.RealMoney >= 50)
                    {
                        UIManager.Instance.ShowMessageBox(_("购买行动力"), _("是否花费50钻石购买1点行动力?"), _("确认"), _("取消"), false, false, false, DoBuyPower);
                    }
                    else
                    {
                        UIManager.Instance.ShowTipBox(_("需要花费50钻石，你的钻石不够，请先充值。"), 2f);
                    }
                    break;
            }
        }

        /// <summary>
        /// Confirm callback of the purchase prompt; CoBuyAction sends the request and redraws the
        /// power display on success.
        /// </summary>
        private void DoBuyPower()
        {
            StartCoroutine(CoBuyAction());
        }

        /// <summary>
        /// The global receive button collects every private island at once rather than the tapped
        /// one.
        /// </summary>
        public void OnClickReceiveBtn(GameObject go)
        {
            StartCoroutine(CoCollectPrivateIsland());
        }

        #region 弹出框UI
        /// <summary>
        /// With show set to true, this writes the per-hour gold output and shows the panel; with
        /// false it only hides the panel. The output comes from IslandUtility without an island
        /// argument, so it is the same for every private island.
        /// </summary>
        private void OpenSmallIslandUI_Own(bool show = true)
        {
            if (show)
            {
                uint _award_numebr = IslandUtility.GetPrivateIslandAwardPerHour();
                string _msg = string.Format(_("产出量：{0}金币/小时"), _award_numebr);
                _label_smallIsland_own_chanliang.text = _msg;
            }

            _root_smallIsland_own.SetActive(show);
        }

        /// <summary>
        /// Same as OpenSmallIslandUI_Own, but for the invaded-island panel, which also carries the
        /// occupy button.
        /// </summary>
        private void OpenSmallIslandUI_Normal(bool show = true)
        {
            if (show)
            {
                uint _award_numebr = IslandUtility.GetPrivateIslandAwardPerHour();
                string _msg = string.Format(_("产出量：{0}金币/小时"), _award_numebr);
                _label_smallIsland_normal_chanliang.text = _msg;
            }

            _root_smallIsland_normal.SetActive(show);
        }

        /// <summary>
        /// With show set to true, this fills the owned jewel panel from the island template and
        /// entity for _currIslandSn, registers its countdown with the tick, and shows the panel.
        /// With false, it unregisters the countdown and hides the panel.
        /// </summary>
        private void OpenDiamondIslandUI_Own(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_diamondIsland_own_title.text = string.Format(_("{0}你的宝石岛 {1}[-]"), _rarity_color, _rarity_str);

                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _end = _globalIsland.EndTime;
                TimeSpan _span = _end - _now;
                // Remaining time is clamped to 0 per component, and days are dropped. For example,
                // 1 day 2 hours shows as 2 hours.
                _label_diamondIsland_own_time.text = string.Format(_("占领剩余时间：{0}小时{1}分钟"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
                // The end time and label are registered with the 30-second tick. Closing the panel
                // resets them to MaxValue and null so the tick stops writing to a hidden label.
                _time_for_bigisland_end = _end;
                _label_for_bigisland_end = _label_diamondIsland_own_time;


                // The pending jewel count is computed at the current server time; a result of 0 or
                // less shows the "none" text instead of a count.
                int _jewel = CalcDiamondForIsland(int.Parse(_currIslandSn), _globalIsland);
                if (_jewel > 0)
                {
                    _label_diamondIsland_own_shouyi.text = string.Format(_("预计可领取收益：\n1级宝石x{0}"), _jewel);
                }
                else
                {
                    _label_diamondIsland_own_shouyi.text = _("可领取收益：\n无");
                }

                // The fight total is a uint sum of each found defender's DaldedorFightPoint. For
                // example, 1200 and 800 give 2000.
                uint _total_fight = 0;
                for (int i = 0; i < _go_diamondIsland_own_sprites.Length; i++)
                {
                    _go_diamondIsland_own_sprites[i].gameObject.SetActive(false);
                }

                // Defender slots follow DaldedorIds order. Slots whose daldedor is not found stay
                // hidden and add nothing to the total. More than three ids would exceed the three
                // slots.
                for (int i = 0; i < _globalIsland.DaldedorIds.Count; i++)
                {
                    // ElementAt reads DaldedorIds by position, so the slot index follows the order
                    // of that collection.
                    Guid _pid = _globalIsland.DaldedorIds.ElementAt(i);
                    DaldedorEntity _entity = GameLogic.SeaWarLogic.GetDaldedorByGuid(_pid);
                    if (_entity != null)
                    {
                        _total_fight += _entity.DaldedorFightPoint;

                        string id = _entity.TemplateId;
                        int _daldedor_lv = _entity.Level;
                        Transform _tr_daldedor = _go_diamondIsland_own_sprites[i];
                        SetSpriteDetail(_tr_daldedor, id, _daldedor_lv);
                        _tr_daldedor.gameObject.SetActive(true);
                    }
                }

                _label_diamondIsland_own_team.text = string.Format(_("当前驻守队伍 战斗力：{0}"), _total_fight);
            }
            else
            {
                _time_for_bigisland_end = DateTime.MaxValue;
                _label_for_bigisland_end = null;
            }

            _root_diamondIsland_own.SetActive(show);
        }

        /// <summary>
        /// The NPC jewel panel shows only template data: rarity colour and grade in the title and
        /// the defending level. It registers no countdown, so the tick fields are left as they
        /// were.
        /// </summary>
        private void OpenDiamondIslandUI_Npc(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_diamondIsland_npc_title.text = string.Format(_("{0}宝石岛 {1}[-]"), _rarity_color, _rarity_str);

                int _globalIsland_lv = _globalIslandTemplate.Level;
                _label_diamondIsland_npc_lv.text = string.Format(_("当前驻守队伍等级:{0}"), _globalIsland_lv);
            }

            _root_diamondIsland_npc.SetActive(show);
        }

        /// <summary>
        /// Mirrors the owned jewel panel, but the title carries the owner's name and the jewel
        /// figure is the plunder estimate: CalcDiamondForIsland is called with rob set to true,
        /// which keeps 20%.
        /// </summary>
        private void OpenDiamondIslandUI_Enemy(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_diamondIsland_enemy_title.text = string.Format(_("{0}{1}的宝石岛 {2}[-]"), _rarity_color, _globalIsland.PlayerName, _rarity_str);

                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _end = _globalIsland.EndTime;
                TimeSpan _span = _end - _now;
                _label_diamondIsland_enemy_time.text = string.Format(_("占领剩余时间：{0}小时{1}分钟"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
                _time_for_bigisland_end = _end;
                _label_for_bigisland_end = _label_diamondIsland_enemy_time;

                int _jewel = CalcDiamondForIsland(int.Parse(_currIslandSn), _globalIsland, true);
                if (_jewel > 0)
                {
                    _label_diamondIsland_enemy_shouyi.text = string.Format(_("掠夺预计获得：1级宝石x{0}"), _jewel);
                }
                else
                {
                    _label_diamondIsland_enemy_shouyi.text = _("掠夺预计获得：无");
                }

                uint _total_fight = 0;
                for (int i = 0; i < _go_diamondIsland_enemy_sprites.Length; i++)
                {
                    _go_diamondIsland_enemy_sprites[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < _globalIsland.DaldedorIds.Count; i++)
                {
                    Guid _pid = _globalIsland.DaldedorIds.ElementAt(i);
                    DaldedorEntity _entity = GameLogic.SeaWarLogic.GetDaldedorByGuid(_pid);
                    if (_entity != null)
                    {
                        _total_fight += _entity.DaldedorFightPoint;

                        string id = _entity.TemplateId;
                        int _daldedor_lv = _entity.Level;
                        Transform _tr_daldedor = _go_diamondIsland_enemy_sprites[i];
                        SetSpriteDetail(_tr_daldedor, id, _daldedor_lv);
                        _tr_daldedor.gameObject.SetActive(true);
                    }
                }

                _label_diamondIsland_enemy_team.text = string.Format(_("当前驻守队伍 战斗力：{0}"), _total_fight);
            }
            else
            {
                _time_for_bigisland_end = DateTime.MaxValue;
                _label_for_bigisland_end = null;
            }

            _root_diamondIsland_enemy.SetActive(show);
        }

        /// <summary>
        /// Fills the owned sprite panel: the title, the end-dependent button, the countdown, two
        /// reward items with counts from the island template, and the defenders. Hiding it
        /// unregisters the countdown.
        /// </summary>
        private void OpenSpriteIslandUI_Own(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_spriteIsland_own_title.text = string.Format(_("{0}你的精灵岛 {1}[-]"), _rarity_color, _rarity_str);

                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _end = _globalIsland.EndTime;
                // After the occupation ends, the sprite island's single button changes from giving
                // up to collecting. It is rebound each time the panel opens, so the label and
                // handler follow the end time.
                if (_end <= _now)
                {
                    UIEventListener.Get(_go_spriteIsland_own_button).onClick = GetRewardFromAnyIsland;
                    UILabel _label_text = _go_spriteIsland_own_button.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                    _label_text.text = _("领取收益");
                }
                else
                {
                    UIEventListener.Get(_go_spriteIsland_own_button).onClick = GiveupAnyIsland;
                    UILabel _label_text = _go_spriteIsland_own_button.transform.FindChild("Label").gameObject.GetComponent<UILabel>();
                    _label_text.text = _("放弃岛屿");
                }

                TimeSpan _span = _end - _now;
                _label_spriteIsland_own_time.text = string.Format(_("占领剩余时间：{0}小时{1}分钟"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
                _time_for_bigisland_end = _end;
                _label_for_bigisland_end = _label_spriteIsland_own_time;

                // Both item names come from DaldedorItemTemplate lookups for the template's
                // DaldedorItemId and ItemId, and the counts come from the island template.
                string _petItemTemplateId_1 = _globalIslandTemplate.DaldedorItemId;
                string _petItemName_1 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_1).Name;
                string _petItemTemplateId_2 = _globalIslandTemplate.ItemId;
                string _petItemName_2 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_2).Name;
                _label_spriteIsland_own_shouyi.text = string.Format(_("{0}*{1}  {2}*{3}"), _petItemName_1, _globalIslandTemplate.DaldedorItemCount, _petItemName_2, _globalIslandTemplate.ItemCount);

                uint _total_fight = 0;
                for (int i = 0; i < _go_spriteIsland_own_sprites.Length; i++)
                {
                    _go_spriteIsland_own_sprites[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < _globalIsland.DaldedorIds.Count; i++)
                {
                    Guid _pid = _globalIsland.DaldedorIds.ElementAt(i);
                    DaldedorEntity _entity = GameLogic.SeaWarLogic.GetDaldedorByGuid(_pid);
                    if (_entity != null)
                    {
                        _total_fight += _entity.DaldedorFightPoint;

                        string id = _entity.TemplateId;
                        int _daldedor_lv = _entity.Level;
                        Transform _tr_daldedor = _go_spriteIsland_own_sprites[i];
                        SetSpriteDetail(_tr_daldedor, id, _daldedor_lv);
                        _tr_daldedor.gameObject.SetActive(true);
                    }
                }

                _label_spriteIsland_own_team.text = string.Format(_("当前驻守精灵 战斗力：{0}"), _total_fight);
            }
            else
            {
                _time_for_bigisland_end = DateTime.MaxValue;
                _label_for_bigisland_end = null;
            }

            _root_spriteIsland_own.SetActive(show);
        }

        /// <summary>
        /// The NPC sprite panel shows the template's reward items under the fixed reward text and
        /// the template's defending level. It sets no countdown.
        /// </summary>
        private void OpenSpriteIslandUI_Npc(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_spriteIsland_npc_title.text = string.Format(_("{0}精灵岛 {1}[-]"), _rarity_color, _rarity_str);

                string _petItemTemplateId_1 = _globalIslandTemplate.DaldedorItemId;
                string _petItemName_1 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_1).Name;
                string _petItemTemplateId_2 = _globalIslandTemplate.ItemId;
                string _petItemName_2 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_2).Name;
                _label_spriteIsland_npc_chanchu.text = string.Format(_("岛屿产出：\n占领时间结束后，占领者可获得以下全部奖励。\n{0}*{1}  {2}*{3}"), _petItemName_1, _globalIslandTemplate.DaldedorItemCount, _petItemName_2, _globalIslandTemplate.ItemCount);

                int _globalIsland_lv = _globalIslandTemplate.Level;
                _label_spriteIsland_npc_lv.text = string.Format(_("当前驻守队伍等级:{0}"), _globalIsland_lv);
            }

            _root_spriteIsland_npc.SetActive(show);
        }

        /// <summary>
        /// Mirrors the owned sprite panel without the action-button switch. Its only action is
        /// occupy, wired once in InitializeComponents.
        /// </summary>
        private void OpenSpriteIslandUI_Enemy(bool show = true)
        {
            if (show)
            {
                GlobalIslandTemplate _globalIslandTemplate = GameLogic.SeaWarLogic.GetBigIslandTemplateBySn(byte.Parse(_currIslandSn));
                GlobalIslandEntity _globalIsland = GameLogic.SeaWarLogic.GetBigIslandBySn(byte.Parse(_currIslandSn));
                byte _rarity = _globalIslandTemplate.Rarity;
                string _rarity_color = GetColorForRarity(_rarity);
                string _rarity_str = GetStringForRarity(_rarity);
                _label_spriteIsland_enemy_title.text = string.Format(_("{0}{1}的精灵岛 {2}[-]"), _rarity_color, _globalIsland.PlayerName, _rarity_str);

                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _end = _globalIsland.EndTime;
                TimeSpan _span = _end - _now;
                _label_spriteIsland_enemy_time.text = string.Format(_("占领剩余时间：{0}小时{1}分钟"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
                _time_for_bigisland_end = _end;
                _label_for_bigisland_end = _label_spriteIsland_enemy_time;

                string _petItemTemplateId_1 = _globalIslandTemplate.DaldedorItemId;
                string _petItemName_1 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_1).Name;
                string _petItemTemplateId_2 = _globalIslandTemplate.ItemId;
                string _petItemName_2 = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_petItemTemplateId_2).Name;
                _label_spriteIsland_enemy_chanchu.text = string.Format(_("{0}*{1}  {2}*{3}"), _petItemName_1, _globalIslandTemplate.DaldedorItemCount, _petItemName_2, _globalIslandTemplate.ItemCount);

                uint _total_fight = 0;
                for (int i = 0; i < _go_spriteIsland_enemy_sprites.Length; i++)
                {
                    _go_spriteIsland_enemy_sprites[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < _globalIsland.DaldedorIds.Count; i++)
                {
                    Guid _pid = _globalIsland.DaldedorIds.ElementAt(i);
                    DaldedorEntity _entity = GameLogic.SeaWarLogic.GetDaldedorByGuid(_pid);
                    if (_entity != null)
                    {
                        _total_fight += _entity.DaldedorFightPoint;

                        string id = _entity.TemplateId;
                        int _daldedor_lv = _entity.Level;
                        Transform _tr_daldedor = _go_spriteIsland_enemy_sprites[i];
                        SetSpriteDetail(_tr_daldedor, id, _daldedor_lv);
                        _tr_daldedor.gameObject.SetActive(true);
                    }
                }

                _label_spriteIsland_enemy_team.text = string.Format(_("当前驻守精灵 战斗力：{0}"), _total_fight);
            }
            else
            {
                _time_for_bigisland_end = DateTime.MaxValue;
                _label_for_bigisland_end = null;
            }

            _root_spriteIsland_enemy.SetActive(show);
        }

        /// <summary>
        /// Fills the master panel from the IslandMasterTemplate named by MasterTemplateId. An empty
        /// id or an invalid template returns early, so the panel is neither shown nor hidden by
        /// that call.
        /// </summary>
        private void OpenOwnerIslandUI(bool show = true)
        {
            if (show)
            {
                string _master_template_id = GameLogic.SeaWarLogic.MasterTemplateId;
                if (string.IsNullOrEmpty(_master_template_id))
                {
                    return;
                }

                IslandMasterTemplate _template = TemplateManager.Instance.FindTemplateFromCache<IslandMasterTemplate>(_master_template_id);
                // If the master template is missing or invalid, the method returns before
                // SetActive, so the panel's visibility is left unchanged.
                if (!_template.Valid)
                {
                    return;
                }

                // SerialNum and Name form the rank line. AddExp, GameMoney and RealMoney are the
                // fixed rewards, and AwardItems lists the chance-based items.
                byte _sn = _template.SerialNum;
                string _name = _template.Name;
                uint _exp = _template.AddExp;
                uint _money = _template.GameMoney;
                uint _realMoney = _template.RealMoney;
                List<AwardItem> _awards = _template.AwardItems;

                DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
                DateTime _master_end = GameLogic.SeaWarLogic.MasterShowTime;
                _master_end = _master_end.AddDays(2);
                // For example, with the window ending in 1 day 5 hours 10 minutes, the label reads
                // 1, 5 and 10.
                TimeSpan _span = _master_end - _now;
                // The countdown uses the same 2-day window as InitMasterUI. Each component is
                // clamped at 0, so an expired window reads 0天0小时0分钟.
                _label_ownerIsland_normal_time.text = string.Format(_("消失剩余时间：{0}天{1}小时{2}分钟"), _span.Days > 0 ? _span.Days : 0, _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);

                _label_ownerIsland_normal_sn.text = string.Format(_("第{0}位 {1}"), _sn, _name);
                _label_ownerIsland_normal_exp.text = string.Format(_("经验:{0}"), _exp);
                _label_ownerIsland_normal_gold.text = string.Format(_("金币:{0}"), _money);
                _label_ownerIsland_normal_diamond.text = string.Format(_("钻石:{0}"), _realMoney);

                // Each award item adds one line with its item name and count, and the built text
                // keeps a trailing newline after the last item.
                if (_awards.Count > 0)
                {
                    StringBuilder _sb = new StringBuilder();
                    _sb.Append(_("特殊收益(概率获得)：\n"));
                    for (int i = 0; i < _awards.Count; i++)
                    {
                        DaldedorItemTemplate _daldedorItemTemplate = TemplateManager.Instance.FindTemplateFromCache<DaldedorItemTemplate>(_awards[i].Id);
                        _sb.Append(string.Format(_("{0}*{1}\n"), _daldedorItemTemplate.Name, _awards[i].Count));
                    }
                    _label_ownerIsland_normal_shouyi.text = _sb.ToString();
                }
                else
                {
                    _label_ownerIsland_normal_shouyi.text = _("特殊收益(概率获得)：\n无");
                }
            }

            _root_ownerIsland_normal.SetActive(show);
        }

        private void SetFingerGesturesEnable(bool enable)
        {
            // These are static flags on the gesture scripts, so they block drag and pinch for the
            // whole screen while a panel or the tutorial is open.
            TBDragToMove.CanDrag = enable;
            TBPinchToScale.CanPinch = enable;
        }
        #endregion 弹出框UI

        #region 事件监听
        /// <summary>
        /// Subscribes the refresh handlers and starts the countdown tick. It runs last in
        /// InitializeComponents, because the handlers write to labels found earlier in that method.
        /// </summary>
        private void BindEvent()
        {
            EventCenter.LogicEvents.RobAttackIsland += OnBattleResult;

            EventCenter.UiEvents.IslandRefresh += OnIslandRefresh;
            EventCenter.UiEvents.TreasureRefresh += OnTreasureRefresh;
            EventCenter.UiEvents.MasterRefresh += OnMasterRefresh;
            EventCenter.UiEvents.PowerRefresh += OnPowerRefresh;
            EventCenter.LogicEvents.RealMoneyChanged += OnRealMoneyChanged;

            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();
            // This registers a 30-second server-timer tick that drives every countdown. The id is
            // kept so UnBindEvent can cancel it on destroy.
            _ui_tick_event_id = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(_now, new TimeSpan(0, 0, 0, 30), RefreshTimeUI);
        }

        /// <summary>
        /// Must remove exactly the handlers added in BindEvent and cancel the same timer id.
        /// </summary>
        private void UnBindEvent()
        {
            EventCenter.LogicEvents.RobAttackIsland -= OnBattleResult;

            EventCenter.UiEvents.IslandRefresh -= OnIslandRefresh;
            EventCenter.UiEvents.TreasureRefresh -= OnTreasureRefresh;
            EventCenter.UiEvents.MasterRefresh -= OnMasterRefresh;
            EventCenter.UiEvents.PowerRefresh -= OnPowerRefresh;
            EventCenter.LogicEvents.RealMoneyChanged -= OnRealMoneyChanged;

            GameLogic.ServerTimerLogic.CancelEvent(_ui_tick_event_id);
        }

        private void OnBattleResult(RobAttackIslandArgs args)
        {
            bool _win = args.Win;
        }

        /// <summary>
        /// This reconciles one island between game data and the scene. An existing object gets its
        /// mark refreshed. An object whose data is gone is destroyed. Data with no object gets a
        /// new object. For big islands, the owned-count label is refreshed every time.
        /// </summary>
        private void OnIslandRefresh(bool bigIsland, byte sn)
        {
            bool _in_data = true;

            if (bigIsland)
            {
                // The owned-count label is refreshed before the existence check, so removals and
                // ownership changes both update it.
                RefreshBigIslandCount();

                if (GameLogic.SeaWarLogic.GetBigIslandBySn(sn) == null)
                {
                    _in_data = false;
                }
            }
            else
            {
                if (GameLogic.SeaWarLogic.GetSmallIslandBySn(sn) == null)
                {
                    _in_data = false;
                }
            }

            bool _in_scene = true;

            // The scene check uses the Sn as the child name, the same naming CreateBigIsland and
            // CreateSmallIsland apply.
            Transform _curr_island = _islandNode.transform.FindChild(sn.ToString());
            if (_curr_island == null)
            {
                _in_scene = false;
            }
            else if (_in_data)
            {
                RefreshAnyIslandMark(sn);
            }

            if (_in_scene && !_in_data)
            {
                // The mark is not refreshed here, because the island's data no longer exists.
                Destroy(_curr_island.gameObject);
            }

            // When the island is in neither data nor scene, nothing happens. When it is in both,
            // the mark was already refreshed above.
            if (!_in_scene && _in_data)
            {
                if (bigIsland)
                {
                    CreateBigIsland(sn);
                }
                else
                {
                    CreateSmallIsland(sn);
                }
            }
        }

        /// <summary>
        /// Rebuilding goes through InitTreasureUI, so the treasure is only recreated while its map
        /// number is non-zero and its show time has passed.
        /// </summary>
        private void OnTreasureRefresh()
        {
            InitTreasureUI();
        }

        private void OnMasterRefresh()
        {
            InitMasterUI();
        }

        /// <summary>
        /// Power refresh events redraw the count and re-register the recovery end time through
        /// RefreshPowerInfo.
        /// </summary>
        private void OnPowerRefresh()
        {
            RefreshPowerInfo();
        }

        /// <summary>
        /// Keeps the global diamond label in step with RealMoney whenever the logic layer reports a
        /// change.
        /// </summary>
        private void OnRealMoneyChanged()
        {
            _label_diamond.text = ClientApplication.Instance.CurrentPlayer.RealMoney.ToString();
        }

        private void RefreshTimeUI()
        {
            DateTime _now = GameLogic.ServerTimerLogic.GetCaculatedServerTime();

            // This runs every 30 seconds. Each countdown updates only while it is registered:
            // MaxValue and a null label mark it as inactive.
            if (_go_power_recover.active && _time_for_power_recover != DateTime.MaxValue)
            {
                // For example, a recovery at 14:20 with now at 13:00 reads 1 hour 20 minutes, and
                // a time already passed reads 0 and 0 because each part is clamped.
                TimeSpan _span = _time_for_power_recover - _now;
                _label_power_recover.text = string.Format(_("{0}小时{1}分钟后恢复一点"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
            }

            if (_label_for_treasure_end != null && _tiem_for_treasure_end != DateTime.MaxValue)
            {
                // The treasure countdown is measured to the end time that CreateTreasure
                // registered in state 1.
                TimeSpan _span = _tiem_for_treasure_end - _now;
                if (_span.Hours <= 0 && _span.Minutes <= 0)
                {
                    _label_treasure_info.text = _("小于1分钟");
                }
                else
                {
                    _label_treasure_info.text = string.Format(_("{0}小时{1}分钟"), _span.Hours, _span.Minutes);
                }
            }

            if (_label_for_bigisland_end != null && _time_for_bigisland_end != DateTime.MaxValue)
            {
                // This serves whichever big-island panel last registered its label. Only one is
                // open at a time, so a single pair of fields is enough.
                TimeSpan _span = _time_for_bigisland_end - _now;
                _label_for_bigisland_end.text = string.Format(_("占领剩余时间：{0}小时{1}分钟"), _span.Hours > 0 ? _span.Hours : 0, _span.Minutes > 0 ? _span.Minutes : 0);
            }
        }
        #endregion 事件监听

        /// <summary>
        /// Estimates the jewels for one big island at the current server time, from the island's
        /// global template (by TypeId) and its data template (by Sn). The rob flag turns the
        /// owner's amount into the plunder share.
        /// </summary>
        private int CalcDiamondForIsland(int sn, GlobalIslandEntity island, bool rob = false)
        {
            // The global template is found by the entity's TypeId, not by the Sn, so it follows
            // the island's current type data.
            GlobalIslandTemplate _globalTemplate = TemplateManager.Instance.FindTemplateFromCache<GlobalIslandTemplate>(island.TypeId);
            IslandDataTemplate _template = GameLogic.SeaWarLogic.GetIslandDataTemplateBySn(sn);

            int _jewel = IslandUtility.GetGlobalIslandJewelCount(_globalTemplate, island, _template.Type, GameLogic.ServerTimerLogic.GetCaculatedServerTime());
            if (rob)
            {
                // Plundering yields 20% of the owner's pending jewels, truncated toward zero. For
                // example, 7 jewels gives 1 and 4 jewels gives 0, in which case the panel shows
                // "无".
                _jewel = (int)((double)_jewel * 0.2);
            }

            return _jewel;
        }

        /// <summary>
        /// Rarities 1 to 5 map to NGUI colour tags, and any other value falls back to the colour
        /// for rarity 1. The caller closes the colour with "[-]".
        /// </summary>
        private string GetColorForRarity(byte _rarity)
        {
            // The default also covers rarity values outside 1 to 5. For example, rarity 3 gives
            // [810081], and the caller's format closes it with [-].
            string _rarity_color = "[32FF00]";

            if (_rarity == 1)
            {
                _rarity_color = "[32FF00]";
            }
            else if (_rarity == 2)
            {
                _rarity_color = "[0ea8ef]";
            }
            else if (_rarity == 3)
            {
                _rarity_color = "[810081]";
            }
            else if (_rarity == 4)
            {
                _rarity_color = "[FF6600]";
            }
            else if (_rarity == 5)
            {
                _rarity_color = "[FAEB45]";
            }

            return _rarity_color;
        }

        /// <summary>
        /// Rarities 1 to 5 map to the grades C through SS, and any other value falls back to C.
        /// </summary>
        private string GetStringForRarity(byte _rarity)
        {
            // The default is returned for any rarity outside 1 to 5, matching the colour fallback
            // above.
            string _rarity_str = _("C级");

            if (_rarity == 1)
            {
                _rarity_str = _("C级");
            }
            else if (_rarity == 2)
            {
                _rarity_str = _("B级");
            }
            else if (_rarity == 3)
            {
                _rarity_str = _("A级");
            }
            else if (_rarity == 4)
            {
                _rarity_str = _("S级");
            }
            else if (_rarity == 5)
            {
                _rarity_str = _("SS级");
            }

            return _rarity_str;
        }

        /// <summary>
        /// The prefab must contain the Texture, Light, Light2, Attrib, Attrib/Label, StarBg, Level
        /// and Name children. The stars shown follow the daldedor's rarity.
        /// </summary>
        public void SetSpriteDetail(Transform tr, string id, int lv)
        {
            // Every child lookup below throws if that child is missing from the slot.
            UITexture _me = tr.FindChild("Texture").GetComponent<UITexture>();
            UITexture _light = tr.FindChild("Light").GetComponent<UITexture>();
            UISprite _light2 = tr.FindChild("Light2").GetComponent<UISprite>();
            UITexture _attrib = tr.FindChild("Attrib").GetComponent<UITexture>();
            UILabel _label = tr.FindChild("Attrib/Label").GetComponent<UILabel>();
            GameObject _daldedorStar = tr.FindChild("StarBg").gameObject;
            UILabel _level = tr.FindChild("Level").GetComponent<UILabel>();
            UILabel _name = tr.FindChild("Name").GetComponent<UILabel>();
            // The star sprites under StarBg are collected so SetSpriteListEnable can turn on as
            // many as the daldedor's rarity calls for.
            List<UISprite> _stars = _daldedorStar.transform.GetComponentsInChildren<UISprite>().ToList();

            DaldedorTemplate _daldedorTemplate = TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(id);
            // The icon loads asynchronously, while every other field below is set at once; a slot
            // can show its name and level before its picture arrives.
            StartCoroutine(CoLoadDaldedorIcon(_me, _daldedorTemplate.PictureLittle));
            var attribute = _daldedorTemplate.Attribute;
            CommonUtility.SetSpriteListEnable(_stars, _daldedorTemplate.Rarity);
            // The border textures and the attribute texture are tinted through HSBShader, using
            // the rarity and attribute from the daldedor template.
            CommonUtility.SetBorderColor(HSBShader, _light, _light2, _daldedorTemplate.Rarity);
            CommonUtility.SetTextureHSB(_attrib, HSBShader, CommonUtility.GetHSB(attribute));
            _label.text = CommonUtility.GetDaldedorAttribName(attribute);
            _label.color = CommonUtility.GetColorByDaldedorAttributes(attribute);
            // The level shown comes from the entity level passed in, not from the template.
            _level.text = string.Format("Lv.{0}", lv);
            _name.text = _daldedorTemplate.Name + _daldedorTemplate.EvolvePostfix;
        }

        /// <summary>
        /// The texture is assigned only after the load coroutine finishes, using whatever the
        /// callback stored.
        /// </summary>
        private IEnumerator CoLoadDaldedorIcon(UITexture texture, string assetId)
        {
            // If the load callback never runs, tex stays null and the texture receives null after
            // the load coroutine ends.
            Texture2D tex = null;
            yield return
                 StartCoroutine(
                     ResourceManager.Instance.CoLoadResource(assetId, delegate(string id, Texture2D o, string v, ResourceLoadResult result, string data)
                     {
                         tex = o;
                     }));

            texture.mainTexture = tex;
        }
    }
}
