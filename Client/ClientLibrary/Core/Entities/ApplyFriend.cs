/*
 * Client-side friend request built from a server ApplyFriendEntity. The private constructor leaves
 * FromServer as the only way to create one.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class ApplyFriend : Friend
    {
        private ApplyFriend() { }
        
        /// <summary>
        /// Copies IsNew and Date and converts the nested player with BasePlayer.FromServer. A null
        /// serverEntity throws NullReferenceException.
        /// </summary>
        public static ApplyFriend FromServer(ApplyFriendEntity serverEntity)
        {
            return new ApplyFriend
                       {
                           IsNew = serverEntity.IsNew,
                           PlayerEntity = BasePlayer.FromServer(serverEntity.PlayerEntity),
                           Date = serverEntity.Date
                       };
        }        

        private bool isNew;
        /// <summary>
        /// A private setter-only property, used only by the object initializer in FromServer.
        /// </summary>
        private bool IsNew
        {
            set { isNew = value; }
        }
    }
}
