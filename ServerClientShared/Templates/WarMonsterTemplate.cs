/*
 * Describes one boss as plain data: identity and type, level and combat stats, skills and an
 * effect, a duration, and four reward tiers (find, fight, kill, MVP), each pairing an integer
 * point award with an item list. Every property has a public getter and an internal setter, so
 * only code in the same assembly can assign values. The class computes nothing and checks no
 * ranges. None of the list fields has an initializer, so each list reads null until it is
 * assigned.
 */
using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 军需官系统BOSS信息类
    /// </summary>
    [TemplateMappingOptions("WarMonster")]
    public class WarMonsterTemplate : ITemplate
    {
        #region Public Property

        /// <summary>
        /// Backing fields have no initial values: strings and lists start null and numbers start at
        /// zero until the internal setters run.
        /// </summary>
        private string _id;
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        private string _bossName;
        /// <summary>
        /// Boss名称
        /// </summary>
        public string BossName
        {
            get { return _bossName; }
            internal set { _bossName = value; }
        }

        private string _character;
        /// <summary>
        /// Boss类型
        /// </summary>
        public string Character
        {
            get { return _character; }
            internal set { _character = value; }
        }

        /// <summary>
        /// Held in a byte, so a level can only range from 0 to 255.
        /// </summary>
        private byte _level;
        /// <summary>
        /// Boss等级
        /// </summary>
        public byte Level
        {
            get { return _level; }
            internal set { _level = value; }
        }

        /// <summary>
        /// This and the other combat stats are uint, so they can never be negative; the upper bound
        /// is uint.MaxValue.
        /// </summary>
        private uint _hp;
        /// <summary>
        /// Boss的生命值
        /// </summary>
        public uint Hp
        {
            get { return _hp; }
            internal set { _hp = value; }
        }

        private uint _attack;
        /// <summary>
        /// Boss的物攻
        /// </summary>
        public uint Attack
        {
            get { return _attack; }
            internal set { _attack = value; }
        }

        private uint _defense;
        /// <summary>
        /// Boss的物防
        /// </summary>
        public uint Defense
        {
            get { return _defense; }
            internal set { _defense = value; }
        }

        private uint _spAtk;
        /// <summary>
        /// Boss的特攻
        /// </summary>
        public uint SpAtk
        {
            get { return _spAtk; }
            internal set { _spAtk = value; }
        }

        private uint _spDef;
        /// <summary>
        /// Boss的特防
        /// </summary>
        public uint SpDef
        {
            get { return _spDef; }
            internal set { _spDef = value; }
        }

        private uint _speed;
        /// <summary>
        /// Boss的速度
        /// </summary>
        public uint Speed
        {
            get { return _speed; }
            internal set { _speed = value; }
        }

        /// <summary>
        /// The setter stores the reference it is given, so the getter returns that same list and
        /// changes made through it are visible to every holder.
        /// </summary>
        private List<SkillInfo> _skillInfos;
        /// <summary>
        /// BOSS的技能
        /// </summary>
        public List<SkillInfo> SkillInfos
        {
            get { return _skillInfos; }
            internal set { _skillInfos = value; }
        }

        private SpecialEffect _bossEffect;
        /// <summary>
        /// BOSS的特效
        /// </summary>
        public SpecialEffect BossEffect
        {
            get { return _bossEffect; }
            internal set { _bossEffect = value; }
        }

        /// <summary>
        /// No unit is defined here; the integer is stored exactly as given, including zero or
        /// negative values.
        /// </summary>
        private int _duration;
        /// <summary>
        /// 持续时间
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            internal set { _duration = value; }
        }

        /// <summary>
        /// Point awards are signed ints and are not range-checked, so a negative value is kept as
        /// is.
        /// </summary>
        private int _findWarPointAward;
        /// <summary>
        /// 发现此Boss获得的积分奖励
        /// </summary>
        public int FindWarPointAward
        {
            get { return _findWarPointAward; }
            internal set { _findWarPointAward = value; }
        }

        /// <summary>
        /// Item reward lists, like this one, may be null if the data never assigns them, so readers
        /// must check before iterating.
        /// </summary>
        private List<AwardItem> _findAwards;
        /// <summary>
        /// 发现此Boss获得的物品奖励
        /// </summary>
        public List<AwardItem> FindAwards
        {
            get { return _findAwards; }
            internal set { _findAwards = value; }
        }

        private int _fightWarPointAward;
        /// <summary>
        /// 参与击杀获得的积分奖励
        /// </summary>
        public int FightWarPointAward
        {
            get { return _fightWarPointAward; }
            internal set { _fightWarPointAward = value; }
        }

        private List<AwardItem> _fightAwards;
        /// <summary>
        /// 参与击杀获得的物品奖励
        /// </summary>
        public List<AwardItem> FightAwards
        {
            get { return _fightAwards; }
            internal set { _fightAwards = value; }
        }

        private int _killWarPointAward;
        /// <summary>
        /// 成功击杀获得的积分奖励
        /// </summary>
        public int KillWarPointAward
        {
            get { return _killWarPointAward; }
            internal set { _killWarPointAward = value; }
        }

        private List<AwardItem> _killAwards;
        /// <summary>
        /// 成功击杀获得的物品奖励
        /// </summary>
        public List<AwardItem> KillAwards
        {
            get { return _killAwards; }
            internal set { _killAwards = value; }
        }

        private int _mvpWarPointAward;
        /// <summary>
        /// 伤害贡献度积分奖励
        /// </summary>
        public int MvpWarPointAward
        {
            get { return _mvpWarPointAward; }
            internal set { _mvpWarPointAward = value; }
        }

        /// <summary>
        /// MVP items are a separate list from KillAwards; nothing in this class combines or
        /// compares the two.
        /// </summary>
        private List<AwardItem> _mVPAwards;
        /// <summary>
        /// 成功击杀MVP获得的物品奖励
        /// </summary>
        public List<AwardItem> MVPAwards
        {
            get { return _mVPAwards; }
            internal set { _mVPAwards = value; }
        }

        #endregion Public Property
    }
}
