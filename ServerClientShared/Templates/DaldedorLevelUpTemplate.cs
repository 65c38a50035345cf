using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
	/// <summary>
	/// Level-up template bound to "DaldedorLevelUp" data; Id matches the player level, while Level
	/// and the exp fields describe thresholds per level.
	/// </summary>
	[TemplateMappingOptions("DaldedorLevelUp")]
	public class DaldedorLevelUpTemplate : ITemplate
	{
		/// <summary>
		/// 编码，和玩家等级对应的一致
		/// </summary>
		public string Id { get; internal set; }

		/// <summary>
		/// 等级
		/// </summary>
		public byte Level { get; internal set; }

		/// <summary>
		/// 精灵升到该级别需要的总经验
		/// </summary>
		public uint TotalExp { get; internal set; }

		/// <summary>
		/// 从该等级升级下一等级需要的经验
		/// </summary>
		public uint CurrentLevelMaxExp { get; internal set; }
	}
}
