/*
 * Holds a win count, a loss count and a duration in seconds, with no logic of its own.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class MutipleFightRecord
    {
        public int WinCount { get; set; }

        /// <summary>
        /// 失败次数
        /// </summary>
        public int LossCount { get; set; }
        public long TimeInSecond { get; set; }
    }
}
