/*
 * Extends the friend entity with a single IsNew flag and adds no other state or behaviour.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ApplyFriendEntity : FriendEntity
    {
        private Boolean _isNew;
        public ApplyFriendEntity() { 
        
        }
        public Boolean IsNew { get => _isNew; set => _isNew = value; }
    }
}
