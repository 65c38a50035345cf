/*
 * Holds one group member's data: fight points, points, three end-turn values for invincibility and
 * buffs, and name and avatar icon details.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class GroupMemberMemoryData
    {
        public Guid MemberId { get; set; }

        public UInt32 FightPoint { get; set; }

        public int Point { get; set; }

        public int InvicibleEndTurn { get; set; }

        public int BeforeChangedBuffEndTurn { get; set; }

        public int MemberBuffEndTurn { get; set; }

        public string Name { get; set; }

        public string AvatarIconId { get; set; }

        public DateTime AvatarIconUpLoadTime { get; set; }


        /// <summary>
        /// Joins all nine fields with '|' in declaration order, with no escaping, so the raw Name
        /// and AvatarIconId appear as given.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}", MemberId, FightPoint, Point,
                InvicibleEndTurn, BeforeChangedBuffEndTurn,
                MemberBuffEndTurn, Name, AvatarIconId, AvatarIconUpLoadTime);
        }
    }
}
