/*
 * Identifies a player by id and display name, and is marked serializable.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class BattlePlayerInfo
    {
        public Guid PlayerId { get; set; }
        public string PlayerName { get; set; }
    }
}
