using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The gacha park as the main menu sees it.
    /// </summary>
    public class GachaOperations : OperationsBase
    {
        /// <summary>
        /// The gacha opens at CoreSetting.GachaLevelLimited.
        /// </summary>
        public bool CanAccessGachaUI()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.GachaLevelLimited;
        }
    }
}
