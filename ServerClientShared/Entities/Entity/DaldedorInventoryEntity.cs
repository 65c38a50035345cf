/*
 * Holds a bag of Daldedors keyed by Guid and capped by DaldedorBagCellCount. AddDaldedor and
 * IsFull apply the same capacity rule, and DeleteDaldedor removes by key and returns false when
 * the id is absent.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class DaldedorInventoryEntity : IDaldedorInventoryEntity<DaldedorEntity>, IEntity
    {

        /// <summary>
        /// Daldedors stays null under this constructor, so build instances through
        /// CreateDaldedorInventoryEntityForNet.
        /// </summary>
        private DaldedorInventoryEntity()
        {
        }

        public Dictionary<Guid, DaldedorEntity> Daldedors { get; set; }



        public bool IsClientEntity { get; }

        public GameErrorCode AddDaldedor(Guid id, DaldedorEntity daldedor)
        {

            // Same test as IsFull(1): with 50 cells and 50 entries it returns DaldedorBagIsFull,
            // and a cell count of 0 rejects every add. Capacity is checked before the key, so a
            // duplicate id in a bag that is not full makes Dictionary.Add throw.
            if (!(Daldedors.Count < DaldedorBagCellCount))
            {
                return GameErrorCode.DaldedorBagIsFull;
            }
            Daldedors.Add(id, daldedor);
            return GameErrorCode.Ok;
        }

        public bool DeleteDaldedor(Guid daldedorId)
        {
            return Daldedors.Remove(daldedorId);
        }

        public ushort DaldedorBagCellCount { get; set; } //宝可梦背包空间大小
        public string DaldedorBagExpandId { get; set; }

        public static DaldedorInventoryEntity CreateDaldedorInventoryEntityForNet()
        {
            var entity = new DaldedorInventoryEntity();
            entity.Daldedors = new Dictionary<Guid, DaldedorEntity>();
            return entity;
        }

        /// <summary>
        /// Example: 48 held plus 3 new against 50 cells gives 51 &gt; 50, so true.
        /// </summary>
        public bool IsFull(int newDaldedorCount)
        {
            return Daldedors.Count + newDaldedorCount > DaldedorBagCellCount;
        }

      
    }
}
