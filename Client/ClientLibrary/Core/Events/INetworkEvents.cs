/*
 * Exposes request start, completion and failure as standard EventHandler events, giving
 * subscribers a sender.
 */
using System;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface INetworkEvents {
        event EventHandler NetworkRequestStarted;

        event EventHandler NetworkRequestCompleted;

        event EventHandler NetworkRequestFailed;
    }
}
