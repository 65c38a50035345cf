/*
 * Base contract shared by the entity interfaces; it reports whether an instance belongs to the
 * client.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IEntity
    {
        Boolean IsClientEntity { get; }
    }
}
