/*
 * Describes one war buff: which attribute group it targets, which stat it changes, and by what
 * percentage of the base value.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarBuffInfo
    {
        private DaldedorAttributes _daldedorScope;

        private WarBuffType _buffType;

        /// <summary>
        /// The sign carries the direction, so a negative value weakens the stat; no range check is
        /// made, and nothing here fixes whether 10 or 0.1 means ten percent.
        /// </summary>
        private float _changedPercentValue;

        /// <summary>
        /// 宝可梦作用对象
        /// </summary>
        public DaldedorAttributes DaldedorScope
        {
            get { return _daldedorScope; }
            set { _daldedorScope = value; }
        }

        /// <summary>
        /// 作用属性
        /// </summary>
        public WarBuffType BuffType
        {
            get { return _buffType; }
            set { _buffType = value; }
        }

        /// <summary>
        /// 变化百分比，已基础属性为基数，负数减益
        /// </summary>
        public float ChangedPercentValue
        {
            get { return _changedPercentValue; }
            set { _changedPercentValue = value; }
        }
    }
}
