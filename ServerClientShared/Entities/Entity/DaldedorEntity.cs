/*
 * Carries one Daldedor's state as plain settable properties, with two methods that change it in
 * place. The parameterless constructor leaves the reference-typed members null. CreateForNet fills
 * only SkillLevels, with an empty list, so EffortAttributes must be assigned before
 * SetEffortAttributes is called.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class DaldedorEntity : IEntity, IDaldedorEntity
    {

        public DaldedorEntity()
        {
        }

        public Guid Id { get; set; }
        /// <summary>
        /// Get-only with no initializer or setter, so it always reads false.
        /// </summary>
        public bool IsClientEntity { get; }

        public byte Level { get; set; }

        public bool IsMale { get; set; }

        public uint Exp { get; set; }

        public string TemplateId { get; set; }

        public List<byte> SkillLevels { get; set; } //技能等级

        /// <summary>
        /// skillPositionNum must be an existing index into SkillLevels. A list from CreateForNet is
        /// empty, so any call throws until levels are added.
        /// </summary>
        public void UpdateSkillLevel(byte skillPositionNum)
        {
            SkillLevels[skillPositionNum]++;
        }

        public DaldedorAttribute EffortAttributes { get; set; }//努力值  如血量3 锤炼的属性  攻击3


        public DateTime GenerateDaldedorTime { get; set; }
        public byte GenerateDaldedorCount { get; set; }
        public byte CanGenerateDaldedorCount { get; set; }

        public bool IsLock { get; set; }//是否加锁

        public uint DaldedorFightPoint { get; set; }

        public bool SecondGeneration { get; set; }

        public static DaldedorEntity CreateForNet()
        {
            var entity = new DaldedorEntity();
            entity.SkillLevels = new List<byte>();
            return entity;
        }

        public bool Variant { get; set; }

        public void SetEffortAttributes(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed)
        {
           
            // The property assignments compile only because DaldedorAttribute is a reference type,
            // so the stored object itself is changed.
            EffortAttributes.Hp = hp;
            EffortAttributes.Attack = attack;
            EffortAttributes.Defense = defense;
            EffortAttributes.SpAtk = spatk;
            EffortAttributes.SpDef = apdef;
            EffortAttributes.Speed = speed;
        }

        public DateTime CreateTime { get; set; }

        public bool ForbiddenWonder { get; set; } //天赋宝瓶禁止创建独特宝可梦，创建之后才解禁
        public Guid GlobalIslandId { get; set; } //社区岛屿ID
    }
}
