using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
	/// <summary>
	/// Skill template bound to "DaldedorSkill" data; helpers below scale power and effects linearly
	/// from level 1.
	/// </summary>
	[TemplateMappingOptions("DaldedorSkill")]
	public class DaldedorSkillTemplate : ITemplate
	{
		/// <summary>
		/// 技能编码。左-A1001
		/// </summary>
		public string Id { get; internal set; }

		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get; internal set; }

		/// <summary>
		/// 稀有度，1-5,1为普通，5最高
		/// </summary>
		public byte Rarity { get; internal set; }

		/// <summary>
		/// 技能类型，如：物理技能、魔法技能
		/// </summary>
		public DaldedorSkillTypes Type { get; internal set; }
	
		/// <summary>
		/// 最大等级
		/// </summary>
		public byte MaxLevel { get; internal set; }

		/// <summary>
		/// 威力，0无威力
		/// </summary>
		public uint Power { get; internal set; }

		/// <summary>
		/// 命中率，100为100%
		/// </summary>
		public byte Accuracy { get; internal set; }

		/// <summary>
		/// 技能CD。因为在一局中没有使用MP，所以在技能DC后才允许使用，0为随时
		/// </summary>
		public byte Cd { get; internal set; }

		/// <summary>
		/// 暴击率
		/// </summary>
		public byte Critical { get; internal set; }

		/// <summary>
		/// 是否为先制
		/// </summary>
		public bool FirstStrike { get; internal set; }

		/// <summary>
		/// 是否会失手
		/// </summary>
		public bool AlwaysHit { get; internal set; }

		/// <summary>
		/// 自身生命值变化，精确到百分位，正值表示增加，负值表示减少
		/// </summary>
		public float SelfHpChange { get; internal set; }

		/// <summary>
		/// 是否有混乱的效果
		/// </summary>
		public bool ConfusedSkill { get; internal set; }

		/// <summary>
		/// 目标类型：守方单体、守方全体、我方单体、我方全体
		/// </summary>
		public DaldedorTargetTypes TargetType { get; internal set; }
		
		/// <summary>
		/// 每提升一级的增量，如果是物理技能或魔法技能，那么就是计算后给予的伤害增加，如果是防御技能，则该加成是给与该技能的防御力倍数增加。
		/// </summary>
		public float LevelUpIncreasement { get; internal set; }

		/// <summary>
		/// 回合数，比如一段时间持续效果，值为XX-YY(例：3-5回合)
		/// </summary>
		[NoXmlMapping]
		public byte MinTurn { get; internal set; }
		/// <summary>
		/// 回合数，比如一段时间持续效果，值为XX-YY(例：3-5回合)
		/// </summary>
		[NoXmlMapping]
		public byte MaxTurn { get; internal set; }
		public string Turn 
		{ 
			// Always returns an empty string; the parsed range is in MinTurn and MaxTurn.
			get { return string.Empty; }
			internal set 
			{
				// Accepts "N" or "N-M": "3" gives 3 to 3, "3-5" gives 3 to 5. Null, empty,
				// non-numeric or over-255 values throw here or in byte.Parse.
				var turn = value.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);

				MaxTurn = MinTurn = byte.Parse(turn[0]);

				// Parts beyond the second are ignored; MinTurn greater than MaxTurn is not
				// checked.
				if (turn.Length == 2)
				{
					MaxTurn = byte.Parse(turn[1]);
				}
			} 
		}

		/// <summary>
		/// 是否一击即死
		/// </summary>
		public bool OneHitKo { get; internal set; }

		/// <summary>
		/// 对自身的属性影响，只有击中的时候才能起到效果
		/// </summary>
		public SkillAttributeChange SelfAttributes { get; internal set; }

		/// <summary>
		/// 对使用者自身的效果，只有击中的时候才能起到效果
		/// </summary>
		public SelfEffect SelfEffect { get; internal set; }

		/// <summary>
		/// 对目标的属性影响，只有击中的时候才能起到效果
		/// </summary>
		public SkillAttributeChange TargetAttributes { get; internal set; }

		/// <summary>
		/// 对目标的效果，只有击中的时候才能起到效果
		/// </summary>
		public TargetEffect TargetEffect { get; internal set; }

		/// <summary>
		///技能音效图片ID
		/// </summary>
		public string Picture { get; internal set; }

		/// <summary>
		///技能特效描述
		/// </summary>
		public string Discribe { get; internal set; }

		/// <summary>
		///技能升级描述
		/// </summary>
		public string LevelUpDescription { get; internal set; }

		/// <summary>
		/// 描述类型
		/// </summary>
		public SkillDescribeTypes DiscribeType { get; internal set; }

		/// <summary>
		/// 玩家升级参数
		/// </summary>
		public int PlayerLevelUpParameter { get; internal set; }

		/// <summary>
		/// 玩家升级时，技能升级节点
		/// </summary>
		public List<SkillLevelUp> LevelUpNodes 
		{ 
			get
			{
				// Reading is not supported; use SkillLevelUps, keyed by level.
				throw new NotImplementedException("Level Up Nodes cannot be assess by user.");
			}
			internal set
			{
				SkillLevelUps = new Dictionary<byte, SkillLevelUp>();

				// For duplicate levels the first node wins and later ones are dropped; a null
				// value throws.
				foreach (var node in value)
				{
					if (SkillLevelUps.ContainsKey(node.Level))
					{
						continue;
					}

					SkillLevelUps.Add(node.Level, node);
				}
			}
		}

		/// <summary>
		/// Filled only through LevelUpNodes; stays null if that value is never assigned.
		/// </summary>
		[NoXmlMapping]
		public Dictionary<byte, SkillLevelUp> SkillLevelUps { get; internal set; }

		/// <summary>
		/// 等级对威力的影响系数。只有物理技能和魔法技能才会使用，防御技能使用该方法只会返回原始值。
		/// </summary>
		public uint GetPowerByLevel(byte level)
		{
			// Defence skills, the status moves, do not scale with level.
			if (Type == DaldedorSkillTypes.StatusMove)
			{
				return Power;
			}

			// Level 1 gives the base power; e.g. Power 100, increment 2.5, level 5 gives 100 + 4 *
			// 2.5 = 110. Level 0 gives Power minus one increment.
			var result = Power + (level - 1) * LevelUpIncreasement;
		
			// Cast truncates toward zero; a negative result from a negative increment or level 0
			// is converted to uint, giving an undefined value rather than zero.
			return (uint)result;
		}
		
		/// <summary>
		/// 全体玩家使用的技能
		/// </summary>
		public SkillAttributeChange GetSelfChangeForSelfAllBuff(byte level)
		{
			if ((TargetType == DaldedorTargetTypes.SelfAllBuff) || (TargetType == DaldedorTargetTypes.SelfBuff))
			{
				// Only the SelfBuff and SelfAllBuff target types get level-scaled self attributes; all
				// others get the unscaled values.
				return SelfAttributes.GetEffectByLevel(level, LevelUpIncreasement);
			}

			return SelfAttributes;
		}

		/// <summary>
		/// 如果全体使用的技能，且第一个是需要提升HP的技能
		/// </summary>
		public float GetSelfHpChangeForSelfSkill(byte level) 
		{
			if ((TargetType == DaldedorTargetTypes.SelfAll) || (TargetType == DaldedorTargetTypes.Self) || (TargetType == DaldedorTargetTypes.SelfSingle))
			{
				// Same linear scaling as power; e.g. SelfHpChange 0.1, increment 0.05, level 3
				// gives 0.2.
				return SelfHpChange + (level - 1) * LevelUpIncreasement;
			}
			return SelfHpChange;
		}
	}
}
