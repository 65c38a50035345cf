/*
 * Stores one Single chance for each of eight status conditions on a target. The setters are
 * internal, so the values are filled inside this assembly. Code outside it reads them.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 目标受异常状态影响的概率
    /// </summary>
    public class TargetEffect
    {
        public Single Confused { get; internal set; }
        public Single Paralysis { get; internal set; }
        public Single Sleep { get; internal set; }
        public Single Flinch { get; internal set; }
        public Single Burn { get; internal set; }
        public Single Freeze { get; internal set; }
        public Single Poison { get; internal set; }
        public Single Infatuated { get; internal set; }
    }
}
