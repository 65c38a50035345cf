/*
 * Tracks finished tutorial steps as bits in a wrapped BigFlags instance. Instances come from two
 * factories, one wrapping supplied flags and one starting from new BigFlags(0). SetFlag and
 * HasFlag pass straight through, and GetInt32RawData exposes the raw int array.
 */
using Dalnolio.Utilities;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    #region TutorialEntity

    public class TutorialEntity : IEntity, ITutorialEntity
    {
        private readonly BigFlags _finishTutorial;

        private TutorialEntity(BigFlags bigFlags)
        {
            _finishTutorial = bigFlags;
        }

        #region IEntity成员

        public bool IsClientEntity { get; } = false;

        #endregion

        #region ITutorialEntity成员

        public int[] GetInt32RawData() => _finishTutorial.GetInt32RawData();

        #endregion

        #region 创建对象实例

        public static TutorialEntity CreateTutorialEntity(BigFlags bigFlags) => new TutorialEntity(bigFlags);

        public static TutorialEntity CreateEmptyTutorialEntity()
            => new TutorialEntity(new BigFlags(0));

        #endregion

        /// <summary>
        /// flag defaults to true, so a one-argument call passes true for that bit.
        /// </summary>
        public void SetFlag(int bit, bool flag = true) => _finishTutorial.SetFlag(bit, flag);

        public bool HasFlag(int bit) => _finishTutorial.HasFlag(bit);
    }

    #endregion
}
