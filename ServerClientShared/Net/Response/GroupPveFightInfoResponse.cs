/*
 * Carries the state of a group PvE fight for CGetGroupPveFightInfo: seed, current turn, start and
 * end times, monster serial id and total blood both at turn start and now, level, then three
 * byte-counted lists. The lists hold per-member records, killer ids and the ids of players whose
 * buff changed. Pack and unpack walk the same fixed order, so a field added to one must be added
 * to the other at the same position.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetGroupPveFightInfo)]
    public class GroupPveFightInfoResponse : ResponseBodyBase
    {
        /// <summary>
        /// All three lists stay null here. UnpackResponseBody creates them, and PackResponseBody
        /// substitutes empty ones.
        /// </summary>
        public GroupPveFightInfoResponse()
        {

        }

        public List<GroupMemberMemoryData> MemberMemoryDatas { get; set; }

        public List<Guid> Killers { get; set; }

        public List<Guid> BuffChangePlayers { get; set; }

        public int Seed { get; set; }

        public int CurrentTurn { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int TurnBeginMonsterSerialId { get; set; }

        public ulong TurnBeginTotalMonsterBlood { get; set; }

        public int MonsterSerialId { get; set; }

        public ulong TotalMonsterBlood { get; set; }

        public int Level { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // New lists on every unpack, so reading into a reused instance replaces earlier
            // contents instead of appending to them.
            MemberMemoryDatas = new List<GroupMemberMemoryData>();
            Killers = new List<Guid>();
            BuffChangePlayers = new List<Guid>();
            Seed = reader.ReadInt32();
            CurrentTurn = reader.ReadInt32();
            StartTime = reader.ReadDateTime();
            EndTime = reader.ReadDateTime();
            TurnBeginMonsterSerialId = reader.ReadInt32();
            // Blood totals are unsigned 64-bit, read with ReadUInt64 to match the ulong
            // properties.
            TurnBeginTotalMonsterBlood = reader.ReadUInt64();
            MonsterSerialId = reader.ReadInt32();
            TotalMonsterBlood = reader.ReadUInt64();
            Level = reader.ReadInt32();
            // The same byte variable is reused for all three counts, and each count is read just
            // before its own list.
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var memoryData = new GroupMemberMemoryData();
                memoryData.MemberId = reader.ReadGuid();
                // Member fields follow a fixed order: id, fight point, point, three turn numbers,
                // name, icon id and icon upload time. FightPoint is the only unsigned field among
                // them.
                memoryData.FightPoint = reader.ReadUInt32();
                memoryData.Point = reader.ReadInt32();
                memoryData.InvicibleEndTurn = reader.ReadInt32();
                memoryData.BeforeChangedBuffEndTurn = reader.ReadInt32();
                memoryData.MemberBuffEndTurn = reader.ReadInt32();
                memoryData.Name = reader.ReadString();
                memoryData.AvatarIconId = reader.ReadString();
                memoryData.AvatarIconUpLoadTime = reader.ReadDateTime();
                MemberMemoryDatas.Add(memoryData);
            }

            // Killer ids come right after the member records and before the buff-change ids;
            // swapping the two lists would misread both.
            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                Killers.Add(reader.ReadGuid());
            }

            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                BuffChangePlayers.Add(reader.ReadGuid());
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Null lists become empty ones and stay assigned, so after packing none of the three
            // properties is null and a zero count is written for an empty list.
            MemberMemoryDatas = MemberMemoryDatas ?? new List<GroupMemberMemoryData>();
            Killers = Killers ?? new List<Guid>();
            BuffChangePlayers = BuffChangePlayers ?? new List<Guid>();
            writer.Write(Seed);
            writer.Write(CurrentTurn);
            writer.Write(StartTime);
            writer.Write(EndTime);
            writer.Write(TurnBeginMonsterSerialId);
            writer.Write(TurnBeginTotalMonsterBlood);
            writer.Write(MonsterSerialId);
            writer.Write(TotalMonsterBlood);
            writer.Write(Level);
            // Each count is cast to one byte, so each list must hold at most 255 entries to
            // round-trip.
            writer.Write((byte)MemberMemoryDatas.Count);
            foreach (var memoryData in MemberMemoryDatas)
            {
                writer.Write(memoryData.MemberId);
                writer.Write(memoryData.FightPoint);
                writer.Write(memoryData.Point);
                writer.Write(memoryData.InvicibleEndTurn);
                writer.Write(memoryData.BeforeChangedBuffEndTurn);
                writer.Write(memoryData.MemberBuffEndTurn);
                writer.Write(memoryData.Name);
                writer.Write(memoryData.AvatarIconId);
                writer.Write(memoryData.AvatarIconUpLoadTime);
            }

            writer.Write((byte)Killers.Count);
            foreach (var killer in Killers)
            {
                writer.Write(killer);
            }

            writer.Write((byte)BuffChangePlayers.Count);
            foreach (var changer in BuffChangePlayers)
            {
                writer.Write(changer);
            }
        }
    }
}
