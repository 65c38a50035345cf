/*
 * Activity templates extend ITemplate's Id with a serial number, a unique id string and a type.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public interface IBaseActivityTemplate : ITemplate
    {
        int SerialNumber { get; }
        string ActivityUniqueId { get; }
        ActivityType Type { get; }
    }
}
