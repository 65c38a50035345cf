/*
 * One fight round: an ordered list of actions, created empty so actions can be appended directly.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class Round
    {
        public Round()
        {
            DaldedorActions = new List<DaldedorAction>();
        }

        public List<DaldedorAction> DaldedorActions { get; set; }
    }
}
