/*
 * Groups DaldedorExpAndLevel results keyed by Guid with a fight point pair; the constructor starts
 * the dictionary empty, and DetaFightPoint is signed while FightPoint is not.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class DaldedorAddExp
    {
        public DaldedorAddExp()
        {
            Daldedors = new Dictionary<Guid, DaldedorExpAndLevel>();
        }
        public int DetaFightPoint { get; set; }
        public uint FightPoint { get; set; }

        public Dictionary<Guid, DaldedorExpAndLevel> Daldedors { get; set; }
    }
}
