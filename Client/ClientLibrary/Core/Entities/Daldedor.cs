/*
 * Represents one daldedor on the client. Nearly every property and method passes straight through
 * to a wrapped DaldedorEntity, so a write here is a write to that entity, and any other holder of
 * the same entity sees it. Three values are not taken from the entity. The species template is
 * looked up by TemplateId on each read, team membership is asked of the player logic by Id, and
 * IsNew exists only on this wrapper. Unlike several of Player's setters, nothing here raises a
 * change event, so a change made through this class reaches no screen by itself.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// Client wrapper for one creature; shared fields go to the wrapped server entity.
    /// </summary>
    public class Daldedor : IDaldedorEntity
    {
        /// <summary>
        /// This is the only link to the data. Every pass-through member dereferences it, so a
        /// wrapper built from a null entity throws on its first read.
        /// </summary>
        private DaldedorEntity _sharedDaldedorEntity;

        /// <summary>
        /// Because the constructor is private, FromServer is the only way to create a wrapper,
        /// which keeps any wrapper from existing without an entity.
        /// </summary>
        private Daldedor() { }

        /// <summary>
        /// Wraps serverEntity as it is; a creature loaded with the player is not new.
        /// </summary>
        public static Daldedor FromServer(DaldedorEntity serverEntity)
        {
            return new Daldedor { _sharedDaldedorEntity = serverEntity };
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        /// <summary>
        /// True for a creature gained during this session until the player has looked at it.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// The species template of this creature.
        /// </summary>
        public DaldedorTemplate Temeplate
        {
            // The template is looked up in the cache on every read rather than stored, so changing
            // TemplateId takes effect on the next read.
            get { return TemplateManager.Instance.FindTemplateFromCache<DaldedorTemplate>(TemplateId); }
        }

        /// <summary>
        /// True while the creature is in the player's team.
        /// </summary>
        public bool IsInFight
        {
            // This is computed on each read from the team as the shared player operator sees it.
            // It therefore needs GameManager's player logic to exist, and it follows this
            // wrapper's current Id.
            get { return GameManager.Instance.PlayerLogic.SharedPlayerOperator.IsInFight(Id); }
        }

        /// <summary>
        /// Changing Id also changes what IsInFight looks up in the team.
        /// </summary>
        public Guid Id { get { return _sharedDaldedorEntity.Id; } set { _sharedDaldedorEntity.Id = value; } }

        public byte Level { get { return _sharedDaldedorEntity.Level; } set { _sharedDaldedorEntity.Level = value; } }

        public bool IsMale { get { return _sharedDaldedorEntity.IsMale; } set { _sharedDaldedorEntity.IsMale = value; } }

        public uint Exp { get { return _sharedDaldedorEntity.Exp; } set { _sharedDaldedorEntity.Exp = value; } }

        public string TemplateId { get { return _sharedDaldedorEntity.TemplateId; } set { _sharedDaldedorEntity.TemplateId = value; } }

        public List<byte> SkillLevels { get { return _sharedDaldedorEntity.SkillLevels; } set { _sharedDaldedorEntity.SkillLevels = value; } }

        /// <summary>
        /// Both the skill update and SetEffortAttributes are carried out wholly by the entity's own
        /// rules, and no notification is sent.
        /// </summary>
        public void UpdateSkillLevel(byte skillPositionNum)
        {
            _sharedDaldedorEntity.UpdateSkillLevel(skillPositionNum);
        }

        public DaldedorAttribute EffortAttributes { get { return _sharedDaldedorEntity.EffortAttributes; } set { _sharedDaldedorEntity.EffortAttributes = value; } }

        public bool IsLock { get { return _sharedDaldedorEntity.IsLock; } set { _sharedDaldedorEntity.IsLock = value; } }

        public DateTime GenerateDaldedorTime { get { return _sharedDaldedorEntity.GenerateDaldedorTime; } set { _sharedDaldedorEntity.GenerateDaldedorTime = value; } }

        public byte GenerateDaldedorCount { get { return _sharedDaldedorEntity.GenerateDaldedorCount; } set { _sharedDaldedorEntity.GenerateDaldedorCount = value; } }

        public byte CanGenerateDaldedorCount { get { return _sharedDaldedorEntity.CanGenerateDaldedorCount; } set { _sharedDaldedorEntity.CanGenerateDaldedorCount = value; } }

        /// <summary>
        /// Stored as the entity holds it. The rank list shows this value for a daldedor row.
        /// </summary>
        public uint DaldedorFightPoint { get { return _sharedDaldedorEntity.DaldedorFightPoint; } set { _sharedDaldedorEntity.DaldedorFightPoint = value; } }

        public bool SecondGeneration { get { return _sharedDaldedorEntity.SecondGeneration; } set { _sharedDaldedorEntity.SecondGeneration = value; } }

        public bool Variant { get { return _sharedDaldedorEntity.Variant; } set { _sharedDaldedorEntity.Variant = value; } }

        public void SetEffortAttributes(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed)
        {
            _sharedDaldedorEntity.SetEffortAttributes(hp, attack, defense, spatk, apdef, speed);
        }

        public DateTime CreateTime { get { return _sharedDaldedorEntity.CreateTime; } set { _sharedDaldedorEntity.CreateTime = value; } }

        public bool ForbiddenWonder { get { return _sharedDaldedorEntity.ForbiddenWonder; } set { _sharedDaldedorEntity.ForbiddenWonder = value; } }

        public Guid GlobalIslandId { get { return _sharedDaldedorEntity.GlobalIslandId; } set { _sharedDaldedorEntity.GlobalIslandId = value; } }
    }
}
