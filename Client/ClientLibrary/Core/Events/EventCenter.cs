/*
 * Static registry of the four event interfaces for network, resource, UI and logic. Each stays
 * null until Init runs, and because the setters are private, Init is the only way to replace them.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events
{
    public static class EventCenter
    {
        public static IGuiEvents UiEvents { get; private set; }

        public static ILogicEvents LogicEvents { get; private set; }

        public static IResourceEvents ResourceEvents { get; private set; }

        public static INetworkEvents NetworkEvents { get; private set; }

        /// <summary>
        /// Calling Init again overwrites all four references at once.
        /// </summary>
        public static void Init(INetworkEvents net, IResourceEvents res, IGuiEvents ui, ILogicEvents logic)
        {
            ResourceEvents = res;
            NetworkEvents = net;
            UiEvents = ui;
            LogicEvents = logic;
        }
    }
}
