using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The shop as the main menu sees it.
    /// </summary>
    public class ShopOperations : OperationsBase
    {
        /// <summary>
        /// The shop opens at CoreSetting.OpenShopLevelLimited.
        /// </summary>
        public bool CanAccessShopUI()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.OpenShopLevelLimited;
        }
    }
}
