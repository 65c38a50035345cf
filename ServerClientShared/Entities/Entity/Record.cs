/*
 * Holds the result of one fight: the fighters on each side, the ordered rounds of actions, a
 * separate list of buff actions kept apart from the rounds, the enemy name, a byte id, and whether
 * the player won or escaped.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class Record
    {
        /// <summary>
        /// Every list starts empty and the enemy name starts empty rather than null, so a fresh
        /// record can be filled by appending.
        /// </summary>
        public Record()
        {
            PlayerFightDaldedorInfos = new List<FightDaldedorInfo>();
            EnemyFightDaldedorsInfos = new List<FightDaldedorInfo>();
            Rounds = new List<Round>();
            AddBuffBeforeRound = new List<DaldedorAction>();
            EnemeyName = String.Empty;
            StageOrDestinyId = 0;
        }
 
        public List<FightDaldedorInfo> PlayerFightDaldedorInfos { get; set; }
        public List<FightDaldedorInfo> EnemyFightDaldedorsInfos { get; set; }
        public List<Round> Rounds { get; set; }
        public  List<DaldedorAction> AddBuffBeforeRound { get; set; }
        public bool Win { get; set; }
        public bool Escaped { get; set; } 
        public string EnemeyName { get; set; }  
        public byte StageOrDestinyId { get; set; }
    }
}
