/*
 * Declares three parameterless callbacks for a network request starting, completing or failing.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface INetworkEventHolder {
        void OnNetworkRequest();

        void OnNetworkRequestCompleted();

        void OnNetworkRequestFailed();
    }
}
