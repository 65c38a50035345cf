/*
 * Holds one egg template under the DaldedorEgg mapping name: an Id, a name, a DaldedorEggId, a
 * loot count, and a comma-separated loot string that becomes the LootItems list when assigned.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("DaldedorEgg")]
    public class DaldedorEggTemplate : ITemplate
    {
        /// <summary>
        /// 宠物蛋模板Id
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 宠物蛋名
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// 宠物Id
        /// </summary>
        public string DaldedorEggId { get; internal set; }

        /// <summary>
        /// 掉产道具数量
        /// </summary>
        public byte LootCount { get; internal set; }
        /// <summary>
        /// 掉产道具推荐池
        /// </summary>
        public string LootItemsStr
        {
            // Write-only: reading throws, so LootItems is the value to read.
            get { throw new System.NotImplementedException(); }
            internal set
            {
                // Each assignment builds a new list, and empty pieces are dropped, so "x,,y" gives
                // [x, y].
                LootItems = new List<string>();
                LootItems.AddRange(value.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
        /// <summary>
        /// 掉产道具集
        /// </summary>
        [NoXmlMapping]
        public List<string> LootItems { get; internal set; }
    }
}
