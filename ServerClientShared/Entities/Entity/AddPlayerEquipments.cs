/*
 * Carries a list of player equipment entities; the constructor starts it empty, and the public
 * setter lets a caller swap in a whole list instead.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class AddPlayerEquipments
    {
        private List<PlayerEquipmentEntity> _playerEquipmentEntities;
        public AddPlayerEquipments()
        {
            this.PlayerEquipmentEntities = new List<PlayerEquipmentEntity>();
        }

        public List<PlayerEquipmentEntity> PlayerEquipmentEntities { get => _playerEquipmentEntities; set => _playerEquipmentEntities = value; }
    }
}
