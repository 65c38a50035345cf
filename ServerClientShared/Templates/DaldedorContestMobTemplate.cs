/*
 * Holds one contest monster's settings under the DaldedorContestMob mapping name. Most members are
 * plain values settable only within the assembly. The two collection inputs are write-only:
 * assigning LootItemStr builds LootItems, assigning AwardByRankList builds AwardByRank, and
 * reading either input throws. Until those inputs are assigned, LootItems and AwardByRank stay
 * null.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("DaldedorContestMob")]
    public class DaldedorContestMobTemplate:ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// 编号
        /// </summary>
        public int SerialNumber { get; internal set; }
        /// <summary>
        /// 精灵名称
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// 精灵模板Id
        /// </summary>
        public string DaldedorTemplateId { get; internal set; }
        /// <summary>
        /// 是否为大怪兽
        /// </summary>
        public bool IsBigMonster { get; internal set; }

        /// <summary>
        /// HP
        /// </summary>
        public long Hp { get; internal set; }

        /// <summary>
        /// 总共HP
        /// </summary>
        public long TotalHp { get; internal set; }

        /// <summary>
        /// 徽章掉落数
        /// </summary>
        public byte LootMedalCount { get; internal set; }

        /// <summary>
        /// 战斗赛掉落徽章总数量
        /// </summary>
        public int LootMedalTotalCount { get; internal set; }

        /// <summary>
        /// 藏品掉落数
        /// </summary>
        public byte LootItemCount { get; internal set; }

        /// <summary>
        /// 击杀获得游戏币
        /// </summary>
        public int MedalGameMoneyAward { get; internal set; }

        /// <summary>
        /// 击杀获得荣誉
        /// </summary>
        public float MedalHonorAward { get; internal set; }
        /// <summary>
        /// 掉落组
        /// </summary>
        public string LootItemStr
        {
            // Reading always throws; callers read LootItems instead.
            get { throw new System.NotImplementedException(); }
            internal set
            {
                // Each assignment replaces the list rather than appending to it. Splitting on
                // commas drops empty pieces, so "a,,b," yields [a, b] and an empty string yields
                // an empty list.
                LootItems = new List<string>();
                LootItems.AddRange(value.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
        /// <summary>
        /// 各阶段及掉落
        /// </summary>
        [NoXmlMapping]
        public List<string> LootItems { get; private set; }

        /// <summary>
        /// 排行后获得的资源列表
        /// </summary>
        public List<AwardByRankInfo> AwardByRankList
        {
            get { throw new System.NotImplementedException(); }
            internal set
            {
                // A fresh dictionary keyed by Rank replaces any earlier one on each assignment; an
                // empty input list gives an empty dictionary.
                AwardByRank = new Dictionary<int, AwardByRankInfo>();
                foreach (var item in value)
                {
                    // Dictionary.Add throws if two entries share a Rank, so each rank may appear
                    // only once in the input.
                    AwardByRank.Add(item.Rank, item);
                }
            }
        }
        /// <summary>
        /// 怪兽等级,因为还是怪兽，加上gm怪兽要可以修改，所以不单单是分区域的属性了，随机的时候变到怪兽身上
        /// </summary>
        public int Level { get; internal set; }


        /// <summary>
        /// 排行后获得的资源列表
        /// </summary>
        [NoXmlMapping]
        public Dictionary<int, AwardByRankInfo> AwardByRank { get; private set; }
    }
}
