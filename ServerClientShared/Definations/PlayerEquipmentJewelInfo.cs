/*
 * Serializable jewel slot: a byte position, whether it is opened, and the string id of the jewel
 * item.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class PlayerEquipmentJewelInfo
    {
        public Byte Position { get; set; }

        public Boolean IsOpened { get; set; }

        public String JewelItemId { get; set; }
    }
}
