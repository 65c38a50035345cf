/*
 * Renders one row of the guild member list and reports the user's choices on it back to its owner
 * through two callbacks. The owner calls InitializeComponents once, attaches PositionChangeClicked
 * and SelectionChanged afterwards (initialization clears them), then calls SetData for each
 * member. A row click either opens the player's details or flips the selection toggle, depending
 * on whether the row is in kick-capable selection mode. The shared _dontSendSelectEvent flag keeps
 * toggle changes made by the code itself from being reported as user selections.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Assets.Scripts.UI.Guild
{
    public class GuildMemberListItem : ExtendedMonoBehaviour
    {
        private UILabel _lblLevel;
        private UILabel _lblBP;
        private UILabel _lblDonation;
        private UILabel _lblName;
        private UILabel _lblPosistion;
        private UIToggle _tglSelected;
        private UIButton _btnPromote;
        private UIButton _btnRevoke;
        private UnityEngine.GameObject _positionChangeButtons;
        private bool _isSelectionMode;
        private bool _isPositionChangeMode;
        private Guid _playerId;
        private bool _canKicked;
        private bool _canPromote;
        private bool _canRevoke;
        public Action<Guid, bool> PositionChangeClicked;
        public Action<Guid, bool> SelectionChanged;
        /// <summary>
        /// While true, OnSelectionChanged swallows toggle changes. It is set around every
        /// assignment to the toggle's value made by code, so only user-driven changes reach
        /// SelectionChanged.
        /// </summary>
        private bool _dontSendSelectEvent;
        private BasePlayer _player;
        private UIBase _parent;

        /// <summary>
        /// Must run before SetData, since SetData and the mode methods dereference the labels,
        /// toggle and buttons looked up here.
        /// </summary>
        public void InitializeComponents(UIBase parent)
        {
            _parent = parent;
            _dontSendSelectEvent = true;
            
            // Both callbacks are reset, so any handlers attached before this call are lost.
            PositionChangeClicked = null;
            SelectionChanged = null;
            _lblLevel = transform.Find("lblLevel").GetComponent<UILabel>();
            _lblBP = transform.Find("lblBattlePower").GetComponent<UILabel>();
            _lblDonation = transform.Find("lblDonation").GetComponent<UILabel>();
            _lblName = transform.Find("lblName").GetComponent<UILabel>();
            _lblPosistion = transform.Find("lblPosition").GetComponent<UILabel>();
            _tglSelected = transform.Find("Toggle").GetComponent<UIToggle>();
            _tglSelected.onChange.Add(new EventDelegate(OnSelectionChanged));

            _positionChangeButtons = transform.Find("PositionChange").gameObject;
            _btnPromote = transform.Find("PositionChange/btnPromote").GetComponent<UIButton>();
            _btnRevoke = transform.Find("PositionChange/btnRevoke").GetComponent<UIButton>();

            _btnPromote.onClick.Clear();
            _btnRevoke.onClick.Clear();

            _btnPromote.onClick.Add(new EventDelegate(OnPromoteClicked));
            _btnRevoke.onClick.Add(new EventDelegate(OnRevokeClicked));

            // Replaces rather than adds the row's click handler, so calling this again does not
            // stack OnClicked.
            GetComponent<UIEventListener>().onClick = OnClicked;

            _tglSelected.value = false;
            _dontSendSelectEvent = false;
        }

        public void OnRevokeClicked()
        {
            OnPositionChangeClicked(false);
        }

        public void OnPromoteClicked()
        {
            OnPositionChangeClicked(true);
        }

        /// <summary>
        /// Sets the permission flags before calling SelectionMode and PositionChangeMode, because
        /// both read them.
        /// </summary>
        public void SetData(BasePlayer player, GuildOperations.Positions position, bool selected, bool selectionMode,
            bool positionChangeMode, bool canKicked, bool canPromote, bool canRevoke, bool singleSelectionMode)
        {
            _dontSendSelectEvent = true;
            _canKicked = canKicked;
            _canPromote = canPromote;
            _canRevoke = canRevoke;
            _player = player;
            _tglSelected.gameObject.SetActive(true);
            // A non-zero toggle group makes rows in that group exclusive, like radio buttons;
            // group 0 lets several rows be checked at once. optionCanBeNone allows every row in
            // the group to be unchecked.
            _tglSelected.group = singleSelectionMode ? 1 : 0;
            _tglSelected.optionCanBeNone = true;
            // In single-selection mode the toggle only appears for members who can be kicked. For
            // example, singleSelectionMode true with canKicked false passes false here and hides
            // the toggle.
            SelectionMode(selectionMode && (!singleSelectionMode || _canKicked));
            // Assigned after SelectionMode, so the caller's selected value stands even though
            // SelectionMode(false) forced the toggle off.
            _tglSelected.value = selected;
            PositionChangeMode(positionChangeMode);
            
            _lblLevel.text = string.Format("Lv.{0}", player.Level);
            _lblBP.text = string.Format("{0}", player.TotalFightPoint);
            _lblDonation.text = string.Format("{0}", player.GuildContribution);
            _lblName.text = string.Format("{0}", player.Name);
            _lblPosistion.text = string.Format("{0}", GetGuildPositionName(position));

            // The id is stored last, so events raised later carry this member's id.
            _playerId = player.Id;
            _dontSendSelectEvent = false;
        }

        /// <summary>
        /// Reads _canPromote and _canRevoke from the last SetData, so calling it before SetData
        /// shows neither button. Turning the mode off hides only the parent container.
        /// </summary>
        public void PositionChangeMode(bool on)
        {
            _isPositionChangeMode = on;
            _positionChangeButtons.SetActive(on);
            if (on)
            {
                _btnPromote.gameObject.SetActive(true);
                _btnRevoke.gameObject.SetActive(true);

                _btnPromote.gameObject.SetActive(_canPromote);
                _btnRevoke.gameObject.SetActive(_canRevoke);
            }
            
        }

        public void SelectionMode(bool on)
        {
            _isSelectionMode = on;
            // The previous flag value is restored rather than cleared. When called from SetData,
            // suppression therefore stays on until SetData finishes.
            var wasSuppressed = _dontSendSelectEvent;
            _dontSendSelectEvent = true;
            if (!on)
            {
                _tglSelected.value = false;
            }
            _dontSendSelectEvent = wasSuppressed;
            _tglSelected.gameObject.SetActive(on);
        }

        string GetGuildPositionName(GuildOperations.Positions position)
        {
            switch (position)
            {
                    case GuildOperations.Positions.AssistLeader : return _("副团长");
                    case GuildOperations.Positions.Leader : return _("团长");
                    default : return _("团员");
            }
        }

        void OnClicked(UnityEngine.GameObject go)
        {
            // Selection by row click only applies when the member can be kicked and the toggle is
            // shown; every other click opens the read-only detail view.
            if (!_canKicked || !_isSelectionMode)
            {
                var parameter = new ViewPlayerDetailParameter
                {
                    Player = _player,
                    IsInBlackList = ClientApplication.Instance.CurrentPlayer.Blacklist.Contains(_player.Id),
                    IsOnline =
                        _player.IsOnline(
                            GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime()),
                    
                    IsSelf = ClientApplication.Instance.CurrentPlayer.Id == _player.Id,
                    IsViewAttackInfo = true,
                };

                StartCoroutine(UIManager.Instance.CoShowUI("UI_ViewPlayerDetails", _parent, parameter, false));
            }
            else
            {
                // Flipping the value fires the toggle's onChange, which raises SelectionChanged
                // through OnSelectionChanged.
                _tglSelected.value = !_tglSelected.value;
            }
        }

        private void OnPositionChangeClicked(bool promote)
        {
            // Promote and revoke clicks are ignored unless the row is in position-change mode.
            if (!_isPositionChangeMode)
            {
                return;
            }

            var handler = PositionChangeClicked;
            if (handler != null)
            {
                handler(_playerId, promote);
            }
        }

        private void OnSelectionChanged()
        {
            if (_dontSendSelectEvent)
            {
                return;
            }

            var handler = SelectionChanged;
            if (handler != null)
            {
                handler(_playerId, _tglSelected.value);
            }
        }
    }
}
