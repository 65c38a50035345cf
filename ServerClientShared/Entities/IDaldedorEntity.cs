using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// One pet instance; its level and generation counters are bytes, so they stop at 255.
    /// </summary>
    public interface IDaldedorEntity : IEntity
    {
        Guid Id { get; set; }

        byte Level { get; set; }

        bool IsMale { get; set; }

        uint Exp { get; set; }

        /// <summary>
        /// 宠物模板ID
        /// </summary>
        string TemplateId { get; set; }

        /// <summary>
        /// 当前宠物技能等级列表
        /// </summary>
        List<byte> SkillLevels { get; set; }

        /// <summary>
        /// Takes the skill position, an index into SkillLevels, not a skill ID.
        /// </summary>
        void UpdateSkillLevel(byte skillPositionNum);

        /// <summary>
        /// 努力值
        /// </summary>
        DaldedorAttribute EffortAttributes { get; set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        bool IsLock { get; set; }

        // Generation related...
        /// <summary>
        /// 刷新蛋池时间
        /// </summary>
        DateTime GenerateDaldedorTime { get; set; }

        /// <summary>
        /// 出蛋次数
        /// </summary>
        byte GenerateDaldedorCount { get; set; }

        /// <summary>
        /// 可以出蛋次数
        /// </summary>
        byte CanGenerateDaldedorCount { get; set; }

        /// <summary>
        /// 宠物战斗力(用于排序)
        /// </summary>
        uint DaldedorFightPoint { get; set; }

        /// <summary>
        /// 超级宠物
        /// </summary>
        bool SecondGeneration { get; set; }

        /// <summary>
        /// 变异宠物
        /// </summary>
        bool Variant { get; set; }

        /// <summary>
        /// Sets six effort stats at once; the argument order must match the parameter list.
        /// </summary>
        void SetEffortAttributes(uint hp, uint attack, uint defense, uint spatk, uint apdef, uint speed);

        /// <summary>
        /// 宠物的创建时间
        /// </summary>
        DateTime CreateTime { get; set; }

        /// <summary>
        /// Marks the pet as barred from the wonder feature.
        /// </summary>
        bool ForbiddenWonder { get; set; }
        
        /// <summary>
        /// ID of the global island linked to this pet.
        /// </summary>
        Guid GlobalIslandId { get; set; }
    }
}
