/*
 * Holds two unsigned 64-bit amounts: money added and a money total.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerAddGameMoney
    {
        public UInt64 AddGameMoney { get; set; }
        public UInt64 GameMoney { get; set; }
    }
}
