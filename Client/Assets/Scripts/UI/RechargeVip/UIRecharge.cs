/*
 * Drives the recharge and VIP window. On start it hides its panels and asks the server for card
 * validity days. The first successful reply loads the VIP, VIP box and recharge templates, fills
 * the VIP progress header, wires the recycled recharge cells and shows either the VIP panel or the
 * recharge panel. A click on a cell maps it to a recharge template, picks an SDK-specific wares
 * code, and either pays at once with a locally generated order id or first waits in a coroutine
 * for pay parameters from the server. While bound, logic events refresh the header, the cells and
 * the red tip, and a server timer set for the end of the current day forces a new validity query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.ThirdPartySDK;
using Assets.Scripts.UI.NGuiExtend;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Types;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Assets.Scripts.UI.RechargeVip
{
    internal class UIRecharge : UIBase
    {
        #region UI控件

        public UILabel VipTipUILabel;

        public UILabel CurrentVipUILabel;

        public UILabel NextVipUILabel;

        public UILabel PrivilegeLabel;
        public UILabel RechargeLabel;
        public UILabel BuyLabel;

        public UISlider VipBarUISlider;

        public UILabel ExchageTipUILabel;

        public GameObject BgGameObject;

        public GameObject RechargePanel;

        public GameObject VipPanel;

        public UIWrapContentItemExt UwciExt;

        #endregion UI控件

        /// <summary>
        /// Loaded in InitData and indexed by the item index that the wrap content maps each cell
        /// to.
        /// </summary>
        private List<RechargeTemplate> _rechargeTemplates;

        private List<VipTemplate> _vipTemplates;

        private List<VipBoxTemplate> _vipBoxTemplates;

        /// <summary>
        /// Indexed by cell number, not by template index. InitData fills it once from the wrap
        /// content's children, so it has one entry per cell.
        /// </summary>
        private List<UIRechargeItem> _rechargeItems = new List<UIRechargeItem>();

        public UIVip _uiVip;

        /// <summary>
        /// Set true before the pay-parameter request and cleared by GetPaySecretAndPayCallback;
        /// CoGetPaySecretAndPay polls it each frame.
        /// </summary>
        private bool _paySecretQueryInProcess;

        private bool _paySecretQuerySuccess;

        /// <summary>
        /// Taken from RechargeParameter at start; when true, the first successful card reply opens
        /// the VIP panel instead of the recharge panel.
        /// </summary>
        private bool _viewVipMode;

        public UISprite BtnVipRedTipUISprite;

        public override bool NeedMainMenuMask
        {
            get { return false; }
        }

        /// <summary>
        /// Rebuilds the VIP header from the current player. It runs at init, after each finished
        /// recharge, and whenever the VIP level changes.
        /// </summary>
        private void UpdateData()
        {
            var player = ClientApplication.Instance.CurrentPlayer;
            // The last template is treated as the highest level, and the lines below index the
            // list by level, so the templates are expected in ascending order with list index
            // equal to level.
            var maxVipLevel = _vipTemplates[_vipTemplates.Count - 1].Level;

            //计算经验
            if (player.VipLevel < maxVipLevel)
            {
                var lastMoney = player.RechargeDataEntity.BaseRealMoneyCount;
                var nextMoney = _vipTemplates[player.VipLevel + 1].RealMoney;

                // Example: 300 recharged in total and a 500 threshold for the next level gives a
                // tip of 200 and a bar of 300 / 500 = 0.6. The bar measures total recharge against
                // the next threshold, not progress from the current level's threshold.
                var offsetMoney = nextMoney - lastMoney;
                var tipString = "再充值 [ffe50f]{0}[-] 钻石获得 [ffe50f]VIP{1}[-] 及专属礼包".@_();
                VipTipUILabel.text = string.Format(tipString, offsetMoney, player.VipLevel + 1);

                VipBarUISlider.value = (float)player.RechargeDataEntity.BaseRealMoneyCount / (float)nextMoney;

                //当前等级
                CurrentVipUILabel.text = string.Empty + player.VipLevel;
                //下一级
                NextVipUILabel.text = string.Empty + (player.VipLevel + 1);
            }
            else//达到最大VIP
            {
                VipTipUILabel.text = "您已是最高VIP等级了".@_();

                //当前等级
                CurrentVipUILabel.text = string.Empty + maxVipLevel;
                //下一级
                NextVipUILabel.text = " " + maxVipLevel;
                // At the top level the bar is shown full, and both labels show the maximum level.
                VipBarUISlider.value = 1;
            }

            PrivilegeLabel.text = "查看特权".@_();
            RechargeLabel.text = "充值".@_();
            BuyLabel.text = "购买".@_();
        }

        /// <summary>
        /// Runs once, from the first successful card validity reply, after _cardValidDays has been
        /// set, because UpdateRechargeItem reads that dictionary.
        /// </summary>
        private void InitData()
        {
            _vipTemplates = GameLogic.PlayerLogic.GetVipTemplates();
            _vipBoxTemplates = GameLogic.PlayerLogic.GetVipBoxTemplates();
            _rechargeTemplates = GameLogic.PlayerLogic.GetRechargeTemplates();

            _uiVip.InitData(_vipTemplates, _vipBoxTemplates, ClientApplication.Instance.CurrentPlayer.VipLevel);

            //初始化充值项
            for (int i = 0; i < UwciExt.GetCellNum(); i++)
            {
                _rechargeItems.Add(UwciExt.GetChildItem(i).GetComponent<UIRechargeItem>());

                // Clicks go through UIEventListener, and OnClickRechargeItem identifies the cell
                // from the clicked object's name.
                _rechargeItems[i].GetComponent<UIEventListener>().onClick = OnClickRechargeItem;
            }

            UpdateData();
            // Subscribes to the events before UwciExt.Init, so any item update raised during Init
            // already reaches UpdateRechargeItem.
            BindEvent();

            UwciExt.Init(_rechargeTemplates.Count);

            var oriString = "{0}元 = {1}钻石".@_();
            // The exchange text uses a fixed rate of 1 to 10 and is not derived from the
            // templates.
            ExchageTipUILabel.text = string.Format(oriString, 1, 10);

            var shouldShow = GameLogic.RechargeLogic.IsMoreVipBoxsReady();
            BtnVipRedTipUISprite.enabled = shouldShow;
        }

        /// <summary>
        /// Handler for RechargeFinished. The product id is not read here; every cell is refreshed,
        /// so first-buy flags and day counts follow the player's new order data.
        /// </summary>
        public void UpdateRechargeItemState(string productId)
        {
            UpdateData();

            //更新item状态
            for (int cellIndex = 0; cellIndex < UwciExt.GetCellNum(); cellIndex++)
            {
                var itemIndex = UwciExt.GetItemIndexByCell(cellIndex);

                UpdateRechargeItem(cellIndex, itemIndex);
            }
        }

        /// <summary>
        /// Cell objects are expected to be named "Item" plus their cell number. For example,
        /// "Item3" gives cell 3, which the wrap content then maps to whichever template that cell
        /// currently shows.
        /// </summary>
        private void OnClickRechargeItem(GameObject go)
        {
            var goName = go.name;

            int cellIndex = int.Parse(goName.Replace("Item", string.Empty));
            var itemIndex = UwciExt.GetItemIndexByCell(cellIndex);

            //充值
            var productId = _rechargeTemplates[itemIndex].Id;
            var productName = _rechargeTemplates[itemIndex].Name;
            var productCount = _rechargeTemplates[itemIndex].Count;
            var amount = _rechargeTemplates[itemIndex].Amount;
            var rawRealMoneyAmount = _rechargeTemplates[itemIndex].BaseRealMoneyCount;
            // Stays 0 for any SDK type not listed in the switch below.
            int waresId = 0;

            #region 根据sdk设置计算出相应的代码

            var sdk = SDKConfigHelper.GetConfig().SdkType;
            switch (sdk)
            {
                case LoginSdkTypes.AndroidLenovo:
                    // The code field is a string in the template and is parsed as an integer here.
                    waresId = int.Parse(_rechargeTemplates[itemIndex].LenovoCode);
                    break;
                case LoginSdkTypes.AndroidAibei:
                case LoginSdkTypes.AibeiBoxDestiny:
                case LoginSdkTypes.AibeiBox35:
                case LoginSdkTypes.AibeiBox36:
                case LoginSdkTypes.AibeiCanvasSus:
                case LoginSdkTypes.AibeiCanvasQi:
                case LoginSdkTypes.AibeiCanvasExy:
                case LoginSdkTypes.AibeiCanvasNewExy:
                    waresId = int.Parse(_rechargeTemplates[itemIndex].AibeiCode);
                    break;
            }

            #endregion 根据sdk设置计算出相应的代码

            var kind = _rechargeTemplates[itemIndex].Kind;

            // Every template field is read before the request, so the coroutine path later carries
            // values and does not need the index.
            SendRechargeRequest(productId, productName, productCount, amount, rawRealMoneyAmount, waresId, kind);
        }

        private void SendRechargeRequest(string productId, string productName, int productCount, uint amount, uint rawRealMoneyAmount, int waresId, OrderType kind)
        {
            // When payment is disabled in the SDK config, a tip is shown and no order is created.
            if (!SDKConfigHelper.GetConfig().Payable)
            {
                Manager.ShowTipBox("充值系统暂未开放".@_(), 2.0f);
                return;
            }

            // SDKs that need a pay secret or a third-party order id take the server round trip;
            // the others pay right away.
            if (SDKConfigHelper.GetConfig().NeedPaySecret ||
                SDKConfigHelper.GetConfig().NeedThirdPartyOrderId)
            {
                StartCoroutine(CoGetPaySecretAndPay(productId, productName, productCount, amount, rawRealMoneyAmount, waresId, kind));
            }
            else
            {
                // On the direct path, the generated id serves as both the order id and the
                // third-party id, and the secret and submit time are empty.
                var orderId = GameLogic.RechargeLogic.GenerateOrderId(productId);
                CallSdkPay(orderId, orderId, productId, productName, productCount, amount, rawRealMoneyAmount, string.Empty, waresId, kind, string.Empty);
            }
        }

        /// <summary>
        /// Sends the request and then yields one frame at a time until the callback clears the
        /// in-process flag. Only a successful reply leads to the SDK pay call.
        /// </summary>
        private IEnumerator CoGetPaySecretAndPay(string productId, string productName, int productCount, uint amount, uint rawRealMoneyAmount, int waresId, OrderType kind)
        {
            _paySecretQueryInProcess = true;
            GameLogic.RechargeLogic.GetPayParamsFromServer(productId, GetPaySecretAndPayCallback);

            while (_paySecretQueryInProcess)
            {
                yield return null;
            }

            if (!_paySecretQuerySuccess)
            {
                Manager.ShowTipBox("无法完成支付请求，请联系客服".@_(), 2.0f);
                yield break;
            }

            // Takes the order ids, the secret and the submit time from RechargeLogic.PayParams,
            // which are expected to have been filled by the successful reply.
            CallSdkPay(GameLogic.RechargeLogic.PayParams.OrderId,
                GameLogic.RechargeLogic.PayParams.ThirdPartyOrderId,
                productId,
                productName,
                productCount,
                amount,
                rawRealMoneyAmount,
                GameLogic.RechargeLogic.PayParams.PaySecret,
                waresId,
                kind,
                GameLogic.RechargeLogic.PayParams.SubmitTime);
        }

        private void GetPaySecretAndPayCallback(GameErrorCode err)
        {
            _paySecretQueryInProcess = false;
            // Both flags are written here, so a failure result from an earlier attempt does not
            // carry over into this one.
            _paySecretQuerySuccess = err == GameErrorCode.Ok;
        }

        private void CallSdkPay(string orderId,
            string thirdPartySdkOrderId,
            string productId,
            string productName,
            int productCount,
            uint amount,
            uint rawRealMoneyAmount,
            string paySecret,
            int waresId,
            OrderType kind,
            string submitTime)
        {
            // The rate is the price in yuan per unit of the template's base real-money count;
            // amount is in fen, as the comment on PayParams below says.
            float payRate = 0f;
            if (SDKConfigHelper.GetConfig().SdkType == LoginSdkTypes.Mol)
            {
                // For the Mol SDK type, only fixed orders get a rate; any other kind sends 0.
                if (kind == OrderType.Fixed)
                {
                    payRate = (float)amount / 100 / rawRealMoneyAmount;
                }
                else
                {
                    payRate = 0f;
                }
            }
            else
            {
                // Example: an amount of 600 fen with a base count of 60 gives 600 / 100 / 60 =
                // 0.1.
                payRate = (float)amount / 100 / rawRealMoneyAmount;
            }
            var payParams = new PayParams(
                                (int)amount, // 购买的兑换包的人民币值，按分为单位
                                thirdPartySdkOrderId, // 订单号，根据sdk的不同，可能是随机生成 或者 从BC的GameService/PaySign取得签名
                                ClientApplication.Instance.CurrentPlayer.Id.ToString(), //登陆角色的编号
                                ClientApplication.Instance.CurrentPlayer.Name, //登陆角色的名称
                                ClientApplication.Instance.CurrentUser.ThirdPartyUid, // 使用SDK登陆时取得的用户编号，不同平台会有不同的描述
                                ClientApplication.Instance.CurrentUser.ThirdPartyAccessToken, // 用户sdk登陆返回的token
                                (int)ClientApplication.Instance.CurrentPlayer.Level, //登陆角色的级别
                                SDKConfigHelper.GetConfig().PayNotifyUrl, //腾讯用的充值callback地址
                                productId, //根据sdk的不同，与充值产品Id相同 或 对应的平台充值产品Id
                                productName, //不同平台可能会使用不同的充值产品名称
                                productCount,//不同平台可能会使用不同的充值产品数量
                                NetworkManager.Instance.CurrentServerTemplate.ServerId.ToString(), // 当前登陆的服务器编号
                                NetworkManager.Instance.CurrentServerTemplate.ServerName, // 当前登陆的服务器名称
                                ClientApplication.Instance.CurrentPlayer.GuildName, // 当前登陆的角色所在的行会
                                (int)ClientApplication.Instance.CurrentPlayer.RealMoney, // 当前登陆的角色拥有的钻石数
                                (int)ClientApplication.Instance.CurrentPlayer.VipLevel, // 当前登陆的角色的VIP等级
                                paySecret, // 网游签名，支持某些平台使用GameService/PaySign进行订单验证
                                payRate,
                                orderId,
                                waresId, //爱贝使用，用于标识充值商品
                                submitTime //服务器申请支付订单的时间
                            );

            // The recharge-requested event is raised with the same parameters before the SDK pay
            // call starts.
            EventSenders.LogicEventHolder.OnRechargeRequested(payParams);
            SdkProvider.Instance.Pay(payParams);
        }

        /// <summary>
        /// Switches to the VIP panel and refreshes it with the player's current level, since that
        /// level may have changed while the recharge panel was showing.
        /// </summary>
        public void OnClickBtnViewVip()
        {
            VipPanel.SetActive(true);
            FixPanelDepth(VipPanel.GetComponent<UIPanel>(), -1);
            RechargePanel.SetActive(false);

            _uiVip.UpdateData(ClientApplication.Instance.CurrentPlayer.VipLevel);
        }

        public void OnClickBtnRecharge()
        {
            RechargePanel.SetActive(true);
            FixPanelDepth(RechargePanel.GetComponent<UIPanel>(), -1);
            VipPanel.SetActive(false);

            // Initialises the wrap content again with the template count each time the recharge
            // panel is reopened.
            UwciExt.Init(_rechargeTemplates.Count);
        }

        #region override

        protected override void OnEnableInternal()
        {
        }

        /// <summary>
        /// A missing parameter or one of another type leaves _viewVipMode unchanged.
        /// </summary>
        protected override void OnStartInternal(IUIParameter param)
        {
            var rechargeParam = param as RechargeParameter;
            if (rechargeParam != null)
            {
                _viewVipMode = rechargeParam.ViewVipInfo;
            }

            // Everything stays hidden until the card validity reply arrives;
            // GetCardValidTimeCallBack then decides what to show.
            BgGameObject.SetActive(false);
            RechargePanel.SetActive(false);
            VipPanel.SetActive(false);

            SendGetCardValidTimeMsg();
        }

        protected override void OnDisableInternal()
        {
        }

        protected override void OnDestroyInternal()
        {
            // Unbinding also cancels the end-of-day timer registered in BindEvent.
            UnBindEvent();
        }

        protected override void InitializeComponents()
        {
            // The prefab's layout and button wiring, as the editor made them.
            UwciExt.transform.parent = RechargePanel.transform;
            _uiVip.transform.parent = VipPanel.transform;
            transform.Find("BtnViewVip").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnViewVip));
            transform.Find("BtnRecharge").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnRecharge));
            transform.Find("BtnClose").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBtnClose));
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield break;
        }

        #endregion override

        #region 事件处理及更新数据

        /// <summary>
        /// Fills one cell. An item index of -1 means the cell shows no template and is skipped. A
        /// product counts as a first buy when it has no order record or a recorded count of 0, and
        /// its remaining days default to 0 when the validity data has no entry for it.
        /// </summary>
        private void UpdateRechargeItem(int cellIndex, int itemIndex)
        {
            if (itemIndex == -1)
            {
                return;
            }

            bool firstBuy = true;
            var rt = _rechargeTemplates[itemIndex];
            var orderDetails = ClientApplication.Instance.CurrentPlayer.RechargeDataEntity.OrderDetails;
            if (orderDetails.ContainsKey(rt.Id))
            {
                firstBuy = orderDetails[rt.Id] == 0;
            }

            uint left = 0;
            if (_cardValidDays.ContainsKey(rt.Id))
            {
                left = _cardValidDays[rt.Id];
            }
            _rechargeItems[cellIndex].UpdateItem(rt, left, firstBuy);
        }

        /// <summary>
        /// Registers the day-end refresh timer together with the event handlers; UnBindEvent
        /// reverses both.
        /// </summary>
        private void BindEvent()
        {
            UwciExt.ItemUpdateEvent += UpdateRechargeItem;

            EventCenter.LogicEvents.PlayerVipLevelChanged += UpdateData;

            EventCenter.LogicEvents.RechargeFinished += UpdateRechargeItemState;
            EventCenter.LogicEvents.VipBoxBuyFinished += UpdateBtnVipPrivilegeTip;
            PlanForceUpdateCardValidTime();
        }

        private void UnBindEvent()
        {
            UwciExt.ItemUpdateEvent -= UpdateRechargeItem;

            EventCenter.LogicEvents.PlayerVipLevelChanged -= UpdateData;

            EventCenter.LogicEvents.RechargeFinished -= UpdateRechargeItemState;
            EventCenter.LogicEvents.VipBoxBuyFinished -= UpdateBtnVipPrivilegeTip;

            GameLogic.ServerTimerLogic.CancelEvent(_forceUpdateDays);
        }

        /// <summary>
        /// The box id is not read; the red tip is recomputed from RechargeLogic regardless of which
        /// box was bought.
        /// </summary>
        private void UpdateBtnVipPrivilegeTip(string vipBoxId)
        {
            var shouldShow = GameLogic.RechargeLogic.IsMoreVipBoxsReady();
            BtnVipRedTipUISprite.enabled = shouldShow;
        }

        #endregion 事件处理及更新数据

        public void OnClickBtnClose()
        {
            Manager.HideUI(Id);
        }

        /// <summary>
        /// Tells the first validity reply, which builds the window, apart from later forced
        /// replies, which only refresh day counts.
        /// </summary>
        private bool _initReady = false;

        /// <summary>
        /// Callback for both the initial query and the forced day-end query. On success the
        /// dictionary is replaced. On failure the window shows the error text and closes itself.
        /// </summary>
        private void GetCardValidTimeCallBack(GameErrorCode ge, Dictionary<string, uint> data)
        {
            if (ge==GameErrorCode.Ok)
            {
                _cardValidDays = data;
                // The first success shows the background, runs InitData and opens the panel chosen
                // by _viewVipMode.
                if (!_initReady)
                {
                    BgGameObject.SetActive(true);
                    _initReady = true;
                    InitData();

                    //判断ui展示模式
                    if (_viewVipMode)
                    {
                        VipPanel.SetActive(true);
                        FixPanelDepth(VipPanel.GetComponent<UIPanel>(), -1);
                        _uiVip.UpdateData(ClientApplication.Instance.CurrentPlayer.VipLevel);
                    }
                    else
                    {
                        RechargePanel.SetActive(true);
                        FixPanelDepth(RechargePanel.GetComponent<UIPanel>(), -1);
                    }
                }
                else
                {
                    //根据数据，重新更新剩余天
                    int itemIndex = 0;

                    // Later replies only refresh the remaining days on cells that are showing a
                    // template, using the same cell-to-item mapping as UpdateRechargeItem.
                    for (var i = 0; i < UwciExt.GetCellNum(); i++)
                    {
                        itemIndex = UwciExt.GetItemIndexByCell(i);
                        if (itemIndex == -1)
                        {
                            continue;
                        }

                        var rt = _rechargeTemplates[itemIndex];
                        uint left = 0;
                        if (_cardValidDays.ContainsKey(rt.Id))
                        {
                            left = _cardValidDays[rt.Id];
                        }
                        _rechargeItems[i].UpdateItemDaysInfo(rt, left);
                    }
                }
            }
            else
            {
                Manager.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(ge), 2f);
                Manager.HideUI(Id);
            }
        }

        /// <summary>
        /// Maps recharge template id to remaining valid days, as returned by the server.
        /// </summary>
        private Dictionary<string, uint> _cardValidDays;

        private void SendGetCardValidTimeMsg()
        {
            // The false flag marks the initial query; ForceUpdateCardValidTime passes true for the
            // timer-driven refresh.
            StartCoroutine(GameLogic.RechargeLogic.CoSendGetCardValidPeriodMsg(GetCardValidTimeCallBack, false));
        }

        private void ForceUpdateCardValidTime()
        {
            StartCoroutine(GameLogic.RechargeLogic.CoSendGetCardValidPeriodMsg(GetCardValidTimeCallBack, true));
        }

        /// <summary>
        /// Handle of the timer from PlanForceUpdateCardValidTime, kept so UnBindEvent can cancel
        /// it.
        /// </summary>
        private Guid _forceUpdateDays;

        private void PlanForceUpdateCardValidTime()
        {
            var time = GameManager.Instance.ServerTimerLogic.GetCaculatedServerTime();
            // Targets 23:59:59 on the current server date, so the timer fires just before the day
            // changes and the remaining days can be fetched again.
            var nextTime = DateTime.Parse(time.ToShortDateString() + " 23:59:59");

            var left = nextTime - time;
            // The delay keeps only the hours, minutes and seconds of the difference. For example,
            // a server time of 22:30:15 gives 1:29:44.
            _forceUpdateDays = GameLogic.ServerTimerLogic.RegisterServerTimerEvent(time, new TimeSpan(0, left.Hours, left.Minutes, left.Seconds), ForceUpdateCardValidTime);
        }
    }
}
