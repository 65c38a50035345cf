/*
 * One arena shop slot: the item template offered there and whether it has sold.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class ArenaShopItemInfo
    {
        public byte Slot { get; set; }
        public string TemplateId { get; set; }
        public bool HaveBeenSold { get; set; }
    }
}
