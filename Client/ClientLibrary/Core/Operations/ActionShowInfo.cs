using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Display model for one battle action. Nested entries hold the other daldedor's states.
    /// </summary>
    public class ActionShowInfo
    {
        /// <summary>
        /// Every field starts non-null, and the list starts empty, so views can read a fresh
        /// instance without null checks.
        /// </summary>
        public ActionShowInfo()
        {
            Message = string.Empty;
            SelfId = Guid.Empty;
            SelfHp = 0;
            TargetId = Guid.Empty;
            TargetHp = 0;
            ChangeValue = 0;
            AllDaldedorInfos = new List<ActionShowInfo>();
            Critical = false;
            SkillTempName = string.Empty;
            TargetType = DaldedorTargetTypes.Self;
            IsWin = false;
            GameOver = false;
        }

        /// <summary>
        /// Show message in log
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Attack SelfId, post data
        /// </summary>
        public Guid SelfId { get; set; }

        /// <summary>
        /// Attack Self Hp, Post after calculate
        /// </summary>
        public long SelfHp { get; set; }

        /// <summary>
        /// Attack Target Id, post data
        /// </summary>
        public Guid TargetId { get; set; }
        
        /// <summary>
        /// Attack Target Hp, Post after calculate
        /// </summary>
        public long TargetHp { get; set; }

        /// <summary>
        /// Dps value or recover
        /// </summary>
        public long ChangeValue { get; set; }

        /// <summary>
        /// Entries are themselves ActionShowInfo objects, so each one carries its own, usually
        /// empty, list.
        /// </summary>
        public List<ActionShowInfo> AllDaldedorInfos { get; set; }

        public bool Critical { get; set; }

        /// <summary>
        /// Use skill temp Name
        /// </summary>
        public string SkillTempName { get; set; }

        /// <summary>
        /// what the skill aim
        /// </summary>
        public DaldedorTargetTypes TargetType { get; set; }

        /// <summary>
        /// Starts false. It is meant to be read together with GameOver.
        /// </summary>
        public bool IsWin { get; set; }

        public bool GameOver { get; set; }
    }
}
