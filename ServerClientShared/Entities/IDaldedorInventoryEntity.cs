/*
 * Contract for a Daldedor inventory keyed by Guid and generic over TDaldedor, which must implement
 * IDaldedorEntity. Adding returns a GameErrorCode, deleting returns a bool, and capacity is
 * described by the bag cell count and expand id.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IDaldedorInventoryEntity<TDaldedor> : IEntity where TDaldedor : IDaldedorEntity
    {
        Dictionary<Guid, TDaldedor> Daldedors { get; set; }

        GameErrorCode AddDaldedor(Guid id, TDaldedor daldedor);

        bool DeleteDaldedor(Guid daldedorId);

        ushort DaldedorBagCellCount { get; set; }

        string DaldedorBagExpandId { get; set; }

        /// <summary>
        /// Takes the number of Daldedors about to be added rather than checking the current size
        /// alone.
        /// </summary>
        bool IsFull(int newDaldedorCount);
    }
}
