/*
 * Minimal template contract: every template exposes a string Id.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public interface ITemplate
    {
        String Id { get; }
    }
}
