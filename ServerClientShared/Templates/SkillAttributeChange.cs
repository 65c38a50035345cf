/*
 * Holds fractional changes to six combat stats, turns them into a readable percentage list that is
 * built once and cached in a private field, and derives a level-scaled copy through
 * GetEffectByLevel.
 */
using System;
using System.Text;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 技能改变的属性
    /// </summary>
    public class SkillAttributeChange
    {
        /// <summary>
        /// 表示技能的属性变化为相对值(Rate=0.1表示属性增加10% Rate=-0.1表示属性减少10%,其余的数值的意义相同)
        /// </summary>
        public float Rate { get;  internal set; }

        /// <summary>
        /// HP
        /// </summary>
        public float Hp { get;  internal set; }

        /// <summary>
        /// 物理攻击
        /// </summary>
        public float Attack { get;  internal set; }

        /// <summary>
        /// 物理防御
        /// </summary>
        public float Defense { get;  internal set; }

        /// <summary>
        /// 特殊攻击
        /// </summary>
        public float SpAtk { get;  internal set; }

        /// <summary>
        /// 特殊防御
        /// </summary>
        public float SpDef { get;  internal set; }

        /// <summary>
        /// 速度
        /// </summary>
        public float Speed { get;  internal set; }

        /// <summary>
        /// 用于缓存属性加成字符串,以免下次生成重复的字符串
        /// </summary>
        private string _attributeChangeString = String.Empty;

        /// <summary>
        /// 得到描述属性加成的字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty cache doubles as the "not yet built" flag, so when every stat truncates to
            // zero the result is empty and gets rebuilt on each call.
            if (string.IsNullOrEmpty(_attributeChangeString))
            {
                StringBuilder builder = new StringBuilder();
                // The int cast truncates toward zero. Hp 0.155 gives 15, Hp -0.2 gives -20 and
                // prints as "reduced by 20%", and 0.004 gives 0, so it is left out.
                var tempValue = (int)(Hp * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("Max Hp increased by {0}%、", tempValue);
                }
                // A zero value matches neither branch, so unchanged stats add no text, and the
                // same pattern repeats for each stat below.
                if (tempValue < 0)
                {
                    builder.AppendFormat("Max Hp reduced by {0}%、", -tempValue);
                }
                tempValue = (int)(Attack * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("P.Atk increased by {0}%、", tempValue);
                }
                if (tempValue < 0)
                {
                    builder.AppendFormat("P.Atk reduced by {0}%、", -tempValue);
                }
                tempValue = (int)(Defense * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("P.Def increased by {0}%、", tempValue);
                }
                if (tempValue < 0)
                {
                    builder.AppendFormat("P.Def reduced by {0}%、", -tempValue);
                }
                tempValue = (int)(SpAtk * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("S.Atk increased by {0}%、", tempValue);
                }
                if (tempValue < 0)
                {
                    builder.AppendFormat("S.Atk reduced by {0}%、", -tempValue);
                }
                tempValue = (int)(SpDef * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("S.Def increased by {0}%、", tempValue);
                }
                if (tempValue < 0)
                {
                    builder.AppendFormat("S.Def reduced by {0}%、", -tempValue);
                }
                tempValue = (int)(Speed * 100);
                if (tempValue > 0)
                {
                    builder.AppendFormat("Speed increased by {0}%、", tempValue);
                }
                if (tempValue < 0)
                {
                    builder.AppendFormat("Speed reduced by {0}%、", -tempValue);
                }
                // Each entry ends with 、 as its separator, and trimming removes only the trailing
                // one, leaving for example "Max Hp increased by 10%、Speed reduced by 5%".
                _attributeChangeString = builder.ToString().TrimEnd('、');
            }
            return _attributeChangeString;
        }

        /// <summary>
        /// 根据当前等级得到实际的属性加成
        /// </summary>
        /// <param name="level"></param>
        /// <param name="levelUpIncreasement"></param>
        /// <returns></returns>
        public SkillAttributeChange GetEffectByLevel(byte level, float levelUpIncreasement)
        {
            // A fresh object is built, so this instance and its cached string stay as they are,
            // and the copy builds its own text when first asked.
            var temp = new SkillAttributeChange();
            // Every stat gets the same increment for each level above 1. With level 3, Hp 0.1 and
            // increment 0.05, Hp becomes 0.1 + 2 × 0.05 = 0.2. Level 1 keeps the base values.
            // Level 0 promotes to int, so level - 1 is -1 and each stat drops one increment below
            // base.
            temp.Hp = this.Hp + (level - 1) * levelUpIncreasement;
            temp.Attack = this.Attack + (level - 1) * levelUpIncreasement;
            temp.Defense = this.Defense + (level - 1) * levelUpIncreasement;
            temp.SpAtk = this.SpAtk + (level - 1) * levelUpIncreasement;
            temp.SpDef = this.SpDef + (level - 1) * levelUpIncreasement;
            temp.Speed = this.Speed + (level - 1) * levelUpIncreasement;
            return temp;
        }
    }
}
