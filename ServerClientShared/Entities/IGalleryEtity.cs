using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Each bit index stands for one creature, so the bit width limits how many creatures can be
    /// tracked.
    /// </summary>
    public interface IGalleryEtity : IEntity
    {
        /// <summary>
        /// bit位代表一个精灵是否领取
        /// </summary>
        /// <param name="bit"></param>
        /// <returns></returns>
        Boolean HasFlag(int bit);
    }
}
