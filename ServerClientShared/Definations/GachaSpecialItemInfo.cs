/*
 * Pairs a player's id and name with an item template id, and is marked serializable.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class GachaSpecialItemInfo
    {
        public Guid PlayerId { get; set; }
        public string PlayerName { get; set; }
        public string TemplateId { get; set; }
    }
}
