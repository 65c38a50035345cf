/*
 * Shows a two-page guide, one texture per page, with Prev and Next swapping which texture is
 * visible. It starts on the first page. Exit reports tutorial step 9 as finished and closes the
 * screen only in the callback handed to CoTutorialFinished.
 */
namespace Assets.Scripts.UI.UICountryWar
{
    using System.Collections;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core;
    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

    public class UICountryWarGuidance : UIBase
    {
        public UITexture TexG1;
        public UITexture TexG2;
        public UIButton BtnExit;
        public UIButton BtnNext;
        public UIButton BtnPrev;
        public override bool NeedMainMenuMask { get { return false; } }

        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield break;
        }
        protected override void InitializeComponents()
        {
            UIEventListener.Get(BtnExit.gameObject).onClick = OnClickBtnExit;
            UIEventListener.Get(BtnNext.gameObject).onClick = OnClickBtnNext;
            UIEventListener.Get(BtnPrev.gameObject).onClick = OnClickBtnPrev;
        }
        protected override void OnStartInternal(IUIParameter param)
        {
            // Reuses the Prev handler to start on the first page.
            OnClickBtnPrev(BtnPrev.gameObject);

        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnDisableInternal()
        {
        }

        protected override void OnDestroyInternal()
        {
        }

        void OnClickBtnPrev(GameObject go)
        {
            Assets.Scripts.UI.Tools.UITools.Instance.HideGameObject(TexG2.gameObject);    
Assets.Scripts.UI.Tools.UITools.Instance.ShowGameObject(TexG1.gameObject);
        }

        void OnClickBtnNext(GameObject go)
        {
            Assets.Scripts.UI.Tools.UITools.Instance.HideGameObject(TexG1.gameObject);    
Assets.Scripts.UI.Tools.UITools.Instance.ShowGameObject(TexG2.gameObject);
        }

        void OnClickBtnExit(GameObject go)
        {
            // Closing waits for the tutorial report, so the screen stays open until CloseGuidance
            // is called back. Step 9 is the flag the war screen checks before it opens this guide.
            StartCoroutine(GameManager.Instance.PlayerLogic.CoTutorialFinished(9, CloseGuidance));
        }
        void CloseGuidance()
        {
            UIManager.Instance.HideUI(Id);
        }
    }
}
