using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI.Guild
{
    /// <summary>
    /// Popup where a member donates funds to the guild; it shows the member's contribution.
    /// GuildInfoChanged tells the shop when a donation changed it.
    /// </summary>
    class GuildDonatePopup : ExtendedMonoBehaviour
    {
        public event Action GuildInfoChanged;

        public UILabel LblContribution;

        public void ResetForm()
        {
            LblContribution.text = string.Format(_("当前贡献：{0}"),
                ClientApplication.Instance.CurrentPlayer.GuildContribution);
        }
    }
}
