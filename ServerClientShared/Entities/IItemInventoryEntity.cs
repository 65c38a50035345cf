using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Items are keyed by template id, one entry per template.
    /// </summary>
    public interface IItemInventoryEntity : IEntity
    {
        /// <summary>
        /// 精灵珠合成幸运点数
        /// </summary>
        uint LevelUpJewelLuckPoint { get; set; }

        /// <summary>
        /// 玩家拥有的道具的模板Id和数量
        /// </summary>
        Dictionary<string, TemplateWithCount> Items { get; set; }

        /// <summary>
        /// 增加一个道具
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="count"></param>
        /// <param name="reason"></param>
        void AddItem(string templateId, int count, ItemChangeReason reason);

        /// <summary>
        /// 消费掉一个道具
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="count"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        GameErrorCode ConsumeItem(string templateId, int count, ItemChangeReason reason);

        /// <summary>
        /// 查看一个道具是不是足够
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        GameErrorCode HasEnoughItem(string templateId, int count);

        /// <summary>
        /// 得到一个道具的数量
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        int GetItemCount(string templateId);
    }
}
