using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public enum PlayerEquipTeamEnterType
    {
        Collect,//收藏
        Team,//玩家阵容
        FromDaldedorPropety,//从精灵属性界面查看一只精灵
        FromSkillUIOther,//从技能界面查看其他玩家的阵容
        FromSkillUIPersonal//从技能界面查看自己的一只精灵
    }
    /// <summary>
    /// Team data passed to the team and equipment screen: daldedor, equipped pieces, attributes and
    /// player.
    /// </summary>
    public class PlayerEquipTeamParameter : IUIParameter
    {
        /// <summary>
        /// Defaults to the player's own team rather than a collection view.
        /// </summary>
        public PlayerEquipTeamEnterType TeamEnter = PlayerEquipTeamEnterType.Team;
        private List<Entities.Daldedor> daldedorList;
        /// <summary>
        /// 神兽列表
        /// </summary>
        public List<Entities.Daldedor> DaldedorData
        {
            get { return daldedorList; }
            set { daldedorList = value; }
        }


        /// <summary>
        /// At most one equipped piece per part, since the dictionary is keyed by part.
        /// </summary>
        private Dictionary<PlayerEquipmentPart, PlayerEquipment> enmEquipList;
        /// <summary>
        /// 已装备的装备列表
        /// </summary>
        public Dictionary<PlayerEquipmentPart, PlayerEquipment> EquippedEquipmentEntities
        {
            get { return enmEquipList; }
            set { enmEquipList = value; }
        }


        private DaldedorAttribute daldedorAttribute;
        /// <summary>
        /// 玩家属性
        /// </summary>
        public DaldedorAttribute PlayerAttribute
        {
            get { return daldedorAttribute; }
            set { daldedorAttribute = value; }
        }

        private BasePlayer playerInfo;
        /// <summary>
        /// 玩家信息
        /// </summary>
        public BasePlayer PlayerInfo
        {
            get { return playerInfo; }
            set { playerInfo = value; }
        }

    }

}
