/*
 * Holds an ordered list of CastAction values, and the constructor starts it empty so callers can
 * append without a null check.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class DaldedorAction
    {
        public DaldedorAction()
        {
            Actions = new List<CastAction>();
        }

        public List<CastAction> Actions { get; set; }
    }
}
