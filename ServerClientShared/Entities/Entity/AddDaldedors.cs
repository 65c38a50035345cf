/*
 * Holds a list of daldedor entities that the constructor creates empty, so callers can add to it
 * without a null check.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class AddDaldedors
    {
        private List<DaldedorEntity> _daldedorEntities;
        public AddDaldedors()
        {
            this.DaldedorEntities = new List<DaldedorEntity>();
        }
        public List<DaldedorEntity> DaldedorEntities { get => _daldedorEntities; set => _daldedorEntities = value; }
    }
}
