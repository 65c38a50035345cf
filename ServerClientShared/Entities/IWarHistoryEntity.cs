/*
 * Contract whose only member is a list of WarEventInfo records for a finished war.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IWarHistoryEntity : IEntity
    {
        /// <summary>
        /// 战争结束时发生的事件，用于生成图文信息
        /// </summary>
        List<WarEventInfo> WarEvents { get; set; }
    }
}
