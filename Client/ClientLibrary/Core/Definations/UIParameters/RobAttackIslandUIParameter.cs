/*
 * Passes island-robbing fight settings to the UI: the map id, whether the fight is a rob or a
 * revenge, and the Guids of the history record and the island. Each property only stores its
 * field.
 */
using System;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// 抢岛战斗参数
/// </summary>
    public class RobAttackIslandUIParameter : IUIParameter
    {
        /// <summary>
        /// 所抢岛的Id
        /// </summary>
        private byte mapId;

        /// <summary>
        /// Byte-sized, so map ids range from 0 to 255.
        /// </summary>
        public byte MapId
        {
            set { mapId = value; }
            get { return mapId; }
        }

        /// <summary>
        /// 是否抢岛
        /// </summary>
        private bool bRob;

        public bool Rob
        {
            set { bRob = value; }
            get { return bRob; }
        }

        /// <summary>
        /// 是否是复仇
        /// </summary>
        private bool bRevenge;

        /// <summary>
        /// Rob and Revenge are separate flags. No code here stops both from being true or both
        /// false.
        /// </summary>
        public bool Revenge
        {
            set { bRevenge = value; }
            get { return bRevenge; }
        }

        /// <summary>
        /// 历史记录的ID
        /// </summary>
        private Guid historyID;
        /// <summary>
        /// An unset Guid stays Guid.Empty, the same as an island with no value assigned.
        /// </summary>
        public Guid HistoryID
        {
            set { historyID = value; }
            get { return historyID; }
        }

        /// <summary>
        /// 岛屿的Id
        /// </summary>
        private Guid islandID;

        public Guid IslandID
        {
            set { islandID = value; }
            get { return islandID; }
        }



    }
}
