/*
 * Lets the guild change the minimum fight points an applicant needs to join. ResetForm shows the
 * guild's current limit. OK parses the typed number and sends it through GuildLogic. On success
 * the hint is refreshed, JoinPrerequsiteChanged is raised and the window closes; on failure the
 * popup stays open and shows the error.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI.Guild
{
    class JoinPrerequsitePopup : ExtendedMonoBehaviour
    {
        public event Action JoinPrerequsiteChanged;

        private UIInput _txtInput;

        public void InitializeComponents()
        {
            UIButton btn = transform.Find("btnExit").GetComponent<UIButton>();
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(CloseWindow));

            UILabel lblTitle = transform.Find("sprTitle/lblTitle").GetComponent<UILabel>();
            lblTitle.text = _("加入条件");

            // Clears any earlier subscribers, so owners must subscribe after calling this.
            JoinPrerequsiteChanged = null;

            _txtInput = transform.Find("Input").GetComponent<UIInput>();
            _txtInput.defaultText = _("点此输入战斗力要求");

            btn = transform.Find("btnOK").GetComponent<UIButton>();
            btn.transform.Find("Label").GetComponent<UILabel>().text = _("确定");
            btn.onClick.Clear();
            btn.onClick.Add(new EventDelegate(OnOkClicked));
        }

        public void ResetForm()
        {
            UILabel lblHint = transform.Find("lblHint").GetComponent<UILabel>();
            // Reads MyGuild directly, so it needs the player's guild to be loaded.
            lblHint.text = string.Format(_("输入加入战团战斗力要求，当前为{0}"), GameManager.Instance.GuildLogic.MyGuild.JoinInFightPointLimit);
        }

        void OnOkClicked()
        {
            uint joinInFightPointLimit;
            // uint.TryParse rejects empty, negative, non-numeric and too-large input, such as "-5"
            // or "abc"; these show a tip and send nothing.
            if (!uint.TryParse(_txtInput.value, out joinInFightPointLimit))
            {
                UIManager.Instance.ShowTipBox(_("请输入有效的战斗力数值"), 2f);
                return;
            }

            GameManager.Instance.GuildLogic.ChangeJoinPrerequsite(joinInFightPointLimit, Callback);
        }

        void Callback(GameErrorCode err)
        {
            // The form is refreshed before the event is raised and the window closed, so the hint
            // already shows the new limit.
            if (err == GameErrorCode.Ok)
            {
                ResetForm();
                Action handler = JoinPrerequsiteChanged;
                if (handler != null) handler();
                CloseWindow();             
            }
            else
            {
                UIManager.Instance.ShowTipBox(GameManager.Instance.GetGameErrorCodeString(err), 2f);   
            }
        }

        public void CloseWindow()
        {
            gameObject.SetActive(false);
        }
    }
}
