using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI.UICountryWar
{
    /// <summary>
    /// One line of the war spoils: the ranks it is for and the awards given at them.
    /// </summary>
    public class UIConquestEntry : ExtendedMonoBehaviour
    {
        public UILabel LblRank;
        public UILabel LblAward;

        internal void UpdateData(string rank, string awards)
        {
            LblRank.text = rank;
            LblAward.text = awards;
        }
    }
}
