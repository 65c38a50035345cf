/*
 * Describes one war zone as plain data: identity, a default occupying force, neighboring zone
 * numbers, name, terrain and zone type, per-army buff settings for the red and blue sides, a point
 * value, win and fight item rewards with an extra-reward condition, and a buff the zone grants
 * when activated. Values are assigned through internal setters or through the write-only
 * AdjoinZoneStr, which turns a comma-separated string into the AdjoinZones integer list. Nothing
 * else is derived or validated.
 */
using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 军需官系统战区模板类
    /// </summary>
    [TemplateMappingOptions("WarZone")]
    public class WarZoneTemplate : ITemplate
    {
        #region Public Property

		private string _id;
        /// <summary>
        /// Id
        /// </summary>
        public string Id
		{
			get { return _id;}
			internal set { _id = value; }
		}

		private int _serialNumber;
        /// <summary>
        /// 序列号
        /// </summary>
        public int SerialNumber
		{
			get { return _serialNumber;}
			internal set { _serialNumber = value; }
		}

		/// <summary>
		/// If this value is never assigned, it keeps the default (zero) value of ForceType.
		/// </summary>
		private ForceType _initialForce;
        /// <summary>
        /// 默认占领势力
        /// </summary>
        public ForceType InitialForce
		{
			get { return _initialForce;}
			internal set { _initialForce = value; }
		}

        /// <summary>
        /// Write-only input: assigning "2,,5" rebuilds AdjoinZones as [2, 5] because empty pieces
        /// are dropped. Each assignment replaces the previous list, a non-numeric piece makes
        /// int.Parse throw FormatException, and a null value throws when Split is called.
        /// </summary>
        public string AdjoinZoneStr
        {
            set
            {
                AdjoinZones = new List<int>();
                foreach (string str in value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    AdjoinZones.Add(int.Parse(str));
                }
            }
        }

        /// <summary>
        /// Stays null until AdjoinZoneStr is assigned; neighbor numbers keep their input order, and
        /// duplicates or this zone's own number are not filtered out.
        /// </summary>
        [NoXmlMapping]
        public List<int> AdjoinZones { get; private set; }

		private string _name;
        /// <summary>
        /// 区域名称
        /// </summary>
        public string Name
		{
			get { return _name;}
			internal set { _name = value; }
		}

		private string _landform;
        /// <summary>
        /// 地形
        /// </summary>
        public string Landform
		{
			get { return _landform;}
			internal set { _landform = value; }
		}

		private ZoneType _type;
        /// <summary>
        /// 类型
        /// </summary>
        public ZoneType Type
		{
			get { return _type;}
			internal set { _type = value; }
		}

		/// <summary>
		/// Each side has three independent settings (attribute scope, buff type, percent value);
		/// nothing here checks that they agree with one another or with the other side.
		/// </summary>
		private DaldedorAttributes _redArmyDaldedorScope;
        /// <summary>
        /// 红军受影响的属性
        /// </summary>
        public DaldedorAttributes RedArmyDaldedorScope
		{
            get { return _redArmyDaldedorScope; }
			internal set { _redArmyDaldedorScope = value; }
		}

		private WarBuffType _redArmyBuffType;
        /// <summary>
        /// 红军影响的Buff类型
        /// </summary>
        public WarBuffType RedArmyBuffType
		{
			get { return _redArmyBuffType;}
			internal set { _redArmyBuffType = value; }
		}

		/// <summary>
		/// Stored as a float with no range check, so any value present in the data, including
		/// negatives, is kept as is.
		/// </summary>
		private float _redArmyChangedPercentValue;
        /// <summary>
        /// 红军受影响的Buff值
        /// </summary>
        public float RedArmyChangedPercentValue
		{
			get { return _redArmyChangedPercentValue;}
			internal set { _redArmyChangedPercentValue = value; }
		}

		private DaldedorAttributes _blueArmyDaldedorScope;
        /// <summary>
        /// 蓝军受影响的属性
        /// </summary>
        public DaldedorAttributes BlueArmyDaldedorScope
		{
            get { return _blueArmyDaldedorScope; }
			internal set { _blueArmyDaldedorScope = value; }
		}

		private WarBuffType _blueArmyBuffType;
        /// <summary>
        /// 蓝军影响的Buff类型
        /// </summary>
        public WarBuffType BlueArmyBuffType
		{
			get { return _blueArmyBuffType;}
			internal set { _blueArmyBuffType = value; }
		}

		private float _blueArmyChangedPercentValue;
        /// <summary>
        /// 蓝军受影响的Buff值
        /// </summary>
        public float BlueArmyChangedPercentValue
		{
			get { return _blueArmyChangedPercentValue;}
			internal set { _blueArmyChangedPercentValue = value; }
		}

		private int _point;
        /// <summary>
        /// 分值
        /// </summary>
        public int Point
		{
			get { return _point;}
			internal set { _point = value; }
		}

		/// <summary>
		/// Item id and count are stored as separate fields; a null id or a zero count is accepted
		/// without complaint.
		/// </summary>
		private string _winAwardItemId;
        /// <summary>
        /// 获胜奖励道具Id
        /// </summary>
        public string WinAwardItemId
		{
			get { return _winAwardItemId;}
			internal set { _winAwardItemId = value; }
		}

		private int _winAwardItemCount;
        /// <summary>
        /// 获胜奖励道具数量
        /// </summary>
        public int WinAwardItemCount
		{
			get { return _winAwardItemCount;}
			internal set { _winAwardItemCount = value; }
		}

		private string _fightAwardItemId;
        /// <summary>
        /// 战斗奖励道具Id
        /// </summary>
        public string FightAwardItemId
		{
			get { return _fightAwardItemId;}
			internal set { _fightAwardItemId = value; }
		}

		private int _fightAwardItemCount;
        /// <summary>
        /// 战斗奖励道具数量
        /// </summary>
        public int FightAwardItemCount
		{
			get { return _fightAwardItemCount;}
			internal set { _fightAwardItemCount = value; }
		}

		/// <summary>
		/// This condition pairs with FightAwardConditionCount. The class only holds the two values
		/// and does not evaluate the condition.
		/// </summary>
		private FightAwardConditionType _fightAwardCondition;
        /// <summary>
        /// 战斗额外奖励条件
        /// </summary>
        public FightAwardConditionType FightAwardCondition
		{
			get { return _fightAwardCondition;}
			internal set { _fightAwardCondition = value; }
		}

		private int _fightAwardConditionCount;
        /// <summary>
        /// 战斗额外奖励判断的值
        /// </summary>
        public int FightAwardConditionCount
		{
			get { return _fightAwardConditionCount;}
			internal set { _fightAwardConditionCount = value; }
		}

		/// <summary>
		/// The activated buff names its own target army and zone id, so it can point at a zone
		/// other than this one. Its zone reference is an int, like the AdjoinZones entries, while
		/// Id is a string.
		/// </summary>
		private WarBuffType _zoneBuffType;
        /// <summary>
        /// 激活Buff的类型
        /// </summary>
        public WarBuffType ZoneBuffType
		{
			get { return _zoneBuffType;}
			internal set { _zoneBuffType = value; }
		}

		private ForceType _zoneBuffProvideArmy;
        /// <summary>
        /// 激活Buff效果影响的队伍
        /// </summary>
        public ForceType ZoneBuffProvideArmy
		{
			get { return _zoneBuffProvideArmy;}
			internal set { _zoneBuffProvideArmy = value; }
		}

		private int _zoneBuffProvideZoneId;
        /// <summary>
        /// 激活Buff效果影响的区域Id
        /// </summary>
        public int ZoneBuffProvideZoneId
		{
			get { return _zoneBuffProvideZoneId;}
			internal set { _zoneBuffProvideZoneId = value; }
		}

		/// <summary>
		/// A float with no range check, like the per-army percent values.
		/// </summary>
		private float _zoneBuffChangedPercentValue;
        /// <summary>
        /// 激活Buff影响效果值
        /// </summary>
        public float ZoneBuffChangedPercentValue
		{
			get { return _zoneBuffChangedPercentValue;}
			internal set { _zoneBuffChangedPercentValue = value; }
		}

        #endregion Public Property
	}
}
