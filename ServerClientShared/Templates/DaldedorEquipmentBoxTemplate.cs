/*
 * Holds equipment entries under the DaldedorEquipmentBox mapping name in one dictionary keyed by
 * ItemId; the list property and the dictionary property both read that same dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("DaldedorEquipmentBox")]
    public class DaldedorEquipmentBoxTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// 众玩家等级上限的差异下的,可以购买的装备
        /// </summary>
        public byte PlayerLevelUpperLimit { get; internal set; }
        /// <summary>
        /// 可以购买的装备Id集
        /// </summary>
        public List<EquipmentBoxInfo> equipmentBoxInfos
        {
            get
            {
                // Builds a new list from the dictionary values on every read, so changing the
                // returned list leaves the template unchanged.
                return _equipmentBoxInfos.Values.ToList();
            }
            internal set
            {
                foreach (var v in value)
                {
                    // Adds to the existing dictionary without clearing it, so a second assignment
                    // accumulates entries; a repeated ItemId makes Add throw.
                    _equipmentBoxInfos.Add(v.ItemId, v);
                }
            }

        }

        [NoXmlMapping]
        public Dictionary<string, EquipmentBoxInfo> EquipmentBoxInfos
        {
            get
            {
                return _equipmentBoxInfos;///只读
            }
        }


        private Dictionary<string, EquipmentBoxInfo> _equipmentBoxInfos = new Dictionary<string, EquipmentBoxInfo>();
    }
}
