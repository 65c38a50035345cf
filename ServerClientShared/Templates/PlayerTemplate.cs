/*
 * Holds a player character's starting setup under the Player mapping name. Several string inputs
 * act as write-only parsers: InitAlternativeDaldedorIdStr fills InitAlternativeDaldedorIds, Skills
 * fills both SkillWithLevelLimit and LevelLimitOfSkill, and LearnSkillConsume fills
 * ConsumeGameMoneyOfSkill. Reading any of these inputs throws, so callers read the filled
 * collections, which stay null until their input is assigned.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("Player")]
    public class PlayerTemplate : ITemplate
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Id { get; internal set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }
        /// <summary>
        /// 性别
        /// </summary>
        public GenderTypes Gender { get; internal set; }
        /// <summary>
        /// 初始等级
        /// </summary>
        public byte InitLevel { get; internal set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string Icon { get; internal set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string BigIcon { get; internal set; }
        /// <summary>
        /// RT头像
        /// </summary>
        public string FullAvatar { get; internal set; }
        /// <summary>
        /// 主属性
        /// </summary>
        public DaldedorAttributes PlayerAttribute { get; internal set; }
        /// <summary>
        /// 宠物模板Id
        /// </summary>
        public string InitDaldedorId { get; internal set; }
        /// <summary>
        /// 装备id集
        /// </summary>
        public string InitPlayerEquipment { get; internal set; }
        public string InitAlternativeDaldedorIdStr
        {
            // Write-only mapping input: reading throws, so code must read
            // InitAlternativeDaldedorIds instead.
            get { throw new System.NotImplementedException(); }
            internal set
            {
                // A new list replaces any earlier one, and empty pieces between commas are
                // dropped.
                InitAlternativeDaldedorIds=new List<string>();
                InitAlternativeDaldedorIds.AddRange(value.Split(new[]{","},System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
        [NoXmlMapping]
        public List<string> InitAlternativeDaldedorIds { get; private set; }
        /// <summary>
        /// 初始精灵等级
        /// </summary>
        public byte InitDaldedorLevel { get; internal set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Discribe { get; internal set; }

        /// <summary>
        /// 技能池
        /// </summary>
        [NoXmlMapping]
        public Dictionary<byte, List<string>> SkillWithLevelLimit { get; set; }

        /// <summary>
        /// 根据技能ID关联的
        /// </summary>
        [NoXmlMapping]
        public Dictionary<string, byte> LevelLimitOfSkill { get; set; }

        /// <summary>
        /// 主角团固定的技能池（具备技能的入口）
        /// </summary>
        public string Skills
        {
            // Reading always throws; the two parsed dictionaries are the readable form.
            get { throw new System.NotImplementedException(); }
            set
            {
                // Both dictionaries are rebuilt together on each assignment, so they describe the
                // same input.
                SkillWithLevelLimit = new Dictionary<byte, List<string>>();
                LevelLimitOfSkill = new Dictionary<string, byte>();
                // Input is comma-separated level-skill pairs. For "1-a,1-b,5-c",
                // SkillWithLevelLimit becomes {1: [a, b], 5: [c]} and LevelLimitOfSkill becomes
                // {a: 1, b: 1, c: 5}.
                var skillStr = value.Split(new String[]{","},System.StringSplitOptions.RemoveEmptyEntries);
                foreach (var skillMapping in skillStr)
                {
                    var splitedStrs = skillMapping.Split(new String[] { "-" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // byte.Parse throws on a level that is not a number from 0 to 255. An entry
                    // without a dash leaves no second piece, so reading splitedStrs[1] throws.
                    var level = byte.Parse(splitedStrs[0]);
                    var skillId = splitedStrs[1];
                    // Skills sharing a level are grouped under one key: the first skill at a level
                    // creates the list, and later ones append to it.
                    if (SkillWithLevelLimit.ContainsKey(level))
                    {
                        SkillWithLevelLimit[level].Add(skillId);
                    }
                    else
                    {
                        SkillWithLevelLimit.Add(level, new List<string> { skillId });
                    }
                    // A skill id listed twice, even at two different levels, makes this Add throw,
                    // so each skill maps to exactly one level.
                    LevelLimitOfSkill.Add(skillId, level);
                }
            }
        }


        /// <summary>
        /// 主角学习每个技能需要消耗的钱的对应关系
        /// </summary>
        [NoXmlMapping]
        public Dictionary<string, ulong> ConsumeGameMoneyOfSkill { get; set; }

        public string LearnSkillConsume
        {
            // Reading throws; ConsumeGameMoneyOfSkill is the readable form.
            get { throw new System.NotImplementedException(); }
            set
            {
                ConsumeGameMoneyOfSkill = new Dictionary<string, ulong>();
                // Input is comma-separated skill-cost pairs, so "a-100,b-250" gives {a: 100, b:
                // 250}; each assignment starts from a new dictionary.
                var skillConsumeStr = value.Split(new String[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (var skillConsume in skillConsumeStr)
                {
                    var splitedStrs = skillConsume.Split(new String[] { "-" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // A repeated skill id makes Add throw, and ulong.Parse throws on a cost that
                    // is negative or not a number.
                    ConsumeGameMoneyOfSkill.Add(splitedStrs[0], ulong.Parse(splitedStrs[1]));
                }
            }
        }
    }
}
