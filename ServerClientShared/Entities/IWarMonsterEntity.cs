using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// 参见IWarZoneEntity.FightingMonsters
    /// </summary>
    public interface IWarMonsterEntity : IEntity
    {
        /// <summary>
        /// 怪兽的实例ID
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 怪兽的模板ID
        /// </summary>
        string TemplateId { get; set; }

        /// <summary>
        /// 出现在那个战区
        /// </summary>
        int FindZoneId { get; set; }

        /// <summary>
        /// 怪兽现在的血量
        /// 因为HP会很大，所有不直接放入SKILL属性中
        /// </summary>
        ulong HP { get; set; }

        /// <summary>
        /// Fight events recorded against this monster.
        /// </summary>
        List<WarMonsterEventInfo> MonsterEvents { get; set; }

        /// <summary>
        /// 怪兽被发现的时间
        /// </summary>
        DateTime FindMonsterTime { get; set; }

        /// <summary>
        /// 是否已经向战盟发出过协助请求
        /// </summary>
        bool HasAskGuildForHelp { get; set; }

        /// <summary>
        /// 是否已经向全国发出过协助请求
        /// </summary>
        bool HasAskForceForHelp { get; set; }

        /// <summary>
        /// Player Guid mapped to the total damage that player dealt.
        /// </summary>
        Dictionary<Guid,int> DamageList { get; set; }
    }
}
