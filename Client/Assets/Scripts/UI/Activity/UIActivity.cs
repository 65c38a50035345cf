/*
 * Activity screen controller that hands the activity display over to a LuaActivity component on
 * the main menu. While loading, it asks the server for activity information and, on success, has
 * the Lua side initialise its assets. Whenever an activity UI is shown, it tells the Lua side to
 * start. When the screen is disabled, it stops listening for UI-shown events and refreshes the
 * backpack items. The Lua component is looked up once in Awake and may be null, so every Lua call
 * checks it first.
 */
using static Assets.Scripts.UI.GameLogic;
using Assets.Scripts.UI;
using System.Collections;
using UI.Commanders;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Assets.Scripts.Common;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;

namespace Assets.Scripts.UI.Activity
{
    class UIActivity : UIBase
    {
        private LuaActivity mLuaActivity;
        private bool _IsGetActivityData;
        private string _localStr;

        public UIActivity()
        {

        }

        void Awake()
        {
            // If the main menu object or its LuaActivity component is missing, mLuaActivity stays
            // null and every later Lua call is skipped.
            GameObject mainMenu = GameObject.Find("UIManager/UIRoot/UI_MainMenu");
            if (null != mainMenu)
            {
                mLuaActivity = mainMenu.transform.GetComponent<LuaActivity>();
            }
        }


        public override bool NeedMainMenuMask
        {
            get { return true; }
        }
        protected override void OnEnableInternal()
        {
            // Subscribing on enable and unsubscribing on disable keeps the handler from piling up
            // duplicate subscriptions across show and hide cycles.
            EventCenter.UiEvents.UIShowed += UIShowed;
        }
        protected override void OnDisableInternal()
        {
            EventCenter.UiEvents.UIShowed -= UIShowed;
            // The backpack refresh is started as a coroutine on this object, so it is only
            // attempted while the GameObject itself is still active.
            if (gameObject.active)
            {
                StartCoroutine<GameErrorCode>(BackpackLogic.CoGetItems());
            }
        }

        protected override void OnDestroyInternal()
        {
        }
        protected override void InitializeComponents()
        {
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            // Loading does not finish until the activity request coroutine has completed and its
            // result has been handled.
            yield return StartCoroutine(CoRequestActivityInfomation());
        }

        protected override void OnStartInternal(IUIParameter param)
        {

        }


        private void UIShowed(object ob, UIEventArgs args)
        {
            // The check matches any UIActivity instance being shown, not only this one.
            if (args.UI is UIActivity && null != mLuaActivity)
            {
                mLuaActivity.CallMethod("Start");
            }
        }

        private IEnumerator CoRequestActivityInfomation()
        {
            var co = StartCoroutine<GameErrorCode>(ActivityLogic.CoSendGetActivitiesInfoRequest(ActivityInfoResult));
            // ReturnValue is only read after ActualCoroutine has finished, so it holds the
            // request's final error code.
            yield return co.ActualCoroutine;
            if (co.ReturnValue == GameErrorCode.Ok) 
            {                
                //得到服务器数据成功.脚本初始化资源
                if (null != mLuaActivity) 
                {
                    mLuaActivity.InitAsstes();
                }
            }
            else
            {
                // On failure a tip box shows the error text, the load is cancelled, and the
                // coroutine ends without touching the Lua component.
                UIManager.Instance.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2);
                CancelLoad();
                yield break;
            }
        }

        private void ActivityInfoResult(GameErrorCode err)
        {
            // The flag is set before the error check, so it records that a reply arrived, not that
            // it succeeded.
            _IsGetActivityData = true;
            if (err != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(err), 4);
                CancelLoad();
                return;
            }
        }
        //本地增加语言
        void PullLocalString()
        {
            // Each literal goes through _ in turn, and every assignment overwrites the last, so
            // _localStr only keeps the result for the final string.
            _localStr = _("活动说明:\n玩家第一次充值任意额度，都将可以领取该礼包");
            _localStr = _("活动说明:\n玩家第二次单笔充值50元及以上，即可获得以下礼包");
            _localStr = _("活动说明:\n玩家第三次单笔充值100元及以上，即可获得以下礼包");
            _localStr = _("可 领 取");
            _localStr = _("充 点 小 钱");
            // The %d and %02d placeholders for the start and end times are left unfilled here.
            _localStr = _("活动说明:\n玩家每日累计充值到达一定额度即可领取奖励\n起始时间:%d-%02d-%02d-%02d:%02d:%02d\n结束时间:%d-%02d-%02d-%02d:%02d:%02d");
            _localStr = _("充值");
            _localStr = _("元");
            _localStr = _("去充值");
            _localStr = _("可领取");
            _localStr = _("已领取");
            _localStr = _("活动说明:\n玩家连续每日充值任意金额即可领取以下奖励\n起始时间:%d-%02d-%02d-%02d:%02d:%02d\n结束时间:%d-%02d-%02d-%02d:%02d:%02d");
            _localStr = _("连续");
            _localStr = _("天");
            _localStr = _("活动说明:\n玩家在活动期间累计消耗满足条件即可领取奖励\n起始时间:%d-%02d-%02d-%02d:%02d:%02d\n结束时间:%d-%02d-%02d-%02d:%02d:%02d");
            _localStr = _("消耗");
            _localStr = _("活动说明:\n玩家每日消耗达到以下条件规定即可领取奖励\n起始时间:%d-%02d-%02d-%02d:%02d:%02d\n结束时间:%d-%02d-%02d-%02d:%02d:%02d");
            _localStr = _("活动说明:\n玩家在满足登录的天数即可领取对应的礼包");
            _localStr = _("日礼包");
            _localStr = _("活动说明:\n玩家在达到一定的等级即可领取对应的等级礼包");
            _localStr = _("活动说明:\n当玩家的战斗力达到某个固定数值时，可以一次性的领取该战斗力对应的奖励");
            _localStr = _("战力");
            _localStr = _("万");
            _localStr = _("活动说明:");
            _localStr = _("神器：");
            _localStr = _("级");
            _localStr = _("角色达到");
        }
    }
}
