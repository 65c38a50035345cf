/*
 * One history entry for a global island: the action, when it happened, the robbing or attacking
 * player, and an id, name and count.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class GlobalIslandHistory
    {
        public GlobalHistoryAction Action { get; set; }

        public Guid GlobalIslandId { get; set; }

        public DateTime ActionTime { get; set; }

        public Guid RobOrAttackPlayerId { get; set; }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
