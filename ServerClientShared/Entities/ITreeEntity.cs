/*
 * Combines base tree data with the entity and growth-history contracts, and adds the time
 * remaining until the fruit ripens.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface ITreeEntity : IBaseTreeEntity,IEntity,ITreeGrowthEntity
    {
        /// <summary>
        /// 果实剩余成熟时间
        /// </summary>
        TimeSpan RemainRipeTime { get; set; }
    }
}
