/*
 * Links a change in war points to a war zone and to a single fight id.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarPointAttachmentInfo
    {
        private int _warZoneId;

        /// <summary>
        /// Reads as Guid.Empty until set.
        /// </summary>
        private Guid _uniqueFightId;

        /// <summary>
        /// Signed, so +15 adds points, -15 removes them and 0 leaves them unchanged.
        /// </summary>
        private int _warPoint;

        /// <summary>
        /// 战区Id
        /// </summary>
        public int WarZoneId
        {
            get { return _warZoneId; }
            set { _warZoneId = value; }
        }

        /// <summary>
        /// 天梯战斗的唯一Id
        /// </summary>
        public Guid UniqueFightId
        {
            get { return _uniqueFightId; }
            set { _uniqueFightId = value; }
        }

        /// <summary>
        /// 增加和减少的争霸赛战力值 - 大于0表示增加， 小于0表示减少
        /// </summary>
        public int WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }
    }
}
