using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// One district of the country war map: its zone template, the force holding it, the vote
    /// on it and, while it is fought over, the zone's war points.
    /// </summary>
    public class DistrictInfo
    {
        public enum VoteState
        {
            None,
            Voting,
            Voted
        }

        private DistrictInfo()
        {
        }

        /// <summary>
        /// districtId is the zone's serial number.
        /// </summary>
        public static DistrictInfo CreateDistrictInfo(int districtId, ForceType forceType, VoteState voteState)
        {
            return new DistrictInfo
            {
                DistrictId = districtId,
                DistrictForceType = forceType,
                EnmVoteState = voteState,
                DistrictTemplate = TemplateManager.Instance.FindTemplateFromCache<WarZoneTemplate>()
                    .FirstOrDefault(x => x.SerialNumber == districtId)
            };
        }

        public int DistrictId { get; private set; }

        public WarZoneTemplate DistrictTemplate { get; private set; }

        public ForceType DistrictForceType { get; private set; }

        public VoteState EnmVoteState { get; set; }

        public bool IsFighting { get; set; }

        /// <summary>
        /// The zone's war points; null until the zone's details have been received.
        /// </summary>
        public WarZoneEntity WarZoneEntityInfo { get; set; }

        /// <summary>
        /// 0 when the holding force has reached the zone's points, 1 when the other force has, 2
        /// while neither has (or the points are not known yet).
        /// </summary>
        public int GetFightWinLose()
        {
            if (WarZoneEntityInfo == null || DistrictTemplate == null)
                return 2;
            foreach (var armyPoint in WarZoneEntityInfo.ArmyPoint)
            {
                if (armyPoint.Value >= DistrictTemplate.Point)
                    return armyPoint.Key == DistrictForceType ? 0 : 1;
            }
            return 2;
        }
    }
}
