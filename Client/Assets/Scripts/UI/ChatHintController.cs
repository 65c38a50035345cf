using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// The main menu's hint of unread chat; the menu only shows and hides it.
    /// </summary>
    public class ChatHintController : ExtendedMonoBehaviour
    {
    }
}
