/*
 * Handles the client's player-level actions: loading and choosing a role at login, creating a
 * role, redeeming codes, reporting tutorial and avatar changes, and reading cached templates for
 * random names, the gallery, recharge offers and VIP tiers. Most network actions follow one
 * pattern: start a typed coroutine on Network.Player, wait on its ActualCoroutine, pass
 * ReturnValue to ProcessGameErrorCode, then change the application state or call the caller's
 * callback. Init must run before GetRandomPlayerName, because it fills the name lists. OnRedeem
 * and UpLoadAvatarIconResponse store values that CoRedeemCode and CoSendSaveAvatarPlayerInfo later
 * hand to their callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class PlayerOperations : OperationsBase
    {
        public string AnnounceText = "";
        /// <summary>
        /// Filled once in Init from the template cache; GetRandomPlayerName picks one entry from it
        /// at random.
        /// </summary>
        private List<PlayerNamePrefixTemplate> _prefixList;

        /// <summary>
        /// Postfixes are kept in two lists split by gender, so a random name always pairs the
        /// prefix with a postfix of the requested gender.
        /// </summary>
        private List<PlayerNamePostfixTemplate> _malePostfixList;
        private List<PlayerNamePostfixTemplate> _femalePostfixList;
        /// <summary>
        /// Holds whatever OnRedeem last stored and is null until OnRedeem first runs; CoRedeemCode
        /// reports this value with the result code.
        /// </summary>
        private string _redeemMessage;

        /// <summary>
        /// 实际是保存后的时间
        /// </summary>
        private DateTime UpLoadAvatarIconTime;


        internal PlayerOperator SharedPlayerOperator { get; set; }
        /// <summary>
        /// Read by CoListPlayer after the role list request; a null value is treated the same as an
        /// empty list.
        /// </summary>
        internal PlayerEntitiesInServer Players { get; set; }
        /// <summary>
        /// Queried by serial number in CoGetGallery to mark which gallery entries are owned.
        /// </summary>
        internal GalleryEntity Gallery { get; set; }

        public bool IsNewPlayer { get; set; }

        /// <summary>
        /// Loads all three name lists from the template cache. The postfix filter keeps only Male
        /// or Female entries, so a postfix template with any other gender value is in neither list.
        /// IsNewPlayer is reset to false here.
        /// </summary>
        internal override void Init()
        {
            base.Init();
            _prefixList = TemplateManager.Instance.FindTemplateFromCache<PlayerNamePrefixTemplate>().ToList();
            _malePostfixList = TemplateManager.Instance.FindTemplateFromCache<PlayerNamePostfixTemplate>()
                .Where(x => x.Gender == GenderTypes.Male).ToList();
            _femalePostfixList = TemplateManager.Instance.FindTemplateFromCache<PlayerNamePostfixTemplate>()
                .Where(x => x.Gender == GenderTypes.Female).ToList();
            IsNewPlayer = false;
        }

        /// <summary>
        /// Fire-and-forget: there is no callback, and CoListPlayer reports its outcome by changing
        /// the application state.
        /// </summary>
        internal void GetPlayerList()
        {
            StartCoroutine(CoListPlayer());
        }
        /// <summary>
        /// The callback gets the result code and the gallery list; the list is empty when the code
        /// is not Ok.
        /// </summary>
        public void GetGallery(Action<GameErrorCode, List<KeyValuePairClass<GalleryTemplate, bool>>> callback)
        {
            StartCoroutine(CoGetGallery(callback));
        }
        public void RedeemCode(string code, Action<GameErrorCode, string> callback)
        {
            StartCoroutine(CoRedeemCode(code, callback));
        }

        /// <summary>
        /// Only stores the message; CoRedeemCode reads it once its request finishes.
        /// </summary>
        internal void OnRedeem(ExChangeCdKeyResponse response)
        {
            _redeemMessage = response.ErrorString;
        }

        /// <summary>
        /// Unlike create and select, the callback runs on success and on failure, and it always
        /// receives the message field as well as the code.
        /// </summary>
        private IEnumerator CoRedeemCode(string code, Action<GameErrorCode, string> callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoRedeemCode(code));
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (callback != null)
                callback(cor.ReturnValue, _redeemMessage);
        }

        internal void UpdatePlayerStatus()
        {
            StartCoroutine(CoUpdatePlayerStatus());
        }

        /// <summary>
        /// Waits on the network coroutine but does not pass any result to ProcessGameErrorCode.
        /// </summary>
        private IEnumerator CoUpdatePlayerStatus()
        {
            yield return StartCoroutine(Network.Player.CoUpdatePlayerStatus());
        }

        /// <summary>
        /// Random.Next(count) returns a value from 0 to count minus 1, so the index is always valid
        /// while the list is non-empty. For example, with 3 prefixes Next(3) yields 0, 1 or 2. An
        /// empty list makes Next(0) return 0, and indexing the empty list then throws.
        /// </summary>
        public string GetRandomPlayerName(bool isMale)
        {
            var ran = new System.Random();
            var prefix = _prefixList[ran.Next(_prefixList.Count)].Name;
            var postfix = isMale
                ? _malePostfixList[ran.Next(_malePostfixList.Count)].Name
                : _femalePostfixList[ran.Next(_femalePostfixList.Count)].Name;
            return prefix + postfix;
        }

        /// <summary>
        /// Delegates to PlayerNameChecker and returns its code unchanged, with no network call.
        /// </summary>
        public GameErrorCode IsRoleNameValid(string roleName)
        {
            return PlayerNameChecker.ValidatePlayeName(roleName);
        }

        public void SelectPlayer(Guid playerId, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoSelectPlayer(playerId, callback));
        }

        /// <summary>
        /// The level is read before and after the experience is added, so the level-changed event
        /// fires only when the call raised the current player's level. The experience event fires
        /// every time. The out values are not used, and the method always returns Ok.
        /// </summary>
        public GameErrorCode LevelUp(uint exp)
        {
            var level = Client.CurrentPlayer.Level;
            uint outExp;
            byte gainLevel;
            int upLevel;
            // Uses the operator reached through GameManager.Instance.PlayerLogic, not this
            // instance's SharedPlayerOperator property.
            GameManager.Instance.PlayerLogic.SharedPlayerOperator.IncreasePlayerExperince(exp, out outExp, out gainLevel, out upLevel);
            if (Client.CurrentPlayer.Level != level)
                EventSenders.LogicEventHolder.OnPlayerLevelChanged();
            EventSenders.LogicEventHolder.OnPlayerExpChanged();
            return GameErrorCode.Ok;

        }

        public void CreatePlayer(string playerName, string templateId, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoCreatePlayer(playerName, templateId, callback));
        }

        /// <summary>
        /// On Ok the state moves to MainMenu and the callback is not called; the callback runs only
        /// when creation fails.
        /// </summary>
        private IEnumerator CoCreatePlayer(string playerName, string templateId, Action<GameErrorCode> callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoCreatePlayer(playerName, templateId));
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                Client.SetApplicationState(ApplicationState.MainMenu);
            }
            else if (callback != null)
                callback(cor.ReturnValue);
        }

        /// <summary>
        /// 自动战斗的奖励处理
        /// 功能与GameLogicRewardOperator相同，重写了GameLogicRewardOperator类（客户端表现层），针对自动战斗
        /// </summary>
        internal void ProcessAutoFightTrophy(ExpAndLevel exp, PlayerAddGameMoney money)
        {
            // Money is replaced with the server's total, not added to.
            LevelUp(exp.AddExp);
            Client.CurrentPlayer.GameMoney = money.GameMoney;
        }

        /// <summary>
        /// 是否能够显示技能可学习和已升级提示
        /// </summary>
        /// <returns></returns>
        public bool CanShowSkillLearnTip()
        {
            // PlayerPrefs.GetInt returns 0 when the key is missing, so before SaveSkillTip has
            // ever run, any skill whose level limit is at or below the current level counts.
            var lastLv = PlayerPrefs.GetInt("SkillRedTip_LastViewPlayerLevel");
            string templateId = Client.CurrentPlayer.TemplateId;
            var template =
                TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>(templateId);
            var cacheSkillDic =
                template.LevelLimitOfSkill;
            foreach (var a in cacheSkillDic.Values)
            {
                // A skill counts only if its limit lies above the last viewed level and at or
                // below the current level. Example: last viewed 5, limits {3, 6, 10}, current
                // level 8 gives true through 6.
                if (lastLv < a && a <= Client.CurrentPlayer.Level)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 保存技能的小红点播放记录
        /// </summary>
        public void SaveSkillTip()
        {
            // Storing the current level means CanShowSkillLearnTip only counts limits reached
            // after this point; the event lets listeners refresh the tip.
            PlayerPrefs.SetInt("SkillRedTip_LastViewPlayerLevel", Client.CurrentPlayer.Level);
            EventSenders.LogicEventHolder.OnPlayerSkillRedTipChanged();
        }


        /// <summary>
        /// 存在优于目前部位装备
        /// </summary>
        /// <param name="part">部位</param>
        /// <returns></returns>
        public bool ExistBetterEquip(PlayerEquipmentPart part)
        {
            // With nothing equipped in the part, any unequipped item for that part counts. With an
            // item equipped, an unequipped item must have a strictly higher BaseFightPoint.
            // Example: equipped 120, spares 120 and 150 gives true through the 150 item only.
            var cachePlayerEquipDic = Client.CurrentPlayer.PlayerEquipments;
            var dic = Client.CurrentPlayer.PlayerEquipmentInventory.Equipments;
            if (!cachePlayerEquipDic.ContainsKey(part))
            {
                foreach (var equip in dic.Values)
                {
                    if (equip.Template.Part == part && equip.IsEquipped == false)
                        return true;
                }
            }
            else
            {
                bool hasBetter = false;
                var ownEquip = cachePlayerEquipDic[part];
                foreach (var equip in dic.Values)
                {
                    if (equip.Template.Part == part && equip.IsEquipped == false &&
                        equip.BaseFightPoint > ownEquip.BaseFightPoint)
                    {
                        hasBetter = true;
                        break;
                    }
                }
                return hasBetter;
            }
            // Reached only from the empty-slot branch when no unequipped item matches the part.
            return false;
        }

        public uint GetUnTeamedDaldedorNum()
        {
            // The count goes negative if FightDaldedors outnumber the inventory, and the uint cast
            // then wraps to a huge value. The result relies on every team member also being in the
            // inventory.
            return (uint)(Client.CurrentPlayer.DaldedorInventory.Daldedors.Count - Client.CurrentPlayer.FightDaldedors.Count);
        }

        /// <summary>
        /// The slot is open once the player's level reaches the unlock level from the shared
        /// operator. Example: unlock level 10 and player level 10 gives true.
        /// </summary>
        public bool IsTeamSlotUnLocked(byte slotIndex)
        {
            var playerOperator = GameManager.Instance.PlayerLogic.SharedPlayerOperator;
            var playerLevel = Client.CurrentPlayer.Level;
            var unLockDit = playerOperator.GetSlotCountLevelLimited(slotIndex);
            return (unLockDit <= playerLevel);
        }

        /// <summary>
        /// On Ok, every gallery template is sorted by SerialNumber in ascending order and paired
        /// with whether Gallery has that serial's flag set.
        /// </summary>
        private IEnumerator CoGetGallery(Action<GameErrorCode, List<KeyValuePairClass<GalleryTemplate, bool>>> callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoGetGallery());
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);

            var infoList = new List<KeyValuePairClass<GalleryTemplate, bool>>();

            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                // ToList makes a new list, so the sort below does not reorder the template cache.
                var list = TemplateManager.Instance.FindTemplateFromCache<GalleryTemplate>().ToList();
                list.Sort((x, y) =>
                {
                    if (x.SerialNumber > y.SerialNumber) return 1;
                    else if (x.SerialNumber < y.SerialNumber)
                        return -1;
                    else return 0;
                });
                foreach (var lf in list)
                    infoList.Add(new KeyValuePairClass<GalleryTemplate, bool>(lf, Gallery.HasFlag(lf.SerialNumber)));
            }
            if (callback != null)
                callback(cor.ReturnValue, infoList);
        }

        /// <summary>
        /// After a successful list request and the announcement fetch, the branch depends on the
        /// role count: no roles leads to role creation, or back to login if the server refuses new
        /// users; one role is selected automatically; several roles lead to the combine-role state.
        /// </summary>
        private IEnumerator CoListPlayer()
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoGetPlayerList());
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                // The server's announcement comes with the roles; the main menu shows it.
                yield return StartCoroutine(Network.Player.CoGetServerAnnouncement());
                if (Players == null || Players.Players.Count == 0)
                {
                    //不允许新用户登录
                    if (Network.IsCurrentServerAllowNewUserConnect == false)
                    {
                        // Returns to the login state and shows a message box, so no role can be
                        // created on this server.
                        ClientApplication.Instance.SetApplicationState(ApplicationState.Login);
                        UIManager.Instance.ShowMessageBox(ExtendedMonoBehaviour._("错误"), ExtendedMonoBehaviour._("当前服务器爆满，请选择其他服务器"), ExtendedMonoBehaviour._("确定"), "", true, true, false, null, null);
                    }
                    else
                        Client.SetApplicationState(ApplicationState.CreatePlayer);
                }
                else if (Players.Players.Count == 1)
                {
                    var player = Players.Players[0];
                    // Selected without a callback, so a failure surfaces only through
                    // ProcessGameErrorCode and the state stays unchanged.
                    yield return StartCoroutine(CoSelectPlayer(player.PlayerId, null));
                }
                else if (Players.Players.Count > 1)//合区账户
                {
                    // Each entity is wrapped in a PlayerSimpleInfo, and the list is published
                    // through OnCombineRole before the state changes to CombineRole.
                    List<PlayerSimpleInfo> players = new List<PlayerSimpleInfo>();
                    foreach (var entity in Players.Players)
                    {
                        players.Add(new PlayerSimpleInfo(entity));
                    }
                    EventSenders.LogicEventHolder.OnCombineRole(players);
                    Client.SetApplicationState(ApplicationState.CombineRole);
                }
            }
        }

        /// <summary>
        /// Selects without a callback; callers must run it as a coroutine, because it is not
        /// started here.
        /// </summary>
        public IEnumerator CoSelectPlayerAfterCombineRole(Guid playerGuid)
        {
            yield return StartCoroutine(CoSelectPlayer(playerGuid, null));
        }

        /// <summary>
        /// The callback runs only on failure; success moves the state to MainMenu instead.
        /// </summary>
        private IEnumerator CoSelectPlayer(Guid playerId, Action<GameErrorCode> callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoSelectPlayer(playerId));
            yield return cor.ActualCoroutine;

            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                Client.SetApplicationState(ApplicationState.MainMenu);
            }
            else if (callback != null)
                callback(cor.ReturnValue);
        }

        /// <summary>
        /// Passes the calculated server time, so the remaining count is judged against server time
        /// and not the device clock.
        /// </summary>
        public int GetFightBossCount()
        {
            var playerOperator = GameManager.Instance.PlayerLogic.SharedPlayerOperator;
            return playerOperator.LeftRefreeCount(GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime());
        }

        /// <summary>
        /// The VIP template for the current VIP level is passed in, together with the server time,
        /// to compute how many purchases remain.
        /// </summary>
        public int GetLeftBuyFightCount()
        {
            var playerOperator = GameManager.Instance.PlayerLogic.SharedPlayerOperator;
            var vipTemplate = Player.FindVipTemplateByVipLevel(Client.CurrentPlayer.VipLevel);
            return playerOperator.LeftBuyFightCount(vipTemplate, GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime());
        }

        public void SweepFightWinBoss()
        {
            var playerOperator = GameManager.Instance.PlayerLogic.SharedPlayerOperator;
            playerOperator.SweepFightWinBoss();
        }

        /// <summary>
        /// The local tutorial flag is set only after the server answers Ok, and the callback runs
        /// only then.
        /// </summary>
        public IEnumerator CoTutorialFinished(int serialNum, Action callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoSendTutorialSerialNumber(serialNum));
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                ClientApplication.Instance.CurrentPlayer.TutorialStatus.SetFlag(serialNum, true);
                if (callback != null)
                {
                    callback();
                }
            }
        }

        /// <summary>
        /// The callback runs only on Ok; a failure goes only through ProcessGameErrorCode.
        /// </summary>
        public IEnumerator CoWelcomeFinished(Action callback)
        {
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoSendFinishWelcome());
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                if (callback != null)
                    callback();
            }
        }

        /// <summary>
        /// 发送上传新头像请求协议
        /// </summary>
        /// <param name="imageBytes"></param>
        /// <returns></returns>
        public IEnumerator CoSendUpLoadAvatarIconRequest(byte[] imageBytes)
        {
            // Only reports the result code; the upload time arrives separately through
            // UpLoadAvatarIconResponse.
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoUpLoadAvatarIcon(imageBytes));
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
        }

        /// <summary>
        /// 返回上传头像信息
        /// </summary>
        /// <param name="UploadTime"></param>
        public void UpLoadAvatarIconResponse(DateTime UploadTime)
        {
            // Kept so that CoSendSaveAvatarPlayerInfo can hand it to its callback after a
            // successful save.
            UpLoadAvatarIconTime = UploadTime;
        }

        /// <summary>
        /// 发送保存头像玩家信息请求协议
        /// </summary>
        /// <param name="defaultIconId">系统头像Id</param>
        /// <param name="newIconId">玩家头像Id</param>
        /// <param name="isDefault">是否使用系统头像</param>
        /// <param name="callback">callback(保存时间)</param>
        /// <returns></returns>
        public IEnumerator CoSendSaveAvatarPlayerInfo(string defaultIconId, string newIconId, bool isDefault, Action<DateTime> callback)
        {
            // The request carries only defaultIconId and isDefault; newIconId is applied to the
            // local player only after an Ok reply. The callback is called without a null check and
            // gets the last stored upload time, or default(DateTime) if none has been stored.
            var cor = StartCoroutine<GameErrorCode>(Network.Player.CoSaveAvatarPlayerInfo(defaultIconId, isDefault));
            yield return cor.ActualCoroutine;
            ProcessGameErrorCode(cor.ReturnValue);
            if (cor.ReturnValue == GameErrorCode.Ok)
            {
                ClientApplication.Instance.CurrentPlayer.AvatarIconId = newIconId;
                callback(UpLoadAvatarIconTime);
            }
        }

        /// <summary>
        /// 返回钻石购买列表
        /// </summary>
        public List<RechargeTemplate> GetRechargeTemplates()
        {
            // The offers are sorted by Amount, then collected in three passes: Monthly, then
            // Weekly, then Fixed, each group in ascending Amount. Kinds outside these three are
            // left out. Example: Fixed 60, Monthly 30, Fixed 6 returns Monthly 30, Fixed 6, Fixed
            // 60.
            List<RechargeTemplate> rechargeList = new List<RechargeTemplate>();
            var list = TemplateManager.Instance.FindTemplateFromCache<RechargeTemplate>().ToList();
            list.Sort((x, y) =>
            {
                return x.Amount.CompareTo(y.Amount);
            }
            );
            //月卡
            foreach (var x in list)
            {
                if (x.Kind == OrderType.Monthly)
                    rechargeList.Add(x);
            }
            //活动福利
            foreach (var x in list)
            {
                if (x.Kind == OrderType.Weekly)
                    rechargeList.Add(x);
            }
            //钻石
            foreach (var x in list)
            {
                if (x.Kind == OrderType.Fixed)
                    rechargeList.Add(x);
            }
            return rechargeList;
        }

        /// <summary>
        /// 返回会员模板
        /// </summary>
        /// <returns></returns>
        public List<VipTemplate> GetVipTemplates()
        {
            // Returns a new list of every VIP template in ascending Level order.
            List<VipTemplate> copy = new List<VipTemplate>();
            var sorted = TemplateManager.Instance.FindTemplateFromCache<VipTemplate>().ToList();
            sorted.Sort((x, y) =>
            {
                return x.Level.CompareTo(y.Level);
            }
            );
            foreach (var x in sorted)
            {
                copy.Add(x);
            }
            return copy;
        }

        /// <summary>
        /// 返回会员礼包模板
        /// </summary>
        /// <returns></returns>
        public List<VipBoxTemplate> GetVipBoxTemplates()
        {
            // Returns a new list of every VIP box template in ascending RequireVipLevel order.
            List<VipBoxTemplate> copy = new List<VipBoxTemplate>();
            var sorted = TemplateManager.Instance.FindTemplateFromCache<VipBoxTemplate>().ToList();
            sorted.Sort((x, y) =>
            {
                return x.RequireVipLevel.CompareTo(y.RequireVipLevel);
            }
            );
            foreach (var x in sorted)
            {
                copy.Add(x);
            }
            return copy;
        }
    }
}
