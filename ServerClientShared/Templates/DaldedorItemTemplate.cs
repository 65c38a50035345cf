using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
	/// <summary>
	/// Item template bound to "DaldedorItem" data; setters are internal, so values come only from
	/// the loader in this assembly.
	/// </summary>
	[TemplateMappingOptions("DaldedorItem")]
	public class DaldedorItemTemplate : ITemplate
	{
		/// <summary>
		/// 道具编码
		/// </summary>
		public string Id { get; internal set; }

		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get; internal set; }

		/// <summary>
		/// 稀有度最低是1，最高是5
		/// </summary>
		public byte Rarity { get; internal set; }

		/// <summary>
		/// 类型
		/// </summary>
		public ItemType Type { get; internal set; }

		/// <summary>
		/// 增加游戏币
		/// </summary>
		public ulong IncreaseGameMoney { get; internal set; }

		/// <summary>
		/// 增加钻石
		/// </summary>
		public uint IncreaseRealMoney { get; internal set; }

		/// <summary>
		/// 增加经验
		/// </summary>
		public uint IncreaseExp { get; internal set; }

		/// <summary>
		/// 卖出游戏币
		/// </summary>
		public uint SellGameMoney { get; internal set; }

		/// <summary>
		/// 卖出钻石
		/// </summary>
		public uint SellRealMoney { get; internal set; }

		/// <summary>
		/// 买的游戏币
		/// </summary>
		public uint BuyGameMoney { get; internal set; }

		/// <summary>
		/// 买的钻石
		/// </summary>
		public uint BuyRealMoney { get; internal set; }

		/// <summary>
		/// 最大叠加数量
		/// </summary>
		public short MaxPileCount { get; internal set; }

		/// <summary>
		/// 相对应的精灵宝石id
		/// </summary>
		public string JewelId { get; internal set; }

		/// <summary>
		/// 图片
		/// </summary>
		public string Picture { get; internal set; }

		/// <summary>
		/// 掉落场景
		/// </summary>
		public string LootStageStr 
		{
			get
			{
				// Reading is not supported; callers must use LootStages, which holds the parsed
				// form of this value.
				throw new NotImplementedException("使用属性LootStages");
			}
			internal set
			{
				// Every assignment replaces the list, so a null or empty value still leaves
				// LootStages as an empty list rather than null.
				LootStages = new List<string>();

				if (!string.IsNullOrEmpty(value))
				{
					// Empty entries are dropped, so "s1,,s2," yields two stages; whitespace is
					// kept, so "s1, s2" yields "s1" and " s2".
					var stageIds = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

					LootStages.AddRange(stageIds);
				}
			}
		}

		/// <summary>
		/// Filled only through LootStageStr; stays null if that value is never assigned.
		/// </summary>
		[NoXmlMapping]
		public List<string> LootStages { get; internal set; }

		/// <summary>
		/// 描述
		/// </summary>
		public string Discribe { get; internal set; }
	}
}
