/*
 * Links a box item id to an equipment id and a byte rarity.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class EquipmentBoxInfo
    {
        public string ItemId { get; set; }

        public byte EquipmentRarity { get; set; }

        public string EquipmentId { get; set; }
    }
}
