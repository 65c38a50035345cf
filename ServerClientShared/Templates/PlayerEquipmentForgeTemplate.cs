/*
 * Holds forge settings for equipment up to LevelUpperLimit. Its two string properties are
 * write-only inputs. Their setters parse a comma list into the lookups NormalForgeTemplateIds,
 * NormalForgeIndexs and HonorForgeTemplateIds, and their getters throw.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("PlayerEquipmentForgeTemplate")]
    public class PlayerEquipmentForgeTemplate : ITemplate
    {
        public PlayerEquipmentForgeTemplate() { }

        public string Id { get; internal set; }
        public byte LevelUpperLimit { get; internal set; }
        /// <summary>
        /// Each comma entry must be "id-count" with an integer count. For example, "A-3,B-2" gives
        /// ids 0 to A and 1 to B, then maps positions 0 to 2 to index 0 and positions 3 to 4 to
        /// index 1. This way any position from 0 to the summed counts minus one resolves to its
        /// entry's index.
        /// </summary>
        public string NormalForgeStr
        {
            get { throw new NotImplementedException(); }
            internal set
            {
                // Setting rebuilds both dictionaries from scratch; a count of zero or less adds no
                // positions for that entry.
                NormalForgeTemplateIds = new Dictionary<byte, string>();
                NormalForgeIndexs = new Dictionary<ushort, byte>();

                string[] arr = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                string[] arr1;
                ushort pos = 0;
                for (byte i = 0; i < arr.Length; i++)
                {
                    arr1 = arr[i].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    NormalForgeTemplateIds.Add(i, arr1[0]);
                    int j = int.Parse(arr1[1]);
                    for (int k = 0; k < j; k++)
                    {
                        NormalForgeIndexs.Add(pos, i);
                        ++pos;
                    }
                }
            }
        }
        [NoXmlMapping]
        public Dictionary<byte, string> NormalForgeTemplateIds { get; set; }
        [NoXmlMapping]
        public Dictionary<ushort, byte> NormalForgeIndexs { get; set; }

        public string HonorForgestr
        {
            get { throw new NotImplementedException(); }
            internal set
            {
                // Splits on commas, drops empty pieces, and keeps the order and any duplicates.
                HonorForgeTemplateIds = new List<string>();
                string[] arr = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                HonorForgeTemplateIds.AddRange(arr);
            }
        }
        [NoXmlMapping]
        public List<string> HonorForgeTemplateIds { get; internal set; }

        public float HonorForgeDoubleRelicRate { get; set; }
    }
}
