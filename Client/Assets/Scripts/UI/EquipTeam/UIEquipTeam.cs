/*
 * A Unity screen that shows a player's ten worn equipment slots and a six-slot creature team, and
 * a detail page for one creature with its stats, skills and the train, level-up, evolve and
 * replace or lock buttons. OnStartInternal reads a PlayerEquipTeamParameter whose enter type
 * chooses the data source and the first page. The source is either the current player held by
 * ClientApplication or a snapshot of another player carried in the parameter. It then runs InitUi,
 * ShowUIPage, InitData and BindEvent in that order, and every later step indexes the slot maps and
 * cell lists built by InitUi. Handlers bound to the static event center recompute the markers for
 * better equipment, learnable skills, evolution and empty team slots. Server requests for
 * equipping, adding or replacing a team member, locking, and auto dress run as coroutines, and
 * their callbacks update the shared fields and redraw the affected cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.NGuiExtend;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Network.Messages.Response.PlayerEquipment.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Assets.Scripts.Platform;
using static Assets.Scripts.UI.GameLogic;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// Besides per-instance fields, the class keeps a static Instance and a static equipment slot
    /// list, so those two are shared by every instance of the screen.
    /// </summary>
    internal class UIEquipTeam : UIBase
    {
        #region Page_Field

        /// <summary>
        /// Set only in OnStartInternal, and almost every method branches on it. Team means the
        /// current player's own live data, FromSkillUIOther means another player's snapshot read
        /// from _parameter, and the two remaining values show a single creature.
        /// </summary>
        private PlayerEquipTeamEnterType _enterType;
        /// <summary>
        /// Which page is shown; OnClickPlayerIcon switches it to TeamPage and a tap on an occupied
        /// team cell switches it to DaldedorPage. Most refresh methods return early unless it holds
        /// the page they draw.
        /// </summary>
        private EquipUIPage _curPage;

        /// <summary>
        /// Enabled by CheckRightRedArrow only while a team cell carrying a marker sits to the right
        /// of the last visible cell.
        /// </summary>
        public UISprite RightRedArrowUISprite;

        public GameObject TeamPanel;
        public GameObject PlayerPanel;
        public GameObject PlayerInfoPanel;

        /// <summary>
        /// Scrolling container of team cells; InitUi and InitializeComponents take one UITeamItem
        /// per cell from it, and OnClickTeamItem uses it to map a tapped cell number to an item
        /// index.
        /// </summary>
        public UIWrapContentItemExt uwci;

        //玩家信息界面部分
        public UITexture PlayerIconUITexture;
        /// <summary>
        /// Written by SetPlayerAvatarIcon together with the texture, so FreeRes releases the avatar
        /// the same way it was obtained.
        /// </summary>
        private bool _isCachePlayerIconTex;
        public UILabel PlayerLevelUILabel;
        public UILabel TeamAtkUILabel;
        public UILabel TeamInfo1UILabel;
        public UILabel TeamInfo2UILabel;
        public UILabel TeamInfo3UILabel;
        public UILabel TeamBtnRelicInfoUILabel;
        public UILabel TeamBtnSkillUILabel;
        public UITexture TeamPlayerPicUITexture;
        public UISprite BtnSkillRedTip;
        public GameObject BtnSkillGameObject;
        public GameObject BtnAutoDressGameObject;
        public UILabel BtnAutoDressUILabel;

        /// <summary>
        /// Team in slot order, rebuilt as a new list by every GetDaldedorTeam call. It stays empty
        /// for FromDaldedorPropety and FromSkillUIPersonal, and for those two every team index
        /// falls into the empty-slot branches.
        /// </summary>
        private List<Entity.Daldedor> _teamDaldedors;

        //精灵信息界面部分
        public GameObject DaldedorBtnTable;
        public GameObject DaldedorBtnClose;
        public GameObject DaldedorPanel;
        public GameObject DaldedorInfoPanel;
        public UIDaldedorInfo DaldedorInfo;
        public UILabel DaldedorAtkUILabel;
        public UILabel DaldedorInfo1UILabel;
        public UILabel DaldedorInfo2UILabel;
        public UILabel DaldedorBtnTrainUILabel;
        public UILabel DaldedorBtnLevelUpUILabel;
        public UILabel DaldedorBtnEvolveUILabel;
        public UILabel DaldedorBtnReplaceUILabel;
        public UISprite DaldedorBtnEvolveTip;
        /// <summary>
        /// The creature the detail page draws. It comes from the parameter's first entry for the
        /// single-creature enter types, from a tapped team cell, or from _selectedDaldedor after a
        /// successful replace.
        /// </summary>
        private Entity.Daldedor _currentDaldedor;
        /// <summary>
        /// The creature chosen in the depot screen; OnSelectedNewDaldedor stores it, and the add
        /// and replace requests and their callbacks read it.
        /// </summary>
        private Entity.Daldedor _selectedDaldedor;

        /// <summary>
        /// 从首页带过来的界面打开处理
        /// </summary>
        public GameObject BtnViewEquipBackGameObject;
        /// <summary>
        /// Shown only on the detail page when another player's creature is viewed; ShowUIPage hides
        /// it first on every call.
        /// </summary>
        public GameObject BtnViewDaldedorBackGameObject;

        /// <summary>
        /// Frame counter for CheckRightRedArrow, kept between 0 and 10.
        /// </summary>
        private int _checkRedArrowCount;

        /// <summary>
        /// Kept for the life of the screen. FromSkillUIOther reads the other player's info,
        /// attributes, worn equipment and team from it, and the single-creature enter types read
        /// DaldedorData[0].
        /// </summary>
        private PlayerEquipTeamParameter _parameter;

        /// <summary>
        /// Ten equipment slots; this count must match the ten part entries added in InitUi and the
        /// Item1 to Item10 children under PlayerPanel/Middle.
        /// </summary>
        private readonly int _itemSlotCount = 10;
        /// <summary>
        /// Slot index to body part; GetPartByIndex and the marker checks read it, and any index
        /// outside 0 to 9 throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, PlayerEquipmentPart> _itemSlotParts = new Dictionary<int, PlayerEquipmentPart>();
        /// <summary>
        /// Part to slot index, used to place each worn item into its cell.
        /// </summary>
        private Dictionary<PlayerEquipmentPart, int> _itemPartsSlot = new Dictionary<PlayerEquipmentPart, int>();
        private List<UIPlayerEquipItem> _playerEquipItems = new List<UIPlayerEquipItem>();

        /// <summary>
        /// Six team slots. Loops over team cells use this count and not the cell count of uwci, so
        /// the container must supply at least six cells.
        /// </summary>
        private readonly int _teamSlotCount = 6;
        private List<UITeamItem> _teamItems = new List<UITeamItem>();
        /// <summary>
        /// One cell per skill index 0 to 5 of the creature shown.
        /// </summary>
        private List<UISkillItem> _daldedorSkillItems = new List<UISkillItem>();
        /// <summary>
        /// Team index of the creature opened from the team row, or -1 when none is. Replace
        /// requests and their callbacks use it as the slot to overwrite.
        /// </summary>
        private int _selectedTeamSlot = -1;

        #endregion

        /// <summary>
        /// Assigned in InitializeComponents.
        /// </summary>
        public static UIEquipTeam Instance { get; private set; }

        #region Button_Event

        /// <summary>
        /// Wired to both close buttons; the screen is hidden through Manager by its own Id.
        /// </summary>
        public void OnClickBtnClose()
        {
            Manager.HideUI(Id);
        }

        /// <summary>
        /// Writes the marker's enabled state only when it differs.
        /// </summary>
        private void ShowBtnSkillRedTip(bool show)
        {
            if (BtnSkillRedTip.enabled != show)
            {
                BtnSkillRedTip.enabled = show;
            }
        }

        private void ShowBtnEvolveTip(bool show)
        {
            if (DaldedorBtnEvolveTip.enabled != show)
            {
                DaldedorBtnEvolveTip.enabled = show;
            }
        }

        /// <summary>
        /// Calls SetActive only when the active state would change.
        /// </summary>
        private void ShowPanel(GameObject go, bool show)
        {
            if (go.activeSelf != show)
            {
                go.SetActive(show);
            }
        }


        /// <summary>
        /// Same effect as the close button: the whole screen is hidden.
        /// </summary>
        public void OnClickBtnViewDetailBack()
        {
            Manager.HideUI(Id);
        }

        private void ShowUIPage()
        {
            // Each page first sets its own panel set. The detail page then adjusts it by enter
            // type: for Team and FromSkillUIOther the team row stays visible next to the creature
            // details, and that page's close button is hidden.
            switch (_curPage)
            {
                case EquipUIPage.TeamPage:
                    ShowPanel(DaldedorPanel, false);
                    ShowPanel(DaldedorInfoPanel, false);
                    ShowPanel(DaldedorBtnClose, false);

                    ShowPanel(TeamPanel, true);
                    ShowPanel(PlayerPanel, true);
                    ShowPanel(PlayerInfoPanel, true);

                    // Hidden on every pass and shown again only for another player's gear.
                    BtnViewEquipBackGameObject.SetActive(false);
                    // Viewing another player removes auto dress and the skill button, so nothing
                    // on the team page can change the current player's equipment.
                    if (_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
                    {
                        BtnAutoDressGameObject.SetActive(false);
                        BtnSkillGameObject.SetActive(false);
                        BtnViewEquipBackGameObject.SetActive(true);
                    }
                    break;
                case EquipUIPage.DaldedorPage:
                    ShowPanel(DaldedorPanel, true);
                    ShowPanel(DaldedorInfoPanel, true);
                    ShowPanel(PlayerPanel, false);
                    ShowPanel(PlayerInfoPanel, false);
                    ShowPanel(TeamPanel, false);
                    ShowPanel(DaldedorBtnClose, true);

                    // Hidden on every pass; only the FromSkillUIOther branch below turns it back
                    // on.
                    BtnViewDaldedorBackGameObject.SetActive(false);

                    switch (_enterType)
                    {
                        // A single creature from its property view gets a Lock or UnLock label,
                        // taken from its ForbiddenWonder flag.
                        case PlayerEquipTeamEnterType.FromDaldedorPropety:
                            UpdateReplaceBtnTip();
                            break;
                        // The own team gets the Replace label; UpdateReplaceBtnTip checks the
                        // enter type itself.
                        case PlayerEquipTeamEnterType.Team:
                            ShowPanel(TeamPanel, true);
                            ShowPanel(DaldedorBtnClose, false);

                            UpdateReplaceBtnTip();
                            break;
                        // Another player's creature: the operation button table is hidden, so
                        // train, level up, evolve and replace cannot be used.
                        case PlayerEquipTeamEnterType.FromSkillUIOther:
                            ShowPanel(TeamPanel, true);
                            ShowPanel(DaldedorBtnClose, false);
                            ShowPanel(DaldedorBtnTable, false);

                            BtnViewDaldedorBackGameObject.SetActive(true);
                            break;
                        // The player's own creature seen from the skill screen also loses the
                        // operation buttons but keeps the team row hidden.
                        case PlayerEquipTeamEnterType.FromSkillUIPersonal:
                            ShowPanel(DaldedorBtnTable, false);
                            break;
                        default:
                            break;
                    }

                    // Runs for every enter type on the detail page; it returns early unless the
                    // type is Team or FromDaldedorPropety.
                    CheckDaldedorSkillLevelUp();
                    break;
                // TipPage changes no panel.
                case EquipUIPage.TipPage:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Must run before InitData: it builds the slot-to-part maps and the item lists that every
        /// later step indexes.
        /// </summary>
        private void InitUi()
        {
            // _itemEquipments is static, so this clear also drops whatever another instance of the
            // screen had placed there.
            _itemEquipments.Clear();
            // Resets the shared slot index to 0 on every open.
            _selectEquipSlotIndex = 0;
            // Ten null entries so every slot exists before equipment is filled in by part.
            for (int i = 0; i < _itemSlotCount; i++)
            {
                _itemEquipments.Add(null);
            }
            _itemSlotParts.Clear();
            // Index order here matches the cell order Item1 to Item10, so Item1 is slot 0 and
            // MainHand, and Item10 is slot 9 and Shoes.
            _itemSlotParts.Add(0, PlayerEquipmentPart.MainHand);
            _itemSlotParts.Add(1, PlayerEquipmentPart.Head);
            _itemSlotParts.Add(2, PlayerEquipmentPart.Leg);
            _itemSlotParts.Add(3, PlayerEquipmentPart.Neck);
            _itemSlotParts.Add(4, PlayerEquipmentPart.Waist);
            _itemSlotParts.Add(5, PlayerEquipmentPart.SubHand);
            _itemSlotParts.Add(6, PlayerEquipmentPart.Finger);
            _itemSlotParts.Add(7, PlayerEquipmentPart.Breast);
            _itemSlotParts.Add(8, PlayerEquipmentPart.Hand);
            _itemSlotParts.Add(9, PlayerEquipmentPart.Shoes);

            // Reverse map from part to slot index, built from the one above so the two cannot
            // disagree.
            _itemPartsSlot.Clear();
            foreach (KeyValuePair<int, PlayerEquipmentPart> pair in _itemSlotParts)
            {
                _itemPartsSlot.Add(pair.Value, pair.Key);
            }

            _teamItems.Clear();
            // The team cells come from the wrap content; FreeRes and several loops assume at least
            // _teamSlotCount cells.
            for (int i = 0; i < uwci.GetCellNum(); i++)
            {
                // One UITeamItem per container cell, in cell order.
                _teamItems.Add(uwci.GetChildItem(i).GetComponent<UITeamItem>());

                // Assigning onClick replaces any handler already on the listener instead of adding
                // another.
                _teamItems[i].transform.GetComponent<UIEventListener>().onClick = OnClickTeamItem;
            }

            _playerEquipItems.Clear();
            for (int i = 0; i < _itemSlotCount; i++)
            {
                // Cell i is found by the child path "Middle/Item" plus i+1 and throws if that
                // child or component is missing.
                _playerEquipItems.Add(PlayerPanel.transform.Find("Middle/Item" + (i + 1)).GetComponent<UIPlayerEquipItem>());
                // Gives each equipment cell a reference to this screen so it can ask for its part
                // and equipment by index.
                _playerEquipItems[i].InitData(transform.GetComponent<UIEquipTeam>());
            }

            _daldedorSkillItems.Clear();
            for (int i = 0; i < 6; i++)
            {
                // Six skill cells found the same way under DaldedorPanel.
                _daldedorSkillItems.Add(DaldedorPanel.transform.Find("Middle/Item" + (i + 1)).GetComponent<UISkillItem>());
            }

            // Static button captions; each literal goes through the @_ extension before it is
            // shown.
            TeamBtnRelicInfoUILabel.text = "神器属性".@_();
            TeamBtnSkillUILabel.text = "技能".@_();
            BtnAutoDressUILabel.text = "一键换装".@_();
            DaldedorBtnTrainUILabel.text = "培养".@_();
            DaldedorBtnLevelUpUILabel.text = "升级".@_();
            DaldedorBtnEvolveUILabel.text = "进化".@_();

            // The arrow starts hidden; CheckRightRedArrow turns it on later.
            RightRedArrowUISprite.enabled = false;
        }

        /// <summary>
        /// The avatar texture is released by the path matching how it was loaded: cached textures
        /// through DestroyCachedResource, others through DestroyResource.
        /// </summary>
        private void FreeRes()
        {
            // The creature detail widget releases its own textures.
            DaldedorInfo.FreeItemRes();

            // The widget's texture reference is taken and cleared before the texture itself is
            // released.
            Texture texture = PlayerIconUITexture.mainTexture;
            PlayerIconUITexture.mainTexture = null;
            if (texture != null)
            {
                if (_isCachePlayerIconTex)
                {
                    ResourceManager.Instance.DestroyCachedResource(texture);
                }
                else
                {
                    ResourceManager.Instance.DestroyResource(texture);
                }
            }

            // The large player picture is released through DestroyResource.
            texture = TeamPlayerPicUITexture.mainTexture;
            TeamPlayerPicUITexture.mainTexture = null;
            if (texture != null)
            {
                ResourceManager.Instance.DestroyResource(texture);
            }

            // Every team icon is cleared and handed to DestroyCachedResource; empty cells have a
            // null texture and are skipped.
            for (int i = 0; i < _teamSlotCount; i++)
            {
                texture = _teamItems[i].Icon.mainTexture;
                _teamItems[i].Icon.mainTexture = null;
                if (texture != null)
                {
                    ResourceManager.Instance.DestroyCachedResource(texture);
                }
            }

            // Skipped when InitUi never ran, since the list would then be empty.
            if (_playerEquipItems.Count > 0)
            {
                for (int i = 0; i < _itemSlotCount; i++)
                {
                    _playerEquipItems[i].FreeItemRes();
                }
            }

            // This loop is bounded by the list count, so it runs zero times when InitUi never
            // filled the list.
            for (int i = 0; i < _daldedorSkillItems.Count; i++)
            {
                _daldedorSkillItems[i].FreeItemRes();
            }
        }

        #region Page_PublicMethod

        #region Player_Info

        private void UpdatePlayerInfo()
        {
            // Only the team page shows player stats; any other page is logged and skipped.
            if (_curPage != EquipUIPage.TeamPage)
            {
                DebugLog.LogDebug("{0}", _curPage);
                return;
            }

            // Starts from the current player's attributes and fight point, and both are replaced
            // with the parameter's values when another player is viewed.
            DaldedorAttribute attribute = ClientApplication.Instance.CurrentPlayer.PlayerAttribute;
            TeamAtkUILabel.text = ClientApplication.Instance.CurrentPlayer.PlayerFightPoint.ToString();
            if (_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
            {
                TeamAtkUILabel.text = _parameter.PlayerInfo.PlayerFightPoint.ToString();

                attribute = _parameter.PlayerAttribute;
            }

            // Each label holds three stats separated by newlines.
            TeamInfo1UILabel.text = "生命".@_() + ": " + attribute.Hp + "\n"
                                  + "物攻".@_() + ": " + attribute.Attack + "\n"
                                  + "物防".@_() + ": " + attribute.Defense;

            TeamInfo2UILabel.text = "速度".@_() + ": " + attribute.Speed + "\n"
                                 + "魔攻".@_() + ": " + attribute.SpAtk + "\n"
                                 + "魔防".@_() + ": " + attribute.SpDef;

            // Critical values are stored in tenths of a percent; 125 shows as "12.5%".
            TeamInfo3UILabel.text = "暴击".@_() + ": " + attribute.Critical * 0.1f + "%\n"
                                  + "抗暴".@_() + ": " + attribute.AvoidCritical * 0.1f + "%";
        }

        #endregion
        #region Daldedor_Info

        /// <summary>
        /// 更新精灵界面
        /// </summary>
        private void UpdateDaldedorInfo()
        {
            // Nothing is drawn unless the detail page is current.
            if (_curPage != EquipUIPage.DaldedorPage)
            {
                return;
            }

            // With no team slot selected, as for the single-creature enter types, _currentDaldedor
            // keeps the value it already has.
            if (_selectedTeamSlot != -1)
            {
                if (_enterType == PlayerEquipTeamEnterType.Team)
                {
                    // For the player's own team the creature is read fresh from the inventory by
                    // Guid each time, so stats follow server updates; another player's team uses
                    // the snapshot passed in.
                    Guid daldedorId = ClientApplication.Instance.CurrentPlayer.FightDaldedors[_selectedTeamSlot];
                    _currentDaldedor = ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors[daldedorId];
                }
                else if (_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
                {
                    // For another player the creature comes from the team list built from the
                    // parameter snapshot.
                    _currentDaldedor = _teamDaldedors[_selectedTeamSlot];
                }
            }

            // The fight value is worked out in two steps by GetDaldedorFightValue.
            DaldedorAtkUILabel.text = GetDaldedorFightValue(_currentDaldedor).ToString();
            DaldedorInfo.UpdateItemData(_currentDaldedor);

            // Each skill cell gets the creature and its own index from 0 to 5.
            for (int i = 0; i < _daldedorSkillItems.Count; i++)
            {
                _daldedorSkillItems[i].UpdateItemData(_currentDaldedor, (byte)i);
                // Both skill-screen enter types put the skill cells in ViewDetailMode.
                _daldedorSkillItems[i].ViewDetailMode = (_enterType == PlayerEquipTeamEnterType.FromSkillUIPersonal || _enterType == PlayerEquipTeamEnterType.FromSkillUIOther);
            }

            DaldedorOperator daldedorOperator = new DaldedorOperator(_currentDaldedor);
            // Stats shown are computed at the creature's current level from DaldedorOperator, not
            // taken from the entity.
            DaldedorAttribute att = daldedorOperator.CalculateDaldedorFightAttribute(_currentDaldedor.Level);

            DaldedorInfo1UILabel.text = "生命".@_() + ": " + att.Hp + "\n"
                                  + "物攻".@_() + ": " + att.Attack + "\n"
                                  + "物防".@_() + ": " + att.Defense;

            DaldedorInfo2UILabel.text = "速度".@_() + ": " + att.Speed + "\n"
                                 + "魔攻".@_() + ": " + att.SpAtk + "\n"
                                 + "魔防".@_() + ": " + att.SpDef;

            // Both the skill and the evolve markers are recomputed after every redraw of the
            // detail page.
            CheckDaldedorSkillLevelUp();
            CheckTeamEvolveTip();
        }

        #endregion

        /// <summary>
        /// 更新指定的上阵精灵信息
        /// </summary>
        /// <param name="index"></param>
        private void UpdateTeamItemByIndex(int index)
        {
            // The property view has no team row, so no cell is touched.
            if (_enterType == PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                return;
            }
            // Slots past the team size get null data so the cell shows empty.
            if (index >= _teamDaldedors.Count)
            {
                _teamItems[index].UpdateItemData(null, (byte)index);
            }
            else
            {
                // The old icon is released before the new one loads, so the cell stays blank while
                // loading.
                if (_teamItems[index].Icon.mainTexture != null)
                {
                    // The replaced icon is released through DestroyResource.
                    Texture tempTexture = _teamItems[index].Icon.mainTexture;
                    _teamItems[index].Icon.mainTexture = null;
                    ResourceManager.Instance.DestroyResource(tempTexture);
                }

                // The cell icon is the template's PictureLittle asset.
                string iconAssetPath = _teamDaldedors[index].Temeplate.PictureLittle;
                StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(iconAssetPath,
                    (id, o, version, result, data) =>
                    {
                        // The callback ignores the load result and captures index, which is valid
                        // because the method's parameter is not changed later.
                        _teamItems[index].Icon.mainTexture = o;
                    }));

                // Cell data is set at once; the icon appears later, when the coroutine's callback
                // runs.
                _teamItems[index].UpdateItemData(_teamDaldedors[index], (byte)index);
            }
        }

        /// <summary>
        /// 获取上阵精灵的信息
        /// </summary>
        private void GetDaldedorTeam()
        {
            // A fresh list on every call, so code that still holds the previous list does not see
            // later changes.
            _teamDaldedors = new List<Entity.Daldedor>();

            if (_enterType == PlayerEquipTeamEnterType.Team)
            {
                // FightDaldedors gives the slot order; the inventory indexer throws if a team Guid
                // is not in the inventory.
                List<Guid> ids = ClientApplication.Instance.CurrentPlayer.FightDaldedors;
                foreach (Guid id in ids)
                {
                    _teamDaldedors.Add(ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors[id]);
                }
            }
            else if (_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
            {
                // Copies the parameter's team in order; the parameter's own list is not reused.
                for (int i = 0; i < _parameter.DaldedorData.Count; i++)
                {
                    _teamDaldedors.Add(_parameter.DaldedorData[i]);
                }
            }
        }

        /// <summary>
        /// 获取已穿戴的玩家装备
        /// </summary>
        private void GetPlayerEquipments()
        {
            // Single-creature views need no gear, so the slot list keeps the ten nulls from
            // InitUi.
            if (_enterType == PlayerEquipTeamEnterType.FromDaldedorPropety || _enterType == PlayerEquipTeamEnterType.FromSkillUIPersonal)
            {
                return;
            }

            Dictionary<PlayerEquipmentPart, PlayerEquipment> dic = null;

            if (_enterType == PlayerEquipTeamEnterType.Team)
            {
                dic = ClientApplication.Instance.CurrentPlayer.PlayerEquipments;
            }
            else if (_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
            {
                dic = _parameter.EquippedEquipmentEntities;
            }

            // dic is still null for any enter type other than the two above, and iterating it
            // would throw.
            foreach (KeyValuePair<PlayerEquipmentPart, PlayerEquipment> pair in dic)
            {
                // Throws if the dictionary holds a part that is not one of the ten mapped slots.
                int index = _itemPartsSlot[pair.Key];
                // A part absent from the dictionary leaves its slot null, and the cell shows it
                // empty.
                _itemEquipments[index] = pair.Value;
            }
        }

        /// <summary>
        /// 精灵技能升级预测
        /// </summary>
        private void CheckDaldedorSkillLevelUp()
        {
            // Another player's creatures and the personal skill view get no skill markers; the
            // enter type is logged and the method returns.
            if (_enterType != PlayerEquipTeamEnterType.Team && _enterType != PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                DebugLog.LogDebug("{0}", _enterType);
                return;
            }

            // A single creature has no team row, so only its own skill cells are updated.
            if (_enterType == PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                UpdateSkillSlotLevelUpTip(_currentDaldedor);
                return;
            }

            for (int i = 0; i < _teamSlotCount; i++)
            {
                Entity.Daldedor daldedor;
                // Slots past the team size get null, and UpdateSkillSlotLevelUpTip reports false
                // for null.
                if (i < _teamDaldedors.Count)
                {
                    daldedor = _teamDaldedors[i];
                }
                else
                {
                    daldedor = null;
                }
                // The cell marker is always cleared first and raised again only when the checks
                // below succeed.
                _teamItems[i].ShowSkillLevelUpTip(false);

                // Besides returning whether any skill can level up, this also redraws the detail
                // page's skill markers when the creature is the one shown.
                bool show = UpdateSkillSlotLevelUpTip(daldedor);
                if (show)
                {
                    // On the team page any creature with a skill that can level up is checked; on
                    // the creature page the one being viewed is skipped, because its tip is
                    // written as seen just below.
                    if ((_curPage == EquipUIPage.TeamPage) || ((_curPage == EquipUIPage.DaldedorPage) && (_currentDaldedor.Id != _teamDaldedors[i].Id)))
                    {
                        //每个精灵如果已经显示了技能升级tip，则置为消失的状态
                        //在精灵详细界面，如果技能升级tip显示，则清除那个tip，下次隐藏
                        for (int j = 0; j < 6; j++)
                        {
                            // The stored value per key is the skill level last seen; the marker
                            // returns only when a level differs from it, so one level-up after
                            // viewing brings it back.
                            string key = "TeamSlotSkillTip_" + _teamDaldedors[i].Id + "_" + j;
                            // A key that was never saved reads as 0, and since levels are floored
                            // at 1 it always differs, so a creature never viewed shows the marker.
                            int tipId = 0;
                            if (DaldedorLogic.TeamSlotSkillTipDictionary.ContainsKey(key))
                            {
                                tipId = DaldedorLogic.TeamSlotSkillTipDictionary[key];
                            }

                            int skillLevel = _teamDaldedors[i].SkillLevels[j];
                            // Levels below 1 are stored and compared as 1, so an unlearned skill
                            // at 0 matches a saved 1 and does not raise the marker alone.
                            skillLevel = skillLevel < 1 ? 1 : skillLevel;
                            // For example, saved 3 and current level 4 for skill 2 raises the
                            // marker; saved 4 and current 4 for all six skills leaves it off.
                            if (tipId != skillLevel)
                            {
                                _teamItems[i].ShowSkillLevelUpTip(true);
                                // One differing skill is enough to show the marker, so the
                                // remaining skills are not checked.
                                break;
                            }
                        }
                    }
                    // The creature being viewed has its current levels saved, which keeps its team
                    // cell marker off.
                    if ((_curPage == EquipUIPage.DaldedorPage) && (_currentDaldedor.Id == _teamDaldedors[i].Id))
                    {
                        SaveTeamSkillLevelUpState(i);
                    }
                }
            }
        }

        /// <summary>
        /// 更新指定精灵的技能刷新数量tips
        /// </summary>
        /// <param name="daldedor"></param>
        /// <returns></returns>
        private bool UpdateSkillSlotLevelUpTip(Entity.Daldedor daldedor)
        {
            // An empty slot reports no upgradable skill.
            if (daldedor == null)
            {
                return false;
            }
            DaldedorOperator daldedorOperator = new DaldedorOperator(daldedor);
            // For example, a slot count of 3 means only skill indices 0, 1 and 2 are checked.
            byte skillSlotCount = daldedorOperator.GetSkillSlotCount();
            bool show = false;
            for (int i = 0; i < 6; i++)
            {
                // Only the creature being viewed has its skill cells touched; for the others this
                // just reports whether any skill can level up.
                if (_currentDaldedor != null && daldedor.Id == _currentDaldedor.Id)
                {
                    // All six skill cells of the shown creature are cleared first, so locked slots
                    // at or past the slot count always end up unmarked.
                    _daldedorSkillItems[i].ShowNormalTip(false);
                }
                // Slots at or past the creature's skill slot count are never offered as
                // upgradable.
                if (i < skillSlotCount)
                {
                    // A skill is counted as upgradable only when CanLevelUpSkill returns Ok; any
                    // other error code leaves it unmarked.
                    GameErrorCode error = DaldedorLogic.CanLevelUpSkill(daldedor, (byte)i);
                    if (error == GameErrorCode.Ok)
                    {
                        // Every slot is still visited after the first hit, so each upgradable
                        // skill cell of the shown creature gets its marker.
                        show = true;

                        if (_currentDaldedor != null && daldedor.Id == _currentDaldedor.Id)
                        {
                            _daldedorSkillItems[i].ShowNormalTip(true);
                        }
                    }
                }
            }
            return show;
        }

        /// <summary>
        /// 上阵灵兽空位预测
        /// </summary>
        private void CheckTeamEmptyTip()
        {
            // Empty-slot markers apply only to the player's own team.
            if (_enterType != PlayerEquipTeamEnterType.Team)
            {
                return;
            }
            // The level label is refreshed here as well, because PlayerLevelChanged is bound to
            // this method.
            PlayerLevelUILabel.text = "LV " + ClientApplication.Instance.CurrentPlayer.Level;

            List<Guid> ids = ClientApplication.Instance.CurrentPlayer.FightDaldedors;
            bool show = true;
            // Counted once, before the loop; it is the number of owned creatures not on the team.
            uint unTeamNum = GameLogic.PlayerLogic.GetUnTeamedDaldedorNum();
            // Unlocked slots past the current team show the empty marker only while the player
            // owns at least one creature not in the team.
            for (byte i = 0; i < _teamSlotCount; i++)
            {
                // Also refreshes each cell's data, so a team or level change updates the icons as
                // well as the markers.
                UpdateTeamItemByIndex(i);

                show = GameLogic.PlayerLogic.IsTeamSlotUnLocked(i);

                // For example, with two creatures on the team and one creature left out, unlocked
                // slots 2 to 5 get the marker, locked ones do not, and slots 0 and 1 never do.
                if (show && i >= ids.Count && unTeamNum > 0)
                {
                    _teamItems[i].ShowEmptySlotTip(true);
                }
                else
                {
                    _teamItems[i].ShowEmptySlotTip(false);
                }
            }
        }

        /// <summary>
        /// 检查进化预提示
        /// </summary>
        private void CheckTeamEvolveTip()
        {
            // The detail page's evolve marker is cleared on every call and raised again only for
            // the creature shown.
            ShowBtnEvolveTip(false);
            // Only the player's own team is checked.
            if (_enterType != PlayerEquipTeamEnterType.Team)
            {
                return;
            }

            for (byte i = 0; i < _teamSlotCount; i++)
            {
                if (i < _teamDaldedors.Count)
                {
                    // A new list is built for each team member; it stays empty when its template
                    // asks for no consumed creatures.
                    List<Entity.Daldedor> consumeDaldedors = new List<Entity.Daldedor>();
                    if (_teamDaldedors[i].Temeplate.EvolveConsumeDaldedorCount != 0)
                    {
                        foreach (KeyValuePair<Guid, Entity.Daldedor> p in ClientApplication.Instance.CurrentPlayer.DaldedorInventory.Daldedors)
                        {
                            // Any owned creature of the wanted rarity is taken, in dictionary
                            // order, until the required count is reached; this includes team
                            // members and the one being evolved.
                            if (p.Value.Temeplate.Rarity == _teamDaldedors[i].Temeplate.EvolveConsumeDaldedorRarity)
                            {
                                consumeDaldedors.Add(p.Value);
                                // For example, a count of 2 stops after the second creature of the
                                // matching rarity; if fewer exist, the shorter list is passed on
                                // and CanEvolve decides.
                                if (consumeDaldedors.Count == _teamDaldedors[i].Temeplate.EvolveConsumeDaldedorCount)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    // The evolve check gets the team member together with the consumed creatures
                    // gathered above.
                    GameErrorCode errorCode = DaldedorLogic.CanEvolve(_teamDaldedors[i], consumeDaldedors);
                    if (errorCode == GameErrorCode.Ok)
                    {
                        _teamItems[i].ShowEvolveTip(true);
                        
                        // The detail button shows the marker only when the creature that can
                        // evolve is the one on the detail page.
                        if (_currentDaldedor != null && _teamDaldedors[i].Id == _currentDaldedor.Id)
                        {
                            ShowBtnEvolveTip(true);
                        }
                    }
                    else
                    {
                        _teamItems[i].ShowEvolveTip(false);
                    }
                }
                else
                {
                    // Cells past the team size never show the evolve marker.
                    _teamItems[i].ShowEvolveTip(false);
                }

            }
        }

        /// <summary>
        /// 玩家穿戴的装备改变
        /// </summary>
        /// <param name="pe"></param>
        /// <param name="add"></param>
        private void OnPlayerEquipmentInventroyChanged(PlayerEquipment pe, bool add)
        {
            // Neither argument is read; all ten slot markers are recomputed.
            if (_enterType == PlayerEquipTeamEnterType.Team)
            {
                CheckEquipSlotTip();
            }

        }

        /// <summary>
        /// 检查装备提示
        /// </summary>
        private void CheckEquipSlotTip()
        {
            // Slot markers are only computed while the team page is shown.
            if (_curPage != EquipUIPage.TeamPage)
            {
                return;
            }
            for (int i = 0; i < _itemSlotCount; i++)
            {
                PlayerEquipmentPart part = _itemSlotParts[i];
                // Each of the ten parts is asked whether a better item exists for it, and that
                // cell's marker follows the answer.
                bool isRedTipShow = GameLogic.PlayerLogic.ExistBetterEquip(part);
                
                if (isRedTipShow)
                {
                    _playerEquipItems[i].ShowRedTip(true);
                }
                else
                {
                    _playerEquipItems[i].ShowRedTip(false);
                }
            }
        }

        #endregion

        #region Page_PrivateMethod

        private void SetPlayerAvatarIcon(Texture2D tex, bool iscache)
        {
            // Callback handed to LoadPhoto; the cache flag is stored with the texture so FreeRes
            // uses the matching release call.
            PlayerIconUITexture.mainTexture = tex;
            _isCachePlayerIconTex = iscache;
        }

        /// <summary>
        /// Runs every frame but only does work every tenth frame; the counter counts up to 10,
        /// acts, and resets to 0.
        /// </summary>
        private void CheckRightRedArrow()
        {
            if (_checkRedArrowCount < 10)
            {
                _checkRedArrowCount++;
            }
            if (_checkRedArrowCount >= 10)
            {
                _checkRedArrowCount = 0;
                // Index of the last cell currently in view; cells with a larger index lie to the
                // right.
                int lastVisibleIndex = uwci.GetItemIndexMaxInView();
                bool show = false;
                // Only cells 3 to 5 are checked, the ones that can be off screen; the arrow shows
                // when any of them has a marker and lies beyond the last visible item.
                for (int i = 3; i < _teamSlotCount; i++)
                {
                    // A cell counts if any of its three markers is enabled.
                    if (_teamItems[i].RedTip.enabled || _teamItems[i].NormalTip.enabled || _teamItems[i].LevelUpTip.enabled)
                    {
                        if (lastVisibleIndex < i)
                        {
                            show = true;
                            break;
                        }
                    }
                }
                // For example, with cells 0 to 3 visible and a marker on cell 5, lastVisibleIndex
                // 3 is below 5 and the arrow shows; once cell 5 scrolls into view it hides.
                if (RightRedArrowUISprite.enabled != show)
                {
                    RightRedArrowUISprite.enabled = show;
                }
            }
        }

        #endregion

        #region Page_LifeCycle

        private void Update()
        {
            // Runs every frame; CheckRightRedArrow does its real work only every tenth call.
            CheckRightRedArrow();
        }

        #endregion

        private void HideAllRedTip()
        {
            // Clears every marker the screen owns, so InitData recomputes them from a clean state.
            for (int i = 0; i < _itemSlotCount; i++)
            {
                _playerEquipItems[i].ShowRedTip(false);
            }
            for (int i = 0; i < _daldedorSkillItems.Count; i++)
            {
                _daldedorSkillItems[i].ShowNormalTip(false);
            }
            // This loop uses the real cell count, unlike the loops bounded by _teamSlotCount.
            for (int i = 0; i < _teamItems.Count;i++)
            {
                _teamItems[i].ShowSkillLevelUpTip(false);
                _teamItems[i].ShowEmptySlotTip(false);
                _teamItems[i].ShowEvolveTip(false);
            }
        }

        private void InitData()
        {
            HideAllRedTip();
            // The team and the worn gear must be loaded before the switch below reads them.
            GetDaldedorTeam();
            GetPlayerEquipments();
            switch (_enterType)
            {
                case PlayerEquipTeamEnterType.Team:
                    // On the team page the equipment, avatar and player stats are loaded; the
                    // creature page only refreshes the creature shown.
                    if (_curPage == EquipUIPage.TeamPage)
                    {
                        CheckEquipSlotTip();
                        //检查精灵技能升级
                        bool show = GameLogic.PlayerLogic.CanShowSkillLearnTip();
                        ShowBtnSkillRedTip(show);

                        //按照玩家的信息加载人物头像数据
                        for (int i = 0; i < _teamSlotCount; i++)
                        {
                            // Each of the six cells gets its data before the container is
                            // initialised with six items.
                            UpdateTeamItemByIndex(i);
                        }
                        uwci.Init(_teamSlotCount);

                        // The avatar arrives later through SetPlayerAvatarIcon.
                        UpLoadFileManager.Instance.LoadPhoto(ClientApplication.Instance.CurrentPlayer.Id,
                            ClientApplication.Instance.CurrentPlayer.AvatarIconId, ClientApplication.Instance.CurrentPlayer.UploadAvatarTime, SetPlayerAvatarIcon);

                        PlayerLevelUILabel.text = "LV " + ClientApplication.Instance.CurrentPlayer.Level;

                        // The large player picture is loaded only once; a texture left from an
                        // earlier open is reused.
                        if (TeamPlayerPicUITexture.mainTexture == null)
                        {
                            string tempId = ClientApplication.Instance.CurrentPlayer.TemplateId;
                            // The player template is looked up in the template cache by the
                            // player's TemplateId, and its BigIcon path is loaded.
                            string iconAssetPath = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(tempId).BigIcon;
                            StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(iconAssetPath,
                                (id, o, version, result, data) =>
                                {
                                    // On a failed load the texture stays null, so the next open
                                    // tries again.
                                    if (result != ResourceLoadResult.Success)
                                    {
                                        return;
                                    }
                                    TeamPlayerPicUITexture.mainTexture = o;
                                }));
                        }

                        for (int i = 0; i < _itemSlotCount; i++)
                        {
                            _playerEquipItems[i].UpdateItemData(_itemEquipments[i]);
                            // The player's own gear cells are not in ViewMode.
                            _playerEquipItems[i].ViewMode = false;
                        }

                        UpdatePlayerInfo();
                    }
                    else if (_curPage == EquipUIPage.DaldedorPage)
                    {
                        // The detail page only redraws the creature that is shown.
                        UpdateDaldedorInfo();
                    }

                    //检查上阵列表显示
                    CheckTeamEmptyTip();
                    break;
                case PlayerEquipTeamEnterType.FromDaldedorPropety:
                    UpdateDaldedorInfo();
                    break;
                // Another player's team page follows the same steps as the own team page, but
                // reads from _parameter and skips every marker check.
                case PlayerEquipTeamEnterType.FromSkillUIOther:
                    for (int i = 0; i < _teamSlotCount; i++)
                    {
                        UpdateTeamItemByIndex(i);
                    }
                    uwci.Init(_teamSlotCount);

                    // Avatar, level and big picture all come from the snapshot's BasePlayer.
                    BasePlayer playerInfo = _parameter.PlayerInfo;

                    UpLoadFileManager.Instance.LoadPhoto(playerInfo.Id,
                        playerInfo.AvatarIconId, playerInfo.UploadAvatarTime, SetPlayerAvatarIcon);

                    PlayerLevelUILabel.text = "LV " + playerInfo.Level;

                    if (TeamPlayerPicUITexture.mainTexture == null)
                    {
                        string tempId = playerInfo.TemplateId;
                        string iconAssetPath = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(tempId).BigIcon;
                        StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(iconAssetPath,
                            (id, o, version, result, data) =>
                            {
                                if (result != ResourceLoadResult.Success)
                                {
                                    return;
                                }
                                TeamPlayerPicUITexture.mainTexture = o;
                            }));
                    }

                    for (int i = 0; i < _itemSlotCount; i++)
                    {
                        _playerEquipItems[i].UpdateItemData(_itemEquipments[i]);
                        // Viewing another player's gear is read-only.
                        _playerEquipItems[i].ViewMode = true;
                    }

                    // For this enter type UpdatePlayerInfo shows the snapshot's fight point and
                    // attributes.
                    UpdatePlayerInfo();
                    break;
                // The personal skill view only draws the single creature taken from the parameter.
                case PlayerEquipTeamEnterType.FromSkillUIPersonal:
                    UpdateDaldedorInfo();
                    break;
                default:
                    break;
            }
            // These run for every enter type; each returns early for the types it does not
            // support.
            CheckTeamEvolveTip();

            // The skill markers are computed after the team cells and pages above are set.
            CheckDaldedorSkillLevelUp();

            // The evolve button caption follows the shown creature's evolve type.
            UpdateEvolveBtnText();
        }

        /// <summary>
        /// 点击玩家战力
        /// </summary>
        public void OnClickPlayerIcon()
        {
            // Tapping the avatar while already on the team page does nothing.
            if (_curPage == EquipUIPage.TeamPage)
            {
                return;
            }

            _curPage = EquipUIPage.TeamPage;
            // Clearing the selection means later detail refreshes keep _currentDaldedor as it is.
            _selectedTeamSlot = -1;
            // Only the panels change; the team page shows the data it last drew.
            ShowUIPage();
        }


        private void OnClickTeamItem(GameObject go)
        {
            // Cell objects must be named "Item" plus a number; int.Parse throws on any other name.
            // The cell number is then mapped to the scrolled item index.
            int index = int.Parse(go.name.Replace("Item", string.Empty));

            // For example, a cell named "Item3" gives 3, and the container turns that into the
            // index of the item the cell currently shows.
            int itemIndex = uwci.GetItemIndexByCell(index);
            
            byte userLevel = ClientApplication.Instance.CurrentPlayer.Level;
            if(_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
            {
                // When another player is viewed, the slot's level lock is checked against that
                // player's level.
                userLevel = _parameter.PlayerInfo.Level;
            }
            // A slot whose required level is above the player's (or the viewed player's) level
            // ignores the tap.
            uint slotLevel =  GameManager.Instance.DepotLogic.TeamSlotLimitedLevel((byte)itemIndex);

            // The slot's required level comes from DepotLogic and is compared with the byte level.
            if (userLevel < slotLevel)
            {
                return;
            }

            //如果没有灵兽的时候没有必须点击一次的限制
            //有灵兽的时候可以点击多次
            if (itemIndex < _teamDaldedors.Count && itemIndex == _selectedTeamSlot)
            {
                return;
            }
            // _selectedTeamSlot is only moved to slots that hold a creature, so an empty slot
            // leaves the previous selection in place.
            if (itemIndex >= _teamDaldedors.Count )
            {
                if(_enterType == PlayerEquipTeamEnterType.FromSkillUIOther)
                {
                    // Another player's team cannot be added to, so an empty slot is ignored.
                    return;
                }
                //执行上阵过程
                SpriteDepotParameter param = new SpriteDepotParameter()
                {
                    IntoDepot = SpriteDepotParameter.EnterIntoDepot.AddSpirit,
                    TeamOperation = OperationType.Add,
                };
                // The depot opens in Add mode; the chosen creature returns through
                // SelectDaldedorFinished to OnSelectedNewDaldedor.
                StartCoroutine(Manager.CoShowUI("UI_Depot", this, param, false));
            }
            else
            {
                // Selecting a creature sets the slot and page first, because UpdateDaldedorInfo
                // returns early on any other page and reads the slot for its lookup.
                _selectedTeamSlot = itemIndex;
                _currentDaldedor = _teamDaldedors[itemIndex];
                _curPage = EquipUIPage.DaldedorPage;

                ShowUIPage();

                UpdateDaldedorInfo();

                // Viewing the creature records its skill levels, which turns off its team cell's
                // skill marker.
                SaveTeamSkillLevelUpState(itemIndex);

                UpdateEvolveBtnText();
            }
        }

        /// <summary>
        /// Saves each skill's current level, floored at 1, so the team cell stops showing the skill
        /// marker until a level changes; listeners of DaldedorSkillTipChanged are told afterwards.
        /// </summary>
        private void SaveTeamSkillLevelUpState(int slot)
        {
            // slot must be a valid index into both _teamItems and _teamDaldedors.
            _teamItems[slot].ShowSkillLevelUpTip(false);

            for (int j = 0; j < 6; j++)
            {
                // Reads six skill levels; SkillLevels must hold at least six entries.
                int skillLevel = _teamDaldedors[slot].SkillLevels[j];
                skillLevel = skillLevel < 1 ? 1 : skillLevel;

                // The key is built the same way CheckDaldedorSkillLevelUp builds it, from the
                // creature Id and the skill index.
                string key = "TeamSlotSkillTip_" + _teamDaldedors[slot].Id + "_" + j;
                // A new key is added, and an existing one is overwritten with the current level.
                if (!DaldedorLogic.TeamSlotSkillTipDictionary.ContainsKey(key))
                {
                    DaldedorLogic.TeamSlotSkillTipDictionary.Add(key, skillLevel);
                }
                else
                {
                    DaldedorLogic.TeamSlotSkillTipDictionary[key] = skillLevel;
                }
            }

            // The delegate is invoked only when something is subscribed to it.
            if (DaldedorLogic.DaldedorSkillTipChanged != null)
            {
                DaldedorLogic.DaldedorSkillTipChanged();
            }
        }

        public PlayerEquipmentPart GetPartByIndex(int index)
        {
            // Called by the equipment cells through the reference they receive in InitUi; it
            // throws for any index outside 0 to 9.
            return _itemSlotParts[index];
        }

        public PlayerEquipment GetEquipmentByIndex(int index)
        {
            // Reads the shared static slot list; an index outside 0 to 9 throws
            // ArgumentOutOfRangeException.
            return _itemEquipments[index];
        }

        public override bool NeedMainMenuMask
        {
            get
            {
                // Always asks for the main menu mask.
                return true;
            }
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // A parameter of another type leaves the enter type and page at their defaults.
            var args = param as PlayerEquipTeamParameter;
            if (args != null)
            {
                _parameter = args;
                // The enter type is read first, because the page and the starting creature both
                // follow from it.
                _enterType = args.TeamEnter;
                switch (_enterType)
                {
                    case PlayerEquipTeamEnterType.Team:
                        _curPage = EquipUIPage.TeamPage;
                        break;
                    case PlayerEquipTeamEnterType.FromDaldedorPropety:
                        // Both single-creature enter types open on the detail page.
                        _curPage = EquipUIPage.DaldedorPage;
                        // The single creature to show is passed as the first entry of DaldedorData,
                        // which must not be empty.
                        _currentDaldedor = args.DaldedorData[0];
                        break;
                    // Another player's view opens on the team page, like the own team.
                    case PlayerEquipTeamEnterType.FromSkillUIOther:
                        _curPage = EquipUIPage.TeamPage;
                        break;
                    case PlayerEquipTeamEnterType.FromSkillUIPersonal:
                        _curPage = EquipUIPage.DaldedorPage;
                        _currentDaldedor = args.DaldedorData[0];
                        break;
                    default:
                        break;
                }
            }

            // Order matters: the lists and maps must exist before the page is shown and filled,
            // and events are bound last so no handler runs on half-built state.
            InitUi();
            // ShowUIPage runs before InitData because the page chosen above decides which parts
            // InitData fills.
            ShowUIPage();
            InitData();
            BindEvent();
        }

        protected override void OnDisableInternal()
        {
        }

        /// <summary>
        /// Unbinding must match BindEvent one for one, or the static event center keeps calling a
        /// destroyed screen.
        /// </summary>
        protected override void OnDestroyInternal()
        {
            // Events are unbound before the textures are freed, so no handler redraws a cell in
            // between.
            UnBindEvent();
            FreeRes();
        }

        protected override void InitializeComponents()
        {
            // Only one instance is expected; a later screen overwrites this reference.
            Instance = this;

            // The editor's work on the prefab: the parts in the panels that show and hide them, each
            // button calling its handler, and the markers' art (named after the marker, so the
            // host's screen shows them).
            MoveInto(TeamPanel, uwci, PlayerIconUITexture, PlayerLevelUILabel);
            // Each part is moved under its panel, so showing or hiding the panel also shows or
            // hides those parts.
            MoveInto(PlayerInfoPanel, BtnAutoDressGameObject.transform, BtnSkillGameObject.transform, TeamAtkUILabel,
                TeamInfo1UILabel, TeamInfo2UILabel, TeamInfo3UILabel, TeamBtnRelicInfoUILabel);
            MoveInto(DaldedorPanel, DaldedorBtnTable.transform);
            MoveInto(DaldedorInfoPanel, DaldedorInfo, DaldedorAtkUILabel, DaldedorInfo1UILabel, DaldedorInfo2UILabel);
            // WireButton adds its handler to the button's onClick list, so running this method
            // twice would call each handler twice per click.
            WireButton(transform.Find("BtnClose").gameObject, OnClickBtnClose);
            WireButton(DaldedorBtnClose, OnClickBtnClose);
            WireButton(PlayerIconUITexture.gameObject, OnClickPlayerIcon);
            WireButton(TeamPanel.transform.Find("BtnArrowLeft").gameObject, OnClickTeamArrowLeft);
            // The red arrow is moved under the right arrow button.
            WireButton(TeamPanel.transform.Find("BtnArrowRight").gameObject, OnClickTeamArrowRight, RightRedArrowUISprite);
            WireButton(BtnAutoDressGameObject, OnClickBtnAutoDress, BtnAutoDressUILabel);
            WireButton(BtnSkillGameObject, OnClickBtnSkill, TeamBtnSkillUILabel, BtnSkillRedTip);
            WireButton(DaldedorBtnTable.transform.Find("BtnTrain").gameObject, OnClickBtnTrain, DaldedorBtnTrainUILabel);
            WireButton(DaldedorBtnTable.transform.Find("BtnLevelUp").gameObject, OnClickFeed, DaldedorBtnLevelUpUILabel);
            WireButton(DaldedorBtnTable.transform.Find("BtnEvolve").gameObject, OnClickBtnEvolve, DaldedorBtnEvolveUILabel, DaldedorBtnEvolveTip);
            WireButton(DaldedorBtnTable.transform.Find("BtnReplace").gameObject, OnClickBtnReplace, DaldedorBtnReplaceUILabel);
            // NameMarkers takes each marker's sprite name from its own object name.
            NameMarkers(RightRedArrowUISprite, BtnSkillRedTip, DaldedorBtnEvolveTip);
            // The team cells are walked the same way InitUi walks them, so every cell's three
            // markers get named.
            for (int i = 0; i < uwci.GetCellNum(); i++)
            {
                UITeamItem item = uwci.GetChildItem(i).GetComponent<UITeamItem>();
                NameMarkers(item.RedTip, item.NormalTip, item.LevelUpTip);
            }
            for (int i = 0; i < _itemSlotCount; i++)
            {
                // The ten equipment cells are found by the same paths that InitUi uses.
                NameMarkers(PlayerPanel.transform.Find("Middle/Item" + (i + 1)).GetComponent<UIPlayerEquipItem>().RedTip);
            }
            for (int i = 0; i < 6; i++)
            {
                NameMarkers(DaldedorPanel.transform.Find("Middle/Item" + (i + 1)).GetComponent<UISkillItem>().NormalTip);
            }
        }

        private static void WireButton(GameObject button, EventDelegate.Callback onClick, params Component[] parts)
        {
            // Requires a UIButton on the object; the callback is added to its onClick list.
            button.GetComponent<UIButton>().onClick.Add(new EventDelegate(onClick));
            MoveInto(button, parts);
        }

        private static void MoveInto(GameObject panel, params Component[] parts)
        {
            foreach (Component part in parts)
            {
                // Assigning transform.parent keeps each part's world position.
                part.transform.parent = panel.transform;
            }
        }

        private static void NameMarkers(params UISprite[] markers)
        {
            foreach (UISprite marker in markers)
            {
                // An object's name and its marker's sprite name end up equal.
                marker.spriteName = marker.gameObject.name;
            }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            // Nothing is loaded ahead of time; the coroutine ends on its first step.
            yield break;
        }

        private void OnSkillChangedEvent()
        {
            // The same event is also bound to CheckDaldedorSkillLevelUp, which refreshes the
            // markers.
            if (_enterType == PlayerEquipTeamEnterType.Team || _enterType == PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                UpdateDaldedorInfo();
            }
        }

        /// <summary>
        /// 精灵升级刷新详细面板
        /// </summary>
        /// <param name="args"></param>
        private void OnDaldedorLevelChangedUpdateInfo(GuidEventArgs args)
        {
            // Only the own team and the property view redraw on a level change.
            if (_enterType != PlayerEquipTeamEnterType.Team && _enterType != PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                return;
            }
            if ((_enterType == PlayerEquipTeamEnterType.Team))
            {
                for (int i = 0; i < _teamDaldedors.Count; i++)
                {
                    // Only the matching team cell's level label is rewritten; other cell data is
                    // left as it is.
                    if (_teamDaldedors[i].Id == args.Id)
                    {
                        _teamItems[i].UpdateLevel(_teamDaldedors[i].Level);
                    }
                }
            }

            // Has visible effect only while the detail page is open.
            UpdateDaldedorInfo();
        }

        #region Event_Register

        private void BindEvent()
        {
            // Every subscription added here is removed in UnBindEvent, in the same order.
            EventCenter.LogicEvents.DaldedorSkillChanged += OnSkillChangedEvent;
            EventCenter.LogicEvents.PlayerEquipmentChanged += PlayerEquipmentChanged;
            EventCenter.LogicEvents.PlayerAttributeChanged += PlayerAttributeChanged;
            EventCenter.UiEvents.SelectPlayerEquipFinished += UpdateItemWhenSelected;
            EventCenter.UiEvents.UpdatePlayerEquipFinished += UpdateItemWhenChanged;
            // Two handlers listen to the same event; each filters on whether the part is Unknown.
            EventCenter.UiEvents.UpdatePlayerEquipFinished += UpdateItemAfterAutoDress;
            EventCenter.UiEvents.EquipJewelInfoUpdate += UpdateJewelInfo;
            EventCenter.UiEvents.SelectDaldedorFinished += this.OnSelectedNewDaldedor;
            EventCenter.LogicEvents.DaldedorFightPointChanged += UpdateFightPoint;
            // DaldedorInventroyChanged and PlayerLevelChanged both rerun CheckTeamEmptyTip, since
            // either can change the empty-slot markers.
            EventCenter.LogicEvents.DaldedorInventroyChanged += CheckTeamEmptyTip;
            EventCenter.LogicEvents.PlayerLevelChanged += CheckTeamEmptyTip;
            EventCenter.LogicEvents.PlayerEquipmentInventroyChanged += OnPlayerEquipmentInventroyChanged;
            EventCenter.LogicEvents.GotStrongerPlayerEquipment += OnStrongerEquipChanged;
            EventCenter.LogicEvents.LostStrongerPlayerEquipment += OnStrongerEquipChanged;
            // Money, items and skill changes can each change whether a skill can level up, so all
            // three rerun the skill check.
            EventCenter.LogicEvents.GameMoneyChanged += CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.ItemInventoryChanged += CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.DaldedorSkillChanged += CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.DaldedorLevelChanged += OnDaldedorLevelChangedUpdateInfo;

            // Money and item changes can also change whether a creature can evolve.
            EventCenter.LogicEvents.GameMoneyChanged += CheckTeamEvolveTip;
            EventCenter.LogicEvents.ItemInventoryChanged += CheckTeamEvolveTip;
            // A successful evolve rebuilds the team and redraws the evolve markers through
            // UpdateEvolveTip.
            EventCenter.UiEvents.EvolvedSuccess += UpdateEvolveTip;
        }

        private void UnBindEvent()
        {
            EventCenter.LogicEvents.DaldedorSkillChanged -= OnSkillChangedEvent;
            EventCenter.LogicEvents.PlayerEquipmentChanged -= PlayerEquipmentChanged;
            EventCenter.LogicEvents.PlayerAttributeChanged -= PlayerAttributeChanged;
            EventCenter.UiEvents.SelectPlayerEquipFinished -= UpdateItemWhenSelected;
            EventCenter.UiEvents.UpdatePlayerEquipFinished -= UpdateItemWhenChanged;
            EventCenter.UiEvents.UpdatePlayerEquipFinished -= UpdateItemAfterAutoDress;
            EventCenter.UiEvents.EquipJewelInfoUpdate -= UpdateJewelInfo;
            EventCenter.UiEvents.SelectDaldedorFinished -= this.OnSelectedNewDaldedor;
            EventCenter.LogicEvents.DaldedorFightPointChanged -= UpdateFightPoint;
            EventCenter.LogicEvents.DaldedorInventroyChanged -= CheckTeamEmptyTip;
            EventCenter.LogicEvents.PlayerLevelChanged -= CheckTeamEmptyTip;
            EventCenter.LogicEvents.PlayerEquipmentInventroyChanged -= OnPlayerEquipmentInventroyChanged;
            EventCenter.LogicEvents.GotStrongerPlayerEquipment -= OnStrongerEquipChanged;
            EventCenter.LogicEvents.LostStrongerPlayerEquipment -= OnStrongerEquipChanged;
            EventCenter.LogicEvents.GameMoneyChanged -= CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.ItemInventoryChanged -= CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.DaldedorSkillChanged -= CheckDaldedorSkillLevelUp;
            EventCenter.LogicEvents.DaldedorLevelChanged -= OnDaldedorLevelChangedUpdateInfo;
            EventCenter.LogicEvents.GameMoneyChanged -= CheckTeamEvolveTip;
            EventCenter.LogicEvents.ItemInventoryChanged -= CheckTeamEvolveTip;
            EventCenter.UiEvents.EvolvedSuccess -= UpdateEvolveTip;
        }
        private void OnStrongerEquipChanged(PlayerEquipmentPart part)
        {
            // Only the own team has upgrade markers on its gear.
            if (_enterType != PlayerEquipTeamEnterType.Team)
            {
                return;
            }
            for (int i = 0; i < _itemSlotCount; i++)
            {
                // Each part maps to one slot, so the loop stops at the first match.
                if (part == _itemSlotParts[i])
                {   
                    bool isRedTipShow = GameLogic.PlayerLogic.ExistBetterEquip(part);

                    if (isRedTipShow)
                    {
                        _playerEquipItems[i].ShowRedTip(true);
                    }
                    else
                    {
                        _playerEquipItems[i].ShowRedTip(false);
                    }
                    break;
                }
            }
           
        }

        private void UpdateEvolveBtnText()
        {
            // With no creature chosen, the caption keeps the text InitUi gave it.
            if (_currentDaldedor == null)
            {
                return;
            }
            // Awake-type templates label the button differently from other evolve types.
            if (_currentDaldedor.Temeplate.EvolveType == EvolveTypes.Awake)
            {
                DaldedorBtnEvolveUILabel.text = "觉醒".@_();
            }
            else
            {
                DaldedorBtnEvolveUILabel.text = "进化".@_();
            }
        }

        private void UpdateEvolveTip(GuidEventArgs args)
        {
            // The handler's argument is not read; the team is rebuilt and the selected slot's cell
            // is redrawn.
            if (_enterType != PlayerEquipTeamEnterType.Team)
            {
                return;
            }
            GetDaldedorTeam();
            // _selectedTeamSlot is -1 on the team page and after an add; UpdateTeamItemByIndex has
            // no check for a negative index.
            UpdateTeamItemByIndex(_selectedTeamSlot);
            CheckTeamEvolveTip();
            UpdateEvolveBtnText();
        }

        private void UpdateFightPoint(GuidEventArgs daldedorId)
        {
            // Any fight point change redraws the detail page for the own team and the property
            // view.
            if (_enterType == PlayerEquipTeamEnterType.Team || _enterType == PlayerEquipTeamEnterType.FromDaldedorPropety)
            {
                UpdateDaldedorInfo();
            }
        }

        private void PlayerAttributeChanged()
        {
            // Stats are redrawn only for the own team while its page is shown.
            if (_enterType == PlayerEquipTeamEnterType.Team && _curPage == EquipUIPage.TeamPage)
            {
                UpdatePlayerInfo();
            }
        }

        private void PlayerEquipmentChanged(PlayerEquipmentPart part)
        {
            // All ten slot markers are recomputed, whichever part changed.
            if (_enterType == PlayerEquipTeamEnterType.Team)
            {
                CheckEquipSlotTip();
            }
        }

        private void UpdateJewelInfo(object ob, GuidEventArgs args)
        {
            if (_enterType != PlayerEquipTeamEnterType.Team || _curPage != EquipUIPage.TeamPage)
            {
                return;
            }
            for (int i = 0; i < _itemSlotCount; i++)
            {
                // The slot whose worn item has the event's Id gets its jewel display refreshed.
                if (_itemEquipments[i] != null && args.Id == _itemEquipments[i].Id)
                {
                    CommonUtility.SetEquipDiamondInfo(_playerEquipItems[i].Diamond, true, _itemEquipments[i]);
                }
            }
        }

        private void UpdateItemWhenSelected(object ob, PlayerEquipEventArgs args)
        {
            // Kept for AddEquipCallBack, which adds the same item locally once the server agrees.
            _selectEquip = args.Equipment;
            PlayerEquipmentPart slot = args.Equipment.Template.Part;

            // The slot is the item's own template part; the check runs locally before any request
            // is sent.
            GameErrorCode error = PlayerEquipmentLogic.CheckCanAddPlayerEquipment(args.Equipment, slot);
            if (error == GameErrorCode.Ok)
            {
                StartCoroutine(GameLogic.PlayerEquipmentLogic.CoSendAddPlayerEquipment(slot, args.Equipment.Id, AddEquipCallBack));
            }
            else
            {
                string errorTips = GameManager.Instance.GetGameErrorCodeString(error);
                // A failed check is shown as a tip for two seconds and nothing is sent.
                Manager.ShowTipBox(errorTips, 2f);
            }
        }

        /// <summary>
        /// 使用一键换装之后可以将那个装备变换为另外那个装备
        /// </summary>
        /// <param name="ob"></param>
        /// <param name="args"></param>
        private void UpdateItemAfterAutoDress(object ob, EquipPartEventArgs args)
        {
            // Auto dress reports PlayerEquipmentPart.Unknown, while a single-slot change reports a
            // real part; this handler and UpdateItemWhenChanged split on that value and both
            // listen to UpdatePlayerEquipFinished.
            if (_enterType != PlayerEquipTeamEnterType.Team || _curPage != EquipUIPage.TeamPage 
                || args.Part != PlayerEquipmentPart.Unknown)
            {
                return;
            }

            // Gathers the worn gear after the change, for comparison with the gear saved before
            // the click.
            List<PlayerEquipment> _newPlayerEquipments = new List<PlayerEquipment>();

            Dictionary<PlayerEquipmentPart, PlayerEquipment> dic = ClientApplication.Instance.CurrentPlayer.PlayerEquipments;
            // Only parts still worn are visited, so a slot emptied by auto dress keeps its
            // previous entry in _itemEquipments.
            foreach (KeyValuePair<PlayerEquipmentPart, PlayerEquipment> pair in dic)
            {
                _newPlayerEquipments.Add(pair.Value);
                // Throws if the player wears a part with no slot among the ten.
                int index = _itemPartsSlot[pair.Key];
                // The key comes from enumerating dic itself, so ContainsKey is always true here
                // and the slot always gets the worn item.
                _itemEquipments[index] = dic.ContainsKey(pair.Key) ? dic[pair.Key] : null;

                // Only cells for worn parts are redrawn.
                _playerEquipItems[index].UpdateItemData(_itemEquipments[index]);
            }

            // Stats and slot markers are refreshed before the attribute popups start.
            UpdatePlayerInfo();
            CheckEquipSlotTip();
            // _oldPlayerEquipments is filled in OnClickBtnAutoDress before the request is sent, so
            // the popups compare the gear from before the click against the gear after it.
            StartCoroutine(ShowEquipChangedAttribute(_oldPlayerEquipments, _newPlayerEquipments));
        }

        /// <summary>
        /// Set in UpdateItemWhenSelected and read in AddEquipCallBack.
        /// </summary>
        private PlayerEquipment _selectEquip;
        /// <summary>
        /// Static, so every instance of this screen shares one slot list; InitUi clears it and
        /// refills it with exactly _itemSlotCount nulls, and every indexer below relies on that
        /// count of ten.
        /// </summary>
        private static List<PlayerEquipment> _itemEquipments = new List<PlayerEquipment>();
        /// <summary>
        /// Static and internal, so code outside this class can set which slot AddEquipCallBack
        /// writes the newly worn item into; InitUi resets it to 0, the weapon slot.
        /// </summary>
        internal static int _selectEquipSlotIndex = 0;
        /// <summary>
        /// Set by SetSelectedEquipment before a single-slot change; UpdateItemWhenChanged uses it
        /// as the old item.
        /// </summary>
        private PlayerEquipment _prevEquipment;

        public void SetSelectedEquipment(int index)
        {
            // Captures the item in that slot before it is changed; index must be between 0 and 9.
            _prevEquipment = _itemEquipments[index];
        }

        private void UpdateItemWhenChanged(object ob, EquipPartEventArgs args)
        {
            // Unknown is left to UpdateItemAfterAutoDress, which refreshes every slot at once.
            if (_enterType != PlayerEquipTeamEnterType.Team || _curPage != EquipUIPage.TeamPage 
                || args.Part == PlayerEquipmentPart.Unknown)
            {
                return;
            }

            PlayerEquipmentPart part = args.Part;
            

            var dic = ClientApplication.Instance.CurrentPlayer.PlayerEquipments;
            // Throws if the reported part has no slot among the ten.
            int index = _itemPartsSlot[part];
            // For example, after the Head item is taken off, slot 1 becomes null, the new list
            // stays empty, and the popups show only the old item's stats as losses.
            _itemEquipments[index] = dic.ContainsKey(part) ? dic[part] : null;

            _playerEquipItems[index].UpdateItemData(_itemEquipments[index]);

            UpdatePlayerInfo();

            CheckEquipSlotTip();

            List<PlayerEquipment> equips = new List<PlayerEquipment>();
            List<PlayerEquipment> equipsNew = new List<PlayerEquipment>();

            // _prevEquipment is only set by SetSelectedEquipment; it can be null when the slot was
            // empty, and it is added to the old list even then.
            equips.Add(_prevEquipment);

            if (_itemEquipments[index] != null)
            {
                // An emptied slot adds nothing to the new list.
                equipsNew.Add(_itemEquipments[index]);
            }

            StartCoroutine(ShowEquipChangedAttribute(equips, equipsNew));
        }

        #endregion

        #region Page_Buttons
        /// <summary>
        /// Replace is used for the own team; Lock and UnLock for a single creature, chosen from its
        /// ForbiddenWonder flag.
        /// </summary>
        private enum ReplaceBtnState
        {
            Replace,
            Lock,
            UnLock
        }

        /// <summary>
        /// Set by UpdateReplaceBtnTip and read by OnClickBtnReplace to pick the action.
        /// </summary>
        private ReplaceBtnState _replaceBtnState;


        private void UpdateReplaceBtnTip()
        {
            // Any enter type other than Team reads _currentDaldedor, which must not be null.
            if (_enterType == PlayerEquipTeamEnterType.Team)
            {
                _replaceBtnState = ReplaceBtnState.Replace;
            }
            else
            {
                // ForbiddenWonder true means already locked, so the button offers unlocking.
                _replaceBtnState = _currentDaldedor.ForbiddenWonder ? ReplaceBtnState.UnLock : ReplaceBtnState.Lock;
            }



            switch (_replaceBtnState)
            {
                case ReplaceBtnState.Replace:
                    DaldedorBtnReplaceUILabel.text = "替换".@_();
                    break;
                case ReplaceBtnState.Lock:
                    DaldedorBtnReplaceUILabel.text = "锁定".@_();
                    break;
                case ReplaceBtnState.UnLock:
                    DaldedorBtnReplaceUILabel.text = "解锁".@_();
                    break;
            }
        }

        public void OnClickTeamArrowLeft()
        {
            // Scrolls the team row one item left.
            uwci.MoveToPrevItem();
        }

        public void OnClickTeamArrowRight()
        {
            // Scrolls the team row one item right.
            uwci.MoveToNextItem();
        }

        /// <summary>
        /// 点击进入训练精灵页面
        /// </summary>
        public void OnClickBtnTrain()
        {
            if (!DaldedorLogic.CanAccessTrainDaldedorUI(_currentDaldedor))
            {
                // The level limit in the message comes from DaldedorOperator.CoreSetting.
                string message = string.Format("精灵需要达到{0}级才能培养".@_(), DaldedorOperator.CoreSetting.RefreshDaldedorEffectLevelLimited);
                Manager.ShowTipBox(message, 2f);
                return;
            }

            var par = new SingleDaldedorUIParameter() { Entity = _currentDaldedor };
            // The training screen receives the shown creature as a SingleDaldedorUIParameter.
            StartCoroutine(Manager.CoShowUI("UI_SpriteTrain", this, par, false));
        }

        /// <summary>
        /// 点击进入进化精灵界面
        /// </summary>
        public void OnClickBtnEvolve()
        {
            if (!DaldedorLogic.CanAccessEvolveDaldedorUI(_currentDaldedor))
            {
                // The evolve level limit from CoreSetting is shown when the screen cannot be
                // opened.
                string message = string.Format("精灵需要达到{0}级才能进化".@_(), DaldedorOperator.CoreSetting.DaldedorEvolveLevelLimited);
                Manager.ShowTipBox(message, 2f);
                return;
            }
            // An empty EvolveId means there is no further form.
            if (_currentDaldedor.Temeplate.EvolveId == string.Empty)
            {
                Manager.ShowTipBox("精灵已达到满级".@_(), 2f);
                return;
            }
            // The evolve marker is cleared as the evolve screen opens.
            ShowBtnEvolveTip(false);
            var par = new SingleDaldedorUIParameter() { Entity = _currentDaldedor };
            StartCoroutine(UIManager.Instance.CoShowUI("UI_DaldedorEvolution", this, par, false));
        }

        /// <summary>
        /// 点击进入精灵喂养界面
        /// </summary>
        public void OnClickFeed()
        {
            // The feed screen opens with no check made here.
            var par = new SingleDaldedorUIParameter() { Entity = _currentDaldedor };
            StartCoroutine(UIManager.Instance.CoShowUI("UI_SpriteFeed", this, par, false));
        }

        /// <summary>
        /// 替换精灵/锁定/解锁
        /// </summary>
        public void OnClickBtnReplace()
        {
            switch (_replaceBtnState)
            {
                case ReplaceBtnState.Replace:
                    SpriteDepotParameter param = new SpriteDepotParameter()
                    {
                        IntoDepot = SpriteDepotParameter.EnterIntoDepot.AddSpirit,
                        TeamOperation = OperationType.Replace,
                    };
                    // The depot opens in Replace mode; the choice returns through
                    // OnSelectedNewDaldedor and then TryToReplaceDaldedorToTeam.
                    StartCoroutine(UIManager.Instance.CoShowUI("UI_Depot", this, param, false));
                    break;
                case ReplaceBtnState.Lock:
                    // The lock request carries the shown creature's Id; the local flag is changed
                    // only in the callback.
                    StartCoroutine(GameLogic.DaldedorLogic.CoSendLockForWonder(_currentDaldedor.Id, LockForWonderCallBack));
                    break;
                case ReplaceBtnState.UnLock:
                    StartCoroutine(GameLogic.DaldedorLogic.CoSendUnLockForWonder(_currentDaldedor.Id, UnLockForWonderCallBack));
                    break;
                default:
                    break;
            }
        }

        private void UnLockForWonderCallBack(GameErrorCode gameErrorCode)
        {
            if (gameErrorCode != GameErrorCode.Ok)
            {
                string tips = GameManager.Instance.GetGameErrorCodeString(gameErrorCode);
                // Not enough money brings up a dialog whose confirm button opens the money
                // purchase screen; any other error is a two-second tip.
                if (gameErrorCode == GameErrorCode.GameMoneyIsNotEnough)
                {
                    UIManager.Instance.ShowMessageBox("友情提示".@_(),
                        tips,
                        "购买".@_(),
                        "取消".@_(),
                        false,
                        false,
                        false,
                        () =>
                        {
                            StartCoroutine(UIManager.Instance.CoShowUI("UI_BuyGameMoney", this, null, false));
                        });
                }
                else
                {
                    Manager.ShowTipBox(tips, 2f);
                }
                return;
            }
            else
            {
                // The local flag is changed only after the server confirms, and other screens are
                // then told the lock state changed.
                _currentDaldedor.ForbiddenWonder = false;
                // The button switches to Lock after the flag is cleared.
                UpdateReplaceBtnTip();
                UIEventHolder.OnDaldedorLockStateChanged(_currentDaldedor.Id);
            }
        }

        private void LockForWonderCallBack(GameErrorCode gameErrorCode)
        {
            if (gameErrorCode != GameErrorCode.Ok)
            {
                string tips = GameManager.Instance.GetGameErrorCodeString(gameErrorCode);
                // Handles errors the same way the unlock callback does.
                if (gameErrorCode == GameErrorCode.GameMoneyIsNotEnough)
                {
                    UIManager.Instance.ShowMessageBox("友情提示".@_(),
                        tips,
                        "购买".@_(),
                        "取消".@_(),
                        false,
                        false,
                        false,
                        () =>
                        {
                            StartCoroutine(UIManager.Instance.CoShowUI("UI_BuyGameMoney", this, null, false));
                        });
                }
                else
                {
                    Manager.ShowTipBox(tips, 2f);
                }
                return;
            }
            else
            {
                // A confirmed lock sets the flag and turns the button to UnLock.
                _currentDaldedor.ForbiddenWonder = true;
                UpdateReplaceBtnTip();
                UIEventHolder.OnDaldedorLockStateChanged(_currentDaldedor.Id);
            }
        }

        /// <summary>
        /// 一键换装
        /// </summary>
        public void OnClickBtnAutoDress()
        {
            // An empty list means no better gear, so nothing is saved or sent.
            List<FastChangePlayerEquipmentInfo<PlayerEquipment>> fcp = GameLogic.AutoDressLogic.GetAutoDressList();
            // The auto dress list holds one entry per proposed change.
            if (fcp.Count == 0)
            {
                Manager.ShowTipBox("没有更高战力装备!".@_(), 2f);
                return;
            }

            // The gear worn before the click is saved so UpdateItemAfterAutoDress can compare it
            // with the result.
            _oldPlayerEquipments.Clear();

            Dictionary<PlayerEquipmentPart, PlayerEquipment> dic = ClientApplication.Instance.CurrentPlayer.PlayerEquipments;
            foreach (KeyValuePair<PlayerEquipmentPart, PlayerEquipment> pair in dic)
            {
                _oldPlayerEquipments.Add(pair.Value);
            }

            // When the auto dress list needs jewels handled, a separate screen takes over and no
            // request is sent here.
            bool isNormalAutoDress = GameLogic.AutoDressLogic.CheckNeedAutoDressWithJewel(fcp);
            // When this is true the UI_AutoDress screen opens with no owner and no parameter, and
            // nothing is sent from here.
            if(isNormalAutoDress)
            {
                StartCoroutine(Manager.CoShowUI("UI_AutoDress", null, null, false));
                return;
            }

            // A failed local check is shown as a tip and no request is sent.
            GameErrorCode error = GameLogic.AutoDressLogic.CheckCanChangeEquipment(fcp);
            string errorTips = GameManager.Instance.GetGameErrorCodeString(error);
            if(error == GameErrorCode.Ok)
            {                
                // The callback below only shows a message; the slot cells are redrawn by
                // UpdateItemAfterAutoDress.
                StartCoroutine(GameLogic.AutoDressLogic.CoSendAutoDressRequest(fcp, DressCallBack));                
            }
            else
            {
                Manager.ShowTipBox(errorTips, 2f);
            }
        }
        private void DressCallBack(GameErrorCode gec)
        {
            // Success shows a fixed message; failure shows the text for the error code.
            string errorTips = (gec == GameErrorCode.Ok) ? "一键换装成功!".@_() : GameManager.Instance.GetGameErrorCodeString(gec);
            Manager.ShowTipBox(errorTips, 2f);
        }

        /// <summary>
        /// 技能界面
        /// </summary>
        public void OnClickBtnSkill()
        {
            // The marker is cleared and the state saved before the skill screen opens.
            ShowBtnSkillRedTip(false);
            GameLogic.PlayerLogic.SaveSkillTip();

            StartCoroutine(UIManager.Instance.CoShowUI("UI_PlayerSkill", this, null, false));
        }

        #endregion

        #region Event_OnSelectNewDaldedor

        private void OnSelectedNewDaldedor(object ob, DaldedorEventArgs args)
        {
            // Stored for every operation type, even one that matches neither branch.
            _selectedDaldedor = args.DaldedorParameter;
            if (args.TypeParameter == OperationType.Add)
            {
                TryToAddDaldedorToTeam();
            }
            else if (args.TypeParameter == OperationType.Replace)
            {
                TryToReplaceDaldedorToTeam();
            }
        }



        #endregion

        #region PlayerEquipmentLogic - Add

        private void AddEquipCallBack(GameErrorCode gameErrorCode)
        {
            if (gameErrorCode != GameErrorCode.Ok)
            {
                string tips = GameManager.Instance.GetGameErrorCodeString(gameErrorCode);
                if (gameErrorCode == GameErrorCode.GameMoneyIsNotEnough)
                {
                    UIManager.Instance.ShowMessageBox("友情提示".@_(),
                        tips,
                        "购买".@_(),
                        "取消".@_(),
                        false,
                        false,
                        false,
                        () =>
                        {
                            StartCoroutine(UIManager.Instance.CoShowUI("UI_BuyGameMoney", this, null, false));
                        });
                }
                else
                {
                    Manager.ShowTipBox(tips, 2f);
                }
                return;
            }
            else
            {
                //向ClientApplication中添加
                int slot;
                // The item is added to the local inventory first; the slot number passed back is
                // not used below.
                PlayerEquipmentLogic.AddPlayerEquipment(
                    ClientApplication.Instance.CurrentPlayer.PlayerEquipmentInventory, _selectEquip, _selectEquip.Template.Part, out slot);

                // The item is written into _selectEquipSlotIndex, not into the slot mapped from
                // _selectEquip.Template.Part, so the two must agree or the icon lands in the wrong
                // cell.
                _itemEquipments[_selectEquipSlotIndex] = _selectEquip;

                _playerEquipItems[_selectEquipSlotIndex].UpdateItemData(_itemEquipments[_selectEquipSlotIndex]);

                // The built message goes only to the debug log.
                string message = "已穿上新装备: ".@_() + CommonUtility.GetEquipPartName(_selectEquip.Template.Part) + " " + _selectEquip.Template.Name;
                DebugLog.LogDebug(message);

                // Slot markers are recomputed after the new item is in place.
                CheckEquipSlotTip();

                List<PlayerEquipment> equips = new List<PlayerEquipment>();
                List<PlayerEquipment> equipsNew = new List<PlayerEquipment>();

                // The old list is empty here, so the attribute popups show the full stats of the
                // new item as gains, not the difference against whatever it replaced.
                equipsNew.Add(_selectEquip);

                StartCoroutine(ShowEquipChangedAttribute(equips, equipsNew));

            }
        }
        #endregion

        #region DaldedorLogic - AddDaldedorToTeam

        private void AddToTeamCallBack(GameErrorCode ret)
        {
            if (ret == GameErrorCode.Ok)
            {
                // The local team is updated first, and only then is the list rebuilt from it.
                GameManager.Instance.DaldedorLogic.AddDaldedorToTeam(_selectedDaldedor);
                GetDaldedorTeam();
                // After a successful add the new creature is last in the team list, so only that
                // cell needs new data.
                UpdateTeamItemByIndex(_teamDaldedors.Count - 1);
                // The cell that now holds the new creature loses its empty marker, and the
                // selection is reset to -1.
                _teamItems[_teamDaldedors.Count - 1].ShowEmptySlotTip(false);
                // Clears the selection, so a later replace has no slot until a cell is tapped
                // again.
                _selectedTeamSlot = -1;

                // The popup shows the new creature's whole fight value as a gain.
                uint fightValue = GetDaldedorFightValue(_selectedDaldedor);

                Manager.ShowAttributeChangeTipBox(string.Format("战斗力+{0}".@_(), fightValue), Color.white, 2f);
                // Redraws every cell and its empty-slot marker.
                CheckTeamEmptyTip();
            }
            else
            {
                // The add failure dialog shows the error text with confirm and cancel buttons.
                UIManager.Instance.ShowMessageBox("添加失败".@_(), GameManager.Instance.GetGameErrorCodeString(ret), "确定".@_(), "取消".@_(), true, true);
            }
        }

        private void TryToAddDaldedorToTeam()
        {
            // CanAddDaldedorToTeam takes no argument; the request is sent only when it returns Ok.
            GameErrorCode error = GameManager.Instance.DaldedorLogic.CanAddDaldedorToTeam();
            if (error == GameErrorCode.Ok)
            {
                StartCoroutine(GameManager.Instance.DaldedorLogic.CoSendAddDaldedorToTeam(_selectedDaldedor.Id, AddToTeamCallBack));
            }
            else
            {
                UIManager.Instance.ShowMessageBox("添加失败".@_(), GameManager.Instance.GetGameErrorCodeString(error), "确定".@_(), "取消".@_(), true, true);
            }
        }

        #endregion

        #region DaldedorLogic - ReplaceDaldedorInTeam

        private void ReplaceTeamCallBack(GameErrorCode ret)
        {
            if (ret == GameErrorCode.Ok)
            {
                // The outgoing creature's value must be read before the team list is rebuilt,
                // because after ReplaceDaldedor this slot holds the new one.
                uint oldFightValue = GetDaldedorFightValue(_teamDaldedors[_selectedTeamSlot]);
                // Rebuilt first so ReplaceDaldedor works on a list that matches the player's
                // current team, then rebuilt again so _teamDaldedors reflects the swap.
                GetDaldedorTeam();

                // ReplaceDaldedor gets the selected slot, the rebuilt team list and the new
                // creature.
                GameManager.Instance.DaldedorLogic.ReplaceDaldedor((byte)_selectedTeamSlot, _teamDaldedors, _selectedDaldedor);

                GetDaldedorTeam();
                UpdateTeamItemByIndex(_selectedTeamSlot);
                // The detail page switches to the new creature before it is redrawn.
                _currentDaldedor = _selectedDaldedor;

                UpdateDaldedorInfo();

                Manager.ShowTipBox("成功替换上阵".@_(), 2f);

                UpdateEvolveBtnText();

                uint newFightValue = GetDaldedorFightValue(_selectedDaldedor);
                // Both values are uint; the difference is taken as uint and cast to int, so a loss
                // wraps and comes back negative. For example 800 - 1000 gives -200, shown as
                // "-200".
                int fightValueChange = (int)(newFightValue - oldFightValue);
                // A change of exactly zero takes the minus branch and is shown as "-0".
                if (fightValueChange > 0)
                {
                    Manager.ShowAttributeChangeTipBox(string.Format("战斗力+{0}".@_(), fightValueChange), Color.white, 2f);
                }
                else
                {
                    Manager.ShowAttributeChangeTipBox(string.Format("战斗力-{0}".@_(), -fightValueChange), Color.white, 2f);
                }
            }
            else
            {
                string tips = GameManager.Instance.GetGameErrorCodeString(ret);
                Manager.ShowTipBox(tips, 2f);
            }
        }

        private void TryToReplaceDaldedorToTeam()
        {
            // The slot comes from _selectedTeamSlot, the team slot of the creature shown.
            StartCoroutine(GameManager.Instance.DaldedorLogic.CoSendReplaceDaldedor((byte)_selectedTeamSlot, _selectedDaldedor.Id, ReplaceTeamCallBack));
        }

        #endregion

        private uint GetDaldedorFightValue(Entity.Daldedor daldedor)
        {
            // Attributes are computed first and then turned into one fight point.
            DaldedorAttribute attr = GameManager.Instance.DaldedorLogic.CalculateDaldedorFightAttribute(daldedor);
            return GameManager.Instance.DaldedorLogic.GetFightPoint(daldedor, attr);
        }

        /// <summary>
        /// Filled by OnClickBtnAutoDress and read by UpdateItemAfterAutoDress.
        /// </summary>
        private List<PlayerEquipment> _oldPlayerEquipments = new List<PlayerEquipment>();

        /// <summary>
        /// Shows one popup per changed attribute, 0.1 seconds apart; gains are green with a plus
        /// sign, losses red, where the value already carries the minus sign.
        /// </summary>
        private IEnumerator ShowEquipChangedAttribute(List<PlayerEquipment> equipmentOld, List<PlayerEquipment> equipmentNew)
        {
            // The dictionary maps each changed attribute name to its signed difference.
            Dictionary<string, long> data = GameLogic.PlayerEquipmentLogic.GetEquipmentDiffAttributes(equipmentOld, equipmentNew);
            foreach (KeyValuePair<string, long> tmp in data)
            {
                // A value of exactly zero takes the red branch.
                if (tmp.Value > 0)
                {
                    // For example, a value of 15 for a key shows that key followed by "+15" in
                    // green, and -8 shows that key followed by "-8" in red.
                    Manager.ShowAttributeChangeTipBox(tmp.Key + "+" + tmp.Value, Color.green, 2f);
                }
                else
                {
                    Manager.ShowAttributeChangeTipBox(tmp.Key + tmp.Value, Color.red, 2f);
                }
                // Each popup waits 0.1 seconds before the next one starts.
                yield return new WaitForSeconds(0.1f);
            }
        }

        
    }
}
