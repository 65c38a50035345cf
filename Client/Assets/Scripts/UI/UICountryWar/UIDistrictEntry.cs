/*
 * Draws the status overlays for one district on the country-war map and handles clicks on it.
 * After SetInstanceScript has stored the owning map script and found the base sprite, each
 * UpdateData call destroys the previous overlays and rebuilds them. The new overlays depend on the
 * global war phase, on this district's fight or vote state and on its zone type. Clicks branch on
 * the same war phase: they open the district detail view, ask the player to confirm a vote, or
 * show a short tip. A confirmed vote runs through CoVote, which on success asks the map script to
 * refresh.
 */
using System;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIDistrictEntry : ExtendedMonoBehaviour
    {
        private UICountryWar _instanceScript;
        private UISprite _sprDistrict;
        private UISprite _sprFight;
        private UISprite _sprBunker;
        private UISprite _sprMonster;
        private UISprite _sprHq;
        private UISprite _sprVote;
        private UISprite _sprCalculate;
        private UISprite _sprFightAttackDefend;
        private DistrictInfo _districtInfo;

        /// <summary>
        /// Must run before UpdateData: it supplies the prefabs read through _instanceScript and the
        /// base sprite that UpdateData tints without a null check.
        /// </summary>
        internal void SetInstanceScript(UICountryWar script)
        {
            _instanceScript = script;
            _sprDistrict = gameObject.transform.FindChild("sprDistrict").GetComponent<UISprite>();
        }

        /// <summary>
        /// A null argument returns before anything is cleared, so the previous overlays stay on
        /// screen while the stored info becomes null.
        /// </summary>
        internal void UpdateData(DistrictInfo districtInfo)
        {
            _districtInfo = districtInfo;

            if (_districtInfo == null) return;
            _sprDistrict.color = _districtInfo.DistrictForceType == ForceType.BlueArmy ? _blueColor : _redColor;
            // Clears the last call's overlays so that repeated updates do not stack clones.
            // _sprFightAttackDefend is not listed because it is a child of _sprFight and goes with
            // it. The fields themselves keep pointing at the destroyed components. A later call
            // skips them because Unity's equality treats destroyed objects as null.
            ImmediateDestroyInitiatedGameObject(_sprFight, _sprBunker, _sprMonster, _sprHq, _sprVote, _sprCalculate);
            switch (GameManager.Instance.CountryWarLogic.WarStateType)
            {
                case WarStateType.Fighting:
                    if (_districtInfo.IsFighting)
                    {
                        // Only the values 0, 1 and 2 are handled: 0 or 1 shows the owner's flag, 2
                        // shows the battle icon, and any other value adds no fight overlay.
                        var fightWinLose = _districtInfo.GetFightWinLose();
                        if (fightWinLose == 0 || fightWinLose == 1)
                        {
                            _sprCalculate = InitiateSprite(_instanceScript.PfbSprCalculate);
                            SetSpriteName(_sprCalculate, _districtInfo.DistrictForceType == ForceType.BlueArmy
                                                             ? "flag_b"
                                                             : "flag_r");
                        }
                        else if (fightWinLose == 2)
                        {
                            _sprFight = InitiateSprite(_instanceScript.PfbSprBattle);
                            _sprFightAttackDefend = _sprFight.transform.FindChild("sprAttackDefend")
                                                             .GetComponent<UISprite>();
                            // The icon is chosen from the viewer's side: a district the player's
                            // own force holds shows defend, any other shows attack.
                            SetSpriteName(_sprFightAttackDefend,
                                          _districtInfo.DistrictForceType ==
                                          GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType
                                              ? "battle_defend"
                                              : "battle_attack");
                        }
                    }
                    break;
                case WarStateType.Voting:
                    switch (_districtInfo.EnmVoteState)
                    {
                        case DistrictInfo.VoteState.None:
                            break;
                        case DistrictInfo.VoteState.Voting:
                            _sprVote = InitiateSprite(_instanceScript.PfbSprVote);
                            // Unlike the fight icon, the text and tint here follow the player's
                            // force, not the district owner. The attack icon appears when the
                            // player's force is the attacker, and the tint is blue for BlueArmy
                            // players and red otherwise.
                            SetSpriteName(_sprVote,
                                          GameManager.Instance.CountryWarLogic.AttackerType ==
                                          GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType
                                              ? "vote_attack"
                                              : "vote_defend");
                            _sprVote.color = GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType ==
                                             ForceType.BlueArmy
                                                 ? _blueColor
                                                 : _redColor;
                            // Only districts still open for voting get a ping-pong scale pulse
                            // between 0.8 and 1.2. Voted districts reuse the same sprite setup
                            // below without the tween.
                            CommonUtility.AddTweenScale(_sprVote.gameObject, new UnityEngine.Vector3(0.8f, 0.8f, 0.8f),
                                                        new UnityEngine.Vector3(1.2f, 1.2f, 1.2f), 0f, 0.5f,
                                                        UITweener.Style.PingPong);
                            break;
                        case DistrictInfo.VoteState.Voted:
                            _sprVote = InitiateSprite(_instanceScript.PfbSprVote);
                            SetSpriteName(_sprVote,
                                          GameManager.Instance.CountryWarLogic.AttackerType ==
                                          GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType
                                              ? "vote_attack"
                                              : "vote_defend");
                            _sprVote.color = GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType ==
                                             ForceType.BlueArmy
                                                 ? _blueColor
                                                 : _redColor;
                            break;
                        default:
                            // An unknown vote state throws, which stops the zone overlay below
                            // from being built.
                            throw new ArgumentOutOfRangeException();
                    }
                    break;
                case WarStateType.Calculating:
                    if (_districtInfo.IsFighting)
                    {
                        // During calculation any district still marked as fighting shows its
                        // owner's flag, whatever its win/lose value.
                        _sprCalculate = InitiateSprite(_instanceScript.PfbSprCalculate);
                        SetSpriteName(_sprCalculate, _districtInfo.DistrictForceType == ForceType.BlueArmy
                                                         ? "flag_b"
                                                         : "flag_r");
                    }
                    break;
                case WarStateType.Closed:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Zone icons are added in every war phase, on top of any phase overlay built above.
            switch (_districtInfo.DistrictTemplate.Type)
            {
                case ZoneType.InitialFightZone:
                    break;
                case ZoneType.NormalZone:
                    break;
                case ZoneType.MonsterZone:
                    _sprMonster = InitiateSprite(_instanceScript.PfbSprMonster);
                    SetSpriteName(_sprMonster, "monster");
                    GrayMonsterBunkerWhenZoneLose(_sprMonster);
                    break;
                case ZoneType.FortZone:
                    _sprBunker = InitiateSprite(_instanceScript.PfbSprBunker);
                    SetSpriteName(_sprBunker, "bunker");
                    GrayMonsterBunkerWhenZoneLose(_sprBunker);
                    break;
                case ZoneType.CapitalZone:
                    _sprHq = InitiateSprite(_instanceScript.PfbSprHq);
                    // The HQ icon follows the template's initial force, so it keeps its colour
                    // even when the district changes hands.
                    SetSpriteName(_sprHq,
                                  _districtInfo.DistrictTemplate.InitialForce == ForceType.BlueArmy ? "HQ_b" : "HQ_r");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Each slot in the params array is nulled after destruction, but the array is a fresh copy
        /// made for the call, so the caller's fields are left unchanged.
        /// </summary>
        private void ImmediateDestroyInitiatedGameObject(params UISprite[] sprDatas)
        {
            for (var i = 0; i < sprDatas.Length; i++)
            {
                if (sprDatas[i] != null)
                {
                    DestroyImmediate(sprDatas[i].gameObject);
                    sprDatas[i] = null;
                }
            }
        }

        /// <summary>
        /// The clone is parented to this entry and reset to unit scale at the local origin. All
        /// overlays therefore sit centred on the district sprite. If the cast fails the method
        /// returns null, and SetSpriteName tolerates that.
        /// </summary>
        private UISprite InitiateSprite(UISprite sprPfb)
        {
            var clone = Instantiate(sprPfb) as UISprite;
            if (clone != null)
            {
                clone.transform.parent = transform;
                clone.transform.localScale = UnityEngine.Vector3.one;
                clone.transform.localPosition = UnityEngine.Vector3.zero;
            }
            return clone;
        }

        private void SetSpriteName(UISprite sprData, string spriteName)
        {
            if (sprData != null)
            {
                sprData.spriteName = spriteName;
            }
        }

        /// <summary>
        /// Compares current ownership with the template's initial force. For example, a fort that
        /// started BlueArmy and is now held by RedArmy gets plain white, which leaves the sprite
        /// untinted. While it is still held by BlueArmy it is tinted with _blueColor.
        /// </summary>
        private void GrayMonsterBunkerWhenZoneLose(UISprite sprData)
        {
            if (sprData != null)
            {
                if (_districtInfo.DistrictForceType != _districtInfo.DistrictTemplate.InitialForce)
                {
                    sprData.color = UnityEngine.Color.white;
                }
                else
                {
                    sprData.color = _districtInfo.DistrictTemplate.InitialForce == ForceType.BlueArmy
                                        ? _blueColor
                                        : _redColor;
                }
            }
        }

        /// <summary>
        /// Invoked by NGUI's click message on this GameObject. It reads _districtInfo, so
        /// UpdateData must already have supplied a district.
        /// </summary>
        private void OnClick()
        {
            switch (GameManager.Instance.CountryWarLogic.WarStateType)
            {
                case WarStateType.Fighting:
                    StartCoroutine(UIManager.Instance.CoShowUI("UI_DistrictInfo", _instanceScript,
                                                               new SimpleIntUIParameter
                                                                   {
                                                                       Value = _districtInfo.DistrictId
                                                                   }));
                    break;
                case WarStateType.Voting:
                    // Once the player has voted on two districts, clicking any district only opens
                    // its details, so no further vote can be started.
                    if (GameManager.Instance.CountryWarLogic.IsVotedTwoDistrict())
                    {
                        StartCoroutine(UIManager.Instance.CoShowUI("UI_DistrictInfo", _instanceScript,
                                                                   new SimpleIntUIParameter
                                                                       {
                                                                           Value = _districtInfo.DistrictId
                                                                       }));
                    }
                    else if (_districtInfo.EnmVoteState == DistrictInfo.VoteState.Voting)
                    {
                        if (GameManager.Instance.CountryWarLogic.MyWarriorInfo.ForceType ==
                            GameManager.Instance.CountryWarLogic.AttackerType)
                        {
                            UIManager.Instance.ShowMessageBox(_("攻击命令"),
                                                              string.Format(_("确定要攻打第{0}区吗？"),
                                                                            _districtInfo.DistrictId), _("确定"), _("取消"),
                                                              confirmAction: ConfirmVote);
                        }
                        else
                        {
                            UIManager.Instance.ShowMessageBox(_("防御命令"),
                                                              string.Format(_("确定要防守第{0}区吗？"),
                                                                            _districtInfo.DistrictId), _("确定"), _("取消"),
                                                              confirmAction: ConfirmVote);
                        }
                    }
                    else
                    {
                        // Reached while fewer than two votes are cast and this district is not
                        // open for voting. The tip tells the player to vote on the border
                        // districts first.
                        UIManager.Instance.ShowTipBox(_("请先对两个边界战区投票"), 2);
                    }
                    break;
                case WarStateType.Calculating:
                    UIManager.Instance.ShowTipBox(_("结算中"), 2);
                    break;
                case WarStateType.Closed:
                    UIManager.Instance.ShowTipBox(_("国战已结束"), 2);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The confirm callback cannot yield, so it starts CoVote as a coroutine on this entry.
        /// </summary>
        private void ConfirmVote()
        {
            StartCoroutine(CoVote());
        }

        private IEnumerator CoVote()
        {
            // Wraps the war logic's vote coroutine so that its GameErrorCode result can be read
            // from ReturnValue after ActualCoroutine finishes.
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoVote(_districtInfo));
            yield return co.ActualCoroutine;
            // Any code other than Ok is shown as its localized error string, and the map is not
            // refreshed. Success shows a confirmation tip and asks the owning map script to redraw
            // through UpdateMapData.
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                UIManager.Instance.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(co.ReturnValue), 2);
            }
            else
            {
                UIManager.Instance.ShowTipBox(string.Format(_("已投票")), 2);
                _instanceScript.UpdateMapData();
            }
        }

        /// <summary>
        /// Colour channels are given as 0–255 values and divided by 255f into Unity's 0–1 range.
        /// For example, 132/255f ≈ 0.518 gives an orange red. These tints are shared by the base
        /// sprite, the vote icons and the monster and fort icons.
        /// </summary>
        private readonly UnityEngine.Color _redColor = new UnityEngine.Color(255 / 255f, 132 / 255f, 0 / 255f);
        private readonly UnityEngine.Color _blueColor = new UnityEngine.Color(0 / 255f, 160 / 255f, 255 / 255f);
    }
}
