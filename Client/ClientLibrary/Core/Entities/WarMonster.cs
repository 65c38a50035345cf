/*
 * Client copy of a war monster. CreateFromServer copies the server entity's fields and then looks
 * up two templates in TemplateManager's cache. The WarMonsterTemplate is found first, by
 * TemplateId, because its Character value is the id used to look up the DaldedorTemplate. The
 * template properties have private setters, so only CreateFromServer fills them.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class WarMonster : IWarMonsterEntity
    {
        /// <summary>
        /// Private, so CreateFromServer is the only way to build one.
        /// </summary>
        private WarMonster()
        {
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public Guid Id { get; set; }

        public string TemplateId { get; set; }

        public int FindZoneId { get; set; }

        public ulong HP { get; set; }

        /// <summary>
        /// Assigned by reference in CreateFromServer, so this list is the same object as the server
        /// entity's list.
        /// </summary>
        public List<WarMonsterEventInfo> MonsterEvents { get; set; }

        public DateTime FindMonsterTime { get; set; }

        public bool HasAskGuildForHelp { get; set; }

        public bool HasAskForceForHelp { get; set; }

        /// <summary>
        /// Also assigned by reference from the server entity, so changes through either side are
        /// shared.
        /// </summary>
        public Dictionary<Guid, int> DamageList { get; set; }

        public WarMonsterTemplate WarMonsterTemplateInfo { get; private set; }

        public DaldedorTemplate DaldedorTemplateInfo { get; private set; }

        public static WarMonster CreateFromServer(WarMonsterEntity data)
        {
            var ret = new WarMonster
            {
                Id = data.Id,
                TemplateId = data.TemplateId,
                FindZoneId = data.FindZoneId,
                HP = data.HP,
                MonsterEvents = data.MonsterEvents,
                FindMonsterTime = data.FindMonsterTime,
                HasAskGuildForHelp = data.HasAskGuildForHelp,
                HasAskForceForHelp = data.HasAskForceForHelp,
                DamageList = data.DamageList,
            };
            // If this lookup yields null, the next line throws NullReferenceException when it
            // reads Character.
            ret.WarMonsterTemplateInfo = TemplateManager.Instance.FindTemplateFromCache<WarMonsterTemplate>(ret.TemplateId);
            // Depends on the line above: the DaldedorTemplate id comes from
            // WarMonsterTemplateInfo.Character, not from TemplateId.
            ret.DaldedorTemplateInfo = TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(ret.WarMonsterTemplateInfo.Character);
            return ret;
        }
    }
}
