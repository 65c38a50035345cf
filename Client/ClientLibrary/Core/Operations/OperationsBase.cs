using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Base of the game logic classes: each is a component on GameManager's object, made and
    /// initialised once the templates are loaded.
    /// </summary>
    public abstract class OperationsBase : ExtendedMonoBehaviour
    {
        protected OperationsBase()
        {
        }

        protected ClientApplication Client
        {
            get { return ClientApplication.Instance; }
        }

        protected GameManager Game
        {
            get { return GameManager.Instance; }
        }

        protected NetworkManager Network
        {
            get { return NetworkManager.Instance; }
        }

        /// <summary>
        /// Runs after the templates are loaded; overrides call it first.
        /// </summary>
        internal virtual void Init()
        {
        }

        /// <summary>
        /// Shows the text of a failed request's code as a tip; Ok shows nothing.
        /// </summary>
        protected void ProcessGameErrorCode(GameErrorCode errorCode)
        {
            if (errorCode == GameErrorCode.Ok)
                return;
            UIManager.Instance.ShowTipBox(Game.GetGameErrorCodeString(errorCode), 2f);
        }
    }
}
