/*
 * Generic holder for an equipment change: the new equipment, the one it replaces, and whether
 * jewels are swapped between them.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class FastChangePlayerEquipmentInfo <TPlayerEquipment>
    {
        public FastChangePlayerEquipmentInfo(TPlayerEquipment newPlayerEquipment,
            TPlayerEquipment oldPlayerEquipment, bool isSwapJewel)
        {
            NewPlayerEquipment = newPlayerEquipment;
            OldPlayerEquipment = oldPlayerEquipment;
            IsSwapJewel = isSwapJewel;
        }

        /// <summary>
        /// For a change that replaces nothing; OldPlayerEquipment becomes
        /// default(TPlayerEquipment), null for reference types and zero-filled for value types.
        /// </summary>
        public FastChangePlayerEquipmentInfo(TPlayerEquipment newPlayerEquipment,
            bool isSwapJewel)
            : this(newPlayerEquipment, default (TPlayerEquipment), isSwapJewel)
        {
        }

        public TPlayerEquipment NewPlayerEquipment { get; set; }
        public TPlayerEquipment OldPlayerEquipment { get; set; }
        public bool IsSwapJewel { get; set; }
    }
}
