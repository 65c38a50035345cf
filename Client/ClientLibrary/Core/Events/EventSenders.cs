/*
 * Static registry of the four event holder objects for network, resource, UI and logic. It mirrors
 * EventCenter and its Init takes the same argument order. Each holder is null until Init runs, and
 * the private setters leave Init as the only way to set them.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events
{
    public static class EventSenders
    {
        public static INetworkEventHolder NetworkEventHolder { get; private set; }

        public static IResourceEventHolder ResourceEventHolder { get; private set; }

        public static IUIEventHolder UIEventHolder { get; private set; }

        public static ILogicEventHolder LogicEventHolder { get; private set; }

        public static void Init(
            INetworkEventHolder net, IResourceEventHolder res, IUIEventHolder ui, ILogicEventHolder logic)
        {
            NetworkEventHolder = net;
            ResourceEventHolder = res;
            UIEventHolder = ui;
            LogicEventHolder = logic;
        }
    }
}
