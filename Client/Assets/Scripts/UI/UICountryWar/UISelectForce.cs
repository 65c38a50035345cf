/*
 * Lets the player pick one of two country-war sides. Loading first fetches which sides may be
 * chosen, and if that fails it shows a tip and cancels the load. InitializeComponents wires the
 * two toggles and the confirm button. The start step then greys out and disables any side marked
 * Forbid. Confirming sends the checked side to CountryWarLogic and closes the window whatever the
 * result.
 */
using System.Collections;
using Assets.Scripts.UI.Tools;
using static Assets.Scripts.UI.GameLogic;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Components;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UISelectForce : UIBase
    {
        public UISprite SprGrayR;
        public UISprite SprGrayB;
        public UIToggle TglTeamR;
        public UIToggle TglTeamB;
        public UILabel LblTeamInfo;
        public UIButton BtnEnsure;

        public UILabel LblTeamR;
        public UILabel LblTeamB;

        public override bool NeedMainMenuMask
        {
            get { return true; }
        }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {            
            // The sides' state that InitUi shows comes with the force info.
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoGetSelectForceInfo());
            yield return co.ActualCoroutine;
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2f);
                // A failed fetch stops the load, so InitUi never reads the missing force info.
                CancelLoad();
            }
        }

        protected override void InitializeComponents()
        {
            UIEventListener.Get(TglTeamR.gameObject).onClick = OnClickTglTeamR;
            // Toggle labels take the colored side names from CountryWarLogic; clicking a toggle
            // only changes the description text.
            TglTeamR.transform.FindChild("Label").GetComponent<UILabel>().text = GameLogic.CountryWarLogic.GetColorForceNameByForceType(ForceType.RedArmy, true);
            UIEventListener.Get(TglTeamB.gameObject).onClick = OnClickTglTeamB;
            TglTeamB.transform.FindChild("Label").GetComponent<UILabel>().text = GameLogic.CountryWarLogic.GetColorForceNameByForceType(ForceType.BlueArmy, true);

            UIEventListener.Get(BtnEnsure.gameObject).onClick = OnClickBtnEnsure;
            BtnEnsure.transform.FindChild("Label").GetComponent<UILabel>().text = _("确定");

            LblTeamR.text = _("火箭队");
            LblTeamB.text = _("银河队");
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            InitUi();
        }

        protected override void OnEnableInternal() { }

        protected override void OnDisableInternal() { }

        protected override void OnDestroyInternal() { }

        #region 组件方法
        private void InitUi()
        {
            var dicTemp = GameLogic.CountryWarLogic.SelectForceInfo;

            // Both grey overlays start hidden, so only a side marked Forbid in the fetched info
            // gets greyed.
            UITools.Instance.HideGameObject(SprGrayR.gameObject, SprGrayB.gameObject);
            foreach (var c in dicTemp)
            {
                if (c.Key == ForceType.RedArmy) //红队信息
                {
                    if (c.Value == ForceSelectType.Forbid)//已满
                    {
                        UITools.Instance.ShowGameObject(SprGrayR.gameObject);
                        // Disabling the toggle's button blocks picking a full side; the other
                        // side's description is shown, but its toggle is not checked here.
                        TglTeamR.GetComponent<UIButton>().isEnabled = false;
                        OnClickTglTeamB(TglTeamB.gameObject);
                    }
                }
                else if(c.Key == ForceType.BlueArmy )
                {
                    if (c.Value == ForceSelectType.Forbid)
                    {
                        UITools.Instance.ShowGameObject(SprGrayB.gameObject);
                        TglTeamB.GetComponent<UIButton>().isEnabled = false;
                        OnClickTglTeamR(TglTeamR.gameObject);
                    }
                }
               
            }
        }

        private void OnClickTglTeamR(GameObject go)
        {
            // Only the description text changes; the toggle's checked state is left to the toggle
            // itself.
            LblTeamInfo.text = _("Mr.Lee,This is 火箭队描述");
        }
        private void OnClickTglTeamB(GameObject go)
        {
            LblTeamInfo.text = _("Mr.Lee,This is 银河队描述");
        }

        private void OnClickBtnEnsure(GameObject go)
        {
            // Red is tested first; with neither toggle checked nothing is sent and a tip asks the
            // player to choose.
            if(TglTeamR.value)
            {
                StartCoroutine(CoSelectForce(ForceType.RedArmy));
            }
            else if(TglTeamB.value)
            {
                StartCoroutine(CoSelectForce(ForceType.BlueArmy));
            }
            else
            {
                UIManager.Instance.ShowTipBox(string.Format(_("请选择一个势力")),2f);
            }
        }
        #endregion

        #region 服务器相关

        private IEnumerator CoSelectForce(ForceType forceType)
        {
            var co = StartCoroutine<GameErrorCode>(GameManager.Instance.CountryWarLogic.CoSelectForce(forceType));
            yield return co.ActualCoroutine;

            //选择势力失败并提示
            if (co.ReturnValue != GameErrorCode.Ok)
            {
                Manager.ShowTipBox(GameLogic.GetGameErrorCodeString(co.ReturnValue), 2f);
            }

            // The window closes after a failure as well as after success; a failure only adds the
            // error tip.
            UIManager.Instance.HideUI(Id);
        }
        #endregion
    }
}
