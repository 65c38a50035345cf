/*
 * Tracks tutorial progress as numbered flag bits by forwarding SetFlag and HasFlag to the
 * TutorialEntity given to FromServer.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Tutorial : ITutorialEntity
    {
        private TutorialEntity _tutorialEntity;

        /// <summary>
        /// This constructor leaves _tutorialEntity null, so both methods throw
        /// NullReferenceException unless the instance comes from FromServer.
        /// </summary>
        public Tutorial()
        {
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public static Tutorial FromServer(TutorialEntity serverEntity)
        {
            return new Tutorial {_tutorialEntity = serverEntity};
        }

        /// <summary>
        /// flag defaults to true, so SetFlag(bit) passes true, while SetFlag(bit, false) passes
        /// false to the entity.
        /// </summary>
        public void SetFlag(int bit, bool flag = true)
        {
            _tutorialEntity.SetFlag(bit, flag);
        }

        public bool HasFlag(int bit)
        {
            return _tutorialEntity.HasFlag(bit);
        }
    }
}
